using WELTERIA.PRIVERIO.Authentication.Helpers;

namespace WELTERIAPRIVERIOAuthentication.Tests;

public class ScopesTests
{
    [Fact]
    public void GraphScopes_NameGraphByItsApplicationId()
    {
        // The same scope serves every cloud, because Graph's application id does not change.
        Assert.Equal(new[] { "00000003-0000-0000-c000-000000000000/.default" }, ConstantsHelper.Scopes());
    }
}

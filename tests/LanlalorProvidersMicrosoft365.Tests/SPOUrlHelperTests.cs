/*
 * Checks that SPOUrlHelper.GetLastFolder returns the last segment of a percent-encoded site URL
 * decoded, with '&', '#', '?', spaces and a literal '+' kept as written.
 */
using Lanlalor.Providers.Microsoft365.Helpers;

namespace LanlalorProvidersMicrosoft365.Tests;

public class SPOUrlHelperTests
{
    [Theory]
    [InlineData("https://contoso.sharepoint.com/sites/hr/R%26D%20%231", "R&D #1")]
    [InlineData("https://contoso.sharepoint.com/sites/hr/Q%3F%20and%20A", "Q? and A")]
    [InlineData("https://contoso.sharepoint.com/sites/hr/R+D", "R+D")]
    public void GetLastFolder_KeepsHashQuestionMarkAndPlusOfTheLibraryName(string url, string expected)
    {
        Assert.Equal(expected, new SPOUrlHelper(url).GetLastFolder());
    }
}

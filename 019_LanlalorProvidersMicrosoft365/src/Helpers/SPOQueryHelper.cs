namespace Lanlalor.Providers.Microsoft365.Helpers;

public static class SPOQueryHelper
{
    /// <summary>
    /// Escapes a string value for safe incorporation into an OData OPath literal.
    /// Single quotes are doubled per OData spec, then percent-encoded for QueryPath compatibility.
    /// </summary>
    public static string EscapeODataStringLiteral(string value) =>
        Uri.EscapeDataString(value.Replace("'", "''"));
}

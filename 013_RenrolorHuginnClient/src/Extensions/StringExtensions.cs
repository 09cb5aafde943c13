/*
 * Lower-cases only the first character of each dot-separated part and rejoins them with dots, e.g.
 * "Foo.BarBaz" becomes "foo.barBaz"; null or empty returns unchanged.
 */
namespace Renrolor.Huginn.Client.Extensions;

internal static class StringExtensions
{
    internal static string? ToCamelCase(this string? value)
    {
        if (string.IsNullOrEmpty(value)) return value;

        var parts = value.Split('.');
        var camelCaseParts = parts.Select(part => char.ToLowerInvariant(part[0]) + part.Substring(1));

        return string.Join(".", camelCaseParts);
    }
}

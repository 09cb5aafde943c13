/*
 * Splits an absolute URI's query string into HAR query parameters with one record per value. For
 * example, a query of ?a=1&a=2 gives two entries both named a.
 */
using BriteNex.Client.Har.Models;
using Microsoft.AspNetCore.WebUtilities;

namespace BriteNex.Client.Har.Extensions
{
    internal static class HarQueryParamExtensions
    {
        public static List<HarQueryParam> ToHarQueryParams(this Uri? uri)
        {
            // Relative or null URIs return an empty list, because Uri.Query is not available on
            // relative URIs.
            if (uri is not { IsAbsoluteUri: true })
                return [];

            var queryParams = QueryHelpers.ParseQuery(uri.Query);

            return [.. queryParams.SelectMany(param => param.Value.Select(value => new HarQueryParam
            {
                Name = param.Key,
                Value = value ?? string.Empty
            }))];
        }
    }
}

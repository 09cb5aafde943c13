/*
 * Provider type identifiers as GUID strings; being const, they can be passed as
 * ProviderTypeAttribute arguments.
 */
namespace Lanlalor.Providers.Types.Enums
{
    public static class ProviderTypes
    {
        public const string Test = "AAAAAAAA-AAAA-AAAA-AAAA-AAAAAAAAAAAA";
        public const string Microsoft365 = "AAB2C252-2582-4933-A46B-4D0EC7B5B819";
    }
}

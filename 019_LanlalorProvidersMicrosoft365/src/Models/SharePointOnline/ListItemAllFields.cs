/*
 * Holds the effective base permissions as high and low values.
 */
namespace Lanlalor.Providers.Microsoft365.Models.SharePointOnline
{
    public class ListItemAllFields
    {
        public EffectivePermissionValues EffectiveBasePermissions { get; set; }
    }
}

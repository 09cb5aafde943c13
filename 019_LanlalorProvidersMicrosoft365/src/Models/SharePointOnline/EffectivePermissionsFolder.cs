/*
 * Wraps the list item fields that carry the effective base permissions.
 */
namespace Lanlalor.Providers.Microsoft365.Models.SharePointOnline
{
    public class EffectivePermissionsFolder
    {
        public ListItemAllFields ListItemAllFields { get; set; }
    }
}

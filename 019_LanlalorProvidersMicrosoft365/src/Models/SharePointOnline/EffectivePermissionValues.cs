namespace Lanlalor.Providers.Microsoft365.Models.SharePointOnline
{
    /// <summary>
    /// These values represent the permissions for a user.
    /// </summary>
    public class EffectivePermissionValues
    {
        public long High { get; set; }

        public long Low { get; set; }
    }
}

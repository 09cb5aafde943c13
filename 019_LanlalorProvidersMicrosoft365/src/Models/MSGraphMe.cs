/*
 * Carries only the Id field of the current user's Graph record.
 */
namespace Lanlalor.Providers.Microsoft365.Models
{
    public class MSGraphMe
    {
        public string Id { get; set; }
    }
}

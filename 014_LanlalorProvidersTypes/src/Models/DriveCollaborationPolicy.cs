using System.Collections.Generic;
using Lanlalor.Providers.Types.Enums;

namespace Lanlalor.Providers.Types.Models
{
    /// <summary>
    /// Co-authoring and check-out rules that the organisation sets for its drives.
    /// </summary>
    public class DriveCollaborationPolicy
    {
        public bool CoAuthEnabled { get; set; }
        public List<CoAuthSupportedApp> CoAuthSupportedApps { get; set; } = new List<CoAuthSupportedApp>();
        public CheckoutMode CheckoutMode { get; set; }
    }
}

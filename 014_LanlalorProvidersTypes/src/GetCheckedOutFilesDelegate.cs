/*
 * Callback returning a drive's checked-out files as a list of strings.
 */
using System.Collections.Generic;

namespace Lanlalor.Providers.Types
{
    public delegate List<string> GetCheckedOutFilesDelegate(CloudDriveContext cloudDriveContext);
}

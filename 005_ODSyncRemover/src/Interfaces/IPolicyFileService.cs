using ODSyncRemover.Models;

namespace ODSyncRemover.Interfaces;

internal interface IPolicyFileService
{
    /// <summary>
    /// The ClientPolicy_*.ini files of the OneDrive for Business settings folder.
    /// </summary>
    string[] GetClientPolicyFiles();

    /// <summary>
    /// Sets the site's PolicyFilePath and DavUrlNamespace from the policy file that names its library.
    /// </summary>
    void AttachPolicyFile(ExcludedSiteInfo site, IEnumerable<string> policyFiles);
}

/*
 * Maps a cloud name to the Graph endpoint, SharePoint domain, default tenant domain suffix and
 * MSAL cloud instance that belong to that cloud.
 */
using Microsoft.Identity.Client;

namespace WELTERIA.PRIVERIO.Authentication.Models
{
    public class AzureEnvironment
    {
        public string Name { get; set; }
        public string GraphUrl { get; set; }
        public string SharePointDomain { get; set; }
        public string DefaultDomainName { get; set; }
        public AzureCloudInstance AzureCloudInstance { get; set; }

        /// <summary>
        /// Name is stored lowercased, so callers comparing against it should use lowercase values.
        /// </summary>
        public AzureEnvironment(string name)
        {
            // Lowercasing makes the match case-insensitive, so "USGov" selects the usgov branch. A
            // null name throws here.
            Name = name.ToLower();
            // An unmatched name such as "azure" throws nothing: it leaves the three strings null
            // and AzureCloudInstance at its enum default.
            switch (name.ToLower())
            {
                case "public":
                    GraphUrl = "https://graph.microsoft.com";
                    SharePointDomain = "sharepoint.com";
                    DefaultDomainName = "onmicrosoft.com";
                    AzureCloudInstance = AzureCloudInstance.AzurePublic;
                    break;
                case "china":
                    GraphUrl = "https://microsoftgraph.chinacloudapi.cn";
                    SharePointDomain = "sharepoint.cn";
                    DefaultDomainName = "onmicrosoft.cn";
                    AzureCloudInstance = AzureCloudInstance.AzureChina;
                    break;
                case "usgov":
                    GraphUrl = "https://graph.microsoft.us";
                    SharePointDomain = "sharepoint.us";
                    DefaultDomainName = "onmicrosoft.us";
                    AzureCloudInstance = AzureCloudInstance.AzureUsGovernment;
                    break;
                case "germany":
                    GraphUrl = "https://graph.microsoft.de";
                    SharePointDomain = "sharepoint.de";
                    DefaultDomainName = "onmicrosoft.de";
                    AzureCloudInstance = AzureCloudInstance.AzureGermany;
                    break;
            }
        }
    }
}

namespace WELTERIA.PRIVERIO.Authentication.Interfaces.WAM
{
    /// <summary>
    /// One document site token with the scheme and realm it was issued for; each site carries its
    /// own expiry.
    /// </summary>
    public class SharePointAuthenticationData
    {
        /// <summary>
        /// The SharePoint base auth scheme
        /// </summary>
        public string SPOBaseAuthScheme { get; set; }
        /// <summary>
        /// The realm of the SPO token we've received
        /// </summary>
        public string SPOBaseAuthRealm { get; set; }
        /// <summary>
        /// The SharePoint Token
        /// </summary>
        public string SPOToken { get; set; }
        /// <summary>
        /// When the SharePoint token expires
        /// </summary>
        public DateTimeOffset SPOExpiryTime { get; set; }

        public SharePointAuthenticationData(string spoBaseAuthScheme, string spoBaseAuthRealm, string spoToken, DateTimeOffset spoExpiryTime)
        {
            SPOBaseAuthScheme = spoBaseAuthScheme;
            SPOBaseAuthRealm = spoBaseAuthRealm;
            SPOToken = spoToken;
            SPOExpiryTime = spoExpiryTime;
        }

        /// <summary>
        /// Parameterless constructor so serializers can create the object and fill its properties.
        /// </summary>
        public SharePointAuthenticationData()
        {
            
        }
    }
}

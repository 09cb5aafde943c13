using WELTERIA.PRIVERIO.Authentication.Interfaces;
using WELTERIA.PRIVERIO.Logger;


namespace WELTERIA.PRIVERIO.Authentication.Implementations
{
    /// <summary>
    /// Turns the raw native join structure into AADJoinedInformation for the sign-in code.
    /// </summary>
    public class AADUserInformation : IAADUser
    {
        /// <summary>
        /// Helper class for LOGGING
        /// </summary>
        private readonly ILog _log;

        /// <summary>
        /// The AAD Domain information
        /// </summary>
        private readonly IAADDomain _aadDomain;

        /// <summary>
        /// The class constructor
        /// </summary>
        public AADUserInformation(ILog log, IAADDomain aadDomain)
        {
            _log = log;
            _aadDomain = aadDomain;
        }

        /// <summary>
        /// Attempts to retrieve details related to the current state of the host that this program is running on
        /// and if the user is joined to an Azure Active Directory Domain
        /// </summary>
        /// <returns></returns>
        public AADJoinedInformation GetInformation()
        {
            Interfaces.DSREG_JOIN_INFO dsregJoinInfo = new();
            AADJoinedInformation joinInformation;

            // Returns null when the native lookup throws, so callers must handle a null result.
            try
            {
                dsregJoinInfo = this._aadDomain.GetInformation();
            }
            catch (Exception ex)
            {
                this._log.WriteDebug(ex.Message);
                return null;
            }

            joinInformation = new AADJoinedInformation();

            // The raw joinType field is cast to the enum, and any value outside the known join
            // types goes to the default branch.
            switch ((Interfaces.DSREG_JOIN_TYPE)dsregJoinInfo.joinType)
            {
                case Interfaces.DSREG_JOIN_TYPE.DSREG_DEVICE_JOIN:
                    joinInformation.Type = DomainJoinType.AADDomainJoined;
                    joinInformation.EmailAddress = dsregJoinInfo.JoinUserEmail;
                    joinInformation.TenancyId = dsregJoinInfo.TenantId;
                    joinInformation.TenantDisplayName = dsregJoinInfo.TenantDisplayName;
                    break;

                // No email or tenant is copied here, so these fields stay null for an unjoined
                // device.
                case Interfaces.DSREG_JOIN_TYPE.DSREG_UNKNOWN_JOIN:
                    joinInformation.Type = DomainJoinType.NotJoined;
                    break;

                case Interfaces.DSREG_JOIN_TYPE.DSREG_WORKPLACE_JOIN:
                    joinInformation.Type = DomainJoinType.WorkplaceJoined;
                    joinInformation.EmailAddress = dsregJoinInfo.JoinUserEmail;
                    joinInformation.TenancyId = dsregJoinInfo.TenantId;
                    joinInformation.TenantDisplayName = dsregJoinInfo.TenantDisplayName;
                    break;

                // Returns null for an unrecognised join type rather than a NotJoined result.
                default:
                    return null;
            }

            return joinInformation;
        }
    }
}

/*
 * Turns the device join records from IAADDomain into an AADJoinedInformationCollection. It keeps
 * the user email, tenant id and tenant display name for each Azure AD joined or workplace joined
 * record. Records of any other join type are dropped, and duplicate records are kept as they come.
 * A failure during the lookup is logged at debug level, and any entries added before it are still
 * returned. The caller always gets a collection, which may be empty.
 */
using System;
using WELTERIA.PRIVERIO.Authentication.Interfaces.WAM;
using WELTERIA.PRIVERIO.Logger;

namespace WELTERIA.PRIVERIO.Authentication.Implementations.WAM
{

    /// <summary>
    /// AAD User Information implementation
    /// </summary>
    public class AADUserInformation : IAADUser
    {
        private readonly ILog _log;
        private readonly IAADDomain _aadDomain;

        public AADUserInformation(ILog log, IAADDomain aadDomain)
        {
            _log = log;
            _aadDomain = aadDomain;
        }

        public AADJoinedInformationCollection GetInformation()
        {
            var aadInformationList = new AADJoinedInformationCollection();

            // try the native approach to get the joined user
            try
            {
                // An empty list leaves the loop with nothing to do, and an empty collection is
                // returned.
                var joinInfoList = _aadDomain.GetInformation();

                foreach (var joinInfo in joinInfoList)
                {
                    // Join type 1 maps to AADDomainJoined and 2 to WorkplaceJoined. A record with
                    // any other value, such as 0, adds no entry.
                    if (joinInfo.joinType == 1) // AAD joined: https://learn.microsoft.com/en-gb/windows/client-management/manage/get-aadjoininformation-method
                    {
                        aadInformationList.JoinedUsers.Add(new AADJoinedInformation()
                        {
                            Type = DomainJoinType.AADDomainJoined,
                            EmailAddress = joinInfo.JoinUserEmail,
                            TenancyId = joinInfo.TenantId,
                            TenantDisplayName = joinInfo.TenantDisplayName
                        });
                    }
                    else if (joinInfo.joinType == 2) // workplace joined 
                    {
                        aadInformationList.JoinedUsers.Add(new AADJoinedInformation()
                        {
                            Type = DomainJoinType.WorkplaceJoined,
                            EmailAddress = joinInfo.JoinUserEmail,
                            TenancyId = joinInfo.TenantId,
                            TenantDisplayName = joinInfo.TenantDisplayName
                        });
                    }
                }
            }
            catch (Exception e)
            {
                _log.WriteDebug("Unable to detect if the machine is Azure AD or Work Place Joined " + e.Message);
            }

            return aadInformationList;
        }
    }
}

/*
 * Binder for posting a synchronization of one repository object, with no query options.
 */
namespace BriteNex.Client.Tenancies
{
    using global::System.Net.Http;
    using BriteNex.Client.Models;
    using BriteNex.Client.Models.Responses;
    using BriteNex.Client.Options;

    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeNodeRequestBinder
    {
        /// <summary>
        /// Post is the only operation here and takes an IdxSingleObjectSynchronization body.
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeNodePostRequestSender Post(IdxSingleObjectSynchronization body);
    }
}

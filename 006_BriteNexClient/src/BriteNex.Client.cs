/*
 * Exposes the client's API as a tree of root request nodes plus methods that configure the
 * session, tenancy and tokens. The constructor builds every root node with a null parent and the
 * same InternalBifrostClient. Every node, the batch binder and each forwarding method therefore
 * act on one shared HttpClient, options object and token service. No state is kept here beyond
 * that shared reference.
 */
using BriteNex.Client.Batching;

namespace BriteNex.Client;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
internal class BifrostClient : IBifrostClient
{
    /// <summary>
    /// The single back end shared by every node below and by BatchRequest; its visibility lets
    /// other types in the assembly reach it.
    /// </summary>
    internal readonly InternalBifrostClient internalClient;

    public Admins.IAdminsNode Admins { get; }
    public AlertTypes.IAlertTypesNode AlertTypes { get; }
    public Applicationtypes.IApplicationtypesNode Applicationtypes { get; }
    public Authentication.IAuthenticationNode Authentication { get; }
    public Priverio.IPriverioNode Priverio { get; }
    public Countries.ICountriesNode Countries { get; }
    public Currencies.ICurrenciesNode Currencies { get; }
    public Entities.IEntitiesNode Entities { get; }
    public Featureflags.IFeatureflagsNode Featureflags { get; }
    public Health.IHealthNode Health { get; }
    public Invitations.IInvitationsNode Invitations { get; }
    public Jwks.IJwksNode Jwks { get; }
    public Languages.ILanguagesNode Languages { get; }
    public Organizations.IOrganizationsNode Organizations { get; }
    public Probe.IProbeNode Probe { get; }
    public Roles.IRolesNode Roles { get; }
    public Search.ISearchNode Search { get; }
    public System.ISystemNode System { get; }
    public Tenancies.ITenanciesNode Tenancies { get; }

    public BifrostClient(InternalBifrostClient internalClient)
    {

            this.internalClient = internalClient;
    // A null parent makes each node a path root; TenanciesNode, for instance, passes "tenancies"
    // to its base and chains children such as its Guid indexer from there.
    this.Admins = new Admins.AdminsNode(null, internalClient);
    this.AlertTypes = new AlertTypes.AlertTypesNode(null, internalClient);
    this.Applicationtypes = new Applicationtypes.ApplicationtypesNode(null, internalClient);
    this.Authentication = new Authentication.AuthenticationNode(null, internalClient);
    this.Priverio = new Priverio.PriverioNode(null, internalClient);
    this.Countries = new Countries.CountriesNode(null, internalClient);
    this.Currencies = new Currencies.CurrenciesNode(null, internalClient);
    this.Entities = new Entities.EntitiesNode(null, internalClient);
    this.Featureflags = new Featureflags.FeatureflagsNode(null, internalClient);
    this.Health = new Health.HealthNode(null, internalClient);
    this.Invitations = new Invitations.InvitationsNode(null, internalClient);
    this.Jwks = new Jwks.JwksNode(null, internalClient);
    this.Languages = new Languages.LanguagesNode(null, internalClient);
    this.Organizations = new Organizations.OrganizationsNode(null, internalClient);
    this.Probe = new Probe.ProbeNode(null, internalClient);
    this.Roles = new Roles.RolesNode(null, internalClient);
    this.Search = new Search.SearchNode(null, internalClient);
    this.System = new System.SystemNode(null, internalClient);
    this.Tenancies = new Tenancies.TenanciesNode(null, internalClient);
    }



    /// <summary>
    /// Returns a new binder on every call, bound to the same internal client as the nodes.
    /// </summary>
    public BatchRequestBinder BatchRequest()
    {
        return new BatchRequestBinder(internalClient);
    }

    /// <summary>
    /// Replaces the session header on the shared HttpClient, so every later request from any node
    /// carries the new id.
    /// </summary>
    public void SetSessionId(Guid sessionId)
    {
        internalClient.SetSessionId(sessionId);
    }


        /// <summary>
        /// Only records the tenancy and temp folder in the shared options; no request is sent.
        /// </summary>
        public void InitializeGcrConfiguration(Guid tenancyId, string gcrRelativeTempFolder)
        {
            internalClient.InitializeGcrConfiguration(tenancyId, gcrRelativeTempFolder);
        }


        /// <summary>
        /// Forwards to the token service, which the internal client resolves from the service
        /// provider on each call.
        /// </summary>
        public async Task RefreshAuthTokenAsync()
        {
            await internalClient.RefreshAuthTokenAsync();
        }


        public void SetMsalToken(string token)
        {
            internalClient.SetMsalToken(token);
        }


        /// <summary>
        /// Sets the tenancy on the token service, unlike InitializeGcrConfiguration, which writes
        /// it to the options instead.
        /// </summary>
        public void SetTenancyId(Guid tenancyId)
        {
            internalClient.SetTenancyId(tenancyId);
        }


        public void SetMsalCredentials(string token, string priverioLicence)
        {
            internalClient.SetMsalCredentials(token, priverioLicence);
        }


        public void OnMsalTokenRefresh(Func<Task<string>> onRefresh)
        {
            internalClient.OnMsalTokenRefresh(onRefresh);
        }
    
}

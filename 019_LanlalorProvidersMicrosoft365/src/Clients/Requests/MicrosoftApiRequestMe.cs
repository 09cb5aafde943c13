/*
 * Request for the GetMe call; it adds nothing to the non-canary base fields.
 */
namespace Lanlalor.Providers.Microsoft365.Clients.Requests;

public class MicrosoftApiRequestMe : MicrosoftApiRequestNonCanary;

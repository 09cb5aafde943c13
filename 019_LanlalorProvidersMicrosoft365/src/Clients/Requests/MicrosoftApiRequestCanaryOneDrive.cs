/*
 * Request for the OneDrive canary call; it adds nothing to the base fields.
 */
namespace Lanlalor.Providers.Microsoft365.Clients.Requests;

public class MicrosoftApiRequestCanaryOneDrive : MicrosoftApiRequest;

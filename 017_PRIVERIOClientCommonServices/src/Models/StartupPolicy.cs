/*
 * Builds a local startup policy from a received PriverioStartupPolicy. It checks the required
 * parts first, maps the user-interface and logging policies through MappingUtilities, and converts
 * each provider with ProviderPolicy. It can then serialize itself as indented JSON with enum names
 * as strings. A failure during mapping is rethrown as an ArgumentException that carries only the
 * original message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using BriteNex.Client.Models;
using JsonSerializer = System.Text.Json.JsonSerializer;
using System.Text.Json;
using PRIVERIO.Client.CommonServices.Enums;
using PRIVERIO.Client.CommonServices.Helpers;
using System.Transactions;

namespace PRIVERIO.Client.CommonServices.Models
{
    public class StartupPolicy
    {
        /// <summary>
        /// Being private, the source object is also skipped by the default System.Text.Json
        /// settings, so GetPolicyJson leaves it out.
        /// </summary>
        [JsonIgnore]
        private PriverioStartupPolicy BifrostPolicy { get; }
        public Guid TenancyId { get; set; } = Guid.Empty;
        public LoggingPolicy Logging { get; set; } = new();
        public UserInterfacePolicy UserInterface { get; set; } = new();
        public List<ProviderPolicy> Providers { get; set; } = new();

        public StartupPolicy()
        {
            
        }

        public StartupPolicy(PriverioStartupPolicy startupPolicy)
        {
            BifrostPolicy = startupPolicy;

            // This check runs before the try block, so its own exception is not rewrapped. An
            // empty but non-null provider list passes.
            if (startupPolicy.UserInterface == null || startupPolicy.Logging == null || startupPolicy.Providers == null || startupPolicy.TenancyId == Guid.Empty)
            {
                throw new ArgumentException("Malformed startup policy");
            }

            // we're lenient in the policy for the core if it sends unknown enums, but we stick to as much of the values as possible
            try
            {
                var uiPolicy = MappingUtilities.MapToModel<UserInterfacePolicy>(startupPolicy.UserInterface);
                var loggingPolicy = MappingUtilities.MapToModel<LoggingPolicy>(startupPolicy.Logging);

                // A null mapping result keeps the default new instance instead of setting the
                // property to null.
                if (uiPolicy is not null)
                    UserInterface = uiPolicy;

                if (loggingPolicy is not null)
                    Logging = loggingPolicy;

                TenancyId = startupPolicy.TenancyId;
                // Produces one ProviderPolicy per source provider, in source order. If any
                // conversion throws, for example on an AzureAppId that cannot be parsed, the catch
                // below handles it.
                Providers = startupPolicy.Providers.Select(x => new ProviderPolicy(x)).ToList();
            }
            catch (Exception ex)
            {
                // The new exception has no inner exception, so the original type and stack trace
                // are not attached.
                throw new ArgumentException(ex.Message);
            }
        }

        public string GetPolicyJson()
        {
            var options = new JsonSerializerOptions
            {
                WriteIndented = true,
                Converters = { new JsonStringEnumConverter() },
            };

            // Serializes the whole object, including the nested Logging, UserInterface and
            // Providers.
            return JsonSerializer.Serialize(this, options);
        }
    }
}

/*
 * Decides whether a certificate subject string belongs to an allowed publisher. The whole trimmed
 * string is first compared against the allow list. If that fails, the string is parsed as an X.500
 * distinguished name and each single-valued common name or organization attribute is compared the
 * same way. Blank or unparseable subjects are rejected.
 */
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace PRIVERIO.Updater.Service.Security;

internal static class TrustedPublisherPolicy
{
    public static readonly IReadOnlyList<string> AllowedPublisherSubjects =
    [
        "WELTERIA Cloud"
    ];

    public static bool IsTrustedSubject(string subject)
    {
        if (string.IsNullOrWhiteSpace(subject))
        {
            return false;
        }

        // A bare name such as the allowed entry itself matches here without any DN parsing.
        if (MatchesAllowed(subject.Trim()))
        {
            return true;
        }

        X500DistinguishedName name;
        try
        {
            // A subject that is not valid DN syntax throws CryptographicException, which is
            // treated as untrusted.
            name = new X500DistinguishedName(subject);
        }
        catch (CryptographicException)
        {
            return false;
        }

        foreach (var rdn in name.EnumerateRelativeDistinguishedNames())
        {
            // Multi-valued RDNs such as "CN=a+O=b" are skipped entirely, so their attributes never
            // count toward a match.
            if (rdn.HasMultipleElements)
            {
                continue;
            }

            var oid = rdn.GetSingleElementType().Value;
            if (oid != "2.5.4.3" && oid != "2.5.4.10")
            {
                continue;
            }

            var value = rdn.GetSingleElementValue();
            if (value is not null && MatchesAllowed(value.Trim()))
            {
                return true;
            }
        }

        return false;
    }

    private static bool MatchesAllowed(string value)
    {
        foreach (var token in AllowedPublisherSubjects)
        {
            // The comparison is exact apart from case, so "CN=welteria cloud" matches but a value
            // with extra words does not.
            if (string.Equals(value, token, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
        }

        return false;
    }
}

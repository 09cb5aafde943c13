using System.Text.RegularExpressions;

namespace Lanlalor.Strings.Email
{
    /// <summary>
    /// Plain e-mail address check for the address a user types to sign in: one "@", no spaces,
    /// and a domain with at least one dot, for example "user@example.com".
    /// </summary>
    public static class Validator
    {
        private static readonly Regex _address = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s.]+$", RegexOptions.CultureInvariant);

        public static bool IsValid(string email)
        {
            return !string.IsNullOrEmpty(email) && _address.IsMatch(email);
        }
    }
}

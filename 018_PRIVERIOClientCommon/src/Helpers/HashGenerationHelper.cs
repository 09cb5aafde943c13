/*
 * Hashes a string's UTF-8 bytes with SHA-256 and returns the digest as uppercase hexadecimal text.
 */
using System.Security.Cryptography;
using System.Text;

namespace PRIVERIO.Client.Common.Helpers;

public static class HashGenerationHelper
{
  public static string CreateHash( string inputString )
  {
    var hash       = GetHash( inputString );
    var hashString = new StringBuilder();

    foreach ( byte bits in hash )
    {
      // X2 gives two uppercase hex digits per byte, so the 32-byte digest becomes 64 characters.
      hashString.Append( bits.ToString( "X2" ) );
    }

    return hashString.ToString();
  }

  private static byte[] GetHash( string inputString )
  {
    using ( var algorithm = SHA256.Create() )
      return algorithm.ComputeHash( Encoding.UTF8.GetBytes( inputString ) );
  }
}

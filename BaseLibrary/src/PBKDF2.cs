using System.Security.Cryptography;

namespace BaseLibrary
{
    /// <summary>
    /// Password Based Key Derivation
    /// </summary>
    public class PBKDF2
    {
        /// <summary>
        /// Generate a Salt of 32 bytes of 256 bits
        /// Per NIST (csrc.nist.gov), a salt must be of at least 32 bits.
        /// </summary>
        /// <returns></returns>
        public static byte[] GenerateSalt()
        {
            using (var rngCsp = new RNGCryptoServiceProvider())
            {
                // Generate a Salt of 256 bits
                var salt = new byte[32];  // 32 * 8 bits = 256 bits
                // A fresh random salt per password makes equal passwords store different hashes.
                rngCsp.GetBytes(salt);
                return salt;
            }
        }
        /// <summary>
        /// Derives a 32 byte hash from the provided bytes
        /// using the given salt and number of rounds
        /// </summary>
        /// <param name="toBeHashed"></param>
        /// <param name="salt"></param>
        /// <param name="numberOfRounds"></param>
        /// <returns></returns>
        public static byte[] HashPassword(byte[] toBeHashed, byte[] salt, int numberOfRounds)
        {
            // Equal bytes, salt and round count always derive the same 32 bytes, so verification
            // must reuse the stored salt and rounds. This constructor uses HMAC-SHA1 and throws on
            // salts under 8 bytes.
            using (var rfc2898DeriveBytes = new Rfc2898DeriveBytes(toBeHashed, salt, numberOfRounds))
            {
                //Generate derived bytes of 256 bits.
                return (rfc2898DeriveBytes.GetBytes(32));
            }
        }
    }
}

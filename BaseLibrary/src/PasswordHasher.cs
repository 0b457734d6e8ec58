using System.Text;

namespace BaseLibrary
{
    /// <summary>
    /// PasswordHasher
    /// </summary>
    public class PasswordHasher
    {
        /// <summary>
        /// Hashes the password with PBKDF2 (50000 rounds),
        /// returning a 32 byte hash
        /// </summary>
        /// <param name="passwordString"></param>
        /// <param name="salt"></param>
        /// <returns></returns>

        public static byte[] HashPassword(string passwordString, byte[] salt)
        {
            // A null password throws here.
            byte[] passwordBytes = UTF8Encoding.UTF8.GetBytes(passwordString);
            // Changing 50000 stops every earlier stored hash from matching.
            return PBKDF2.HashPassword(passwordBytes, salt, 50000);
        }
    }
}

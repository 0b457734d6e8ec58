/*
 * Converts between bytes and uppercase hexadecimal text, two characters per byte with the high
 * nibble first. Strings go through UTF-8 and Guids through ToByteArray and new Guid(byte[]). A
 * static constructor builds the lookup tables that the private per-character helpers use in both
 * directions.
 */
using System;
using System.Text;

namespace BaseLibrary
{
    /// <summary>
    /// HexConvert
    /// </summary>
    public class HexConvert
    {
        private static int[] decodeLookup;
        private static char[] encodeLookup;
        /// <summary>
        /// Static_Constructor
        /// </summary>
        static HexConvert()
        {
            encodeLookup = new char[]
			{
				'0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F'
			};

            // Every character code 0-255 maps to -1 except codes 48-57 ('0'-'9'), which give 0-9,
            // and 97-102 ('a'-'f') and 65-70 ('A'-'F'), which give 10-15, so decoding accepts
            // either case.
            decodeLookup = new int[256];
            for (int i = 0; i < 256; i++)
            {
                decodeLookup[i] = -1;
            }
            for (int i = 0; i < 10; i++)
            {
                decodeLookup[48 + i] = i;
            }
            for (int i = 0; i < 6; i++)
            {
                decodeLookup[97 + i] = 10 + i;
                decodeLookup[65 + i] = 10 + i;
            }
        }
        /// <summary>
        /// FromHex
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        private static int FromHex(char c)
        {
            // A character with a -1 entry throws a plain Exception; a char above 255 falls outside
            // the table and throws IndexOutOfRangeException instead.
            int result = decodeLookup[c];
            if (result < 0)
            {
                throw new Exception("Error in HexConvert.FromHex()");
            }
            return result;
        }
        /// <summary>
        /// ToHex
        /// </summary>
        /// <param name="nibble"></param>
        /// <returns></returns>
        private static char ToHex(int nibble)
        {
            // nibble must be 0-15; the only callers pass k >> 4 and k & 15 of a byte, which stay
            // in that range.
            return encodeLookup[nibble];
        }
        /// <summary>
        /// ToHex
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string ToHex(string data)
        {
            return ToHex(Encoding.UTF8.GetBytes(data));
        }
        /// <summary>
        /// ToHex
        /// </summary>
        /// <param name="g"></param>
        /// <returns></returns>
        public static string ToHex(Guid g)
        {
            return ToHex(g.ToByteArray());
        }
        /// <summary>
        /// ToHex
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string ToHex(byte[] data)
        {
            int length = data.Length;
            char[] chars = new char[length * 2];
            for (int i = 0, j = 0; i < length; i++, j += 2)
            {
                int k = data[i];
                // Example: byte 175 gives 175 >> 4 = 10, which is 'A', and 175 & 15 = 15, which is
                // 'F', so it encodes as "AF".
                chars[j] = ToHex(k >> 4);
                chars[j + 1] = ToHex(k & 15);
            }
            return new string(chars);
        }
        /// <summary>
        /// FromHex
        /// </summary>
        /// <param name="hex"></param>
        /// <returns></returns>
        public static byte[] FromHex(string hex)
        {
            char[] literal = hex.ToCharArray();
            int length = literal.Length;
            // Odd-length input drops its last character: "ABC" has length 3, 3 >> 1 = 1, so only
            // "AB" is decoded, giving 0xAB.
            int bytelength = length >> 1;
            byte[] result = new byte[bytelength];
            for (int i = 0, j = 0; i < bytelength; i++, j += 2)
            {
                result[i] = (byte)((FromHex(literal[j]) << 4) | (FromHex(literal[j + 1])));
            }
            return result;
        }
        /// <summary>
        /// FromHexToString
        /// </summary>
        /// <param name="hex"></param>
        /// <returns></returns>
        public static string FromHexToString(string hex)
        {
            byte[] data = FromHex(hex);
            return Encoding.UTF8.GetString(data, 0, data.Length);
        }
        /// <summary>
        /// FromHexToGuid
        /// </summary>
        /// <param name="hex"></param>
        /// <returns></returns>
        public static Guid FromHexToGuid(string hex)
        {
            byte[] data = FromHex(hex);
            // new Guid(byte[]) throws ArgumentException unless exactly 16 bytes (32 hex
            // characters) were decoded; the byte order matches ToHex(Guid).
            return new Guid(data);
        }
    }
}

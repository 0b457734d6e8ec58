/*
 * Turns primitive values, strings, GUIDs and byte arrays into a fixed binary layout on a stream
 * and reads that layout back, with numbers in the machine's BitConverter byte order.
 * Variable-length data written through WriteByteArray (strings, hashes, keys, IVs) is a 4-byte
 * Int32 length followed by the bytes. Nothing in the stream marks where one field ends, so the
 * Read methods must be called in the same order as the matching Write calls. The cooking methods
 * wrap a finished stream: CookStream compresses then AES-encrypts, while RawStream and
 * RawMemoryStream decrypt then decompress, so both sides need the same compression mode, key and
 * IV.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace BaseLibrary
{
    /// <summary>
    /// Streamer is a huge container for static functions that allow you to save and load data types out as a
    /// predictable stream of data.
    /// </summary>
    public class Streamer
    {

        #region Objects

        #region Writes
        /// <summary>
        /// Copies the byte array directly to the stream. DOES NOT write the byte array length.
        /// If you need that use WriteByteArray.
        /// </summary>
        /// <param name="ba">byte array to save</param>
        /// <param name="s">target stream</param>
        public static void WriteByteArrayToStream(byte[] ba, Stream s)
        {
            // No length is written, so the reader must know the size from elsewhere, for example
            // by calling ReadBytes with a fixed count; ReadByteArray cannot read this back.
            s.Write(ba, 0, ba.Length);
        }
        /// <summary>
        /// Directly copies one stream to another.
        /// </summary>
        /// <param name="src">source stream</param>
        /// <param name="dest">target stream</param>
        public static void CopyToStream(Stream src, Stream dest)
        {
            // On a seekable source the buffer shrinks to what is left, so copying 100 remaining
            // bytes allocates 100 bytes rather than 8192. With 0 remaining the buffer is empty,
            // Read returns 0 and nothing is copied. Math.Min keeps the value at most 8192, so the
            // int cast cannot overflow.
            int bufferSize = src.CanSeek ? (int)Math.Min(src.Length-src.Position, 8192) : 8192;
            byte[] buffer = new byte[bufferSize];

            int bytesRead;
            // Copies from the source's current position until Read returns 0; neither stream is
            // rewound or flushed here.
            while ((bytesRead = src.Read(buffer, 0, buffer.Length)) != 0)
                dest.Write(buffer, 0, bytesRead);
        }

        /// <summary>
        /// Writes the Double to the stream.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="dPassed"></param>
        public static void WriteDouble(Stream s, double dPassed)
        {
            byte[] b = BitConverter.GetBytes(dPassed);
            s.Write(b, 0, b.Length);
        }
        /// <summary>
        /// Writes the DateTime to the stream as ticks; null is written as 0.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="dtPassed"></param>
        public static void WriteDateTime(Stream s, DateTime? dtPassed)
        {
            // Only Ticks are kept, so DateTimeKind is lost, and DateTime.MinValue (0 ticks) is
            // written the same as null and reads back as null.
            long l = 0;
            if (dtPassed != null) l = ((DateTime)dtPassed).Ticks;
            WriteLong(s, l);
        }

        public static void WriteGuid(Stream s, Guid guid)
        {
            byte[] data = guid.ToByteArray();
            // Guid.ToByteArray returns 16 bytes; Constants.GUID_SIZE of them are written, and
            // ReadGuid reads back the same count.
            s.Write(data, 0, Constants.GUID_SIZE);
        }

        /// <summary>
        /// Writes the byte to the stream.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="value"></param>
        public static void WriteByte(Stream s, byte value)
        {
            s.WriteByte(value);
        }
        /// <summary>
        /// Writes the int to the stream.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="value"></param>
        public static void WriteInt32(Stream s, int value)
        {
            // Always 4 bytes, the fixed size that ReadInt32 and ReadByteArray expect for a length
            // prefix.
            byte[] data = BitConverter.GetBytes(value);
            s.Write(data, 0, data.Length);
        }
        /// <summary>
        /// Writes the uint to the stream.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="value"></param>
        public static void WriteUInt(Stream s, uint value)
        {
            byte[] data = BitConverter.GetBytes(value);
            s.Write(data, 0, data.Length);
        }
        /// <summary>
        /// Writes the long to the stream.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="value"></param>
        public static void WriteLong(Stream s, long value)
        {
            byte[] data = BitConverter.GetBytes(value);
            s.Write(data, 0, data.Length);
        }

        /// <summary>
        /// Writes the long to the stream.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="value"></param>
        public static void WriteLong8(Stream s, long value)
        {
            // Same 8-byte layout as WriteLong, so either can be read back with ReadLong.
            byte[] data = BitConverter.GetBytes(value);
            s.Write(data, 0, data.Length);
        }

        /// <summary>
        /// Writes the bool to the stream.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="value"></param>
        public static void WriteBool(Stream s, bool value)
        {
            // Written as a single byte; ReadBool accepts any non-zero byte as true.
            byte b = (value) ? (byte)1 : (byte)0;
            s.WriteByte(b);
        }

        public static void WriteByteArray(Stream s, byte[] data)
        {
            // Example: a 3-byte array becomes 7 bytes, a 4-byte length prefix of 3 and then the
            // data. An empty array writes only the prefix of 0, and a null array throws when its
            // Length is read.
            WriteInt32(s, data.Length);
            s.Write(data, 0, data.Length);
        }
        public static void WriteHash(Stream s, byte[] hash)
        {
            WriteByteArray(s, hash);
        }
        public static void WriteKey(Stream s, byte[] key)
        {
            WriteByteArray(s, key);
        }

        public static void WriteInitVector(Stream s, byte[] iv)
        {
            WriteByteArray(s,iv);
        }

        public static void WriteString(Stream s, string sPassed)
        {
            // The prefix counts UTF-8 bytes, not characters: "é" is one character but writes a
            // length of 2.
            byte[] data = Encoding.UTF8.GetBytes(sPassed);
            WriteByteArray(s, data);
        }

        #endregion

        #region Default Values
        public static bool ValueIsDefault(bool value)
        {
            return !value;
        }
        public static bool ValueIsDefault(int value)
        {
            return (value == 0);
        }
        public static bool ValueIsDefault(long value)
        {
            return (value == 0);
        }
        public static bool ValueIsDefault(double value)
        {
            return (value == 0.0);
        }
        public static bool ValueIsDefault(Decimal value)
        {
            return value == decimal.Zero;
        }
        public static bool ValueIsDefault(DateTime value)
        {
            return value.Ticks == 0;
        }
        public static bool ValueIsDefault(string value)
        {
            // A null string is not equal to "", so null is not treated as default.
            return value == "";
        }
        public static bool ValueIsDefault(byte[] value)
        {
            // Every array, even an empty one, counts as non-default.
            return false;
        }
        #endregion

        #region Reads
        /// <summary>
        /// Reads the DateTime from the stream; 0 ticks is read as null.
        /// </summary>
        /// <param name="s"></param>
        public static DateTime? ReadDateTime(Stream s)
        {
            long val = ReadLong(s);
            DateTime? ret = null;
            // Zero ticks maps back to null, matching WriteDateTime; any other value becomes a
            // DateTime with DateTimeKind.Unspecified.
            if (val != 0) ret = new DateTime(val);
            return ret;
        }

        public static Guid ReadGuid(Stream s)
        {
            byte[] data = ReadBytes(s, Constants.GUID_SIZE);
            return new Guid(data);
        }

        public static bool ReadBool(Stream s)
        {
            int v = s.ReadByte();
            if (v == -1) throw new Exception("Streamer.ReadBool() expected 1 byte and read 0");
            // ReadByte returns -1 only at the end of the stream, handled above; any byte other
            // than 0 reads as true.
            return v != 0;
        }
        public static int ReadInt32(Stream s)
        {
            byte[] data = new byte[4];
            // ReadAtLeast keeps reading while a stream hands the data on in parts.
            int x = s.ReadAtLeast(data, 4, false);
            // With throwOnEndOfStream false, ReadAtLeast returns how many bytes arrived before the
            // end, for example 2 when only 2 remain, and this turns that into an exception.
            if (x != 4) throw new Exception("DataStream.ReadInt() expected to read " + (4).ToString() + " bytes and read " + x.ToString());
            return BitConverter.ToInt32(data, 0);
        }
        public static uint ReadUInt(Stream s)
        {
            // ReadUInt and ReadUInt32 both read the same 4-byte layout that WriteUInt writes.
            byte[] data = new byte[4];
            int x = s.ReadAtLeast(data, 4, false);
            if (x != 4) throw new Exception("DataStream.ReadInt() expected to read " + (4).ToString() + " bytes and read " + x.ToString());
            return BitConverter.ToUInt32(data, 0);
        }
        public static uint ReadUInt32(Stream s)
        {
            byte[] data = new byte[4];
            int x = s.ReadAtLeast(data, 4, false);
            if (x != 4) throw new Exception("DataStream.ReadInt() expected to read " + (4).ToString() + " bytes and read " + x.ToString());
            return BitConverter.ToUInt32(data, 0);
        }
        public static UInt16 ReadUInt16(Stream s)
        {
            byte[] data = new byte[2];
            int x = s.ReadAtLeast(data, 2, false);
            if (x != 2) throw new Exception("DataStream.ReadUInt16() expected to read " + 2.ToString() + " bytes and read " + x.ToString());
            return BitConverter.ToUInt16(data, 0);
        }
        public static long ReadLong(Stream s)
        {
            byte[] data = new byte[8];
            int x = s.ReadAtLeast(data, 8, false);
            if (x != 8) throw new Exception("DataStream.ReadLong() expected to read " + 8.ToString() + " bytes and read " + x.ToString());
            return BitConverter.ToInt64(data, 0);
        }

        /// <summary>
        /// Reads a Double.
        /// Stream MUST be located at start of value to read.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static double ReadDouble(Stream s)
        {
            byte[] data = new byte[8];
            int x = s.ReadAtLeast(data, 8, false);
            if (x != 8) throw new Exception("Streamer.ReadDouble() expected " + 8.ToString() + " bytes and got " + x.ToString());

            return BitConverter.ToDouble(data, 0);
        }

        public static string ReadString(Stream s)
        {
            byte[] data = ReadByteArray(s);
            // Encoding.UTF8 replaces invalid byte sequences with U+FFFD rather than throwing.
            return Encoding.UTF8.GetString(data, 0, data.Length);
        }

        public static byte[] ReadByteArray(Stream s)
        {
            // The length prefix comes from the stream itself, so a misaligned or damaged stream
            // shows up as a negative or oversized length, which ReadBytes rejects.
            int iLen = ReadInt32(s);
            return ReadBytes(s, iLen);
        }
        public static byte[] ReadBytes(Stream s, int iSize)
        {
            // A length of 0 passes and yields an empty array.
            if (iSize < 0) throw new Exception("Streamer.ReadBytes() received invalid length " + iSize.ToString());
            // On a seekable stream the size is checked against the remaining bytes before
            // allocating, so a prefix such as 2,000,000,000 fails without a large allocation.
            // Non-seekable streams skip this check and rely on the short-read check below.
            if (s.CanSeek && iSize > s.Length - s.Position) throw new Exception("Streamer.ReadBytes() expected " + iSize.ToString() + " bytes and only " + (s.Length - s.Position).ToString() + " remain");
            byte[] data = new byte[iSize];
            int x = s.ReadAtLeast(data, iSize, false);
            if (x < iSize) throw new Exception("Streamer.ReadBytes() expected " + iSize.ToString() + " bytes and received " + x.ToString());
            return data;
        }

        #endregion

        #region Cooking/Uncooking


        public static MemoryStream CookStream(MemoryStream rawStream, CompressionMode compressMode)
        {
            return CookStream(rawStream, compressMode, null, null);
        }
        public static MemoryStream CookStream(MemoryStream rawStream, CompressionMode compressMode, byte[] encryptionKey, byte[] initVector)
        {
            // Rewinds the caller's stream so the whole content is processed wherever writing left
            // it; the caller sees its Position changed.
            rawStream.Position = 0;
            if (compressMode != CompressionMode.Uncompressed)
            {
                MemoryStream compressedStream = new MemoryStream();
                CompressionUtil.CompressStream(compressMode, rawStream, compressedStream);
                // The compressed copy replaces the input from here on, so encryption works on
                // compressed bytes. With no compression and no key, the caller's own stream
                // instance is returned, not a copy.
                rawStream = compressedStream;
                rawStream.Position = 0;
            }
            if (encryptionKey != null)
            {
                var cookedStream = new MemoryStream();

                using Aes aesEncryptor = Aes.Create();
                aesEncryptor.Key = encryptionKey;
                aesEncryptor.IV = initVector;
                aesEncryptor.Mode = CipherMode.CBC;
                // ISO 10126 padding always adds 1 to 16 bytes to reach a 16-byte block boundary,
                // so 20 input bytes encrypt to 32 and 32 bytes to 48. RawStream and
                // RawMemoryStream use the same mode and padding to reverse it.
                aesEncryptor.Padding = PaddingMode.ISO10126;

                // encrypt
                using ICryptoTransform encryptor = aesEncryptor.CreateEncryptor();
                using CryptoStream cryptoStream = new CryptoStream(cookedStream, encryptor, CryptoStreamMode.Write, true);

                rawStream.CopyTo(cryptoStream);
                // FlushFinalBlock writes the last padded block; without it the final block would
                // be missing from cookedStream.
                cryptoStream.FlushFinalBlock();
                // The CryptoStream leaves cookedStream open when it is disposed, so it can be returned.
                rawStream = cookedStream; // swap it
                rawStream.Position = 0;
            }
            return rawStream;
        }

        public static MemoryStream RawStream(MemoryStream cookedStream, CompressionMode compressMode)
        {
            return RawStream(cookedStream,compressMode, null,null);
        }
        public static MemoryStream RawStream(MemoryStream cookedStream, CompressionMode compressMode, byte[] encryptionKey, byte[] initVector)
        {
            // Rewinds the input so decryption starts at the first byte. The steps run in reverse
            // of CookStream: decrypt first, then decompress.
            cookedStream.Position = 0;
            if (encryptionKey != null)
            {
                Aes aesDecryptor = Aes.Create();
                aesDecryptor.Key = encryptionKey;
                aesDecryptor.IV = initVector;
                aesDecryptor.Mode = CipherMode.CBC;
                aesDecryptor.Padding = PaddingMode.ISO10126;

                var decryptedStrm = new MemoryStream();

                // Disposing this CryptoStream also disposes the cookedStream passed in, because
                // leaveOpen is not set, so when a key is given the caller cannot read its input
                // afterwards.
                using (CryptoStream cryptoStream = new CryptoStream(cookedStream, aesDecryptor.CreateDecryptor(), CryptoStreamMode.Read))
                {
                    // The decrypted stream is left positioned at its end; UncompressStream below
                    // rewinds it before reading.
                    cryptoStream.CopyTo(decryptedStrm);
                    cookedStream = decryptedStrm;
                }
            }
            // With no key and no compression, the caller's stream itself is returned, only
            // rewound.
            if (compressMode != CompressionMode.Uncompressed)
            {
                MemoryStream returnStream = new MemoryStream();

                CompressionUtil.UncompressStream(compressMode, cookedStream, returnStream);
                cookedStream = returnStream;
            }
            cookedStream.Position = 0;
            return cookedStream;
        }


        public static MemoryStream RawMemoryStream(MemoryStream cookedStream, CompressionMode compressMode, byte[] encryptionKey, byte[] initVector)
        {
            // Unlike RawStream, this always returns a new MemoryStream. Each branch below produces
            // a fresh stream, and when neither decryption nor decompression applies the input is
            // copied.
            cookedStream.Position = 0;
            MemoryStream working = null;
            if (encryptionKey != null)
            {
                Aes aesDecryptor = Aes.Create();
                aesDecryptor.Key = encryptionKey;
                aesDecryptor.IV = initVector;
                aesDecryptor.Mode = CipherMode.CBC;
                aesDecryptor.Padding = PaddingMode.ISO10126;

                var decryptedStrm = new MemoryStream();

                // The using block disposes the CryptoStream and with it the caller's cookedStream;
                // by then the decrypted bytes are already in decryptedStrm.
                using (CryptoStream cryptoStream = new CryptoStream(cookedStream, aesDecryptor.CreateDecryptor(), CryptoStreamMode.Read))
                {
                    cryptoStream.CopyTo(decryptedStrm);
                    working = decryptedStrm;
                }
                if (compressMode != CompressionMode.Uncompressed)
                {
                    MemoryStream returnStream = new MemoryStream();

                    CompressionUtil.UncompressStream(compressMode, working, returnStream);
                    working = returnStream;
                }
            }
            else
            {
                if (compressMode != CompressionMode.Uncompressed)
                {
                    MemoryStream returnStream = new MemoryStream();

                    CompressionUtil.UncompressStream(compressMode, cookedStream, returnStream);
                    working = returnStream;
                }
            }
            // working is still null only when there is no key and the mode is Uncompressed.
            // cookedStream was rewound at the start, so the whole input is copied.
            if (working == null)
            {
                working = new MemoryStream();
                cookedStream.CopyTo(working);
            }
            working.Position = 0;
            return working;
        }

        #endregion

        #endregion
    }
}

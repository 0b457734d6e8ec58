/*
 * Adds typed Write and Read extension methods to any Stream. Each one hands off directly to the
 * matching Streamer method, and the class also provides raw byte helpers, a rewind and a SHA1
 * hash. The overload is chosen by the argument's static type, so int, long and bool values go to
 * different Streamer methods. A reader must therefore call the matching Read methods in the same
 * order. The paged writer's footer relies on this, writing the page count as an int and the TOC
 * offset as a long.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace BaseLibrary
{
    /// <summary>
    /// StreamExtensions
    /// </summary>
    public static class StreamExtensions
    {
        /// <summary>
        /// Write_string
        /// </summary>
        /// <param name="ms"></param>
        /// <param name="value"></param>
        public static void Write(this Stream ms, string value)
        {
            Streamer.WriteString(ms, value);
        }
        /// <summary>
        /// Write_int32
        /// </summary>
        /// <param name="ms"></param>
        /// <param name="value"></param>
        public static void Write(this Stream ms, int value)
        {
            Streamer.WriteInt32(ms, value);
        }
        /// <summary>
        /// Write_Long
        /// </summary>
        /// <param name="ms"></param>
        /// <param name="value"></param>
        public static void Write(this Stream ms, long value)
        {
            Streamer.WriteLong(ms, value);
        }
        /// <summary>
        /// Write_Double
        /// </summary>
        /// <param name="ms"></param>
        /// <param name="value"></param>
        public static void Write(this Stream ms, double value)
        {
            Streamer.WriteDouble(ms, value);
        }
        /// <summary>
        /// WriteBool
        /// </summary>
        /// <param name="ms"></param>
        /// <param name="value"></param>
        public static void Write(this Stream ms, bool value)
        {
            Streamer.WriteBool(ms, value);
        }
        /// <summary>
        /// Write_byteArray
        /// </summary>
        /// <param name="ms"></param>
        /// <param name="value"></param>
        public static void Write(this Stream ms, byte[] value)
        {
            // Goes through Streamer.WriteByteArray; read it back with ReadByteArrayStream, not
            // with ReadByteArrayData.
            Streamer.WriteByteArray(ms, value);
        }
        /// <summary>
        /// WriteByteArrayData
        /// </summary>
        /// <param name="value"></param>
        public static void WriteByteArrayData(this Stream ms, byte[] value)
        {
            // Writes the bytes exactly as they are, with no length or marker, so a reader must
            // know the size in advance and use ReadByteArrayData; a null array throws when its
            // Length is read.
            ms.Write(value, 0, value.Length);
        }
        /// <summary>
        /// Write_Guid
        /// </summary>
        /// <param name="ms"></param>
        /// <param name="value"></param>
        public static void Write(this Stream ms, Guid value)
        {
            Streamer.WriteGuid(ms, value);
        }
        /// <summary>
        /// Write_dateTime
        /// </summary>
        /// <param name="ms"></param>
        /// <param name="value"></param>
        public static void Write(this Stream ms, DateTime value)
        {
            // Both DateTime overloads call the same-named Streamer.WriteDateTime;
            // ReadDateTimeStream reads either one back as a nullable value.
            Streamer.WriteDateTime(ms, value);
        }
        /// <summary>
        /// Write_dateTimeNullable
        /// </summary>
        /// <param name="ms"></param>
        /// <param name="value"></param>
        public static void Write(this Stream ms, DateTime? value)
        {
            Streamer.WriteDateTime(ms, value);
        }
        /// <summary>
        /// ReadString
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        public static string ReadStringStream(this Stream ms)
        {
            return (Streamer.ReadString(ms));
        }
        /// <summary>
        /// ReadInt32
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        public static int ReadInt32Stream(this Stream ms)
        {
            return (Streamer.ReadInt32(ms));
        }
        /// <summary>
        /// ReadLong
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        public static long ReadLongStream(this Stream ms)
        {
            return (Streamer.ReadLong(ms));
        }
        /// <summary>
        /// ReadDouble
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        public static double ReadDoubleStream(this Stream ms)
        {
            return (Streamer.ReadDouble(ms));
        }
        /// <summary>
        /// ReadBool
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        public static bool ReadBoolStream(this Stream ms)
        {
            return (Streamer.ReadBool(ms));
        }
        /// <summary>
        /// ReadByteArray
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        public static byte[] ReadByteArrayStream(this Stream ms)
        {
            return (Streamer.ReadByteArray(ms));
        }
        /// <summary>
        /// ReadByteArrayData
        /// </summary>
        /// <param name="s"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static byte[] ReadByteArrayData(this Stream s, int size)
        {
            // Counterpart of WriteByteArrayData; the caller must pass the same byte count the
            // writer used, because nothing in the stream records it.
            return Streamer.ReadBytes(s, size);
        }
        /// <summary>
        /// ReadGuid
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        public static Guid ReadGuidStream(this Stream ms)
        {
            return (Streamer.ReadGuid(ms));
        }
        /// <summary>
        /// ReadDateTime
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        public static DateTime? ReadDateTimeStream(this Stream ms)
        {
            // Returns a nullable DateTime for values written by either the plain or the nullable
            // Write overload.
            return (Streamer.ReadDateTime(ms));
        }

        /// <summary>
        /// ResetSimpleStream
        /// </summary>
        /// <param name="ms"></param>
        public static void ResetSimpleStream(this Stream ms)
        {
            // Rewinds so the stream can be read or hashed again from the start; this requires a
            // stream that can seek.
            ms.Position = 0;
        }


        /// <summary>
        /// CalcHash
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static byte[] CalcHash(this Stream stream)
        {
            // Rewinding makes the hash always cover the whole stream regardless of the caller's
            // position. ComputeHash reads to the end, leaving the stream at its end afterwards,
            // and the using declaration disposes the SHA1 instance on return. A stream that cannot
            // seek throws when its position is set.
            stream.Position = 0;
            using SHA1 inst = SHA1.Create();
            return inst.ComputeHash(stream);
        }

    }
}

/*
 * Round-trips values through a MemoryStream with the BaseLibrary stream helpers, then checks the
 * cook and raw pair, hex conversion, password hashing and collection serialisation. In the first
 * test the reads mirror the writes one for one and in the same order, so adding a value means
 * adding both a write and a matching read at the same place.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using BaseLibrary;
using Xunit;

namespace Tests.BaseLibrary
{
    public class StreamerTests
    {
        [Fact]
        public void EveryValueTypeRoundTrips()
        {
            var when = new DateTime(2024, 2, 29, 13, 45, 0);
            var id = Guid.NewGuid();
            var ms = new MemoryStream();
            ms.Write("text é");
            ms.Write(-42);
            // 1L << 40 is 1099511627776, beyond the Int32 range, so a reader that kept only 32
            // bits would fail here.
            ms.Write(1L << 40);
            ms.Write(3.25);
            ms.Write(true);
            // Calling the extension statically keeps an instance Stream.Write overload from taking
            // the array, so ReadByteArrayStream later finds the layout it expects.
            StreamExtensions.Write(ms, new byte[] { 1, 2, 3 });
            ms.Write(id);
            ms.Write((DateTime?)when);
            ms.Write((DateTime?)null);
            // 4000000000 is above int.MaxValue (2147483647), so the unsigned value must survive
            // the full 32-bit range.
            Streamer.WriteUInt(ms, 4000000000);
            Streamer.WriteByte(ms, 9);
            Streamer.WriteLong8(ms, -5);

            // The reads below start from the first value written, so this call has to leave the
            // position back at the start.
            ms.ResetSimpleStream();
            Assert.Equal("text é", ms.ReadStringStream());
            Assert.Equal(-42, ms.ReadInt32Stream());
            Assert.Equal(1L << 40, ms.ReadLongStream());
            Assert.Equal(3.25, ms.ReadDoubleStream());
            Assert.True(ms.ReadBoolStream());
            Assert.Equal(new byte[] { 1, 2, 3 }, ms.ReadByteArrayStream());
            Assert.Equal(id, ms.ReadGuidStream());
            Assert.Equal(when, ms.ReadDateTimeStream());
            Assert.Null(ms.ReadDateTimeStream());
            Assert.Equal(4000000000u, Streamer.ReadUInt(ms));
            // Stream.ReadByte is an instance method and wins over any extension, so this reads one
            // raw byte; the -5 read that follows only lines up if WriteByte wrote exactly that one
            // byte.
            Assert.Equal(9, ms.ReadByte());
            Assert.Equal(-5, Streamer.ReadLong(ms));
            // The stream is now exhausted; Assert.Throws needs the exact type Exception, so a
            // subclass such as EndOfStreamException would fail the test.
            Assert.Throws<Exception>(() => Streamer.ReadInt32(ms));
        }

        [Fact]
        public void ReadBytesRejectsALengthPastTheEnd()
        {
            var ms = new MemoryStream();
            // The prefix says 1000 bytes follow but only 10 are written, so ReadByteArray must
            // throw rather than hand back a short array.
            Streamer.WriteInt32(ms, 1000);
            ms.WriteByteArrayData(new byte[10]);
            ms.Position = 0;
            Assert.Throws<Exception>(() => Streamer.ReadByteArray(ms));
        }

        [Fact]
        public void CookedStreamComesBackRaw()
        {
            // 15 characters repeated 500 times give 7500 repetitive UTF-8 bytes, which ZLib
            // shrinks well.
            byte[] data = Encoding.UTF8.GetBytes(string.Concat(Enumerable.Repeat("cooked and raw ", 500)));
            byte[] key = Utilities.NewKey();
            byte[] iv = Utilities.NewInitVector();

            byte[] cooked = Streamer.CookStream(new MemoryStream(data), CompressionMode.ZLib, key, iv).ToArray();
            // The cooked form must be smaller than the input, which holds only if compression
            // really ran.
            Assert.True(cooked.Length < data.Length);

            Assert.Equal(data, Streamer.RawStream(new MemoryStream(cooked), CompressionMode.ZLib, key, iv).ToArray());
            Assert.Equal(data, Streamer.RawMemoryStream(new MemoryStream(cooked), CompressionMode.ZLib, key, iv).ToArray());
            // Without a key and vector the pair only compresses, and the raw call must undo that
            // alone.
            byte[] zipped = Streamer.CookStream(new MemoryStream(data), CompressionMode.ZLib).ToArray();
            Assert.Equal(data, Streamer.RawStream(new MemoryStream(zipped), CompressionMode.ZLib).ToArray());
            // A fresh random key must make the raw step fail; ThrowsAny accepts whatever exception
            // type the failing step raises.
            Assert.ThrowsAny<Exception>(() => Streamer.RawStream(new MemoryStream(cooked), CompressionMode.ZLib, Utilities.NewKey(), iv));
        }

        [Fact]
        public void HexRoundTripsAndRejectsBadDigits()
        {
            byte[] bytes = { 0x00, 0x7F, 0xAB, 0xFF };
            // ToHex's letter case is not pinned, so the result is lowered before comparing; each
            // byte gives two digits, 0xAB giving ab.
            Assert.Equal("007fabff", HexConvert.ToHex(bytes).ToLowerInvariant());
            Assert.Equal(bytes, HexConvert.FromHex(HexConvert.ToHex(bytes)));
            Assert.Equal(bytes, HexConvert.FromHex("007FABFF"));
            Assert.Equal("héllo", HexConvert.FromHexToString(HexConvert.ToHex("héllo")));
            var id = Guid.NewGuid();
            Assert.Equal(id, HexConvert.FromHexToGuid(HexConvert.ToHex(id)));
            Assert.Throws<Exception>(() => HexConvert.FromHex("zz"));
            // 0g has a valid first digit, so this checks that the second digit of a pair is
            // validated too.
            Assert.Throws<Exception>(() => HexConvert.FromHex("0g"));
        }

        [Fact]
        public void PasswordHashDependsOnPasswordAndSalt()
        {
            byte[] salt = PBKDF2.GenerateSalt();
            byte[] hash = PasswordHasher.HashPassword("secret", salt);
            // The hash is 32 bytes and fixed for a given password and salt, while a new salt or a
            // change of letter case gives a different one.
            Assert.Equal(32, hash.Length);
            Assert.Equal(hash, PasswordHasher.HashPassword("secret", salt));
            Assert.NotEqual(hash, PasswordHasher.HashPassword("secret", PBKDF2.GenerateSalt()));
            Assert.NotEqual(hash, PasswordHasher.HashPassword("Secret", salt));
        }

        /// <summary>
        /// Save and load must handle the fields in the same order, Name before Count, or loading
        /// reads the count's bytes as a string.
        /// </summary>
        class Item : IStreamable
        {
            public string Name;
            public int Count;
            public void SaveToStream(Stream s) { s.Write(Name); s.Write(Count); }
            public void LoadFromStream(Stream s) { Name = s.ReadStringStream(); Count = s.ReadInt32Stream(); }
        }

        [Fact]
        public void CollectionRoundTripsThroughByteArray()
        {
            var items = new ObservableCollection<Item> { new Item { Name = "a", Count = 1 }, new Item { Name = "bb", Count = 2 } };
            // The item order survives the byte-array round trip, as the two Select comparisons
            // check.
            var back = Utilities.LoadCollectionFromByteArray<Item>(items.SaveCollectionToByteArray());
            Assert.Equal(new[] { "a", "bb" }, back.Select(i => i.Name));
            Assert.Equal(new[] { 1, 2 }, back.Select(i => i.Count));
        }
    }
}

using System;
using System.IO;
using System.Linq;
using BaseLibrary;
using Xunit;

namespace Tests.BaseLibrary
{
    public class PagedFileStreamTests
    {
        static byte[] Pattern(int length)
        {
            // The i / 251 term shifts the values every 251 bytes, so the sequence does not repeat
            // every 256 bytes and a read from a wrong offset gives different bytes.
            return Enumerable.Range(0, length).Select(i => (byte)(i * 7 + i / 251)).ToArray();
        }

        static byte[] ReadExactly(Stream s, int count)
        {
            byte[] buffer = new byte[count];
            int read = 0, n;
            // Read may return fewer bytes than asked, so this loops until count bytes arrive or
            // the stream ends, and the assert catches an early end.
            while (read < count && (n = s.Read(buffer, read, count - read)) > 0)
                read += n;
            Assert.Equal(count, read);
            return buffer;
        }

        [Fact]
        public void WrittenFileReadsBackWithNamedPageAndBookMarks()
        {
            // The GUID folder is never created here, so the writer has to create missing folders
            // itself.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "data.pfs");
            byte[] key = Utilities.NewKey();
            byte[] data = Pattern(800000);
            byte[] named = Pattern(1000).Reverse().ToArray();

            var writer = new PagedFileStreamWriter(path, CompressionMode.ZLib, key);
            // Disposing a BinaryWriter wrapped round the writer must finish the file.
            using (var binaryWriter = new BinaryWriter(writer))
            {
                binaryWriter.Write(data, 0, 100000);
                // BinaryWriter passes byte arrays straight to the stream, so calls made directly
                // on the writer land at the right offset, here 100000.
                writer.AddBookMark("before");
                binaryWriter.Write(data, 100000, 200000);
                // The named page is written at offset 300000 but is kept apart from the data:
                // Length stays 800000 and the data reads back unbroken.
                writer.WriteNamedPage("names", new MemoryStream(named));
                binaryWriter.Write(data, 300000, 400000);
                writer.AddBookMark("after");
                binaryWriter.Write(data, 700000, 100000);
            }

            using (var reader = new PagedFileStreamReader(path, key))
            {
                Assert.Equal(data.Length, reader.Length);
                var all = new MemoryStream();
                byte[] buffer = new byte[65536];
                while (reader.Position < reader.Length)
                    all.Write(buffer, 0, reader.Read(buffer, 0, buffer.Length));
                Assert.Equal(data, all.ToArray());

                Assert.Equal(named, reader.ReadNamedPage("names").ToArray());

                reader.GotoBookMark("before");
                Assert.Equal(100000, reader.Position);
                // Reading 500000 bytes from 100000 crosses offset 300000, where the named page was
                // written, so the read has to step over it.
                Assert.Equal(data.Skip(100000).Take(500000), ReadExactly(reader, 500000));
                Assert.Equal(600000, reader.Position);

                // CheckHash part way rewinds the reader to its opened state.
                Assert.True(reader.CheckHash());
                Assert.Equal(0, reader.Position);
                Assert.Equal(data, ReadExactly(reader, data.Length));
                // At the end Read returns 0 and Position stays at Length.
                Assert.Equal(0, reader.Read(buffer, 0, buffer.Length));
                Assert.Equal(data.Length, reader.Position);

                // A bookmark can still be reached after the reader has hit the end.
                reader.GotoBookMark("after");
                Assert.Equal(700000, reader.Position);
                Assert.Equal(data.Skip(700000), ReadExactly(reader, 100000));
                Assert.Equal(800000, reader.Position);

                // An unknown name gives false here rather than an exception.
                Assert.False(reader.TryGotoBookMark("missing"));
            }
        }

        [Fact]
        public void CheckHashFailsWhenAPageByteChanges()
        {
            string path = "bare-" + Guid.NewGuid().ToString("N") + ".pfs";
            try
            {
                // No key and no compression, so the stored page bytes sit in the file as written.
                using (Stream writer = new PagedFileStreamWriter(path, CompressionMode.Uncompressed))
                    writer.Write(Pattern(5000), 0, 5000);

                using (var reader = new PagedFileStreamReader(path))
                    Assert.True(reader.CheckHash());

                byte[] file = File.ReadAllBytes(path);
                // The end marker is left alone, so the file still opens and only CheckHash reports
                // the change.
                file[10] ^= 0xFF;
                File.WriteAllBytes(path, file);

                using (var reader = new PagedFileStreamReader(path))
                    Assert.False(reader.CheckHash());
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ReaderRejectsAFileWithoutTheEndMarker()
        {
            // GetTempFileName creates an empty file; its 100 bytes lack the end marker, so the
            // constructor throws.
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, Pattern(100));
            Assert.Throws<InvalidDataException>(() => new PagedFileStreamReader(path));
            File.Delete(path);
        }
    }
}

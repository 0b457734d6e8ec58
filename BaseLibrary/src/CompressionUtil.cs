/*
 * Compresses and decompresses whole streams with zlib through Ionic.Zlib, chosen by a
 * CompressionMode value, where only ZLib is handled. Each public method hands off to a private
 * helper. The helper reads the entire source from its start in 8 KB chunks and pushes it through a
 * ZlibStream wrapped around the destination, which stays open. The source is put back at its
 * earlier position afterwards.
 */
using Ionic.Zlib;
using System;
using System.IO;

namespace BaseLibrary
{
    /// <summary>
    /// CompressionUtil
    /// </summary>
    public static class CompressionUtil
    {
        /// <summary>
        /// CompressStream
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="source"></param>
        /// <param name="dest"></param>
        public static void CompressStream(CompressionMode mode, Stream source, Stream dest)
        {
            // Only ZLib reaches a helper; LZMA and any unlisted value throw
            // NotImplementedException.
            switch (mode)
            {
                case CompressionMode.LZMA: throw new NotImplementedException();
                case CompressionMode.ZLib: ZipZLib(source, dest); break;
                default: throw new NotImplementedException("Unknown compression mode: " + mode.ToString());
            }
        }
        /// <summary>
        /// UncompressStream
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="source"></param>
        /// <param name="dest"></param>
        public static void UncompressStream(CompressionMode mode, Stream source, Stream dest)
        {
            // Rewinds the source so the whole stream is decompressed wherever the caller left it;
            // the helper then saves and restores this position of 0.
            source.Position = 0;
            switch (mode)
            {
                case CompressionMode.LZMA: throw new NotImplementedException();
                case CompressionMode.ZLib: UnzipZLib(source, dest); break;
                default: throw new NotImplementedException("Unknown compression mode: " + mode.ToString());
            }
        }
        private static long ZipZLib(Stream sSource, Stream sDest)
        {
            long result = 0;
            int sSourcePosition = (int)sSource.Position;
            if (sSource.Position != 0)
                sSource.Position = 0;
            sDest.Position = 0;
            // leaveOpen is true, so ending the using block flushes the final compressed bytes into
            // dest without closing it, and the length is read only after that.
            using (Stream cStream = new ZlibStream(sDest, Ionic.Zlib.CompressionMode.Compress, CompressionLevel.Level8, true))
            {
                byte[] bytes = new byte[8 * 1024];
                int toTransfer;
                while ((toTransfer = sSource.Read(bytes, 0, bytes.Length)) != 0)
                {
                    cStream.Write(bytes, 0, toTransfer);
                }
            }
            result = sDest.Length;
            if (sSource.Position != sSourcePosition)
                sSource.Position = sSourcePosition;
            return result;
        }
        private static long UnzipZLib(Stream sSource, Stream sDest)
        {
            long result = 0;
            int sSourcePosition = (int)sSource.Position;
            if (sSource.Position != 0)
                sSource.Position = 0;
            byte[] bytes = new byte[8 * 1024];
            // Decompression runs in push mode: compressed chunks are written into a decompressing
            // ZlibStream around dest, which receives the inflated bytes at its current position.
            using (Stream zStream = new ZlibStream(sDest, Ionic.Zlib.CompressionMode.Decompress, true))
            {
                int toTransfer;
                while ((toTransfer = sSource.Read(bytes, 0, bytes.Length)) != 0)
                {
                    zStream.Write(bytes, 0, toTransfer);
                }
            }
            result = sDest.Length;
            // Rewinds the output so the caller can read the decompressed bytes at once; the
            // compress path leaves dest at its end instead.
            sDest.Position = 0;
            if (sSource.Position != sSourcePosition)
                sSource.Position = sSourcePosition;
            return result;
        }
    }
}

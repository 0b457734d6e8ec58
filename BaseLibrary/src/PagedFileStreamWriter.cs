/*
 * Buffers written bytes into a raw page of at most 524288 bytes. Whenever that page fills or
 * FinishCurrentPage is called, the page is hashed with SHA1, cooked by Streamer.CookStream with
 * the chosen compression, key and per-writer IV, appended to the output file and recorded as a
 * page entry. Named pages skip the buffer and are cooked straight into the file. Bookmarks wait in
 * a pending list until the page they point into is written. Close flushes the last page and
 * appends the table of contents, the bookmarks and a footer; FinalLength and DataHash can only be
 * read after that.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace BaseLibrary
{
    /// <summary>
    /// A Paged File Stream Writer is a powerful System.IO.Stream Writer object
    /// that has some impressive additional features over
    /// standard stream writing objects such as FileStream or MemoryStream.
    /// 
    /// A PagedFileStreamWriter Object automatically:
    /// - breaks outgoing stream data into pre-specified chucks or "pages" which can be encrypted and compressed.
    /// - inserts a footer and table of contents with the page entries into the output.
    /// - allows named pages to be specified which can be read directly by name when the stream is read.
    /// 
    /// Close() (or disposing the writer) must be called to finalize the file.
    /// </summary>
    public class PagedFileStreamWriter : Stream, IDisposable
    {
        private FileStream fileStream;
        /// <summary>
        /// A null key means pages are not encrypted; encrypt mirrors this and is stored in the
        /// footer.
        /// </summary>
        private byte[] encryptionKey;
        private byte[] encryptionIV;
        private CompressionMode compressMode;
        private bool encrypt;

        /// <summary>
        /// Raw, uncooked bytes of the page being filled; WritePage replaces it with a new empty
        /// stream after every page.
        /// </summary>
        private MemoryStream memoryStream = new MemoryStream();
        /// <summary>
        /// Entries for every page in file order, sequential and named alike; each entry's PageIndex
        /// equals its slot in this list.
        /// </summary>
        private List<PagedFileStreamPageInfo> pageList = new List<PagedFileStreamPageInfo>();
        /// <summary>
        /// Keeps the first page written under each name; later pages with the same name are still
        /// written and listed in pageList but are not entered here.
        /// </summary>
        private Dictionary<string, PagedFileStreamPageInfo> namedPages = new Dictionary<string, PagedFileStreamPageInfo>();
        /// <summary>
        /// Bookmarks added since the last page write; WritePage gives them that page's index and
        /// moves them into the two collections below.
        /// </summary>
        private List<PagedFileStreamBookMark> pendingBookMarkList = new List<PagedFileStreamBookMark>();
        private List<PagedFileStreamBookMark> bookMarkList = new List<PagedFileStreamBookMark>();
        private Dictionary<string, PagedFileStreamBookMark> bookMarkDictionary = new Dictionary<string, PagedFileStreamBookMark>();

        private PagedFileStreamWriterState state;
        /// <summary>
        /// Every Write overload splits its input so the raw buffer never grows past 524288 bytes.
        /// </summary>
        private const int maxPageSize = 1024 * 512;   //index buffer = 0.5M default
        private const int pagedFileStreamVersion = 1;
        private long finalLength = 0;
        /// <summary>
        /// Written as the last three bytes of the finished file.
        /// </summary>
        private const string eofIndicator = "$PF";
        private byte[] dataHash;

        /// <summary>
        /// Not Supported
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="offset"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public override int Read(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not Supported
        /// </summary>
        /// <param name="value"></param>
        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Not Supported
        /// </summary>
        /// <param name="offset"></param>
        /// <param name="origin"></param>
        /// <returns></returns>
        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Flush
        /// </summary>
        public override void Flush()
        {
            // Flushes only the output file; bytes still in the raw page buffer reach the file only
            // when the page fills, FinishCurrentPage runs or Close runs.
            fileStream.Flush();
        }

         /// <summary>
        /// Not Supported
        /// </summary>
        public override long Position
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// Not Supported
        /// </summary>

        public override long Length
        {
            get
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// Final Length of Copmressed PagedFile
        /// </summary>
        public long FinalLength
        {
            get
            {
                // finalLength is assigned only inside Close, so any earlier value would be
                // meaningless.
                if (state != PagedFileStreamWriterState.Closed)
                    throw new InvalidOperationException("Cant get final length before close");
                return finalLength;
            }
        }
        /// <summary>
        /// Supported
        /// </summary>
        public override bool CanWrite
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Not Supported
        /// </summary>
        public override bool CanSeek
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Not Supported
        /// </summary>
        public override bool CanRead
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Constructs an instance of PagedFileStreamWriter
        /// </summary>
        /// <param name="fileName">File name to open</param>
        /// <param name="_compressionMode">Compression mode to use on stream</param>
        /// <param name="_encryptionKey">Encryption key to encrypt stream with</param>
        public PagedFileStreamWriter(string fileName, CompressionMode _compressionMode, string _encryptionKey)
        {

            UTF8Encoding encoding = new UTF8Encoding();
            // The key string's UTF-8 bytes become the key, so any non-null string turns encryption
            // on; a null string throws here, so use the byte-array constructor to write without
            // encryption.
            Byte[] encryptionKey = encoding.GetBytes(_encryptionKey);
            WriterInit(fileName, _compressionMode, encryptionKey);
        }
        /// <summary>
        /// Constructs an instance of PagedFileStreamWriter
        /// </summary>
        /// <param name="fileName">File name to open</param>
        /// <param name="_compressionMode">Compression mode to use on stream</param>
        /// <param name="_encryptionKey">Encryption key to use for stream</param>
        public PagedFileStreamWriter(string fileName, CompressionMode _compressionMode, byte[] _encryptionKey = null)
        {
             // With the default null key the file is written unencrypted.
             WriterInit(fileName, _compressionMode, _encryptionKey);
        }

        private void WriterInit(string fileName, CompressionMode _compressionMode, byte[] _encryptionKey = null)
        {
         encryptionKey = _encryptionKey;
            encrypt = (encryptionKey != null);
            // One fresh IV per writer, used for every page and saved in the footer alongside the
            // pages it applies to.
            encryptionIV = Utilities.NewInitVector();
            compressMode = _compressionMode;
            try
            {
                // Creates any missing parent folders; a bare file name has no directory part and
                // skips this step.
                var directory = Path.GetDirectoryName(fileName);
                if (!string.IsNullOrEmpty(directory))
                    Directory.CreateDirectory(directory);
                // FileMode.Create replaces any existing file of the same name.
                fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write);
                state = PagedFileStreamWriterState.Open;
            }
            catch (Exception)
            {
                // Releases the file if it was already opened, then rethrows the original
                // exception.
                if (fileStream != null)
                    fileStream.Dispose();
                throw;
            }
        }

        /// <summary>
        /// writes a variable sized stream into a named page
        /// that can be directly read by referencing it by "pageName"
        /// on the <see cref="PagedFileStreamReader"/>.
        /// Named pages do not respect stream positioning and are immediately
        /// available for reading anywhere in the file.
        /// </summary>
        /// <param name="pageName">string name of page to reference when reading earlier</param>
        /// <param name="streamToWrite">stream to place into named page</param>
        public void WriteNamedPage(string pageName, MemoryStream streamToWrite)
        {
            // Hashes the whole stream from byte 0 and then restores the caller's position, so the
            // hash and RawLength always cover the full stream even if part of it was already read.
            SHA1 sha1 = SHA1.Create();
            long streamPosition = streamToWrite.Position;
            streamToWrite.Position = 0;
            byte[] pageHash = sha1.ComputeHash(streamToWrite);
            streamToWrite.Position = streamPosition;
            // PageIndex is the next slot in pageList and Position the current file offset; bytes
            // still in the raw buffer are written later, so they land after this page in the file.
            PagedFileStreamPageInfo pageInfo = new PagedFileStreamPageInfo()
            {
                PageIndex = pageList.Count,
                PageName = pageName,
                Position = fileStream.Position,
                RawLength = (int)streamToWrite.Length,
                Hash = pageHash
            };
            MemoryStream cookedStream = Streamer.CookStream(streamToWrite, compressMode, encryptionKey, encryptionIV);
            pageInfo.CookedLength = (int)cookedStream.Length;
            cookedStream.CopyTo(fileStream);
            pageList.Add(pageInfo);
            // If the name is already taken, the earlier page stays in the dictionary.
            if (!namedPages.ContainsKey(pageName))
                namedPages.Add(pageName, pageInfo);
        }

        /// <summary>
        /// Writes a variable sized stream into the current position.
        /// Paging will automatically occur within this method, so the
        /// amount written can exceed a single page.  Upon reapage,
        /// streamToWrite.position is maintained relative to the
        /// amount of data written by this operation
        /// </summary>
        /// <param name="streamToWrite"></param>

        public void Write(Stream streamToWrite)
        {
            // Only the bytes from the stream's current position onward are written.
            long amountLeftToWrite = streamToWrite.Length - streamToWrite.Position;
            long currentSizeAfterWrite = memoryStream.Length + amountLeftToWrite;
            // Example: with 500000 bytes buffered and 100000 left, the total of 600000 exceeds
            // 524288, so 24288 bytes top up the page and the page is written; the recursive call
            // then copies the remaining 75712 bytes into the fresh buffer.
            if (currentSizeAfterWrite > maxPageSize)
            {
                int writeAmount = maxPageSize - (int)memoryStream.Length;
                Byte[] bytes = new Byte[writeAmount];
                streamToWrite.Read(bytes, 0, writeAmount);
                memoryStream.Write(bytes, 0, writeAmount);
                WritePage();
                // Continues from where the read stopped, flushing one page per level of recursion.
                this.Write(streamToWrite);
            }
            else
            {
                streamToWrite.CopyTo(memoryStream);
            }
        }
        /// <summary>
        /// writes a single byte into the current position.  Paging
        /// will automatically occur within this method, so the amount
        /// written can exceed a single page.
        /// </summary>
        /// <param name="b"></param>
        public override void WriteByte(Byte b)
        {
            long currentSizeAfterWrite = memoryStream.Length + 1;
            // True only when the buffer is exactly full; the page is flushed, and the retry then
            // fits in the empty buffer.
            if (currentSizeAfterWrite > maxPageSize)
            {
                WritePage();
                this.WriteByte(b);
            }
            else
            {
                memoryStream.WriteByte(b);
            }
        }
        /// <summary>
        /// writes a byte buffer into the current position.  Paging
        /// will automatically occur within this method, so the amount
        /// written can exceed a single page.
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="offset"></param>
        /// <param name="count"></param>
        public override void Write(Byte[] buffer, int offset, int count)
        {
            long amountLeftToWrite = count;
            long currentSizeAfterWrite = memoryStream.Length + amountLeftToWrite;
            // Example: with 524000 bytes buffered and a count of 1000, writeAmount is 288. Those
            // bytes fill the page, the page is written, and the call recurses with offset+288 and
            // 712 bytes. A count spanning several pages recurses once per page.
            if (currentSizeAfterWrite > maxPageSize)
            {
                int writeAmount = maxPageSize - (int)memoryStream.Length;
                memoryStream.Write(buffer, offset, writeAmount);
                WritePage();
                this.Write(buffer, offset + writeAmount, count - writeAmount);
            }
            else
            {
                memoryStream.Write(buffer, offset, count);
            }
        }
        private bool disposed = false;
        /// <summary>
        /// Disposes the object, if it hasn't already been disposed of,
        /// and closes the internal file stream.
        /// </summary>
        public new void Dispose()
        {
            // Because the class lists IDisposable again, a using block or an IDisposable reference
            // calls this method rather than Stream's Dispose.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the resources used by this instance.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Repeated calls do nothing. disposed is set before Close runs, so an exception inside
            // Close is not attempted again by a later Dispose.
            if (!this.disposed)
            {
                // If disposing equals true, dispose all managed
                // and unmanaged resources.
                disposed = true;
                // Disposing a writer that is still open finalizes the file, so a using block alone
                // yields a complete file.
                if (state == PagedFileStreamWriterState.Open)
                {
                    Close();
                }
                if (disposing)
                {
                    // Dispose managed resources.
                    fileStream.Dispose();
                }
            }
        }
        /// <summary>
        /// flushes anything in the RAW current page stream, compresses it, encrypts it, calculates a hash,
        /// and places the compressed, encrypted data in the cooked file.
        /// </summary>
        private void WritePage()
        {
            // An empty buffer writes nothing and leaves pending bookmarks waiting for the next
            // non-empty page, so calling FinishCurrentPage twice in a row adds no empty page.
            if (memoryStream.Length == 0)
                return;
            SHA1 sha1 = SHA1.Create();
            PagedFileStreamPageInfo pageInfo = new PagedFileStreamPageInfo();
            pageInfo.PageIndex = pageList.Count;
            // Records the file offset where this page's cooked bytes will begin, before they are
            // copied.
            pageInfo.Position = fileStream.Position;
            pageInfo.RawLength = (int)memoryStream.Length;
            // Writes leave the buffer at its end, so it is rewound before hashing; the hash
            // therefore covers the whole raw page.
            memoryStream.Position = 0;
            pageInfo.Hash = sha1.ComputeHash(memoryStream);
            // Pending bookmarks receive this page's index, which is pageList.Count before the Add
            // below. Dictionary.Add throws if a bookmark name has already been used.
            foreach (var bookMark in pendingBookMarkList)
            {
                bookMark.PageIndex = pageList.Count;
                bookMarkList.Add(bookMark);
                bookMarkDictionary.Add(bookMark.BookMarkName, bookMark);
            }
            pendingBookMarkList.Clear();
            // CookedLength is taken from the cooked result, while RawLength above is the size
            // before cooking.
            MemoryStream cookedStream = Streamer.CookStream(memoryStream, compressMode, encryptionKey, encryptionIV);
            pageInfo.CookedLength = (int)cookedStream.Length;
            cookedStream.CopyTo(fileStream);
            pageList.Add(pageInfo);
            cookedStream.Dispose();
            // When the cooked stream is a different object, the raw buffer is disposed as well; in
            // either case a new empty buffer follows.
            if (cookedStream != memoryStream)
                memoryStream.Dispose();
            memoryStream = new MemoryStream();
        }
        /// <summary>
        /// CalcHash
        /// </summary>
        /// <returns></returns>
        protected byte[] CalcHash()
        {
            // Hashes the concatenation of each page's stored hash, the first HASH_SIZE bytes of
            // each, in pageList order, so both the page order and any named pages affect the
            // result.
            SHA1 sha1 = SHA1.Create();
            MemoryStream hashStream = new MemoryStream();
            foreach (var page in pageList.ToArray())
            {
                byte[] hash = page.Hash;
                hashStream.Write(hash, 0, Constants.HASH_SIZE);
            }
            hashStream.Position = 0;
            return sha1.ComputeHash(hashStream);
        }
        /// <summary>
        /// byte array with checksum for data (of hashes of pages)
        /// can still appear cooked. No decryption, uncompression,
        /// and checksum before calling
        /// </summary>
        public byte[] DataHash
        {
            get
            {
                if (state != PagedFileStreamWriterState.Closed)
                    throw new InvalidOperationException("Cant get hash before calling close");
                return dataHash;
            }
        }
        /// <summary>
        /// ceases writing to the current page and starts
        /// writing on the next page.  If a stream is being
        /// actively written, this will break the stream
        /// into two parts with FinishCurrentPage() in between.
        ///
        /// Normally, a paged file stream will cease a page
        /// when the current page is full.
        /// </summary>
        public void FinishCurrentPage()
        {
            WritePage();
        }
        /// <summary>
        /// adds a named bookmark to the current file position
        /// that can be referenced on read by calling
        /// <see cref="PagedFileStreamReader.GotoBookMark"/>
        /// </summary>
        /// <param name="bookMarkName"></param>
        public void AddBookMark(string bookMarkName)
        {
            PagedFileStreamBookMark bookMark = new PagedFileStreamBookMark();
            bookMark.BookMarkName = bookMarkName;
            // Writes only append, so the buffer's position equals its length and marks the offset
            // the next byte will take within the current raw page; WritePage fills in the page
            // index later.
            bookMark.Position = (int)memoryStream.Position;
            pendingBookMarkList.Add(bookMark);
        }
        /// <summary>
        /// completes any data in local pages (flushing it to the cooked file)
        /// and writes the file footer with TOC.  Once file closed and all handles
        /// on it released, the file can be copied for use.
        /// </summary>
        public void Close()
        {
            if (state != PagedFileStreamWriterState.Closed)
            {
                // The last page must be flushed first so its hash goes into CalcHash and the table
                // of contents starts after all page data.
                WritePage();
                dataHash = CalcHash();
                // Offset where the table of contents begins; it is repeated in the footer below.
                long fileTOCStart = fileStream.Position;
                // Footer layout in order: page count, page entries, bookmark count, bookmarks, TOC
                // offset as a long, encrypt flag, compression mode as an int, format version, data
                // hash, IV, then the three-byte end marker. Anything parsing the file depends on
                // this order.
                fileStream.Write(pageList.Count);
                foreach (var pageInfo in pageList)
                {
                    pageInfo.SaveToStream(fileStream);
                }
                fileStream.Write(bookMarkList.Count);
                foreach (var bookMark in bookMarkList)
                {
                    bookMark.SaveToStream(fileStream);
                }
                fileStream.Write(fileTOCStart);
                fileStream.Write(encrypt);
                fileStream.Write((int)compressMode);
                fileStream.Write(pagedFileStreamVersion);
                // The hash and the IV are written as raw bytes with no length prefix.
                fileStream.WriteByteArrayData(dataHash);
                fileStream.WriteByteArrayData(encryptionIV);
                fileStream.Write(Encoding.ASCII.GetBytes(eofIndicator), 0, 3);
                state = PagedFileStreamWriterState.Closed;
                // Length is read before the file is closed and disposed; FinalLength returns this
                // value.
                finalLength = fileStream.Length;
                fileStream.Close();
                fileStream.Dispose();
            }
        }


        /// <summary>
        /// Open from a successful WriterInit until Close completes; FinalLength and DataHash are
        /// available only in Closed.
        /// </summary>
        private enum PagedFileStreamWriterState
        {
            Open = 0,
            Closed = 1
        }
    }
}

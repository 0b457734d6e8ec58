/*
 * Opens a paged file read-only and exposes its unnamed pages, in table order, as one forward-only
 * stream of decoded bytes; named pages and bookmarks are reached by name. ReaderInit checks the
 * footer and loads the page table. Read and ReadByte drain the current page's MemoryStream and
 * call ReadNextPage to move on. ReadPage decodes a page through Streamer.RawMemoryStream and
 * caches it behind a WeakReference. GotoBookMark and CheckHash rewrite the page index, page,
 * stream and offset that Position and ReadNextPage depend on.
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
    /// A read-only, named-paging aware file stream.
    /// Designed for reading cooked files gener ation by <see cref="PagedFileStreamWriter"/>.
    /// Indivual page references are kept as weak references and automatically
    /// decompressed and decrypted as needed.
    /// </summary>
    public class PagedFileStreamReader : Stream, IDisposable
    {
        private FileStream fileStream;
        private byte[] encryptionKey;
        private byte[] encryptionIV;
        private CompressionMode compressMode;
        private bool encrypted;
        /// <summary>
        /// Starts empty, so the first Read or ReadByte finds no bytes and loads the first unnamed
        /// page.
        /// </summary>
        private MemoryStream memoryStream = new MemoryStream();
        /// <summary>
        /// Holds every page, named or not, in table order; a page's PageIndex is its slot here and
        /// in pageReferences.
        /// </summary>
        private List<PagedFileStreamPageInfo> pageList = new List<PagedFileStreamPageInfo>();
        private Dictionary<string, PagedFileStreamPageInfo> namedPages = new Dictionary<string, PagedFileStreamPageInfo>();
        private List<PagedFileStreamBookMark> bookMarkList = new List<PagedFileStreamBookMark>();
        private Dictionary<string, PagedFileStreamBookMark> bookMarkDictionary = new Dictionary<string, PagedFileStreamBookMark>();
        /// <summary>
        /// Runs parallel to pageList, with one slot per page that stays null until that page is
        /// first decoded.
        /// </summary>
        private List<WeakReference> pageReferences = new List<WeakReference>();
        /// <summary>
        /// -1 means no page is loaded yet, so ReadNextPage starts its scan at index 0.
        /// </summary>
        private int currentPageIndex = -1;
        private long rawLength = 0;
        /// <summary>
        /// Holds the sum of RawLength over the unnamed pages before the current one; Position adds
        /// the offset inside the current page.
        /// </summary>
        private long rawPositionOffset = 0;
        private PagedFileStreamReaderState state;
        private const string eofIndicator = "$PF";
        private int pagedFileStreamVersion;
        private PagedFileStreamPageInfo currentPage;
        protected string _FileName = "";
        /// <summary>
        /// Read from the file footer; CheckHash compares it with a SHA-1 taken over the
        /// concatenated per-page hashes.
        /// </summary>
        private byte[] dataHash;

        /// <summary>
        /// GetNamedPagesTOC
        /// </summary>
        /// <returns></returns>
        public List<string> GetNamedPagesTOC()
        {
            // Returns a new list, so callers can change it without touching the reader's
            // dictionary.
            List<string> toc = new List<string>();
            foreach (string pageName in namedPages.Keys)
            {
                toc.Add(pageName);
            }
            return toc;
        }

        /// <summary>
        /// Not Supported
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="offset"></param>
        /// <param name="count"></param>
        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Read
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="offset"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public override int Read(byte[] buffer, int offset, int count)
        {
            // A short read from the current page loads the next unnamed page and recurses for the
            // rest. Example: count 100 with 30 bytes left reads 30, then asks the next page for 70
            // at offset + 30. Fewer than count bytes come back only when no unnamed page remains.
            int bytesRead = memoryStream.Read(buffer, offset, count);
            if (bytesRead < count)
            {
                if (ReadNextPage())
                {
                    bytesRead = bytesRead + Read(buffer, offset + bytesRead, count - bytesRead);
                }
            }
            return bytesRead;
        }
        /// <summary>
        /// ReadByte
        /// </summary>
        /// <returns></returns>
        public override int ReadByte()
        {
            // -1 marks the end of the current page; the next unnamed page is loaded, and -1 is
            // returned only after the last one.
            int readByte = memoryStream.ReadByte();
            if (readByte == -1)
            {
                if (ReadNextPage())
                {
                    readByte = ReadByte();
                }
            }
            return readByte;
        }
        /// <summary>
        /// ReadPage
        /// </summary>
        /// <param name="page"></param>
        /// <returns></returns>
        private MemoryStream ReadPage(PagedFileStreamPageInfo page)
        {
            int index = page.PageIndex;
            // A page still reachable through its WeakReference is reused instead of being decoded
            // again. It is rewound to 0, which also moves the read position of anyone holding that
            // same instance, including memoryStream.
            if (pageReferences[index] != null)
            {
                MemoryStream oldTarget = pageReferences[index].Target as MemoryStream;
                if (oldTarget != null)
                {
                    if (oldTarget.CanRead) oldTarget.Position = 0;
                    return oldTarget;
                }
            }
            // Otherwise CookedLength stored bytes are read from the page's file offset and decoded
            // with the footer's compression mode, the key and the IV.
            fileStream.Position = page.Position;
            MemoryStream cookedStream = new MemoryStream();
            byte[] cookedBytes = new byte[page.CookedLength];
            fileStream.Read(cookedBytes, 0, page.CookedLength);
            cookedStream.Write(cookedBytes, 0, page.CookedLength);
            MemoryStream rawStream = Streamer.RawMemoryStream(cookedStream, compressMode, encryptionKey, encryptionIV);
            // Only a weak reference is kept, so decoded pages that are not in use can be reclaimed
            // and are decoded again on the next request.
            pageReferences[index] =  new WeakReference(rawStream);
            return rawStream;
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
        /// Not Supported
        /// </summary>
        public override void Flush()
        {
        }

        /// <summary>
        /// Get the position in the internal (or uncompressed) stream
        /// </summary>
        public override long Position
        {
            get
            {
                // Example: with unnamed pages of raw length 100 and 50, reading 120 bytes gives an
                // offset of 100 plus an in-page position of 20, so Position is 120.
                return (rawPositionOffset + memoryStream.Position);
            }
            set
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// Get length of internal (or uncompressed) stream
        /// </summary>
        public override long Length
        {
            get
            {
                // This is the total RawLength of unnamed pages only; named pages are excluded.
                return rawLength;
            }
        }
        /// <summary>
        /// Not Supported
        /// </summary>
        public override bool CanWrite
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Not Supported
        /// </summary>
        public override bool CanSeek
        {
            get
            {
                // Reports false because Seek and the Position setter throw; only GotoBookMark and
                // CheckHash reposition the reader.
                return false;
            }
        }
        /// <summary>
        /// Supported
        /// </summary>
        public override bool CanRead
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// FileName
        /// </summary>
        public string FileName
        {
            get
            {
                return _FileName;
            }
        }

        /// <summary>
        /// Constructs an instance of PagedFileStreamReader
        /// </summary>
        /// <param name="fileName">Path to open</param>
        /// <param name="_encryptionKey">Key used to decrypt (must match writer)</param>
        public PagedFileStreamReader(string fileName, byte[] _encryptionKey = null)
        {
            _FileName = fileName;
            ReaderInit(_FileName, _encryptionKey);
        }

        /// <summary>
        /// Any failure disposes the file and rethrows, so a failed constructor leaves no open
        /// handle.
        /// </summary>
        private void ReaderInit(string fileName, byte[] _encryptionKey = null)
        {
            encryptionKey = _encryptionKey;
            try
            {
                fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                // The last 3 bytes must be the ASCII marker. A file shorter than 3 bytes fails
                // here on a negative position, and the catch handles it.
                fileStream.Position = fileStream.Length - 3;
                byte[] eofBytes = Streamer.ReadBytes(fileStream, 3);
                string verifyCheck = System.Text.Encoding.ASCII.GetString(eofBytes);
                if (verifyCheck != eofIndicator)
                {
                    throw new InvalidDataException("EOF indicator not found in PagedFileStreamReader fileName:" + fileName);
                }
                // An offset of 43 covers the version (4), the hash (HASH_SIZE, 20), the IV
                // (INITVECTOR_SIZE, 16) and the marker (3): 4 + 20 + 16 + 3 = 43.
                fileStream.Position = fileStream.Length - 43;
                pagedFileStreamVersion = fileStream.ReadInt32Stream();
                dataHash = fileStream.ReadByteArrayData(Constants.HASH_SIZE);
                encryptionIV = fileStream.ReadByteArrayData(Constants.INITVECTOR_SIZE);
                if (pagedFileStreamVersion == 1)
                {
                    // Version 1 keeps 13 more bytes just before the version: an 8-byte table
                    // position, a 1-byte flag and a 4-byte compression mode, so 43 + 13 = 56.
                    fileStream.Position = fileStream.Length - 56;
                    long tocPosition = fileStream.ReadLongStream();
                    encrypted = fileStream.ReadBoolStream();
                    compressMode = (CompressionMode)fileStream.ReadInt32Stream();
                    fileStream.Position = tocPosition;
                    int pageCount = fileStream.ReadInt32Stream();
                    for (int x = 0; x < pageCount; x++)
                    {
                        PagedFileStreamPageInfo newInfo = new PagedFileStreamPageInfo();
                        newInfo.LoadFromStream(fileStream);
                        // PageIndex is not serialised, so it is set from the list position, which
                        // keeps pageList, pageReferences and the index in step.
                        newInfo.PageIndex = pageList.Count;
                        pageList.Add(newInfo);
                        // Named pages are kept apart and left out of Length. A duplicate page name
                        // makes Dictionary.Add throw ArgumentException, and the open fails.
                        if (newInfo.PageName != null)
                            namedPages.Add(newInfo.PageName, newInfo);
                        else
                            rawLength += newInfo.RawLength;
                        pageReferences.Add(null);
                    }
                    int bookMarkCount = fileStream.ReadInt32Stream();
                    for (int x = 0; x < bookMarkCount; x++)
                    {
                        PagedFileStreamBookMark bookMark = new PagedFileStreamBookMark();
                        bookMark.LoadFromStream(fileStream);
                        bookMarkList.Add(bookMark);
                        // A duplicate bookmark name fails the open the same way.
                        bookMarkDictionary.Add(bookMark.BookMarkName, bookMark);
                    }
                }
                else
                {
                    throw new InvalidDataException("Paged filestreamversion is invalid");
                }
                // Open is set only after the whole table has loaded; Close checks it.
                state = PagedFileStreamReaderState.Open;
            }
            catch (Exception)
            {
                if (fileStream != null)
                    fileStream.Dispose();
                throw;
            }
        }
        private bool ReadNextPage()
        {
            // Scans forward from the page after the current one and skips named pages; returning
            // false leaves the page and offset unchanged.
            int pageIndex = currentPageIndex;
            while (pageIndex < pageList.Count - 1)
            {
                pageIndex++;
                if (pageList[pageIndex].PageName == null)
                {
                    if (currentPage != null)
                        rawPositionOffset += currentPage.RawLength;
                    currentPageIndex = pageIndex;
                    currentPage = pageList[currentPageIndex];
                    memoryStream = ReadPage(currentPage);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Used to read specific named pages within stream
        /// using the name of the page placed in the stream
        /// via <see cref="PagedFileStreamWriter.WriteNamedPage"/>
        /// </summary>
        /// <param name="pageName"></param>
        /// <returns></returns>
        public MemoryStream ReadNamedPage(string pageName)
        {
            // An unknown name throws KeyNotFoundException. The stream returned may be the cached
            // instance shared with later calls, rewound to 0 each time.
            return ReadPage(namedPages[pageName]);
        }
        /// <summary>
        /// Disposes used resources, closing internal files stream
        /// </summary>
        public new void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        private bool disposed = false;

        /// <summary>
        /// Dispose of object
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The disposed flag makes repeat calls do nothing; only the file stream is released.
            if (!this.disposed)
            {
                // If disposing equals true, dispose all managed
                // and unmanaged resources.
                disposed = true;
                if (disposing)
                {
                    // Dispose managed resources.
                    fileStream.Dispose();
                }
            }
        }
        /// <summary>
        /// CheckHash
        /// </summary>
        /// <returns></returns>
        public bool CheckHash()
        {
            bool valid = true;
            using SHA1 sha1 = SHA1.Create();
            // Collects the per-page SHA-1 hashes, each HASH_SIZE (20) bytes, so the data hash can
            // be checked over their concatenation.
            MemoryStream hashStream = new MemoryStream();
            // Every page, named or not, is decoded and hashed; the loop stops at the first page
            // whose stored hash is missing or differs.
            foreach (var page in pageList.ToArray())
            {
                byte[] original = page.Hash;
                var readStream = ReadPage(page);
                readStream.Position = 0;
                var hash = sha1.ComputeHash(readStream);
                readStream.Position = 0;
                if (original == null || hash.SequenceEqual(original) == false)
                {
                    valid = false;
                    break;
                }
                hashStream.Write(hash, 0, Constants.HASH_SIZE);
            }
            hashStream.Position = 0;
            var computedDataHash = sha1.ComputeHash(hashStream);
            // After a break the data hash covers only the pages hashed so far, but valid is
            // already false.
            if (dataHash == null || computedDataHash.SequenceEqual(dataHash) == false)
                valid = false;
            // Hashing reads and rewinds the same cached page streams the reader uses. The reading
            // state is therefore reset to before the first page, so the next Read starts at
            // Position 0.
            currentPage = null;
            currentPageIndex = -1;
            memoryStream = new MemoryStream();
            rawPositionOffset = 0;
            return valid;
        }
        /// <summary>
        /// DataHash
        /// </summary>
        public byte[] DataHash
        {
            get
            {
                return dataHash;
            }
        }
        /// <summary>
        /// Close
        /// </summary>
        public void Close()
        {
            // Close keeps its own state apart from the disposed flag and acts only while the state
            // is Open.
            if (state != PagedFileStreamReaderState.Closed)
            {
                state = PagedFileStreamReaderState.Closed;
                fileStream.Close();
                fileStream.Dispose();
            }
        }

        /// <summary>
        /// moves within the stream to a previous or next
        /// location given the name of the bookmark placed
        /// using <see cref="PagedFileStreamWriter.AddBookMark"/>
        /// </summary>
        /// <param name="bookMarkName"></param>
        public void GotoBookMark(string bookMarkName)
        {
            PagedFileStreamBookMark bookMark;
            // An unknown bookmark name throws KeyNotFoundException; TryGotoBookMark checks first.
            bookMark = bookMarkDictionary[bookMarkName];
            // Moving to another page reloads it and rebuilds the offset from the unnamed pages
            // before it. Example: pages [unnamed 100, named, unnamed 50] with a bookmark at 10 in
            // page 2 give an offset of 100 and a Position of 110.
            if (bookMark.PageIndex != currentPageIndex)
            {
                PagedFileStreamPageInfo newPageInfo = pageList[bookMark.PageIndex];
                memoryStream = ReadPage(newPageInfo);
                currentPageIndex = bookMark.PageIndex;
                currentPage = newPageInfo;
                rawPositionOffset = pageList.Take(currentPageIndex).Where(p => p.PageName == null).Sum(p => (long)p.RawLength);
            }
            // Bookmark positions are offsets inside their page's decoded bytes, so on the same
            // page only this in-page position changes.
            memoryStream.Position = bookMark.Position;
        }

        /// <summary>
        /// attempts to move within the stream to a previous or next
        /// location given the name of the bookmark placed
        /// using <see cref="PagedFileStreamWriter.AddBookMark"/>
        /// </summary>
        /// <param name="bookMarkName"></param>
        /// <returns></returns>
        public bool TryGotoBookMark(string bookMarkName)
        {
            // Checking the name first makes an unknown bookmark return false instead of throwing.
            if (bookMarkDictionary.ContainsKey(bookMarkName))
            {
                GotoBookMark(bookMarkName);
                return true;
            }
            else
                return false;
        }


        private enum PagedFileStreamReaderState
        {
            Open = 0,
            Closed = 1
        }



    }
}

/*
 * Describes one page in a paged file's table of contents: the file offset of its stored bytes, its
 * stored (cooked) and decoded (raw) lengths, a hash and an optional name. The class writes or
 * reads those fields as one record.
 */
using System.IO;

namespace BaseLibrary
{
    /// <summary>
    /// PagedFileStreamPageInfo
    /// </summary>
    public class PagedFileStreamPageInfo
    {
        /// <summary>
        /// PageIndex
        /// </summary>
        public int PageIndex = 0;
        /// <summary>
        /// Position
        /// </summary>
        public long Position = 0;
        /// <summary>
        /// RawLength
        /// </summary>
        public int RawLength = 0;
        /// <summary>
        /// CookedLength
        /// </summary>
        public int CookedLength = 0;
        /// <summary>
        /// Hash
        /// </summary>
        public byte[] Hash = null;
        /// <summary>
        /// PageName
        /// </summary>
        public string PageName = null;
        /// <summary>
        /// SaveToStream
        /// </summary>
        /// <param name="stream"></param>
        public void SaveToStream(Stream stream)
        {
            // Fields are written in the exact order LoadFromStream reads them. PageIndex is not
            // stored; the reader assigns it from the record's place in the table.
            stream.Write(Position);
            stream.Write(RawLength);
            stream.Write(CookedLength);
            StreamExtensions.Write(stream, Hash);
            // A bool flag comes before the name, so an unnamed page stores no string and loads
            // with PageName left null.
            bool namedPage = PageName != null;
            stream.Write(namedPage);
            if (namedPage)
                stream.Write(PageName);
        }
        /// <summary>
        /// LoadFromStream
        /// </summary>
        /// <param name="stream"></param>
        public void LoadFromStream(Stream stream)
        {
            Position = stream.ReadLongStream();
            RawLength = stream.ReadInt32Stream();
            CookedLength = stream.ReadInt32Stream();
            Hash = stream.ReadByteArrayStream();
            bool namedPage = stream.ReadBoolStream();
            if (namedPage)
                PageName = stream.ReadStringStream();
        }
    }
}

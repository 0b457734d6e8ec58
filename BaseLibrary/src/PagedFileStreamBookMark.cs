/*
 * Holds a named bookmark, a page index plus a byte offset inside that page's raw data, and
 * serializes it with the stream extension helpers. SaveToStream and LoadFromStream must keep the
 * same field order: name, then page index, then offset.
 */
using System.IO;

namespace BaseLibrary
{
    /// <summary>
    /// PagedFileStreamBookMark
    /// </summary>
    public class PagedFileStreamBookMark
    {
        /// <summary>
        /// BookMarkName
        /// </summary>
        public string BookMarkName = null;

        /// <summary>
        /// PageIndex
        /// </summary>
        public int PageIndex = 0;
        /// <summary>
        /// Position
        /// </summary>
        public int Position = 0;
        /// <summary>
        /// SaveToStream
        /// </summary>
        /// <param name="stream"></param>
        public void SaveToStream(Stream stream)
        {
            // The name goes through the string overload and the two ints through the int overload;
            // LoadFromStream reads them back in exactly this order.
            stream.Write(BookMarkName);
            stream.Write(PageIndex);
            stream.Write(Position);
        }
        /// <summary>
        /// LoadFromStream
        /// </summary>
        /// <param name="stream"></param>
        public void LoadFromStream(Stream stream)
        {
            BookMarkName = stream.ReadStringStream();
            PageIndex = stream.ReadInt32Stream();
            Position = stream.ReadInt32Stream();
        }
    }
}

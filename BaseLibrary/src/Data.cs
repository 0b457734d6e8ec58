using System.IO;

namespace BaseLibrary
{
    /// <summary>
    /// Compression mode supported by BBS
    /// </summary>
    public enum CompressionMode
    {
        /// <summary>
        /// The numeric values may be stored with data, so existing members must keep their order.
        /// </summary>
        Uncompressed=0,
        LZMA,
        ZLib
    }

    public enum DataType
    {
        ERROR,
        BOOL,
        BLOB,
        DATE,
        DATETIME,
        DOUBLE,
        DYNAMIC,
        GUID,
        HASH,
        INT,
        LONG,
        SYNCVERSION,
        MEMO,
        RAW,
        STRING,
        KEY,
        UINT,
        ULONG,
        /// <summary>
        /// Members take implicit sequential values; inserting one shifts every later value.
        /// </summary>
        NULLVALUE
    }


    /// <summary>
    /// Adds the method LoadFromStream() and SaveToStream() to class
    /// </summary>
    public interface IStreamable
    {
        void SaveToStream(Stream s);
        void LoadFromStream(Stream s);
    }

}

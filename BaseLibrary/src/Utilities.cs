/*
 * Creates random AES keys, IVs and 5-byte codes, and saves an ObservableCollection of IStreamable
 * items to a byte array and loads it back. The collection format is a Streamer Int32 count
 * followed by each item's own SaveToStream output, so loading works only if each LoadFromStream
 * consumes exactly what SaveToStream wrote.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Collections.ObjectModel;
using System.IO;
using Ionic.Zip;

namespace BaseLibrary
{
    public static class Utilities
    {
        #region Encrpytion Keys
        /// <summary>
        /// Create a new random Initialization Vector.
        /// </summary>
        /// <returns></returns>
        public static byte[] NewInitVector()
        {
            // Aes defaults to a 128-bit block, so the IV is 16 bytes, the size CookStream's CBC
            // mode needs.
            Aes aes = Aes.Create();
            aes.GenerateIV();
            return aes.IV;
        }
        /// <summary>
        /// Calculate a new key
        /// </summary>
        /// <returns></returns>
        public static byte[] NewKey()
        {
            // Aes defaults to a 256-bit key, giving 32 bytes.
            Aes aes = Aes.Create();
            aes.GenerateKey();
            return aes.Key;
        }
        /// <summary>
        /// Create a new random 5 byte registration code
        /// </summary>
        /// <returns></returns>
        public static byte[] NewRegCode()
        {
            RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
            byte[] reg = new byte[5];

            rng.GetBytes(reg);
            return reg;
        }

        #endregion

        #region Collection
        public static byte[] SaveCollectionToByteArray<T>(this ObservableCollection<T> collection) where T : IStreamable
        {
            MemoryStream ms = new MemoryStream();

            // An empty collection produces just the 4-byte count of 0.
            Streamer.WriteInt32(ms, collection.Count);
            foreach (var item in collection)
            {
                item.SaveToStream(ms);
            }

            ms.Position = 0;
            return ms.ToArray();
        }

        public static ObservableCollection<T> LoadCollectionFromByteArray<T>(byte[] data) where T : IStreamable, new()
        {
            MemoryStream ms = new MemoryStream();

            ms.Write(data, 0, data.Length);
            ms.Position = 0;

            ObservableCollection<T> ret = new ObservableCollection<T>();
            // A count of zero or below skips the loop and returns an empty collection; bytes left
            // after the last item are ignored.
            int count = Streamer.ReadInt32(ms);
            for (int i = 0; i < count; i++)
            {
                // The new() constraint lets each item be created empty before LoadFromStream fills
                // it in.
                var item = new T();
                item.LoadFromStream(ms);
                ret.Add(item);
            }

            return ret;
        }

        
        #endregion
    }
}

/*
 * Holds eleven text constants packed into one byte array, restores the bytes once in the static
 * constructor, and decodes each string on first request, caching it by slot. Each getter names a
 * fixed slice of the restored buffer by offset and length; the slices sit end to end from offset
 * 0.
 */
using System.Text;

namespace Literals
{
    internal class StringTable
    {
        /// <summary>
        /// Rewritten in place by the static constructor, so after it runs this holds the restored
        /// bytes.
        /// </summary>
        internal static byte[] encodedBytes;
        /// <summary>
        /// One slot per getter, indices 0 to 10; a null slot means not yet decoded.
        /// </summary>
        internal static string[] cache;

        /// <summary>
        /// Runs before any getter, so GetString always reads restored bytes.
        /// </summary>
        static StringTable()
        {
            cache = new string[11];
            encodedBytes = new byte[] { 231, 202, 198, 192, 200, 202, 223, 217, 244, 198, 210, 210, 207, 200, 202, 225, 233, 211, 217, 203, 206, 243, 213, 223, 192, 210, 194, 200, 230, 197, 219, 197, 239, 249, 252, 224, 235, 252, 205, 253, 235, 209, 229, 226, 239, 226, 242, 224, 254, 187, 202, 252, 239, 234, 249, 238, 230, 169, 176, 234, 166, 234, 218, 244, 158, 130, 158, 140, 190, 131, 141, 153, 132, 140, 146, 140, 180, 130, 149, 144, 159, 136, 140, 169, 155, 141, 154, 146, 128, 158, 149, 131, 164, 146, 151, 156, 175, 189, 173, 173, 238, 157, 169, 190, 178, 172, 174, 178, 163, 231, 162, 170, 168, 225, 248, 162, 238, 162, 159, 178, 188, 167, 181, 191, 162, 250, 128, 172, 90, 78, 73, 89, 94, 67, 69, 78, 67, 87, 73, 78, 72, 8, 78, 86, 85, 85, 107, 92, 80, 91, 85, 83, 85, 19, 98, 84, 71, 66, 81, 70, 126, 43, 110, 102, 124, 53, 44, 118, 50, 126, 69, 115, 116, 104, 118, 37, 117, 120, 123, 108, 108, 122, 120, 61, 97, 118, 126, 117, 127, 121, 115, 53, 24, 14, 25, 28, 11, 28, 24, 87, 66, 24, 80, 28, 72, 71, 33, 23, 8, 20, 10, 67, 94, 4, 77, 0 };

            // Each byte is XORed with its own index and 170; the byte cast keeps only the low 8
            // bits of the result.
            for (int i = 0; i < encodedBytes.Length; i++)
                encodedBytes[i] = (byte)(encodedBytes[i] ^ i ^ 170);
        }

        /// <summary>
        /// Decodes the slice as UTF-8, so length counts bytes rather than characters, then stores
        /// the string in its slot.
        /// </summary>
        private static string GetString(int index, int offset, int length)
        {
            var value = Encoding.UTF8.GetString(encodedBytes, offset, length);
            cache[index] = value;
            return value;
        }

        public static string GetSchemaKey()
        {
            // The ?? decodes only on the first call; there is no locking, so two threads may both
            // decode a slot and get equal strings.
            return cache[0] ?? GetString(0, 0, 15);
        }

        public static string GetSchemaValue()
        {
            return cache[1] ?? GetString(1, 15, 6);
        }

        public static string GetLibraryKey()
        {
            // Reads 17 bytes starting at offset 21, ending at offset 37, just before the exports
            // slice at 38.
            return cache[2] ?? GetString(2, 21, 17);
        }

        public static string GetExportsKey()
        {
            return cache[3] ?? GetString(3, 38, 3);
        }

        public static string GetRequestLogFormat()
        {
            return cache[4] ?? GetString(4, 41, 21);
        }

        public static string GetLogCategory()
        {
            return cache[5] ?? GetString(5, 62, 30);
        }

        public static string GetResponseLogFormat()
        {
            return cache[6] ?? GetString(6, 92, 26);
        }

        public static string GetSkippedHeaderName()
        {
            return cache[7] ?? GetString(7, 118, 12);
        }

        public static string GetContentType()
        {
            return cache[8] ?? GetString(8, 130, 16);
        }

        public static string GetSendLogFormat()
        {
            return cache[9] ?? GetString(9, 146, 24);
        }

        public static string GetFailureLogFormat()
        {
            // The last slice: 46 bytes from offset 170, ending at offset 215.
            return cache[10] ?? GetString(10, 170, 46);
        }
    }
}

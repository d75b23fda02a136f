using System;
using System.IO;
using System.Text;

namespace PelveTix.Base.Core.Helpers
{
    public class BaseConverterHelper
    {
        /// <summary>
        /// Converts a string to a byte array using the specified encoding.
        /// </summary>
        /// <param name="plainText">Text to convert</param>
        /// <param name="encoding">Encoding to use for conversion. If not passed, UTF-8 will be used.</param>
        public static byte[] ConvertToByteArray(string plainText, Encoding encoding = null)
        {
            if (encoding == null)
                encoding = DefaultEncoding;

            return encoding.GetBytes(plainText);
        }

        /// <summary>
        /// Converts a byte array to a string using the specified encoding.
        /// </summary>
        /// <param name="byteArray">Byte array to convert</param>
        /// <param name="encoding">Encoding to use for conversion. If not passed, UTF-8 will be used.</param>
        public static string ConvertToString(byte[] byteArray, Encoding encoding = null)
        {
            if (encoding == null)
                encoding = DefaultEncoding;

            return encoding.GetString(byteArray);
        }

        /// <summary>
        /// Converts a string to a stream using the specified encoding.
        /// </summary>
        /// <param name="text">Text to convert</param>
        /// <param name="encoding">Encoding to use for conversion. If not passed, UTF-8 will be used.</param>
        /// <param name="byteLength">Lenght in bytes of the stream. If not provided it will be the size of the encoded text.</param>
        public static Stream ConvertToStream(string text, Encoding encoding = null, int? byteLength = null)
        {
            if (encoding == null)
                encoding = DefaultEncoding;

            var byteArray = encoding.GetBytes(text);

            // byteLength is a count from the start of the encoded bytes, not a padded size: it
            // must be 0 to the encoded length, and a larger value throws. With UTF-8, "héllo" is 6
            // bytes, so byteLength 2 gives a stream holding "h" and the first byte of "é".
            if (byteLength != null)
                return new MemoryStream(byteArray, 0, byteLength.Value);
            return new MemoryStream(byteArray);
        }

        /// <summary>
        /// Reads all the bytes out of a Stream and converts then to a string.
        /// </summary>
        /// <param name="stream">Stream from which to read the string.</param>
        /// <param name="encoding">Encoding to use for conversion. If not passed, UTF-8 will be used.</param>
        public static string ConvertToString(Stream stream, Encoding encoding = null)
        {
            // Rewinds before reading, so the text always starts at byte 0 whatever the caller's
            // position was; a stream that cannot seek throws here.
            stream.Seek(0, SeekOrigin.Begin);

            if (encoding == null)
                encoding = DefaultEncoding;

            var result = string.Empty;

            // Disposing the reader also closes the passed stream, so the caller cannot use it
            // after this call.
            using (StreamReader reader = new StreamReader(stream, encoding))
                result = reader.ReadToEnd();

            return result;
        }

        /// <summary>
        /// Reads all the bytes out of a Stream and converts then to a byte[] Array.
        /// </summary>
        /// <param name="stream">Stream from which to read bytes.</param>
        public static byte[] ConvertToByteArray(Stream stream)
        {
            byte[] byteArray;

            using (var ms = new MemoryStream())
            {
                // Unlike the string overload there is no rewind: copying starts at the current
                // position, so an already-read stream yields only the remaining bytes, or none.
                stream.CopyTo(ms);
                byteArray = ms.ToArray();
            }

            return byteArray;
        }

        /// <summary>
        /// Converts a byte array to a stream
        /// </summary>
        /// <param name="byteArray">Byte array to convert to a stream.</param>
        public static Stream ConvertToStream(byte[] byteArray)
        {
            return new MemoryStream(byteArray);
        }

        /// <summary>
        /// new UTF8Encoding() writes no byte-order mark, and decoding replaces invalid sequences
        /// instead of throwing.
        /// </summary>
        static Encoding DefaultEncoding = new UTF8Encoding();
    }
}

/*
 * Converts text to and from Base64, using UTF-8 for the bytes. Any failure in either direction is
 * rethrown as a plain Exception whose message is a fixed prefix followed by the original message,
 * so callers lose the original exception type.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace Callemex.Utils
{
    public class Base64Lib
    {
        //编码
        public static string Encode(string data)
        {
            try
            {
                byte[] encData_byte = new byte[data.Length];
                encData_byte = System.Text.Encoding.UTF8.GetBytes(data);
                // For example, "abc" becomes the UTF-8 bytes 61 62 63 and encodes to "YWJj". A
                // null argument fails at data.Length and comes out through the catch below.
                string encodedData = Convert.ToBase64String(encData_byte);
                return encodedData;
            }
            catch (Exception ex)
            {
                throw new Exception("Error in base64 Encode" + ex.Message);
            }
        }
        //解码
        public static string Decode(string data)
        {
            try
            {
                System.Text.UTF8Encoding encoder = new System.Text.UTF8Encoding();

                System.Text.Decoder utf8Decode = encoder.GetDecoder();

                // Input that is not valid Base64 throws FormatException here, and the catch wraps
                // it.
                byte[] todecode_byte = Convert.FromBase64String(data);

                // Counting the chars first sizes the array exactly, so GetChars fills it with no
                // unused trailing slots.
                int charCount = utf8Decode.GetCharCount(todecode_byte, 0, todecode_byte.Length);

                char[] decoded_char = new char[charCount];

                utf8Decode.GetChars(todecode_byte, 0, todecode_byte.Length, decoded_char, 0);

                string result = new String(decoded_char);

                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("Error in base64 Decode" + ex.Message);
            }
        }
    }
}

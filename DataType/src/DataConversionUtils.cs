using System;
using System.Text;

namespace DataType
{
    public static class DataConversionUtils
    {
        /// <summary>
        /// Hex text, in either case and with spaces allowed between bytes, to bytes.
        /// </summary>
        public static byte[] strToHexByte(string hexString)
        {
            hexString = hexString.Replace(" ", "");
            byte[] bytes = new byte[hexString.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            return bytes;
        }

        /// <summary>
        /// Bytes to upper-case hex with no separators.
        /// </summary>
        public static string byteToHexStr(byte[] bytes)
        {
            StringBuilder sb = new StringBuilder(bytes.Length * 2);
            foreach (byte b in bytes)
                sb.Append(b.ToString("X2"));
            return sb.ToString();
        }
    }
}

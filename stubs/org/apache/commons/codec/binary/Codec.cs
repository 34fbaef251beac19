// Stand-in for commons-codec's org.apache.commons.codec.binary.Hex and Base64, over System.Convert.
namespace org.apache.commons.codec.binary
{
	public class Hex : java.lang.Object
	{
		public static string encodeHexString(byte[] data)
		{
			var hex = new System.Text.StringBuilder(data.Length * 2);
			foreach (byte b in data) hex.Append(b.ToString("x2"));
			return hex.ToString();
		}

		public static byte[] decodeHex(char[] data)
		{
			if ((data.Length & 1) != 0) throw new DecoderException("Odd number of characters.");
			byte[] result = new byte[data.Length / 2];
			for (int i = 0; i < data.Length; i++)
			{
				int digit = System.Uri.IsHexDigit(data[i]) ? System.Uri.FromHex(data[i]) : throw new DecoderException("Illegal hexadecimal character " + data[i] + " at index " + i);
				result[i / 2] = (byte)(result[i / 2] << 4 | digit);
			}
			return result;
		}
	}

	public class Base64 : java.lang.Object
	{
		/// <summary>
		/// Commons-codec returns a null or empty array as it is; here null throws and an empty
		/// array, when chunked, gives a lone CRLF.
		/// </summary>
		public static byte[] encodeBase64(byte[] binaryData, bool isChunked, bool urlSafe)
		{
			string text = System.Convert.ToBase64String(binaryData, isChunked ? System.Base64FormattingOptions.InsertLineBreaks : System.Base64FormattingOptions.None);
			if (urlSafe) text = text.TrimEnd('=').Replace('+', '-').Replace('/', '_');
			if (isChunked) text += "\r\n";
			return System.Text.Encoding.ASCII.GetBytes(text);
		}

		public static string encodeBase64String(byte[] binaryData) { return System.Convert.ToBase64String(binaryData); }
	}
}

namespace org.apache.commons.codec
{
	public class DecoderException : java.lang.Exception
	{
		public DecoderException(string message) : base(message) { }
	}
}

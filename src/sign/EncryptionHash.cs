/*
 * Returns the SHA-1 digest of a string's bytes as lowercase hex and prints it. On failure it
 * prints the message and returns whatever hex was built.
 */
using System;
using java.security;

namespace dalvilin.sign
{
	public class EncryptionHash : Object
	{
		public EncryptionHash()
		{
		}

		public virtual string Encrypt(string input)
		{
			string hexStr = "";
			try
			{
				MessageDigest messageDigest = MessageDigest.getInstance("SHA1");
				messageDigest.reset();
				byte[] byteArr = java.lang.String.instancehelper_getBytes(input);
				messageDigest.update(byteArr);
				byte[] digest = messageDigest.digest();
				for (int i = 0; i < digest.Length; i++)
				{
					// Adding 256 forces three hex digits, and the first is then dropped: byte 10
					// gives 266, "10a", then "0a".
					hexStr += java.lang.Integer.toString(digest[i] + 256, 16).Substring(1);
				}
				Console.WriteLine("hexStr------------>" + hexStr);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
			}
			return hexStr;
		}
	}
}

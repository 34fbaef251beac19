// Stand-in for javax.security.auth.x500.X500Principal (Java class library), over BouncyCastle's X509Name.
using System.Collections.Generic;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;

namespace javax.security.auth.x500
{
	public sealed class X500Principal : java.lang.Object
	{
		private static readonly Dictionary<DerObjectIdentifier, string> keywords =
			new Dictionary<DerObjectIdentifier, string>(X509Name.DefaultSymbols) { [X509Name.EmailAddress] = "EMAILADDRESS" };
		private readonly string name;

		// Java's form: most specific first, ", " between the attributes; values keep BC's escapes, so X509Name(string) reads it back.
		internal X500Principal(X509Name dn)
		{
			string s = dn.ToString(true, keywords);
			var b = new System.Text.StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				b.Append(s[i]);
				if (s[i] == '\\' && i + 1 < s.Length) b.Append(s[++i]);
				else if (s[i] == ',') b.Append(' ');
			}
			name = b.ToString();
		}

		public override string toString() { return name; }
	}
}

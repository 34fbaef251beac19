// Stand-in for BouncyCastle's Java ASN.1 classes (org.bouncycastle.asn1, 1.4x API), over BouncyCastle.Cryptography's Asn1 classes.
using Org.BouncyCastle.Asn1;

namespace org.bouncycastle.asn1
{
	public interface DEREncodable { }

	public class DERObject : java.lang.Object, DEREncodable
	{
		internal readonly Asn1Object bc;

		internal DERObject(Asn1Object bc) { this.bc = bc; }

		internal static DERObject wrap(Asn1Object o)
		{
			// Only octet strings, sequences and object identifiers get their own wrapper here; any
			// other ASN.1 type comes back as a plain DERObject, unlike BouncyCastle's Java, which
			// returns typed subclasses such as DERInteger.
			switch (o)
			{
				case null: return null;
				case Asn1OctetString s: return new DEROctetString(s);
				case Asn1Sequence s: return new ASN1Sequence(s);
				case DerObjectIdentifier s: return new DERObjectIdentifier(s);
				default: return new DERObject(o);
			}
		}
	}

	public class DEROctetString : DERObject
	{
		internal DEROctetString(Asn1OctetString bc) : base(bc) { }

		public byte[] getOctets() { return ((Asn1OctetString)bc).GetOctets(); }
	}

	public class ASN1Sequence : DERObject
	{
		internal ASN1Sequence(Asn1Sequence bc) : base(bc) { }

		public int size() { return ((Asn1Sequence)bc).Count; }

		public DEREncodable getObjectAt(int index) { return wrap(((Asn1Sequence)bc)[index].ToAsn1Object()); }
	}

	public class DERObjectIdentifier : DERObject
	{
		internal DERObjectIdentifier(DerObjectIdentifier bc) : base(bc) { }

		public string getId() { return ((DerObjectIdentifier)bc).Id; }
	}

	public class ASN1InputStream : java.lang.Object
	{
		private readonly Asn1InputStream input;

		public ASN1InputStream(java.io.InputStream stream) { input = new Asn1InputStream(stream.readAll()); }

		public DERObject readObject()
		{
			try { return DERObject.wrap(input.ReadObject()); }
			catch (System.Exception e) { throw new java.io.IOException(e.Message, e); }
		}
	}
}

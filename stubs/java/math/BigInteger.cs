// Stand-in for java.math.BigInteger (Java class library): holds the decimal text of a number, such as a certificate's serial number.
namespace java.math
{
	public class BigInteger : java.lang.Object
	{
		private readonly string value;

		internal BigInteger(string value) { this.value = value; }

		public override string toString() { return value; }
	}
}

// Stand-in for java.security.interfaces (Java class library): RSAKey only, so the namespace X500Parser imports exists.
namespace java.security.interfaces
{
	public interface RSAKey { }
}

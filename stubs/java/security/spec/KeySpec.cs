// Stand-in for java.security.spec (Java class library): KeySpec only, so the namespace X500Parser imports exists.
namespace java.security.spec
{
	public interface KeySpec { }
}

// Stand-in for javax.security.auth (Java class library): Destroyable only, so the namespace X500Parser imports exists.
namespace javax.security.auth
{
	public interface Destroyable { }
}

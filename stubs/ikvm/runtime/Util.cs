// Stand-in for ikvm.runtime.Util (IKVM runtime): the Java class of a .NET object.
namespace ikvm.runtime
{
	public static class Util
	{
		public static java.lang.Class getClassFromObject(object o) { return java.lang.Class.of(o.GetType()); }
	}
}

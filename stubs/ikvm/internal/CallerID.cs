// Stand-in for ikvm.internal.CallerID and ClassLiteral<T> (IKVM runtime): caller identity and Java class literals.
namespace ikvm.@internal
{
	public abstract class CallerID
	{
		protected CallerID() { }
	}

	public static class ClassLiteral<T>
	{
		public static java.lang.Class Value { get { return java.lang.Class.of(typeof(T)); } }
	}
}

// Stand-in for java.lang.Object (Java class library), with IKVM's instancehelper forms for any .NET object.
namespace java.lang
{
	public class Object
	{
		public Object() { }

		public virtual string toString() { return getClass(this).getName() + "@" + hashCode().ToString("x"); }

		public virtual int hashCode() { return global::System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		public override string ToString() { return toString(); }

		public static string instancehelper_toString(object o)
		{
			if (o is Object jo) return jo.toString();
			if (o is Throwable t) return t.toString();
			if (o is string s) return s;
			if (o is global::System.Array) return getClass(o).getName() + "@" + global::System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o).ToString("x");
			if (o is bool b) return b ? "true" : "false";
			// Other values use .NET's ToString, so a double such as 1.0 prints "1", where Java
			// prints "1.0".
			return o.ToString();
		}

		public static Class instancehelper_getClass(object o) { return getClass(o); }

		private static Class getClass(object o) { return Class.of(o.GetType()); }
	}
}

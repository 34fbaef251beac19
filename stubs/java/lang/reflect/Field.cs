// Stand-in for java.lang.reflect.AccessibleObject and Field (Java class library), over .NET FieldInfo.
using System.Reflection;

namespace java.lang.reflect
{
	public class AccessibleObject : Object
	{
		public void setAccessible(bool flag) { }
	}

	public sealed class Field : AccessibleObject
	{
		private readonly FieldInfo field;

		internal Field(FieldInfo field) { this.field = field; }

		public object get(object obj) { return field.GetValue(obj); }

		public void set(object obj, object value) { field.SetValue(obj, value); }
	}
}

// Stand-in for java.lang.Class and java.lang.ClassLoader (Java class library), over .NET reflection and embedded resources.
using System.Reflection;

namespace java.lang
{
	public sealed class Class : Object
	{
		private static readonly global::System.Collections.Generic.Dictionary<global::System.Type, Class> classes = new global::System.Collections.Generic.Dictionary<global::System.Type, Class>();
		private readonly global::System.Type type;

		private Class(global::System.Type type) { this.type = type; }

		internal static Class of(global::System.Type type)
		{
			lock (classes)
			{
				if (!classes.TryGetValue(type, out Class c)) classes[type] = c = new Class(type);
				return c;
			}
		}

		public string getName()
		{
			if (!type.IsArray) return type.FullName.Replace('+', '$');
			global::System.Type e = type.GetElementType();
			// Only char, byte, int and boolean elements get Java's one-letter codes; long elements
			// or nested arrays get an L...; form where Java gives [J or [[I.
			return "[" + (e == typeof(char) ? "C" : e == typeof(byte) ? "B" : e == typeof(int) ? "I" : e == typeof(bool) ? "Z" : "L" + of(e).getName() + ";");
		}

		/// <summary>
		/// Returns a new loader on each call, where Java returns the same loader object for classes
		/// of one loader.
		/// </summary>
		public ClassLoader getClassLoader(ikvm.@internal.CallerID callerID) { return new ClassLoader(type.Assembly); }

		public java.net.URL getResource(string name)
		{
			if (name.StartsWith("/")) name = name.Substring(1);
			else if (type.Namespace != null) name = type.Namespace.Replace('.', '/') + "/" + name;
			return new ClassLoader(type.Assembly).getResource(name);
		}

		public java.lang.reflect.Field getDeclaredField(string name)
		{
			FieldInfo f = type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
			if (f == null) throw new NoSuchFieldException(name);
			return new java.lang.reflect.Field(f);
		}

		public Class getEnclosingClass() { return type.DeclaringType == null ? null : of(type.DeclaringType); }
	}

	public class ClassLoader : Object
	{
		private readonly Assembly assembly;

		internal ClassLoader(Assembly assembly) { this.assembly = assembly; }

		public java.net.URL getResource(string name)
		{
			if (assembly.GetManifestResourceInfo(name) == null) return null;
			return new java.net.URL("jar:file:" + assembly.Location + "!/" + name, () => assembly.GetManifestResourceStream(name));
		}
	}
}

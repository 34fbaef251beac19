// Stand-in for IKVM.Attributes (IKVM runtime): the metadata attributes that IKVM's compiler puts on Java classes.
using System;

namespace IKVM.Attributes
{
	/// <summary>
	/// IKVM's own enum also defines Abstract, Interface, Native and other Java flags.
	/// </summary>
	[Flags]
	public enum Modifiers { Public = 1, Private = 2, Protected = 4, Static = 8, Final = 16, Super = 32, Synthetic = 4096 }

	/// <summary>
	/// This and the other attributes here discard their arguments, whereas IKVM's attributes keep
	/// them for reflection to read.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	public sealed class ModifiersAttribute : Attribute { public ModifiersAttribute(Modifiers modifiers) { } }

	[AttributeUsage(AttributeTargets.All)]
	public sealed class SignatureAttribute : Attribute { public SignatureAttribute(string signature) { } }

	[AttributeUsage(AttributeTargets.All)]
	public sealed class LineNumberTableAttribute : Attribute
	{
		public LineNumberTableAttribute(byte[] table) { }
		public LineNumberTableAttribute(ushort line) { }
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class SourceFileAttribute : Attribute { public SourceFileAttribute(string file) { } }

	[AttributeUsage(AttributeTargets.All)]
	public sealed class ImplementsAttribute : Attribute { public ImplementsAttribute(string[] interfaces) { } }

	[AttributeUsage(AttributeTargets.All)]
	public sealed class ThrowsAttribute : Attribute { public ThrowsAttribute(string[] classes) { } }

	[AttributeUsage(AttributeTargets.All)]
	public sealed class HideFromJavaAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.All)]
	public sealed class InnerClassAttribute : Attribute { public InnerClassAttribute(string innerClass, Modifiers modifiers) { } }

	[AttributeUsage(AttributeTargets.All)]
	public sealed class EnclosingMethodAttribute : Attribute { public EnclosingMethodAttribute(string className, string methodName, string signature) { } }
}

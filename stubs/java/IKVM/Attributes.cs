// Stand-in for the IKVM runtime's metadata attributes (IKVM.Attributes): they only carry
// what the Java compiler recorded; nothing reads them at run time.
using System;

namespace IKVM.Attributes
{
	[Flags]
	public enum Modifiers : ushort
	{
		Public = 0x0001,
		Private = 0x0002,
		Protected = 0x0004,
		Static = 0x0008,
		Final = 0x0010,
		Synchronized = 0x0020,
		Volatile = 0x0040,
		Transient = 0x0080,
		Native = 0x0100,
		Interface = 0x0200,
		Abstract = 0x0400,
		Synthetic = 0x1000,
		Enum = 0x4000
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	public sealed class ModifiersAttribute : Attribute
	{
		public ModifiersAttribute(Modifiers modifiers) { Modifiers = modifiers; }
		public Modifiers Modifiers { get; }
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	public sealed class LineNumberTableAttribute : Attribute
	{
		/// <summary>
		/// The line number or table is dropped in this stub, unlike IKVM, whose attribute keeps it
		/// to map code offsets to source lines for stack traces.
		/// </summary>
		public LineNumberTableAttribute(ushort line) { }
		public LineNumberTableAttribute(byte[] table) { }
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	public sealed class SourceFileAttribute : Attribute
	{
		public SourceFileAttribute(string file) { }
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	public sealed class ThrowsAttribute : Attribute
	{
		public ThrowsAttribute(params string[] classes) { }
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	public sealed class ImplementsAttribute : Attribute
	{
		public ImplementsAttribute(string[] interfaces) { }
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	public sealed class SignatureAttribute : Attribute
	{
		public SignatureAttribute(string signature) { }
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	public sealed class HideFromJavaAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	public sealed class HideFromReflectionAttribute : Attribute
	{
	}
}

/*
 * Provides a command-line entry point that reports the Calranex JTAPI version, usage help, the
 * jtapi.ini parameters or manifest-style specification lines, chosen by the first argument. The
 * class extends Version and only prefixes its text, so the version string itself comes from the
 * base class. Its static constructor calls Version.EnsureLoaded before any use of the type.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using com.calranex.cti.util;
using com.calranex.jtapi;
using java.io;
using java.lang;

// Token: 0x02000009 RID: 9
[SourceFile("CTQF")]
public class CalranexJtapiVersion : Version
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void su()
	{
	}

	// Token: 0x0600002A RID: 42 RVA: 0x00003D30 File Offset: 0x00003D30
	[MethodImpl(MethodImplOptions.NoInlining)]
	public CalranexJtapiVersion()
	{
	}

	// Token: 0x0600002B RID: 43 RVA: 0x00003D18 File Offset: 0x00003D18
	[MethodImpl(MethodImplOptions.NoInlining)]
	public sealed override string toString()
	{
		// The prefix is added in front of the base Version text. The same object is printed by
		// println in the branches below, which is how the prefixed text reaches the console.
		return new StringBuffer().append("Calranex JTAPI version ").append(base.toString()).toString();
	}

	// Token: 0x0600002C RID: 44 RVA: 0x00003D4C File Offset: 0x00003D4C
	[MethodImpl(MethodImplOptions.NoInlining)]
	[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
	public static void main(string[] strarr)
	{
		// With no arguments the program prints only the version line.
		if (strarr.Length == 0)
		{
			java.lang.System.@out.println(new CalranexJtapiVersion());
			return;
		}
		// Only the first argument is examined, and by prefix, so "-help" also selects this branch.
		// Extra arguments are ignored.
		if (java.lang.String.instancehelper_startsWith(strarr[0], "-h"))
		{
			java.lang.System.@out.println("\n");
			java.lang.System.@out.println(new CalranexJtapiVersion());
			java.lang.System.@out.println("");
			java.lang.System.@out.println("Usage: jview CalranexJtapiVersion [options]  *OR*  java CalranexJtapiVersion [options]");
			java.lang.System.@out.println("");
			java.lang.System.@out.println("Options:");
			java.lang.System.@out.println("\t-h\tdisplay help");
			java.lang.System.@out.println("\t-v\tdisplay the Calranex JTAPI version");
			java.lang.System.@out.println("\t-p\tdisplay the jtapi.ini parameters for the current version");
			return;
		}
		if (java.lang.String.instancehelper_startsWith(strarr[0], "-v"))
		{
			java.lang.System.@out.println(new CalranexJtapiVersion());
			return;
		}
		// The properties are loaded first and then written to standard output, so the listing
		// reflects what load read.
		if (java.lang.String.instancehelper_startsWith(strarr[0], "-p"))
		{
			JTAPIProperties jtapiproperties = new JTAPIProperties();
			jtapiproperties.load();
			java.lang.System.@out.println("\n--------------------------------------");
			jtapiproperties.save(java.lang.System.@out);
			return;
		}
		// This option is absent from the help text. Any first argument not matching one of these
		// prefixes prints nothing.
		if (java.lang.String.instancehelper_startsWith(strarr[0], "-m"))
		{
			java.lang.System.@out.println("Specification-Title: JTAPI");
			java.lang.System.@out.println("Specification-Version: 1.2");
			java.lang.System.@out.println("Specification-Vendor: Sun Microsystems, Inc..");
			java.lang.System.@out.println("Implementation-Title: CalranexJtapiClient");
			// A plain Version is used here, so this line carries the bare version text without the
			// "Calranex JTAPI version" prefix.
			java.lang.System.@out.println(new StringBuffer().append("Implementation-Version: ").append(new Version().toString()).toString());
			java.lang.System.@out.println("Implementation-Vendor: Calranex Systems, Inc.");
		}
	}

	[HideFromJava]
	static CalranexJtapiVersion()
	{
		Version.EnsureLoaded();
	}
}

using System.Runtime.InteropServices;

namespace DrareLio.Core
{
	/// <summary>
	/// Forwards tracing to the native library; TraceLevel values cross as plain ints, so their
	/// numbers must match the native side.
	/// </summary>
	public class Trace
	{
		/* Public enums */
		public enum TraceLevel
		{
			notrace	= 0,	/**< No tracing at all. */
			basic	= 1,	/**< Tracing minimal, high level information. */
			detail	= 2,	/**< Tracing detailed high level plus some low level information. */
			debug	= 3		/**< Tracing both high and low level information, mainly used for product debugging. */		
		};


		/* Wrapper functions */
		public static void Init(string traceFileName, TraceLevel traceLevel, bool append)
		{
			ImportedFunctions.dll_TraceInit(traceFileName, (int) traceLevel, append);
		}

		public static void Write(string traceString, TraceLevel traceLevel)
		{
			ImportedFunctions.dll_TraceWrite(traceString, (int) traceLevel);
		}

		public static void Write(string traceString)
		{
		}

		/* DotNet to Unmanaged imported functions */
		internal class ImportedFunctions 
		{
			/// <summary>
			/// Default marshalling sends strings as ANSI and bool as a 4-byte BOOL; a missing DLL
			/// fails only at first call.
			/// </summary>
			[DllImport("mdspproc.dll", EntryPoint="wTraceInit")]
			public static extern int dll_TraceInit(string traceFileName, int traceLevel, bool append);		
			[DllImport("mdspproc.dll", EntryPoint="wTraceWrite")]
			public static extern int dll_TraceWrite(string traceString, int traceLevel);		
		}
	}
}

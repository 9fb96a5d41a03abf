/*
 * Wraps one native processing tool in mdspproc.dll behind a handle. The constructor creates the
 * handle from a tool name, and every other method passes it to the matching export. Dispose
 * destroys the handle and zeroes it. Parameter names and values cross as ANSI strings, but Process
 * sends its strings as Unicode.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DraneNia.Core
{
	/// <summary>
	/// Summary description for Tools.
	/// </summary>
	public class Tool: System.IDisposable
	{
		#region Private members
		string _toolName;
		/// <summary>
		/// Zero until dll_ToolCreate fills it, and again once Dispose has destroyed it.
		/// </summary>
		IntPtr _hTools = new IntPtr();
		/// <summary>
		/// Kept for as long as the tool lives: the engine calls it until then.
		/// </summary>
		CallbackFcn _callback;
		#endregion


		#region Constructor / Dispose

		public Tool(string toolName)
		{
			// The handle is passed by reference so the native call can write it; it stays zero if
			// nothing is written.
			ImportedFunctions.dll_ToolCreate(ref _hTools, toolName);
			Common.CheckResult();

			_toolName = toolName;
		}

		public void Dispose()
		{
			// The zero check lets Dispose run twice: the second call finds the zeroed handle and
			// calls nothing.
			if (_hTools != (IntPtr)0)
				ImportedFunctions.dll_ToolDestroy(_hTools);

			_hTools = (IntPtr)0;
		}

		#endregion


		#region Misc methods

		public bool SetParam (string paramName, string value)
		{
			// A zero return throws, naming both the parameter and the tool, before
			// Common.CheckResult runs; any other return gives true.
			if (ImportedFunctions.dll_ToolSetParam(_hTools, paramName, value) == 0)
				throw new Exception ("Failed to set parameter '" + paramName + "' for tool '" + _toolName + "'");

			Common.CheckResult();
			return true;
		}

		public string GetParam (string paramName)
		{			
			// The native call gets a 256-byte buffer to write into; the value is read as ANSI up
			// to its first zero byte, and the buffer is freed on both paths.
			IntPtr valuePtr = Marshal.AllocCoTaskMem(256);
			if (ImportedFunctions.dll_ToolGetParam(_hTools, paramName, valuePtr) == 0)
			{
				Marshal.FreeCoTaskMem (valuePtr);
				throw new Exception ("Failed to get parameter '" + paramName + "' for tool '" + _toolName + "'");
			}
			
			string str = Marshal.PtrToStringAnsi (valuePtr);
			Marshal.FreeCoTaskMem (valuePtr);
			return str;
		}

		public enum EventType
		{
			Started,
			Opened,
			Running,
			Finished,
			Terminated,
		}

		public delegate void CallbackFcn (string toolName, EventType eventType, double value);

		public void SetCallback (CallbackFcn callback)
		{
			// Stored before the native call, so the delegate is reachable from the moment the
			// native side gets it; a new call replaces the kept one.
			_callback = callback;
			ImportedFunctions.dll_ToolSetCallback (_hTools, callback);
		}
	
		public FilterConfig GetFilterConfig(StreamType streamType)
		{
			IntPtr hFilterConfig = new IntPtr(0);
			// The stream type goes as its enum number: none 0, video 1, audio 2, data 3.
			ImportedFunctions.dll_ToolGetFilterConfig(_hTools, ref hFilterConfig, (int)streamType);
			// A handle still zero after the call gives null, so callers must check the result.
			if (hFilterConfig == (IntPtr)0)
				return null;
			else
				return new FilterConfig(hFilterConfig);
		
		}

		public void SetFilterConfig(FilterConfig filterConfig, StreamType streamType)
		{
			// filterConfig must not be null, since its Handle is read here.
			ImportedFunctions.dll_ToolSetFilterConfig(_hTools, filterConfig.Handle, (int)streamType);
		}

		public void Terminate()
		{
			ImportedFunctions.dll_ToolTerminate(_hTools);
		}

		public void Process(string param1, string param2, string param3, string param4)
		{
			ImportedFunctions.dll_ToolProcess(_hTools, param1, param2, param3, param4);
			Common.CheckResult();
		}
		#endregion


		#region Imports
		/// <summary>
		/// Our private wrapper around DLL functions
		/// </summary>
		internal class ImportedFunctions
		{
			// Functions from DLL
			[DllImport("mdspproc.dll", EntryPoint="wToolCreate")]
			public static extern int dll_ToolCreate ([In, Out] ref IntPtr hTools, [MarshalAs(UnmanagedType.LPStr)] string toolName);

			[DllImport("mdspproc.dll", EntryPoint="wToolDestroy")]
			public static extern int dll_ToolDestroy (IntPtr hTools);

			[DllImport("mdspproc.dll", EntryPoint="wToolSetParam")]
			public static extern int dll_ToolSetParam (IntPtr hTools, [MarshalAs(UnmanagedType.LPStr)] string paramName, [MarshalAs(UnmanagedType.LPStr)] string value);

			[DllImport("mdspproc.dll", EntryPoint="wToolGetParam")]
			public static extern int dll_ToolGetParam (IntPtr hTools, [MarshalAs(UnmanagedType.LPStr)] string paramName, IntPtr value);

			[DllImport("mdspproc.dll", EntryPoint="wToolSetCallback")]
			public static extern int dll_ToolSetCallback (IntPtr hTools, CallbackFcn pCb);

			[DllImport("mdspproc.dll", EntryPoint="wToolGetFilterConfig")]
			public static extern int dll_ToolGetFilterConfig (IntPtr hTools, [In, Out] ref IntPtr hFilterConfig, int streamType);
		
			[DllImport("mdspproc.dll", EntryPoint="wToolSetFilterConfig")]
			public static extern int dll_ToolSetFilterConfig (IntPtr hTools, IntPtr hFilterConfig, int streamType);

			[DllImport("mdspproc.dll", EntryPoint="wToolTerminate")]
			public static extern int dll_ToolTerminate (IntPtr hTools);
		
			/// <summary>
			/// CharSet.Unicode covers all four strings of dll_ToolProcess, which carry no MarshalAs
			/// of their own.
			/// </summary>
			[DllImport("mdspproc.dll", EntryPoint="wToolProcess", CharSet=CharSet.Unicode)]
			public static extern int dll_ToolProcess (IntPtr hTools, string param1, string param2, string param3, string param4);
		}
		#endregion
	}
}

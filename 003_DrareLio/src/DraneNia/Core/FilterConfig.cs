using System;
using System.Runtime.InteropServices;

namespace DraneNia.Core
{
	/// <summary>
	/// The FilterConfig class allows to change the filter configuration used by a Core object (Player, Renderer).
	/// </summary>
	/// <remarks>
	/// The native library creates a list of filters (filter sheet) used for a Core object (Player, Renderer). 
	/// Each filter sheet is bound to a stream type: Video, Audio. 
	/// Each filter in the filter sheet has a unique name. 
	/// Each filter has a list of adjustable paramers, each with unique names.  
	/// FilterConfig class provides a path for changing the filter parameters, 
	/// adding / deleting / enabling / disabling filters in the filter sheet.
	/// </remarks>
	/// 
	public class FilterConfig
	{
		/// <summary>
		/// The handle belongs to the native library. This class only wraps it and never releases
		/// it.
		/// </summary>
		IntPtr _hFilterConfig = new IntPtr ();

		/// <summary>
		/// FilterConfig constructor.
		/// </summary>
		public FilterConfig(IntPtr hFilterConfig)
		{
			_hFilterConfig = hFilterConfig;
		}

		public IntPtr Handle 
		{
			get {return _hFilterConfig;}
		}

		/// <summary>
		/// Sets a filter parameter by name.
		/// </summary>
		public bool SetParam (string filterName, string paramName, string value)
		{
			// Returns true or throws, so false is never returned.
			if (ImportedFunctions.dll_SetFilterParam(_hFilterConfig, filterName, paramName, value) == 0)
				throw new Exception ("Failed to set parameter '" + paramName + "' for filter '" + filterName + "'");
			else
				return true;
		}

		/// <summary>
		/// Gets a filter parameter by name.
		/// </summary>
		public string GetParam (string filterName, string paramName)
		{
			// The value is read as an ANSI string from a 256-byte buffer, which is freed after
			// copying.
			IntPtr valuePtr = Marshal.AllocCoTaskMem(256);
			if (ImportedFunctions.dll_GetFilterParam(_hFilterConfig, filterName, paramName, valuePtr) == 0)
			{
				Marshal.FreeCoTaskMem (valuePtr);
				throw new Exception ("Failed to get parameter '" + paramName + "' for filter '" + filterName + "'");
			}

			string str = Marshal.PtrToStringAnsi (valuePtr);
			Marshal.FreeCoTaskMem (valuePtr);
			return str;
		}

		/// <summary>
		/// Enables or disables a filter by its name.
		/// </summary>
		public bool Enable (string filterName, bool enabled)
		{
			// Throws when the native call returns zero.
			if (ImportedFunctions.dll_EnableFilter(_hFilterConfig, filterName, enabled) == 0)
				throw new Exception ("Failed to enable / disable filter " + filterName);
			else
				return true;
		}

		/// <summary>
		/// Adds a new filter to the back of the list.
		/// </summary>
		public bool AddFilter (string filterName, string className)
		{
			// The filter is appended to the end of the sheet, and its name must be unique in the
			// sheet.
			if (ImportedFunctions.dll_AddFilter(_hFilterConfig, filterName, className) == 0)
				throw new Exception ("Failed to add filter '" + filterName + "' from class '" + className + "'");
			else
				return true;
		}


		#region Imports
		/// <summary>
		/// No CharSet is given, so filter and parameter names marshal as ANSI strings.
		/// </summary>
		internal class ImportedFunctions
		{
			// Functions from DLL
			[DllImport("mdspproc.dll", EntryPoint="wSetFilterParam")]
			public static extern int dll_SetFilterParam (IntPtr hCore, string filterName, string paramName, string value);

			[DllImport("mdspproc.dll", EntryPoint="wGetFilterParam")]
			public static extern int dll_GetFilterParam (IntPtr hCore, string filterName, string paramName, IntPtr value);

			[DllImport("mdspproc.dll", EntryPoint="wEnableFilter")]
			public static extern int dll_EnableFilter (IntPtr hCore, string filterName, bool enabled);

			[DllImport("mdspproc.dll", EntryPoint="wAddFilter")]
			public static extern int dll_AddFilter (IntPtr hCore, string filterName, string className);
		}

		#endregion
	}
}

using System.Runtime.InteropServices;

namespace DraneNia.Core
{
	public class CUDA
	{
		/// <summary>
		/// Memory of the given CUDA device in MB, as the native library reports it; 0 when there is
		/// no such device.
		/// </summary>
		public static int TotalGPUMemory(int deviceId)
		{
			int memory = 0;
			ImportedFunctions.dll_GetGPUMemory(deviceId, ref memory);
			return memory;
		}

		internal class ImportedFunctions
		{
			[DllImport("mdspproc.dll", EntryPoint = "wGetGPUMemory")]
			public static extern int dll_GetGPUMemory(int deviceId, ref int totalGPUMemory);
		}
	}
}

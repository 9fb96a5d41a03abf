using System;
using System.IO;

namespace System.Runtime.CompilerServices
{
	[AttributeUsage(AttributeTargets.Method)]
	sealed class ModuleInitializerAttribute : Attribute
	{
	}
}

namespace Tests.Gallery
{
	/// <summary>
	/// Before any test runs, the user's data folders of this test process (Mono reads XDG_CONFIG_HOME
	/// and XDG_DATA_HOME for ApplicationData and LocalApplicationData) point at a new temp folder, so
	/// CustomConstants' folders are the tests' own.
	/// </summary>
	static class DataFolders
	{
		[System.Runtime.CompilerServices.ModuleInitializer]
		internal static void PointAtTemp()
		{
			string root = Path.Combine(Path.GetTempPath(), "drarelio-tests-" + Guid.NewGuid().ToString("N"));
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(root, "config"));
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(root, "data"));
			// Mono may have set up CustomConstants already, while compiling the first test that
			// names it: its folders are worked out again from the new variables.
			typeof(DrareLio.CustomConstants).TypeInitializer.Invoke(null, null);
		}
	}
}

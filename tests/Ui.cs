using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DrareLio;

namespace Tests
{
	/// <summary>
	/// What the tests that drive the program's windows share: a private field of a window, the
	/// message loop run until a condition holds, and the render queue cleared of closed windows.
	/// </summary>
	static class Ui
	{
		public static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
		}

		public static void PumpUntil(Func<bool> done, int seconds = 20)
		{
			DateTime end = DateTime.Now.AddSeconds(seconds);
			while (!done() && DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		/// <summary>
		/// The folder of a stand-in program under stubs/, found upwards from the tests' build folder.
		/// </summary>
		public static string StubFolder(string name)
		{
			string stubs = typeof(Ui).Assembly.Location;
			while (!Directory.Exists(Path.Combine(stubs, "stubs", name)))
				stubs = Path.GetDirectoryName(stubs);
			return Path.Combine(stubs, "stubs", name);
		}

		/// <summary>
		/// The render queue is one for the whole process, and the player, the gallery and the Share
		/// tab's panels stay subscribed to it (a program has one window): the disposed ones are taken
		/// off before the next test renders.
		/// </summary>
		public static void DropClosedWindowsFromTheRenderQueue()
		{
			foreach (FieldInfo field in typeof(ProcessVideoEx).GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(f => typeof(Delegate).IsAssignableFrom(f.FieldType)))
			{
				Delegate handlers = (Delegate)field.GetValue(ProcessVideoEx.Instance);
				if (handlers != null)
					field.SetValue(ProcessVideoEx.Instance, Delegate.Combine(handlers.GetInvocationList().Where(h => !(h.Target is Control && ((Control)h.Target).IsDisposed)).ToArray()));
			}
		}
	}
}

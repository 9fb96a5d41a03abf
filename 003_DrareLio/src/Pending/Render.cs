// Placeholder until the render issue (queue, /process) joins: only the members that FixPlayer,
// Program and MainForm read of the render queue. Nothing can be queued here, so the queue is
// never busy and /process cannot render. Delete this file and its Compile line when the real
// ProcessVideoEx joins.
using System;

namespace DrareLio
{
	public class ProcessVideoEx
	{
		private static ProcessVideoEx _instance = new ProcessVideoEx();

		public event EventHandler ProcessingBatchStarted;
		public event EventHandler ProcessingBatchFinished;

		public static ProcessVideoEx Instance
		{
			get { return _instance; }
		}

		public bool Terminated
		{
			get { return false; }
		}

		public bool Busy()
		{
			return false;
		}

		public static int RenderFromProcess(string path)
		{
			throw new NotSupportedException("Rendering is not part of this build yet.");
		}
	}
}

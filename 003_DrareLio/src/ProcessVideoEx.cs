using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace DrareLio
{
	/// <summary>
	/// The program's render queue. Render works through the queued items one after the other,
	/// each in a child process ("/process job file", see RenderFromProcess) that shows its own
	/// progress window; items added while it runs join the batch. An item whose child does not
	/// finish (cancelled or failed) is reported as terminated and ends the batch. The events are
	/// raised on the thread that called Render when that thread runs a message loop.
	/// </summary>
	public class ProcessVideoEx
	{
		static ProcessVideoEx _instance = new ProcessVideoEx();

		public static ProcessVideoEx Instance
		{
			get { return _instance; }
		}

		public event EventHandler ProcessingBatchStarted;
		public event EventHandler ProcessingBatchFinished;
		public event ProcessVideoEventHandler ProcessingStarted;
		public event ProcessVideoEventHandler ProcessingFinished;
		public event ProcessVideoEventHandler ProcessingTerminated;

		List<ProcessVideoItem> _items = new List<ProcessVideoItem>();
		bool _busy = false;
		bool _terminated = false;
		SynchronizationContext _context;

		/// <summary>
		/// True when the last batch was ended by an item that did not finish.
		/// </summary>
		public bool Terminated
		{
			get { return _terminated; }
		}

		public bool Busy()
		{
			lock (_items)
				return _busy;
		}

		/// <summary>
		/// Items waiting or rendering.
		/// </summary>
		public int ItemCount
		{
			get
			{
				lock (_items)
					return _items.Count;
			}
		}

		public void AddItem(ProcessVideoItem item)
		{
			lock (_items)
				_items.Add(item);
		}

		/// <summary>
		/// The queued item of this input file, or null.
		/// </summary>
		public ProcessVideoItem FindItem(string inputFile)
		{
			lock (_items)
				return _items.Find(delegate(ProcessVideoItem item) { return item.toolConfig.inputFile == inputFile; });
		}

		public void Render()
		{
			lock (_items)
				_busy = true;
			_terminated = false;
			_context = SynchronizationContext.Current;
			Thread thread = new Thread(RenderItems);
			thread.IsBackground = true;
			thread.Start();
		}

		void RenderItems()
		{
			Post(delegate { if (ProcessingBatchStarted != null) ProcessingBatchStarted(this, EventArgs.Empty); });
			string jobFileName = Path.Combine(CustomConstants.LocalApplicationData, "process.xml");
			int index = 0;
			while (true)
			{
				ProcessVideoItem item;
				lock (_items)
				{
					if (_items.Count == 0)
					{
						_busy = false;
						break;
					}
					item = _items[0];
					item.toolConfig.currentVideoIndex = index;
					item.toolConfig.currentVideoCount = index + _items.Count;
				}
				index++;
				Raise(ProcessingStarted, item);

				int exitCode = 1;
				try
				{
					item.Save(jobFileName);
					Process process = Process.Start(typeof(ProcessVideoEx).Assembly.Location, "/process \"" + jobFileName + "\"");
					process.WaitForExit();
					exitCode = process.ExitCode;
				}
				catch (Exception)
				{
					// not started: reported as terminated
				}

				lock (_items)
				{
					_items.Remove(item);
					if (exitCode != 0)
					{
						_terminated = true;
						_items.Clear();
					}
				}
				Raise(exitCode == 0 ? ProcessingFinished : ProcessingTerminated, item);
			}
			Post(delegate { if (ProcessingBatchFinished != null) ProcessingBatchFinished(this, EventArgs.Empty); });
		}

		/// <summary>
		/// The "/process" command: renders the job file's item in this process with its progress
		/// window and returns 0 when the render finished, 1 when it was cancelled or failed.
		/// </summary>
		public static int RenderFromProcess(string jobFileName)
		{
			ProcessVideoItem item = ProcessVideoItem.Load(jobFileName);
			ProcessVideo processVideo = new ProcessVideo();
			bool finished = false;
			processVideo.ProcessingFinished += delegate { finished = true; };

			RenderProgressForm progressForm = new RenderProgressForm(IntPtr.Zero);
			progressForm.SetProcessor(processVideo);
			progressForm.Shown += delegate { processVideo.Render(item); };
			Application.Run(progressForm);

			return finished ? 0 : 1;
		}

		void Raise(ProcessVideoEventHandler handler, ProcessVideoItem item)
		{
			ProcessVideoEventArgs e = new ProcessVideoEventArgs(item, 0);
			if (handler != null)
				Post(delegate { handler(this, e); });
		}

		void Post(SendOrPostCallback callback)
		{
			if (_context != null)
				_context.Post(callback, null);
			else
				callback(null);
		}
	}
}

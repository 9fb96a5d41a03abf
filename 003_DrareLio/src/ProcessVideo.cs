using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml.Serialization;

using DraneNia.Core;
using static DraneNia.Core.Common;

namespace DrareLio
{
	public delegate void ProcessVideoEventHandler(object sender, ProcessVideoEventArgs e);
	public delegate void ProcessVideoErrorEventHandler(object sender, ProcessVideoErrorEventArgs e);

	/// <summary>
	/// Value is in seconds of video from the start of the rendered range.
	/// </summary>
	public class ProcessVideoEventArgs : EventArgs
	{
		public ProcessVideoItem item;
		public double Value;

		public ProcessVideoEventArgs(ProcessVideoItem item, double value)
		{
			this.item = item;
			this.Value = value;
		}
	}

	public class ProcessVideoErrorEventArgs : EventArgs
	{
		public Exception Error;

		public ProcessVideoErrorEventArgs(Exception error)
		{
			this.Error = error;
		}
	}

	/// <summary>
	/// Time spent on a render and the length of video it has rendered so far.
	/// </summary>
	public class ProfilingData
	{
		public TimeSpan processingDuration;
		public TimeSpan realDuration;
	}

	/// <summary>
	/// One video to render: what to render (toolConfig) and with which fixes (fixConfig). Saved as
	/// XML, it is the job file of "/process".
	/// </summary>
	public class ProcessVideoItem
	{
		public ProcessVideo.ToolConfig toolConfig;
		public FixConfig fixConfig;

		[XmlIgnore]
		public ProfilingData cpuProfilingData = new ProfilingData();
		[XmlIgnore]
		public ProfilingData gpuProfilingData = new ProfilingData();

		public ProcessVideoItem()
		{
		}

		public ProcessVideoItem(ProcessVideo.ToolConfig toolConfig, FixConfig fixConfig)
		{
			this.toolConfig = toolConfig;
			this.fixConfig = fixConfig;
		}

		public void Save(string fileName)
		{
			XmlSerializer s = new XmlSerializer(typeof(ProcessVideoItem));
			using (TextWriter w = new StreamWriter(fileName))
			{
				s.Serialize(w, this);
			}
		}

		public static ProcessVideoItem Load(string fileName)
		{
			XmlSerializer s = new XmlSerializer(typeof(ProcessVideoItem));
			using (TextReader r = new StreamReader(fileName))
			{
				return (ProcessVideoItem)s.Deserialize(r);
			}
		}
	}

	/// <summary>
	/// File formats of the save dialog.
	/// </summary>
	public enum ExportFileFormat
	{
		WMV,
		RAW,
		MJPG,
		DIVX,
		MP4
	}

	/// <summary>
	/// Renders one item with the engine's render tool on a worker thread: the item's fixes become
	/// the tool's filters, its range, frame size and quality the tool's parameters. The events are
	/// raised on the thread that called Render when that thread runs a message loop, otherwise on
	/// the worker thread. An error ends the render with ProcessingError and no
	/// ProcessingBatchFinished.
	/// </summary>
	public class ProcessVideo
	{
		/// <summary>
		/// Times are in seconds; an endTimestamp of 0 means the end of the video. An empty
		/// frameSize keeps the source size, a width of 0 keeps its aspect.
		/// </summary>
		public class ToolConfig
		{
			public string inputFile;
			public string outputFile;
			public bool useGPU;
			public bool compareMode;
			public double startTimestamp;
			public double endTimestamp;
			public double duration;
			public Size frameSize;
			public QualitySettings qualitySettings;
			public SizeF videoAspect;
			public int CUDADeviceId;
			public int currentVideoIndex;
			public int currentVideoCount = 1;
		}

		public event ProcessVideoEventHandler Processing;
		public event ProcessVideoErrorEventHandler ProcessingError;
		public event ProcessVideoEventHandler ProcessingStarted;
		public event ProcessVideoEventHandler ProcessingOpened;
		public event ProcessVideoEventHandler ProcessingFinished;
		public event ProcessVideoEventHandler ProcessingTerminated;
		public event EventHandler ProcessingBatchStarted;
		public event EventHandler ProcessingBatchFinished;
		public event ProcessVideoEventHandler ProcessingTestStarted;
		public event ProcessVideoEventHandler ProcessingTestRunning;

		ProcessVideoItem _item;
		Tool _tool;
		SynchronizationContext _context;
		DateTime _timeStart;
		// Kept in a field: the engine holds the delegate for as long as the tool lives.
		Tool.CallbackFcn _callback;

		public ProcessVideo()
		{
			_callback = new Tool.CallbackFcn(tool_Callback);
		}

		/// <summary>
		/// The default name of a saved video: "name_enhanced.ext" in the folder.
		/// </summary>
		public static string GetOutputFileName(string folder, string nameNoExt, string ext)
		{
			return folder + "\\" + nameNoExt + "_enhanced." + ext;
		}

		public void Render(ProcessVideoItem item)
		{
			_item = item;
			_context = SynchronizationContext.Current;
			Thread thread = new Thread(RenderItem);
			thread.IsBackground = true;
			thread.Start();
		}

		/// <summary>
		/// Stops the render: the engine removes the unfinished output and reports Terminated.
		/// </summary>
		public void Terminate()
		{
			lock (this)
			{
				if (_tool != null)
					_tool.Terminate();
			}
		}

		void RenderItem()
		{
			ToolConfig config = _item.toolConfig;
			Post(delegate { if (ProcessingBatchStarted != null) ProcessingBatchStarted(this, EventArgs.Empty); });
			try
			{
				using (Tool tool = new Tool("render"))
				{
					tool.SetCallback(_callback);
					tool.SetParam("start", config.startTimestamp.ToString(CultureInfo.InvariantCulture));
					tool.SetParam("end", config.endTimestamp.ToString(CultureInfo.InvariantCulture));
					tool.SetParam("quality", ((int)config.qualitySettings.quality).ToString());
					tool.SetParam("video_compression", ((int)config.qualitySettings.videoComp).ToString());
					tool.SetParam("audio_compression", ((int)config.qualitySettings.audioComp).ToString());
					tool.SetParam("aspect", config.videoAspect.Width.ToString(CultureInfo.InvariantCulture) + ":" + config.videoAspect.Height.ToString(CultureInfo.InvariantCulture));
					tool.SetParam("cuda_device", config.CUDADeviceId.ToString());

					FilterConfig filterConfig = tool.GetFilterConfig(StreamType.video);
					_item.fixConfig.SetupFilters(filterConfig, config.useGPU, false);
					filterConfig.SetParam("resize_output", "width", config.frameSize.Width.ToString());
					filterConfig.SetParam("resize_output", "height", config.frameSize.Height.ToString());
					tool.SetFilterConfig(filterConfig, StreamType.video);

					string pchainFileName = Path.Combine(CustomConstants.LocalApplicationData, "pchain_r.ini");
					FixConfig.CreatePChain(pchainFileName, config.compareMode, false);

					_timeStart = DateTime.Now;
					lock (this)
						_tool = tool;
					try
					{
						tool.Process(config.inputFile, config.outputFile, pchainFileName, "");
					}
					finally
					{
						lock (this)
							_tool = null;
					}
				}
			}
			catch (Exception ex)
			{
				Post(delegate { if (ProcessingError != null) ProcessingError(this, new ProcessVideoErrorEventArgs(ex)); });
				return;
			}
			Post(delegate { if (ProcessingBatchFinished != null) ProcessingBatchFinished(this, EventArgs.Empty); });
		}

		void tool_Callback(string toolName, Tool.EventType eventType, double value)
		{
			switch (eventType)
			{
				case Tool.EventType.Started:
					Raise(ProcessingStarted, value);
					break;
				case Tool.EventType.Opened:
					Raise(ProcessingOpened, value);
					break;
				case Tool.EventType.Running:
					ProfilingData profilingData = _item.toolConfig.useGPU ? _item.gpuProfilingData : _item.cpuProfilingData;
					profilingData.processingDuration = DateTime.Now - _timeStart;
					profilingData.realDuration = TimeSpan.FromSeconds(value);
					Raise(Processing, value);
					break;
				case Tool.EventType.Finished:
					Raise(ProcessingFinished, value);
					break;
				case Tool.EventType.Terminated:
					Raise(ProcessingTerminated, value);
					break;
			}
		}

		void Raise(ProcessVideoEventHandler handler, double value)
		{
			ProcessVideoEventArgs e = new ProcessVideoEventArgs(_item, value);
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

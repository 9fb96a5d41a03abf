/*
 * Exercises rendering of a trimmed range from small generated clips in four ways: through the
 * shared render queue, through a single ProcessVideo that is terminated, through a Tool directly,
 * and through the program's own /process command line. The queue tests install a Windows Forms
 * synchronization context before starting. They then pump messages while waiting on a
 * ManualResetEvent that the batch-finished event sets, so events raised by the render come back on
 * the test thread. Output is checked by reading the frame count from the written AVI header.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using DraneNia.Core;
using DrareLio;
using Tests.Player;
using Xunit;

namespace Tests.Render
{
    /// <summary>
    /// Shares the xUnit collection with the folder tests, so these tests never run in parallel with
    /// them.
    /// </summary>
    [Collection("user folders")]
    public class RenderTests
    {
        // An uncompressed AVI of 2 s: 20 frames at 10 fps
        static string MakeAvi()
        {
            Color[] frames = new Color[20];
            for (int n = 0; n < frames.Length; n++)
                frames[n] = Color.FromArgb(n * 12, 0, 0);
            return TinyAvi.Write(Path.Combine(Path.GetTempPath(), "render_" + Guid.NewGuid().ToString("N") + ".avi"), 16, 8, 10, frames);
        }

        // The frame count in the AVI header (avih dwTotalFrames).
        static int TotalFrames(string avi)
        {
            byte[] data = File.ReadAllBytes(avi);
            // ASCII decoding gives one character per byte, so the character index of the avih tag
            // is also its byte offset.
            int avih = Encoding.ASCII.GetString(data).IndexOf("avih");
            // Skips the 4-byte tag and the 4-byte size, then the four header words before
            // dwTotalFrames: 8 + 16 bytes.
            return BitConverter.ToInt32(data, avih + 8 + 16);
        }

        // From 0.5 s to 1.5 s of the test video, to a file beside it.
        static ProcessVideoItem Item(string input)
        {
            ProcessVideo.ToolConfig config = new ProcessVideo.ToolConfig();
            config.inputFile = input;
            config.outputFile = ProcessVideo.GetOutputFileName(Path.GetDirectoryName(input), Path.GetFileNameWithoutExtension(input), "avi").Replace('\\', '/');
            // 0.5 s to 1.5 s at 10 fps is 10 frames, the count the tests expect in the output.
            config.startTimestamp = 0.5;
            config.endTimestamp = 1.5;
            config.duration = 2;
            return new ProcessVideoItem(config, new FixConfig());
        }

        [Fact]
        public void Queue_RendersTrimmedRangeInChildProcess_StartedThenFinished()
        {
            ProcessVideoItem item = Item(MakeAvi());
            List<string> events = new List<string>();
            ManualResetEvent done = new ManualResetEvent(false);
            // made by the program's start, before any save
            Directory.CreateDirectory(CustomConstants.LocalApplicationData);
            ProcessVideoEx queue = ProcessVideoEx.Instance;
            queue.ProcessingStarted += delegate { events.Add("Started"); };
            queue.ProcessingFinished += delegate { events.Add("Finished"); };
            queue.ProcessingTerminated += delegate { events.Add("Terminated"); };
            queue.ProcessingBatchFinished += delegate { done.Set(); };

            queue.AddItem(item);
            Assert.Same(item, queue.FindItem(item.toolConfig.inputFile));
            // as from the program's window: the queue's events come back on this thread
            SynchronizationContext.SetSynchronizationContext(new System.Windows.Forms.WindowsFormsSynchronizationContext());
            queue.Render();

            DateTime end = DateTime.Now.AddSeconds(60);
            // WaitOne(10) doubles as the 10 ms pause between DoEvents calls. The loop stops at the
            // batch event or after 60 seconds, and the WaitOne(0) after it reports which happened.
            while (!done.WaitOne(10) && DateTime.Now < end)
                System.Windows.Forms.Application.DoEvents();
            Assert.True(done.WaitOne(0));
            // Exactly Started then Finished, in that order, with no Terminated.
            Assert.Equal(new[] { "Started", "Finished" }, events);
            Assert.False(queue.Busy());
            Assert.Equal(10, TotalFrames(item.toolConfig.outputFile));
        }

        [Fact]
        public void Terminate_StopsRenderWithTerminated_LeavesNoOutput()
        {
            ProcessVideoItem item = Item(MakeAvi());
            ProcessVideo processVideo = new ProcessVideo();
            List<string> events = new List<string>();
            ManualResetEvent done = new ManualResetEvent(false);
            // Terminate is called from the first progress event, so the render is stopped while it
            // runs rather than before it starts.
            processVideo.Processing += delegate { processVideo.Terminate(); };
            processVideo.ProcessingFinished += delegate { events.Add("Finished"); };
            processVideo.ProcessingTerminated += delegate { events.Add("Terminated"); };
            processVideo.ProcessingBatchFinished += delegate { done.Set(); };

            SynchronizationContext.SetSynchronizationContext(new System.Windows.Forms.WindowsFormsSynchronizationContext());
            processVideo.Render(item);

            DateTime end = DateTime.Now.AddSeconds(30);
            while (!done.WaitOne(10) && DateTime.Now < end)
                System.Windows.Forms.Application.DoEvents();
            Assert.True(done.WaitOne(0));
            // A terminated render raises only Terminated and never Finished, and no output file
            // remains.
            Assert.Equal(new[] { "Terminated" }, events);
            Assert.False(File.Exists(item.toolConfig.outputFile));
        }

        [Fact]
        public void RenderTool_CallsBackADelegateNoLongerReferencedElsewhere_DisposesOnce()
        {
            string input = MakeAvi();
            List<Tool.EventType> events = new List<Tool.EventType>();
            Tool tool = new Tool("render");
            // The delegate is built inline and nothing in the test keeps it. The forced collection
            // runs before Process, so callbacks arriving during rendering show that the Tool
            // itself keeps the delegate reachable.
            tool.SetCallback(delegate(string toolName, Tool.EventType eventType, double value) { events.Add(eventType); });
            GC.Collect();
            GC.WaitForPendingFinalizers();

            tool.Process(input, Path.ChangeExtension(input, ".out.avi"), "", "");
            Assert.Equal(Tool.EventType.Finished, events[events.Count - 1]);
            // A second Dispose must be harmless.
            tool.Dispose();
            tool.Dispose();
        }

        [Fact]
        public void DetachFilters_TurnsOffEveryEffectTheSetupTurnedOn()
        {
            FixConfig fixConfig = new FixConfig();
            fixConfig.sharpen = fixConfig.glow = fixConfig.vintage = true;
            using (Tool tool = new Tool("render"))
            {
                FilterConfig filterConfig = tool.GetFilterConfig(StreamType.video);
                fixConfig.SetupFilters(filterConfig, false, true);
                fixConfig.DetachFilters(filterConfig);
                // In the filter config, the glow and vintage effects go by longer names than their
                // FixConfig flags.
                foreach (string effect in new[] { "sharpen", "glow_effect", "vintage_effect" })
                    Assert.Equal("false", filterConfig.GetParam(effect, "enabled"));
            }
        }

        static int RunProcessCommand(string jobFile)
        {
            // Starts the program's own assembly with the /process switch and the quoted job path,
            // and blocks until it exits.
            Process process = Process.Start(typeof(ProcessVideoEx).Assembly.Location, "/process \"" + jobFile + "\"");
            process.WaitForExit();
            return process.ExitCode;
        }

        [Fact]
        public void ProcessCommand_RendersJobFileAndReturns0_MissingJobFileReturns0()
        {
            ProcessVideoItem item = Item(MakeAvi());
            string jobFile = Path.ChangeExtension(item.toolConfig.inputFile, ".xml");
            // The job is saved as XML beside the input, so the child process renders exactly what
            // Item built.
            item.Save(jobFile);

            Assert.Equal(0, RunProcessCommand(jobFile));
            Assert.Equal(10, TotalFrames(item.toolConfig.outputFile));

            // Program.cs: a job file that does not exist renders nothing and returns 0
            Assert.Equal(0, RunProcessCommand(jobFile + ".missing"));
        }
    }
}

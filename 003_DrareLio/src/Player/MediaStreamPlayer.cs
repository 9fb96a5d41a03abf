/*
 * Plays a MediaStream on its own worker thread, which wakes about every 5 ms, runs any queued
 * command and, while playing, reads buffers once wall-clock time since the last timing reset
 * passes the stream's advance over the same span. Commands that touch the stream (Open, Close,
 * Seek, SetFilterConfig) are handed to that thread through Invoke and run inside CheckInvoke,
 * because MediaStream rejects reads from a thread other than the one that opened it. Play and
 * Pause only set flags under the lock. Buffers, position changes and end of stream are reported
 * through events raised on the worker thread. Run starts the thread and Terminate stops it.
 */
namespace DrareLio.Player
{
    using System;
    using DrareLio.Core;
    using Microsoft.Win32;
    using System.Windows.Forms;
    using System.Threading;
    using Carmel.WindowsManagement;

    internal class BufferReadyEventArgs : EventArgs
    {
        public BufferReadyEventArgs(StreamType streamType)
        {
            this.streamType = streamType;
        }

        public StreamType streamType;
    }

    internal class MediaStreamPlayer
    {
        public delegate void BufferReadyEventHandler(object sender, BufferReadyEventArgs e);
        private BufferReadyEventHandler bufferReadyHandler;

        public event BufferReadyEventHandler BufferReady
        {
            // Each accessor is synchronized on the player instance, so handlers can be added or
            // removed from any thread.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                bufferReadyHandler = (BufferReadyEventHandler)System.Delegate.Combine(bufferReadyHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                bufferReadyHandler = (BufferReadyEventHandler)System.Delegate.Remove(bufferReadyHandler, value);
            }
        }

        private System.EventHandler endOfStreamHandler;

        public event System.EventHandler EndOfStream
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                endOfStreamHandler =
                (System.EventHandler)System.Delegate.Combine(endOfStreamHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                endOfStreamHandler = (System.EventHandler)System.Delegate.Remove(endOfStreamHandler, value);
            }
        }

        private System.EventHandler positionChangedHandler;

        public event System.EventHandler PositionChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                positionChangedHandler =
                (System.EventHandler)System.Delegate.Combine(positionChangedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                positionChangedHandler = (System.EventHandler)System.Delegate.Remove(positionChangedHandler, value);
            }
        }

        /// <summary>
        /// Measured frames per second, seeded from the stream info on Open and recomputed during
        /// playback.
        /// </summary>
        public double RealFramerate = 30.0;
        /// <summary>
        /// Stream advance as a percentage of wall-clock time; 100 means playback keeps up with real
        /// time.
        /// </summary>
        public double FrameratePercent = 100.0;

        /// <summary>
        /// Wall-clock time, and stream position in milliseconds, taken at the last timing reset;
        /// pacing and the rate figures are measured from them.
        /// </summary>
        private System.DateTime timeStart;
        private long startTimeStamp;
        private object playerThreadLock = new object();
        private Thread streamPlayerThread;
        private bool terminated = false;

        private bool _playing;
        private MediaStream _mediaStream;
        private Control _targetControl;
        private int framesPlayed;
        private bool _endOfStream;

        /// <summary>
        /// Set while reading and acted on at the end of a tick, after the lock is released, so
        /// event handlers run outside it.
        /// </summary>
        private bool _sendPOS;
        private bool _sendEOS;
        private bool _resetTiming;

        /// <summary>
        /// One pending cross-thread command: handler, arguments, pending flag, completion signal
        /// and any exception it threw. Only one command can be pending at a time.
        /// </summary>
        private System.Delegate _invokeHandler;
        private object[] _invokeParameters;
        private bool _invokeRequest;
        private System.Threading.AutoResetEvent _invokeEvent = new System.Threading.AutoResetEvent(false);
        private Exception _invokeException;

        /// <summary>
        /// The thread is created here but not started; Run starts it, and MediaStream must be
        /// assigned before any command or Play.
        /// </summary>
        public MediaStreamPlayer(Control targetControl)
        {
            streamPlayerThread = new Thread(new ThreadStart(playerThreadFunc));
            _targetControl = targetControl;
        }

        public MediaStream MediaStream
        {
            get { return _mediaStream; }
            set { _mediaStream = value; }
        }

        /// <summary>
        /// True on the worker thread; Invoke uses it to run commands directly instead of waiting on
        /// itself.
        /// </summary>
        bool IsTickThread
        {
            get
            {
                return ((streamPlayerThread != null) &&
                    (Thread.CurrentThread.ManagedThreadId == streamPlayerThread.ManagedThreadId));
            }
        }

        public bool Playing { get { return _playing; } }

        #region Public Commands
        /// <summary>
        /// Closes the media.
        /// </summary>
        /// 
        #region Private Command Handlers
        private delegate void CloseDelegate();
        private void CloseHandler()
        {
            _mediaStream.Close();
            _playing = false;
        }
        #endregion
        public void Close()
        {
            CloseDelegate handler = new CloseDelegate(CloseHandler);
            Invoke(handler);
        }
        #region Private Command Handlers
        #endregion
        #endregion

        /// <summary>
        /// Sets the flag under the lock and waits for the loop to finish its current tick; the
        /// thread reference is then cleared, so Run cannot be used again.
        /// </summary>
        internal void Terminate()
        {
            lock (playerThreadLock)
            {
                terminated = true;
            }
            streamPlayerThread.Join();
            streamPlayerThread = null;
        }
        private void playerThreadFunc()
        {
            while (!terminated)
            {
                Thread.Sleep(5);
                playerThreadTick();
            }
        }

        public bool IsEOS { get { return _endOfStream; } }

        private void playerThreadTick()
        {
            StreamType type = StreamType.none;

            lock (playerThreadLock)
            {
                // Queued commands run first and inside the lock, so they never overlap a read.
                CheckInvoke();
                if ((_playing) && (_mediaStream.Opened))
                {
                    // A reset takes the current clock and stream position as the new origin and
                    // restarts the frame count, so pacing after a seek or resume is measured from
                    // there.
                    if (_resetTiming)
                    {
                        _resetTiming = false;
                        timeStart = System.DateTime.Now;
                        startTimeStamp = (long)(_mediaStream.GetPos() * 1000.0);
                        framesPlayed = 0;
                    }

                    // DateTime ticks are 100 ns, so dividing by 10000 gives milliseconds. Example:
                    // 200 ms have elapsed and the stream is 166 ms past its start position; 200 >
                    // 166, so reading goes on.
                    long elapsed = (System.DateTime.Now.Ticks - timeStart.Ticks) / 10000;
                    long target = (long)(_mediaStream.GetPos() * 1000.0);
                    if (elapsed > target - startTimeStamp)
                    {
                        // Audio and data buffers are passed on one by one until a video frame or
                        // the end is reached, so each tick advances at most one video frame.
                        do
                        {
                            type = _mediaStream.Read(false, true);
                            if (type != StreamType.none)
                            {
                                if (bufferReadyHandler != null)
                                {
                                    if (bufferReadyHandler != null)
                                    {
                                        bufferReadyHandler(this, new BufferReadyEventArgs(type));
                                    }
                                }
                                if (type == StreamType.video)
                                {
                                    _sendPOS = true;
                                }
                            }

                            if (type == StreamType.video)
                            {
                                framesPlayed++;
                                // Rates are computed only after more than 5 frames and some
                                // elapsed time. Example: 10 frames in 400 ms give 1000 / 40 = 25
                                // fps, and a 380 ms stream advance over those 400 ms gives 100 *
                                // 0.95 + 0.5 = 95.5 percent.
                                if ((framesPlayed > 5) && (elapsed > 0))
                                {
                                    double f = 1000.0f / (elapsed / (double)framesPlayed);
                                    if (f > 0.0f)
                                        RealFramerate = f;
                                    f = ((100.0 * ((target - startTimeStamp) / (double)elapsed)) + 0.5);
                                    if (f > 0.0f)
                                        FrameratePercent = f;
                                }
                            }
                        } while ((type != StreamType.video) && (type != StreamType.none));

                        if (type == StreamType.none)
                        {
                            _sendEOS = true;
                        }
                    }
                }
            }

            // End of stream stops playback and sets IsEOS; a later Play seeks back to 0, and that
            // seek reopens the source. This block also handles a flag left by UpdateFrame.
            if (_sendEOS)
            {
                _sendEOS = false;
                _playing = false;
                _endOfStream = true;
                if (endOfStreamHandler != null)
                {
                    endOfStreamHandler(this, new EventArgs());
                }
            }
            if (_sendPOS)
            {
                _sendPOS = false;
                if (positionChangedHandler != null)
                {
                    positionChangedHandler(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Reads until a video frame is delivered, passing earlier audio and data buffers to
        /// BufferReady; with ReadTo, video frames before ReadPosition are dropped without being
        /// delivered. Returns true at end of stream, and the flags it sets are acted on by the next
        /// tick. It calls Read, so it must run on the thread that opened the stream.
        /// </summary>
        public bool UpdateFrame(bool ReadNext, bool ReadTo, double ReadPosition)
        {
            StreamType type;
            do
            {
                type = _mediaStream.Read(false, ReadNext);
                if ((type != StreamType.none))
                {
                    if (((type != StreamType.video) ||
                        (!ReadTo ||
                        (_mediaStream.GetPos() >= ReadPosition))))
                    {
                        // render
                        if (bufferReadyHandler != null)
                        {
                            if (bufferReadyHandler != null)
                                bufferReadyHandler(this, new BufferReadyEventArgs(type));
                        }
                        if (type == StreamType.video)
                        {
                            _sendPOS = true;
                            break;
                        }
                    }
                }
            } while (type != StreamType.none);

            // At end of stream, a pending position event is dropped and only the end-of-stream
            // event is raised.
            _sendEOS = (type == StreamType.none);
            if (_sendEOS)
            {
                _sendPOS = false;
            }
            return (type == StreamType.none);
        }

        /// <summary>
        /// Only sets a flag; the new origin is taken at the start of the next tick that finds the
        /// player playing.
        /// </summary>
        public void ResetTiming()
        {
            lock (playerThreadLock)
            {
                _resetTiming = true;
            }
        }

        #region Public Commands
        /// <summary>
        /// Plays the media presence beginning at the current posistion.
        /// </summary>
        /// 
        /// <remarks>
        /// If the media presence is already running at the specified posistion then no action
        /// is taken.  If the current posistion has been changed by a <see cref="Seek"/> and the
        /// media presence is running then the media will begin running from the new posistion.
        /// </remarks>
        /// 
        #region Private Command Handlers
        #endregion
        internal void Play()
        {
            // From end of stream, playback restarts at 0 through Seek, which also reopens the
            // source and clears the end flag.
            if (_endOfStream)
            {
                Seek(0.0);
            }
            lock (playerThreadLock)
            {
                // Resetting the timing makes the next tick measure from the current position, so
                // time spent paused is not counted as elapsed.
                ResetTiming();
                _playing = true;
            }
        }
        #endregion

        #region Public Commands
        /// <summary>
        /// Pauses the media presence when running.
        /// </summary>
        /// 
        /// <remarks>
        /// If the media presence is not running then no action is taken.  When the <see cref="Play"/>
        /// is called after a <see cref="Pause"/> then the media presence will be resumed at the paused
        /// posistion.
        /// </remarks>
        /// 
        #region Private Command Handlers
        #endregion
        internal void Pause()
        {
            lock (playerThreadLock)
            {
                _playing = false;
            }
        }
        #endregion

        internal void Run()
        {
            // A Thread can be started only once, so Run must be called exactly once.
            streamPlayerThread.Start();
        }

        #region Public Commands
        /// <summary>
        /// Opens the specified media file.
        /// </summary>
        /// 
        /// <param name="fileName">Filename of the media file to play.</param>
        ///
        #region Private Command Handlers
        private delegate void OpenDelegate(string fileName);
        private void OpenHandler(string fileName)
        {
            _mediaStream.Open(fileName);
            // The rate estimate starts at the stream's nominal frame rate until enough frames have
            // played.
            RealFramerate = _mediaStream._streamInfo.Video.frameRate;
            FrameratePercent = 100;
            _endOfStream = false;
        }
        #endregion
        internal void Open(string fileName)
        {
            OpenDelegate handler = new OpenDelegate(OpenHandler);
            Invoke(handler, new object[] { fileName });
        }
        #endregion

        internal void Stop()
        {
          Pause();
        }

        #region Public Commands
        /// <summary>
        /// Seeks a new posistion.
        /// </summary>
        /// 
        /// <param name="timestamp">Posistion to seek in seconds.</param>
        #region Private Command Handlers
        private delegate void SeekDelegate(double timestamp);
        private void SeekHandler(double timestamp)
        {
            // After end of stream, the source is reopened before seeking and IsEOS is cleared.
            if (_endOfStream)
            {
                _mediaStream.Reopen();
                _endOfStream = false;
            }
            _mediaStream.Seek(timestamp);
            // When paused, one frame at the new position is read so the display follows the seek.
            if (!Playing)
            {
                UpdateFrame(true, false, 0);
            }
        }
        #endregion
        internal void Seek(double timestamp)
        {
            SeekDelegate handler = new SeekDelegate(SeekHandler);
            try
            {
                // Any exception from the seek is caught here, and timing is reset in every case so
                // playback measures from the new position.
                Invoke(handler, new object[] { timestamp });
            }
            catch (System.Exception)
            {
            }
            ResetTiming();
        }
        #endregion

        #region Public Commands
        #region Private Command Handlers
        private delegate void SetFilterConfigDelegate(FilterConfig filterConfig, bool needFlush);
        private void SetFilterConfigHandler(FilterConfig filterConfig, bool needFlush)
        {
            // Returns without effect when no stream has been set.
            if (_mediaStream == null)
                return;
            _mediaStream.SetFilterConfig(filterConfig);
            if (needFlush)
            {
                // Example: at 10.0 s and 25 fps the seek goes to 10.0 - 2.1 / 25 = 9.916 s, then
                // frames are read and dropped until one at or after 10.0 s is delivered, so the
                // current picture is shown again through the new filters.
                double pos = _mediaStream.GetPos();
                double frames = 2.1;
                try
                {
                    _mediaStream.Seek(pos - frames / _mediaStream._streamInfo.Video.frameRate);
                }
                catch (System.Exception)
                {
                };
                UpdateFrame(true, true, pos);
            }
            else
            {
                // Without a flush, Read runs with readnext false and the first video frame it
                // returns is delivered.
                UpdateFrame(false, false, 0);
            }
        }
        #endregion
        internal void SetFilterConfig(FilterConfig filterConfig, bool needFlush)
        {
            SetFilterConfigDelegate handler = new SetFilterConfigDelegate(SetFilterConfigHandler);
            Invoke(handler, new object[] { filterConfig, needFlush });
        }
        #endregion

        // Invokes the delegate with the given parameters - if in tick thread execute directly
        // else invoke as other thread into tick thread
        private bool Invoke(System.Delegate handler, params object[] parameters)
        {
            // While another request is pending, the new one is dropped and false is returned; the
            // callers here ignore the result.
            if (_invokeRequest)
                return false;
            // On the worker thread the handler runs at once, since waiting would block the very
            // thread that serves requests.
            if (IsTickThread)
            {
                handler.DynamicInvoke(parameters);
            }
            else
            {
                _invokeHandler = handler;
                _invokeParameters = parameters;
                // Clears a signal left by an earlier request that ran after its caller timed out.
                _invokeEvent.Reset();
                _invokeRequest = true;
                // Waits up to 5 seconds for CheckInvoke, and an exception thrown by the handler is
                // rethrown on this thread. If the wait times out, the method still returns true.
                _invokeEvent.WaitOne(5000, true);
                if (_invokeException != null)
                    throw _invokeException;
            }
            return true;
        }
        // this is called periodically by PlayerThread's Tick method to finish Invoke requests from
        // other threads.
        internal void CheckInvoke()
        {
            // Runs from each tick, under the player lock.
            if (_invokeRequest)
            {
                _invokeException = null;
                try
                {
                    _invokeHandler.DynamicInvoke(_invokeParameters);
                }
                catch (System.Reflection.TargetInvocationException ex)
                {
                    // DynamicInvoke wraps a handler's exception in a TargetInvocationException, so
                    // the inner one is kept for the waiting caller.
                    _invokeException = ex.InnerException;
                }
                // The pending flag is cleared before the signal, so the caller that wakes can
                // queue another request at once.
                _invokeRequest = false;
                _invokeEvent.Set();
            }
        }
    }
}

/*
 * Base class for uploaders that exposes the Started, ProgressChanged and Completed events. When
 * ControlTarget is set, progress and completion handlers are queued onto that control's thread
 * with BeginInvoke; otherwise they run directly on the raising thread. Started is always raised
 * directly.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace UploadServices
{
    /// <summary>
    /// Abstract Uploader class
    /// </summary>
    public abstract class Uploader
    {
        #region Start Event

        public event EventHandler Started;

        /// <summary>
        /// True only when a Started handler is attached; the other two events are not considered.
        /// </summary>
        public bool HasEvents
        {
            get { return Started != null; }
        }

        protected void OnStarted()
        {
            if (Started != null)
            {
                Started(this, new EventArgs());
            }
        }

        #endregion

        #region ProgressChanged Event

        public abstract void Upload();

        public event ProgressChangedEventHandler ProgressChanged;

        protected void OnProgressChanged(int progressPercentage)
        {
            if (ProgressChanged != null)
            {
                // BeginInvoke needs the control's window handle to exist and returns without
                // waiting, so handlers can run after the upload has moved on.
                if (ControlTarget != null) ControlTarget.BeginInvoke(ProgressChanged, new object[] { this, new ProgressChangedEventArgs(progressPercentage, null) });
                else ProgressChanged(this, new ProgressChangedEventArgs(progressPercentage, null));
            }
        }

        #endregion

        #region Complete Event

        public abstract void Cancel();

        public event RunWorkerCompletedEventHandler Completed;

        protected void OnCompleted(RunWorkerCompletedEventArgs runWorkerCompletedEventArgs)
        {
            if (Completed != null)
            {
                if (ControlTarget != null) ControlTarget.BeginInvoke(Completed, new object[] { this, runWorkerCompletedEventArgs });
                else Completed(this, runWorkerCompletedEventArgs);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Handlers are marshalled onto this control's thread when it is set; when it is null,
        /// progress handlers run on the worker thread that raises them.
        /// </summary>
        public Control ControlTarget;

        #endregion
    }
}

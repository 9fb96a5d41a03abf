#region Using directives


using System;



#endregion

namespace DrareLio.Player
{
	#region BufferPlayState enum

	/// <summary>
	/// Play state of a sound buffer
	/// </summary>
  public enum BufferPlayState
  {
    NotReady,
    Idle,
    Playing,
    Paused,
  }
  #endregion

	/// <summary>
	/// Base for DirectSound buffers; subclasses override Play, Pause and Stop and call the disposed
	/// check through these virtuals.
	/// </summary>
	public abstract class MdxSoundBuffer : IPlayable, IDisposable
	{
		/// <summary>
		///  This is our secondary buffer...Streams audio to our sound card
		/// </summary>
		protected Microsoft.DirectX.DirectSound.SecondaryBuffer	m_SecondaryBuffer;

		/// <summary>
		///  State of this IPlayable interface
		/// </summary>
		protected BufferPlayState								m_State;
	
		/// <summary>
		///  Indicates whether we are disposed or not
		/// </summary>
		bool													m_Disposed = false;

		/// <summary>
		/// Reports the size the sound card actually allocated, which can differ from the requested
		/// size; throws once the buffer is released.
		/// </summary>
		public int												BufferLength
		{
      get{ return m_SecondaryBuffer.Caps.BufferBytes;}
		}

		/// <summary>
		///  Default constructor...Does nothing
		/// </summary>
		protected MdxSoundBuffer()
		{
			// Nothing to do
		}

		/// <summary>
		///  IPlayable Methods
		/// </summary>
		public virtual void Play()
		{
      if(Disposed)
        throw new System.ObjectDisposedException("MdxSoundBuffer");
		}

		public virtual int Pause() 
		{
      if(Disposed)
        throw new System.ObjectDisposedException("MdxSoundBuffer");
			return 0;
		}

		public virtual void Stop()
		{
      if(Disposed)
        throw new System.ObjectDisposedException("MdxSoundBuffer");
		}

    /// <summary>
    ///  Checks to see if we are disposed and returns the value
    /// </summary>
    protected bool Disposed
    {
      get
      {
        // Locks on the instance so the flag is read consistently with Dispose, which sets it under
        // the same lock.
        lock(this)
        {
          return m_Disposed;
        }
      }
    }

    #region IDisposable Implementation
    /// <summary>
    ///  Interface for IDisposable...Dispose explicitly
    /// </summary>
    public void Dispose()
    {
      lock(this)
      {
        if(!m_Disposed)
        {
          // Cleanup runs before the flag is set, so a second Dispose call while this lock is held
          // cannot release the buffer twice.
          Cleanup();

          // Indicate object has been disposed before
          // blocking is done
          m_Disposed=true;

          // Ensure that any finalizers are not run if we
          // are already disposed.
          GC.SuppressFinalize(this);
        }	
      }
    }

    /// <summary>
    ///  Releases the secondary buffer.
    /// </summary>
    protected virtual void Cleanup()
    {
      if( m_SecondaryBuffer != null )
        m_SecondaryBuffer.Dispose();

      // Nulling the field lets the finalizer's Cleanup call run again without disposing an already
      // released buffer.
      m_SecondaryBuffer = null;
    }
    #endregion

    #region Object Overrides
    ~MdxSoundBuffer() 
    { 
      // The finalizer does not check the disposed flag; Cleanup tolerates a null buffer instead.
      Cleanup(); 
    }
    #endregion
  }
}

#region Using
using System;
using System.Text;
using System.Windows.Forms;
using Microsoft.DirectX;
using Microsoft.DirectX.DirectSound;
using DrareLio.Core;
#endregion

namespace DrareLio.Player
{

  //
  //	Plays audio from sound packets
  //
  public class StreamingSoundBuffer : MdxSoundBuffer
	{
    /// <summary>
    /// Next byte offset to write in the circular buffer; always within 0 to m_SecondaryBufferSize.
    /// </summary>
    private int               m_WritePosition;
		private int				        m_SecondaryBufferSize;
    private int               BytesPerSec;
    /// <summary>
    /// Largest packet seen so far, used as a lower bound for the amount to buffer before playback.
    /// </summary>
    private int               chunkSize;
		/// <summary>
		/// Total bytes written since the last Stop; zero marks the next packet as the first, whose
		/// timestamp becomes the clock origin.
		/// </summary>
		private long				        bytesWritten;

    private double            startTimestamp;
    private DateTime          startTime;
    private double            audioPreroll;

    /// <summary>
    ///  Gets or sets the volume
    /// </summary>
    public int Volume
    {
      get
      {   
        return (null != m_SecondaryBuffer) ? m_SecondaryBuffer.Volume : 0;
      }
      set
      {
        if(null != m_SecondaryBuffer)
          m_SecondaryBuffer.Volume = value;
      }
    }

		/// <summary>
		/// Default ctor for this sound buffer
		/// </summary>
		/// <param name="dev">Audio device to create buffer with</param>
		/// <param name="waveFormat">Format of the wave file to use</param>
		/// <param name="bufferSize">Desired size of buffer</param>
		public StreamingSoundBuffer(Device dev, WaveFormat waveFormat, int bufferSize)
		{
  		// set our class member in case we want to resize later
  		this.m_SecondaryBufferSize = bufferSize;

  		// create a description of what our buffer should look like
  		BufferDescription desc  = new BufferDescription(waveFormat);
  		desc.BufferBytes        = bufferSize;
  		// Position reporting is enabled so Pause can return the play cursor.
  		desc.ControlPositionNotify = true;
			desc.CanGetCurrentPosition = true;
			desc.ControlVolume      = true;
			desc.LocateInHardware   = false;
			desc.LocateInSoftware   = true;
			// Global and sticky focus keep the sound audible while the target window is not in
			// front.
			desc.GlobalFocus        = true;
			desc.StickyFocus        = true;

      BytesPerSec             = waveFormat.AverageBytesPerSecond;

			try
			{
				// Create our secondary buffer using our buffer description and 
				// our sound device
				m_SecondaryBuffer = new SecondaryBuffer(desc, dev);
			
				// set the initial position of our secondary buffer as 0
				m_SecondaryBuffer.SetCurrentPosition(0);
			
				// set our internal write position to zero, plain and simple
				m_WritePosition = 0;

				// set the volume to zero
				m_SecondaryBuffer.Volume = 0;
			}
			catch(ApplicationException e)
			{
				// Build up an exception message of what was not created.
				StringBuilder bldException = new StringBuilder("Cannot create specified StreamingSoundBuffer:\n");
				bldException.Append("ApplicationException encountered:\n");
				bldException.Append(e.ToString());

				// Display error message to user
				MessageBox.Show(bldException.ToString(),"Buffer Specification Error.",MessageBoxButtons.OK,MessageBoxIcon.Warning);

				// re-throw exception to callee
				throw e;
			}
		}


		public BufferStatus Status { get { return m_SecondaryBuffer.Status; } }

		/// <summary>
		///  Writes audio buffer to the Direct Sound buffer for later playback
		/// </summary>
		/// <param name="audioBuffer"></param>
		public void Write(AudioBuffer audioBuffer)
		{
      // The first packet after a Stop sets the media time that ReferenceTime counts from; Pause
      // moves it on to the paused time.
      if(bytesWritten == 0)
        startTimestamp = audioBuffer.timestamp;
      
      if(chunkSize < audioBuffer.numBytes)
        chunkSize = audioBuffer.numBytes;

			// do we have room to write this whole packet in the buffer?
			if(m_SecondaryBufferSize - m_WritePosition >= audioBuffer.numBytes) 
			{
				// make data for hold what is passed to us by the caller
        byte[] data = new byte[audioBuffer.numBytes];
        Array.Copy(audioBuffer.getArray(), 0, data, 0, audioBuffer.numBytes);

				// Send it on down!
				m_SecondaryBuffer.Write(m_WritePosition, data, LockFlag.None);
				
				// increase our stored write position
				m_WritePosition += audioBuffer.numBytes;
			}
			else // If not, we need to divvy up the data we have
			{
				// Calculate the chunks we need to break our data into
				// Send the chunk to our 'buffer data' array
        byte[] dataOne = new byte[m_SecondaryBufferSize - m_WritePosition];
        // dataOne fills the space up to the end of the buffer, and dataTwo continues from offset
        // 0. With a buffer of 1000, a write position of 900 and a 250-byte packet, this writes 100
        // and then 150, leaving the write position at 150.
        Array.Copy(audioBuffer.getArray(), 0, dataOne, 0, dataOne.Length);

				// Now handle the rest of the packet
        byte[] dataTwo = new byte[audioBuffer.numBytes - dataOne.Length];
        Array.Copy(audioBuffer.getArray(), m_SecondaryBufferSize - m_WritePosition, dataTwo, 0, dataTwo.Length);
				
				//We are ready to write the data to the buffer..
				if(dataOne.Length != 0)
					m_SecondaryBuffer.Write(m_WritePosition, dataOne, LockFlag.None);

				// Reset our write position for the sec
				m_WritePosition = 0;

				if(dataTwo.Length != 0)
					m_SecondaryBuffer.Write(m_WritePosition, dataTwo, LockFlag.None);
				
				// change our write position to the correct value
				m_WritePosition += dataTwo.Length;
			}

			// Counts total bytes, not buffer fill, so it keeps growing past the buffer size.
			bytesWritten += audioBuffer.numBytes;
		}

    public bool canPlay
    {
      get { 
        // Requires more than the larger of one packet or half a second; at 176400 bytes per second
        // that is over 88200 bytes.
        return bytesWritten > Math.Max(chunkSize, BytesPerSec/2);
      }
    }

    protected override void Cleanup()
    { 
      base.Cleanup();
    }

    public override void Play()
    {
      this.startTime  = DateTime.Now;
      // Seconds of audio already buffered at start; at 176400 bytes per second, 88200 bytes gives
      // 0.5 s.
      this.audioPreroll  = (double)bytesWritten / BytesPerSec;
      // Looping playback makes the buffer behave as a ring that Write keeps refilling ahead of the
      // play cursor.
      m_SecondaryBuffer.Play(0, BufferPlayFlags.Looping); 
    }

    public override int Pause()
    {
      if(m_SecondaryBuffer.Status.Playing)
        startTimestamp = ReferenceTime;
      m_SecondaryBuffer.Stop();
      return(m_SecondaryBuffer.PlayPosition);
    }

    public override void Stop()         
    {
      m_SecondaryBuffer.Stop();
      // Rewinding the cursor and zeroing both counters makes the next Write start at offset 0 and
      // take a new start timestamp.
      m_SecondaryBuffer.SetCurrentPosition(0);
      m_WritePosition = 0;
			bytesWritten    = 0;
    }
    
    public double ReferenceTime
    {
      get
      {
        TimeSpan diff = DateTime.Now - startTime;
        // Wall clock time since Play, in seconds (10,000,000 ticks per second), added to the first
        // packet's timestamp or to the time reached at the last Pause.
        return startTimestamp + diff.Ticks/10000000d;
      }
    }
	}
}

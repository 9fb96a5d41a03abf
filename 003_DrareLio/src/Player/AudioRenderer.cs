/*
 * Plays streamed audio through DirectSound. SoundParams sets the wave format, and AddBuffer
 * creates a StreamingSoundBuffer on demand and writes each packet into it. Play, Stop and Pause
 * drive that buffer, but starting is deferred: if too little data is buffered, Play only sets
 * playRequest, and a later AddBuffer starts playback once canPlay holds. ReferenceTime reports the
 * sound buffer's media clock, or 0 when no buffer exists.
 */
using System;
using DrareLio.Core;

using Microsoft.DirectX;
using Microsoft.DirectX.DirectSound;

using System.Windows.Forms;

namespace DrareLio.Player
{
   public class AudioRenderer 
   {
      private	StreamingSoundBuffer	              soundBuffer;
      private Device                                soundDevice;
      private WaveFormat                            waveFormat    = new WaveFormat();
      private bool                                  playRequest;
      private bool                                  playing;
      private int                                   _volume       = 100;

      public AudioRenderer(Control targetControl)
      {
        try
        {
          // Create our IDirectSound or IDirectSound8 Object
          soundDevice = new Device();
          // If the Device constructor throws, the exception is swallowed and soundDevice stays
          // null, so AddBuffer never creates a sound buffer.
          soundDevice.SetCooperativeLevel(targetControl, CooperativeLevel.Priority);
        }
        catch (Exception) {}
      }
      public void Dispose()
      {
        if(soundBuffer != null)
        {
          soundBuffer.Stop();
          soundBuffer.Dispose();
          soundBuffer = null;
        }
        if(soundDevice != null)
        {
          soundDevice.Dispose();
          soundDevice = null;
        }
      }

      public void SoundParams(WaveFormatTag tag, short channels, int samples, short bits)
      {
        // Any format change discards the existing buffer; a new one is built on the next packet
        // and started from AddBuffer if playback is running.
        if(soundBuffer != null)
        {
          soundBuffer.Stop();
          soundBuffer.Dispose();
          soundBuffer = null;
          playRequest = playing;
        }

        if(channels < 1 || channels > 2)
          return;

        if(samples == 0)
          return;

        // Bits must be a nonzero multiple of 8. For example, 12 fails because 12 % 8 = 4, and 4
        // fails because 4 / 8 = 0.
        if(bits / 8 < 1 || bits % 8 > 0)
          return;

        waveFormat.FormatTag          = tag;
        waveFormat.Channels           = channels;
        waveFormat.SamplesPerSecond   = samples;
        waveFormat.BitsPerSample      = bits;
        // For example, 2 channels of 16 bits give BlockAlign 4, and at 44100 samples per second
        // that is 176400 bytes per second.
        waveFormat.BlockAlign         = (short)(waveFormat.Channels * waveFormat.BitsPerSample / 8);
        waveFormat.AverageBytesPerSecond = waveFormat.SamplesPerSecond * waveFormat.BlockAlign;
      }

      public void AddBuffer(AudioBuffer audioBuffer)
      {
        if (audioBuffer == null || !audioBuffer.valid)
          return;

        // Channels stays 0 until SoundParams has accepted a format, so packets that arrive before
        // then are dropped.
        if (waveFormat.Channels == 0)
          return;

        double timestamp = audioBuffer.timestamp;

        if(soundBuffer == null && soundDevice != null)
        {
          // Our sound buffer is store for later writes..  stream it!
          int bufferSize  = waveFormat.AverageBytesPerSecond > 0 ? waveFormat.AverageBytesPerSecond * 4 : 524288;
          soundBuffer     = new StreamingSoundBuffer(soundDevice, waveFormat, bufferSize);
          // Reapplies the stored volume, since each newly built sound buffer has its own volume
          // setting.
          Volume          = _volume;
        }

        if(soundBuffer != null)
        {
          soundBuffer.Write(audioBuffer);
          if(playRequest && soundBuffer.canPlay)
          {
            if(!soundBuffer.Status.Playing)
            {
              soundBuffer.Play();
              playRequest = false;
            }
          }
        }
      }

      /// <summary>
      /// Maps 0 to 100 onto DirectSound attenuation in hundredths of a decibel. 100 gives 0, 90
      /// gives -100, and 0 gives -10000.
      /// </summary>
      public int Volume   { get { return _volume; } set { _volume = value; if(soundBuffer != null)  soundBuffer.Volume  = -((100 - value) * (100 - value)); } }

      public double ReferenceTime
      {
        get
        {
          return soundBuffer != null ? soundBuffer.ReferenceTime : (double)0;
        }
      }

      public void Play()
      {
        // If there is no buffer yet or too little is written, the request is kept, and AddBuffer
        // starts playback later.
        if( soundBuffer != null && soundBuffer.canPlay && !soundBuffer.Status.Playing )
          soundBuffer.Play();
        else  
          playRequest = true;
        
        playing = true;
      }

      public void Stop()
      {
        if(soundBuffer != null)
          soundBuffer.Stop();

        playRequest = false;
        playing = false;
      }

      /// <summary>
      /// Unlike Stop, Pause leaves the written audio and the write position in the sound buffer.
      /// Both clear any pending start.
      /// </summary>
      public void Pause()
      {
        if(soundBuffer != null)
          soundBuffer.Pause();

        playRequest = false;
        playing = false;
      }
    }
}

/*
 * Play, Pause and Stop contract. StreamingSoundBuffer's Pause returns its play position.
 */
#region Using directives



#endregion

namespace DrareLio.Player
{
	public interface IPlayable
	{
		void Play();

		int Pause();

		void Stop();
	}
}

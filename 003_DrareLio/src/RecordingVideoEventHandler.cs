namespace DrareLio
{
	/// <summary>
	/// Raised by FixPlayer when recording from a device starts or ends, with the recorded file.
	/// </summary>
	public delegate void RecordingVideoEventHandler(object sender, string fileName);
}

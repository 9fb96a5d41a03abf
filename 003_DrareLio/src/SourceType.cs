namespace DrareLio
{
	/// <summary>
	/// Where the player's video comes from: a file, or a capture device opened as "dev://name".
	/// </summary>
	public enum SourceType
	{
		File,
		Device
	}
}

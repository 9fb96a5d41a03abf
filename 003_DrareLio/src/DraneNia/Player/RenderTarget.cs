/*
 * Flag values for targets: combining Primary and Secondary gives 3.
 */
namespace DraneNia.Player
{
	[System.Flags]
	public enum RenderTarget
	{
		Primary = 0x1,
		Secondary = 0x2
	};
}

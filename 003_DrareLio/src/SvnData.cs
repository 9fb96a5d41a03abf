/*
 * Exposes a fixed revision string as a public static field.
 */
namespace DrareLio
{
	public class SvnData
	{
		public static string Revision = "6788";
	}
}

using System.Resources;

namespace DrareLio
{
	/// <summary>
	/// The screens' texts by key, from the string table Localization.resx (English).
	/// </summary>
	public static class Localization
	{
		private static ResourceManager _strings = new ResourceManager("DrareLio.Localization", typeof(Localization).Assembly);

		public static string useString(string key)
		{
			return _strings.GetString(key);
		}
	}
}

using System;

namespace DrareLio
{
	/// <summary>
	/// Data folders, file names and the sort and report choices that the screens share.
	/// </summary>
	public static class CustomConstants
	{
		public static string LocalApplicationData =
			Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\DraneNia\vReveal";

		public static string ApplicationData =
			Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\DraneNia\vReveal";

		public static string argsFileName = LocalApplicationData + @"\args.xml";

		public static string reportFileName = LocalApplicationData + @"\reopening.xml";

		public enum ReportAction
		{
			None
		}

		public enum VFBSortCriteria
		{
			Name,
			Date
		}

		public enum SortOrder
		{
			Ascending,
			Descending
		}
	}
}

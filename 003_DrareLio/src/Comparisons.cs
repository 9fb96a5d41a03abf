using System;

namespace DrareLio {
	/// <summary>
	/// This class holds methods to compare two VideoFolderBrowsers
	/// </summary>
	public class Comparisons {

		/*********************************************************
		 *                       VFB COMPARISONS                 *
		 *********************************************************/
		// Compares two VFBs by Name ascending
		public static int CompareFolderBrowsersByNameAsc(VideoFolderBrowser vfb1, VideoFolderBrowser vfb2) {
			return CompareFolderBrowsers(vfb1, vfb2, CustomConstants.VFBSortCriteria.Name, CustomConstants.SortOrder.Ascending);
		}

		// Compares two VFBs by Date and asc
		public static int CompareFolderBrowsersByDateAsc(VideoFolderBrowser vfb1, VideoFolderBrowser vfb2){
			return CompareFolderBrowsers(vfb1, vfb2, CustomConstants.VFBSortCriteria.Date, CustomConstants.SortOrder.Ascending);
		}

		// Compares two VFBs by Name and des
		public static int CompareFolderBrowsersByNameDes(VideoFolderBrowser vfb1, VideoFolderBrowser vfb2){
			return CompareFolderBrowsers(vfb1, vfb2, CustomConstants.VFBSortCriteria.Name, CustomConstants.SortOrder.Descending);
		}
		
		// Compares two VFBs by Date and des
		public static int CompareFolderBrowsersByDateDes(VideoFolderBrowser vfb1, VideoFolderBrowser vfb2){
			return CompareFolderBrowsers(vfb1, vfb2, CustomConstants.VFBSortCriteria.Date, CustomConstants.SortOrder.Descending);
		}

		/// <summary>
		/// Nulls sort before any browser. Two distinct browsers with the same title or date are
		/// ordered by their folders' paths, so a sort orders them the same way each time.
		/// </summary>
		private static int CompareFolderBrowsers(VideoFolderBrowser vfb1, VideoFolderBrowser vfb2, CustomConstants.VFBSortCriteria criteria, CustomConstants.SortOrder order) {
			// Handle null cases
			if(vfb1 == null){
				if(vfb2 == null){
					return 0;
				}
				return -1;
			}
			if(vfb2 == null){
				return 1;
			}

			// Now we know both are not null
			int res = 0;

			// common comparison codes
			switch (criteria) {
				case CustomConstants.VFBSortCriteria.Name:
					res = vfb1.EventFolder.Title.CompareTo(vfb2.EventFolder.Title);
					break;
				case CustomConstants.VFBSortCriteria.Date:
					res = vfb1.EventFolder.Date.CompareTo(vfb2.EventFolder.Date);
					break;
			}
			if(order == CustomConstants.SortOrder.Descending){
				res *= -1;
			}

			// The same instance compared with itself keeps its result, which is 0 when titles or
			// dates match.
			if (!System.Object.ReferenceEquals(vfb1, vfb2)) {
				// Ties between distinct browsers are broken by the folders' paths, whichever
				// argument comes first.
				if(res == 0){
					res = string.Compare(vfb1.EventFolder.Entry.eventPath, vfb2.EventFolder.Entry.eventPath, StringComparison.OrdinalIgnoreCase);
				}

				// Imported events and then the recording folder are pinned ahead of all others.
				// This runs after the Descending flip, so both sort orders keep them first. Two
				// imported events keep the order found above.
				if(vfb1.EventFolder.Entry.eventType == EventEntry.Type.Imported){
					// vfb1 is before vfb2
					if(vfb2.EventFolder.Entry.eventType != EventEntry.Type.Imported){
						res = -1;
					}
				}else if(vfb2.EventFolder.Entry.eventType == EventEntry.Type.Imported){
					res = 1;
				}else{
					// Paths are compared case-insensitively because Windows paths ignore case.
					string recordPath = FixPlayer.RecordingFolder.ToLowerInvariant();
					if(vfb1.EventFolder.Entry.eventPath.ToLowerInvariant() == recordPath){
						res = -1;
					}else if(vfb2.EventFolder.Entry.eventPath.ToLowerInvariant() == recordPath){
						res = 1;
					}
				}
			}

			return res;
		}

	}
}

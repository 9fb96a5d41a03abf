namespace DrareLio
{
	public class FolderData
	{
		// variables

		public string path = "";
		public System.IntPtr pidl = System.IntPtr.Zero;
		public bool isFileSystem = true;
		public bool isFileSysAncestor = true;
		public bool notReadOnly = true;

		// constructors

		public FolderData(string folder)
		{
			path = folder;
			// An empty path never gets a shell item, so pidl stays zero and both Selectable and
			// Expandable report false.
			if (path != "")
			{
				uint item;
				// The attribute query passes zero, so the flags keep their true defaults.
				DrareLio.Shell.API.SHParseDisplayName(folder, System.IntPtr.Zero, out pidl, 0, out item);
			}
		}
		public FolderData(string folder, System.IntPtr PIDL)
		{
			path = folder;
			pidl = PIDL;
		}

		// properties

		public bool Selectable { get { return path != "" && isFileSystem && notReadOnly; } }
		public bool Expandable { get { return path != "" && (isFileSystem || isFileSysAncestor); } }
	}
}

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
				// The flags come from the attributes the shell reports, as for the tree's nodes: a
				// link or read-only folder is not selectable, and a path it can't parse gets none.
				DrareLio.Shell.API.SHParseDisplayName(folder, System.IntPtr.Zero, out pidl, (uint)(Shell.Types.SFGAO.FILESYSTEM | Shell.Types.SFGAO.FILESYSANCESTOR | Shell.Types.SFGAO.READONLY | Shell.Types.SFGAO.LINK), out item);
				isFileSystem = (item & (uint)Shell.Types.SFGAO.FILESYSTEM) != 0;
				isFileSysAncestor = (item & (uint)Shell.Types.SFGAO.FILESYSANCESTOR) != 0;
				notReadOnly = (item & (uint)(Shell.Types.SFGAO.READONLY | Shell.Types.SFGAO.LINK)) == 0;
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

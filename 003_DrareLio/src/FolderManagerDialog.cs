/*
 * A dialog for choosing folders to monitor and subfolders to exclude, by checking nodes in an
 * owner-drawn tree of shell folders that is filled in lazily. Init loads the `folders` and
 * `notMonitoredFolders` lists and calls fillTree, which builds the desktop root; traverseTreeNode
 * then enumerates a node's children through IShellFolder when the node is expanded or checked, and
 * leaves a blank placeholder child so the expander appears before the children are loaded.
 * AfterCheck rewrites both lists, pushes check state down the subtree with checkNodeRecursive, and
 * refreshes the two list views. The Tag of every real node is a FolderData holding a path and a
 * PIDL; DisposePIDLs frees those PIDLs whenever the controls are cleared. OK runs cleanList before
 * closing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DrareLio.Shell;
using TalvaTia;
using System.Runtime.InteropServices;
using System.Management;
using System.Drawing;
using ldr;
/*
 * This code is for TreeView with background image.
 * It renders transparent checkboxes and +/- expanders:
 http://www.codeproject.com/KB/cs/transparent_treeview.aspx
 
 * Those checkboxes require .NET 2.0, or higher
 * Make sure ItemHeight is an even integer. mine is 18
 */
namespace DrareLio {
    public partial class FolderManagerDialog : Form {

        /// <summary>
        /// Found by the form name "MainForm" among the open forms, so it is null when no such form
        /// is open; SetCursor checks for that.
        /// </summary>
        public MainForm mainForm;
        /// <summary>
        /// Paths chosen for monitoring. IndexOf and Remove match these exactly, while node lookups
        /// through checkedNodes compare them case-insensitively.
        /// </summary>
        public List<string> folders = new List<string>();
        /// <summary>
        /// Excluded folders that lie beneath a checked folder; unchecking a folder that a checked
        /// ancestor covers adds it here.
        /// </summary>
        public List<string> notMonitoredFolders = new List<string>();
        /// <summary>
        /// Nodes the user has checked, kept alongside their paths in `folders` so
        /// RemoveFolderFromFoldersList can uncheck the node and the list view can link an item to
        /// its node.
        /// </summary>
        public List<TreeNode> checkedNodes = new List<TreeNode>();
        /// <summary>
        /// Indexes into imageList1 for the special folders' icons. They stay -1 until fillTree
        /// loads them, and a value of -1 makes traverseTreeNode extract a fresh icon instead of
        /// reusing this one.
        /// </summary>
        private int dsktpIconIndex = -1;
        private int myDocIconIndex = -1;
        private int myPicIconIndex = -1;
        private int myVidIconIndex = -1;
        /// <summary>
        /// The special folder paths are resolved once, when the dialog is constructed, and are
        /// compared case-insensitively against the paths the shell returns.
        /// </summary>
        private string _myVideo = Shell.Tools.MyVideo();
        private string _myPic = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures);
        private string _desktop = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
        private string _myDoc = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
        private string _myComp = DrareLio.Shell.Tools.MyComp();
        /// <summary>
        /// Scratch flag for isChildCheckedRecursive; AfterCheck resets it to false before every
        /// call.
        /// </summary>
        private bool _hasMembers;
        /// <summary>
        /// True on OS major versions above 5. It selects the second glyph set in imageListStates
        /// (indexes 4-7) and removes the 5 px left padding in treeView1_DrawNode.
        /// </summary>
        private bool isOSVista;

        public FolderManagerDialog() {
            InitializeComponent();
            DrareLio.Tools.FontPatcher.SetSystemFont(this);
            mainForm = System.Windows.Forms.Application.OpenForms["MainForm"] as MainForm;
            this.Owner = System.Windows.Forms.Application.OpenForms["MainForm"] as MainForm;
            // Worked example: a major version of 6 gives true, and a major version of 5 gives
            // false.
            isOSVista = (Environment.OSVersion.Version.Major > 5);
            // Stretches the single column across the whole list so that full-row selection covers
            // the visible width.
            listView1.Columns[0].Width = listView1.Width;
        }

        /// <summary>
        /// Call this after construction to load the lists. Monitored folders are added with no
        /// node, so checkedNodes stays empty until the user checks something. fillTree clears and
        /// rebuilds the tree, and its check states are derived from the two lists, so both lists
        /// must be filled before it runs.
        /// </summary>
        public void Init(List<string> monfolders, List<string> nmfolders) {

            folders.Clear();
            foreach (string mf in monfolders) {
                AddFolderToFoldersList(mf, null);
            }

            notMonitoredFolders.Clear();
            foreach (string nmf in nmfolders) {
                notMonitoredFolders.Add(nmf);
            }

            fillTree();
            updateListView();
        }

        /// <summary>
        /// Clamps the size to MinimumSize and treats -1 as "keep the current coordinate". Example:
        /// a size of 100x100 with a minimum of 400x300 gives 400x300, and a location of (-1, 50)
        /// changes only Top.
        /// </summary>
        public void SetSizeAndLocation(Size _size, Point _location) {
            this.Width = Math.Max(this.MinimumSize.Width,_size.Width);
            this.Height = Math.Max(this.MinimumSize.Height, _size.Height);
            if (_location.X != -1) { this.Left = _location.X; }
            if (_location.Y != -1) { this.Top = _location.Y; }
        }

        /// <summary>
        /// No duplicate check is done. The node is tracked only when one is given, as with a user
        /// check.
        /// </summary>
        private void AddFolderToFoldersList(string fldr, TreeNode node) {
            folders.Add(fldr);
            if (node != null) {
                checkedNodes.Add(node);
            }
        }

        /// <summary>
        /// Removes the exact path string from `folders`, then unchecks the first tracked node whose
        /// path matches case-insensitively. The break is required because removing from
        /// checkedNodes inside its foreach would make the next iteration throw. Setting Checked
        /// raises AfterCheck with an action that is neither keyboard nor mouse, so that handler
        /// returns early.
        /// </summary>
        private void RemoveFolderFromFoldersList(string fldr) {
            folders.Remove(fldr);
            string _tgt;
            foreach (TreeNode t in checkedNodes) {
                _tgt = FolderPathFromTag(t.Tag);
                if (fldr.ToUpperInvariant() == _tgt.ToUpperInvariant()) {
                    t.Checked = false;
                    checkedNodes.Remove(t);
                    break;
                }
            }
        }

        /// <summary>
        /// The PIDLs are freed before the nodes are cleared, because the node Tags are the only
        /// place they are held. Icons are disposed before the image list is emptied, and the
        /// tracked nodes are dropped along with the tree.
        /// </summary>
        private void ClearAllListControls() {
            checkedNodes.Clear();
            foreach (ListViewItem li in listView1.Items) {
                li.Tag = null;
            }
            listView1.Items.Clear();
            listView2.Items.Clear();
            DisposePIDLs(treeView1.Nodes);
            treeView1.Nodes.Clear();
            foreach (Image i in imageList1.Images) {
                i.Dispose();
            }
            imageList1.Images.Clear();
        }

        /// <summary>
        /// Runs on every close, OK or Cancel. It releases the tree, the PIDLs and the icons but
        /// leaves `folders` and `notMonitoredFolders` for the caller to read.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e) {
            base.OnClosing(e);
            ClearAllListControls();
        }

        /// <summary>
        /// Frees each node's PIDL and recurses into its children. Placeholder nodes have a null Tag
        /// and no children, so they are skipped.
        /// </summary>
        private void DisposePIDLs(TreeNodeCollection nodes) {
            foreach (TreeNode tn in nodes) {
                if (tn.Tag != null) {
                    if (((FolderData)tn.Tag).pidl != IntPtr.Zero) {
                        Marshal.FreeCoTaskMem(((FolderData)tn.Tag).pidl);
                    }
                    DisposePIDLs(tn.Nodes);
                }
            }
        }

        /// <summary>
        /// Rebuilds the whole tree from a single desktop root. Its SelectedImageIndex of -1 tells
        /// treeView1_BeforeSelect to load the open-folder icon on first selection.
        /// </summary>
        private void fillTree() {
            ClearAllListControls();
            TreeNode _desktop_root = new TreeNode(System.IO.Path.GetFileName(_desktop));
            IntPtr pidl = IntPtr.Zero;
            // The root's FolderData takes ownership of this PIDL, and DisposePIDLs frees it later.
            Shell.API.SHGetSpecialFolderLocation(IntPtr.Zero, Shell.Types.CSIDL.DESKTOP, out pidl);
            _desktop_root.Tag = new FolderData(_desktop, pidl);
            dsktpIconIndex = SetIcon(_desktop_root.Tag, IconReader.EnumFolderType.Closed);
            _desktop_root.ImageIndex = dsktpIconIndex;
            _desktop_root.SelectedImageIndex = -1;
            if (folders.IndexOf(_desktop) != -1) { _desktop_root.Checked = true; }
            else { _desktop_root.Checked = false; }
            treeView1.Nodes.Add(_desktop_root);
            // These use the path overload of SetIcon, which frees its temporary PIDL. The indexes
            // they return are reused for matching children in traverseTreeNode, so each special
            // folder's icon is not extracted again.
            myDocIconIndex = SetIcon(_myDoc, IconReader.EnumFolderType.Closed);
            myPicIconIndex = SetIcon(_myPic, IconReader.EnumFolderType.Closed);
            myVidIconIndex = SetIcon(_myVideo, IconReader.EnumFolderType.Closed);

            // Loads the desktop's children, and through the My Computer special case that
            // computer's drives as well, before the root is expanded.
            traverseTreeNode(_desktop_root);
            _desktop_root.Expand();
        }

        /// <summary>
        /// Builds a temporary FolderData from the path and frees its PIDL afterwards, since no node
        /// keeps it. The index comes from the object overload.
        /// </summary>
        private int SetIcon(string dirName, IconReader.EnumFolderType folderType) {
            FolderData _dummy = new FolderData(dirName);
            int result = SetIcon(_dummy, folderType);
            Marshal.FreeCoTaskMem(_dummy.pidl);
            return result;
        }

        /// <summary>
        /// When the tag has no PIDL, this reuses the ImageIndex of an existing node with the same
        /// path, or returns -1 when there is none. Otherwise the icon is extracted from the PIDL.
        /// </summary>
        private int SetIcon(object tag, IconReader.EnumFolderType folderType) {
            IntPtr _pidl = ((DrareLio.FolderData)tag).pidl;
            if (_pidl == IntPtr.Zero) {
                int _iconIndex = -1;
                TreeNode tn = FindNode(treeView1.Nodes, FolderPathFromTag(tag));
                if (tn != null) { _iconIndex = tn.ImageIndex; }
                return _iconIndex;
            } else {
                return SetIcon(_pidl, folderType);
            }
		}

        /// <summary>
        /// Binds to the parent shell folder of the PIDL and passes that folder to SetIconEx. Both
        /// the wrapped COM object and the raw interface pointer are released afterwards.
        /// </summary>
        private int SetIcon(IntPtr pidl, IconReader.EnumFolderType folderType) {
            Const _const = new Const();
            IntPtr _childPidl = IntPtr.Zero;
            IntPtr _ppv;
            IShellFolder _parentFolder = null;
            Shell.API.SHBindToParent(pidl, ref _const.IID_IShellFolder, out _ppv, out _childPidl);
            _parentFolder = (IShellFolder)Marshal.GetObjectForIUnknown(_ppv);

            int _iconIndex = SetIconEx(_parentFolder, pidl, folderType);
            if (_parentFolder != null) { Marshal.ReleaseComObject(_parentFolder); }
            Marshal.Release(_ppv);

            return _iconIndex;
        }

        /// <summary>
        /// Every successful call appends a new bitmap, so imageList1 grows with each extraction.
        /// Example: with 5 images already in the list, the new index is 5. When no icon is
        /// extracted, the result is 0, which points at whatever image is first.
        /// </summary>
        private int SetIconEx(IShellFolder isfParent, IntPtr pidl, IconReader.EnumFolderType folderType) {
            System.Drawing.Icon iconReturned = null;
            IconReader.ExtractIcon(isfParent, pidl, IconReader.EnumIconSize.Small, folderType, ref iconReturned);
            if (iconReturned == null) { return 0; }
            int _iconIndex = 0;
            imageList1.Images.Add(iconReturned.ToBitmap());
            _iconIndex = imageList1.Images.Count - 1;
            iconReturned.Dispose();
            return _iconIndex;
        }

        /// <summary>
        /// Collects the PIDLs from the node up to the first level below the root, in root-first
        /// order, then binds from the desktop folder downward one level at a time. Each PIDL came
        /// from enumerating its parent, so it is relative to that parent. Example: a node at level
        /// 2 gives [level1, level2] and two BindToObject calls. The first failure stops the walk,
        /// leaving shellFolder at the deepest level reached.
        /// </summary>
        private void GetShellFolder(TreeNode node, ref IShellFolder shellFolder) {
            Const _const = new Const();
            int _result;
            IntPtr _pidl = IntPtr.Zero;
            IntPtr _ppshf = IntPtr.Zero;
            TreeNode t = node;
            List<IntPtr> _pidls = new List<IntPtr>();
            while (t.Level > 0) {
                _pidls.Insert(0, ((FolderData)t.Tag).pidl);
                t = t.Parent;
            }
            Shell.Tools.GetDesktopShellFolder(ref shellFolder);

            for (int i = 0; i < _pidls.Count; i++) {
                _pidl = _pidls[i];
                Guid tmp = _const.IID_IShellFolder;
                _result = shellFolder.BindToObject(_pidl, IntPtr.Zero, ref tmp, out _ppshf);
                if (_result != _const.S_OK) { break; }
                shellFolder = (IShellFolder)Marshal.GetObjectForIUnknown(_ppshf);
                Marshal.Release(_ppshf);
            }
            _pidls.Clear();
        }

        /// <summary>
        /// Placeholder nodes have no Tag and yield "", which never equals a real path.
        /// </summary>
        private string FolderPathFromTag(object tag) {
            if (tag == null) { return ""; }
            return ((DrareLio.FolderData)tag).path;
        }

        /// <summary>
        /// CompareIDs returns 0 when both PIDLs name the same item in the given folder.
        /// </summary>
        private bool ArePIDLsEqual(IShellFolder shf, IntPtr pidl_1, IntPtr pidl_2) {
            return (shf.CompareIDs(IntPtr.Zero, pidl_1, pidl_2) == 0);
        }

        /// <summary>
        /// byPath orders by full path (used for drives); otherwise nodes are ordered by display
        /// text. string.CompareTo is culture-sensitive.
        /// </summary>
        private void SortTreeNodesList(ref List<TreeNode> list, bool byPath) {
            list.Sort(delegate(TreeNode tn1, TreeNode tn2) {
                return byPath ?
                    FolderPathFromTag(tn1.Tag).CompareTo(FolderPathFromTag(tn2.Tag)) :
                    tn1.Text.CompareTo(tn2.Text);
            });
        }

        private void traverseTreeNode(TreeNode node) {
            traverseTreeNode(node, true);
        }

        /// <summary>
        /// Fills a node's children from the shell once, then does the same for any My Computer
        /// child. Nested calls pass updateView false, so only the outermost call suspends and
        /// resumes painting.
        /// </summary>
        private void traverseTreeNode(TreeNode node, bool updateView) {
            if (node == null) { return; }

            // Nodes that FolderData marks as not expandable are never enumerated.
            if ((node.Tag != null) && (!((DrareLio.FolderData)node.Tag).Expandable)) { return; }

            SetCursor(Cursors.WaitCursor);
            if (updateView) {
                treeView1.BeginUpdate();
            }
            IShellFolder shellFolder = null;
            try {
                // A lone child with empty text, image -1 and no Tag is the placeholder added
                // below. Removing it lets this node be enumerated. Any real children mean the node
                // was already filled, so it is skipped.
                if (node.Nodes.Count == 1) {
                    TreeNode child = node.Nodes[0];
                    if (child.Text.Length == 0 && child.ImageIndex == -1 && child.Tag == null) {
                        node.Nodes.Clear();
                    }
                }
                if (node.Nodes.Count == 0) {
                    List<TreeNode> _nodes_my_computer = new List<TreeNode>();
                    List<TreeNode> _nodes_with_pidl = new List<TreeNode>();
                    List<TreeNode> _nodes_with_pidl_without_canmove = new List<TreeNode>();
                    List<TreeNode> _nodes_with_pidl_without_canmove_failsaferoot = new List<TreeNode>();
                    List<TreeNode> _nodes_else = new List<TreeNode>();
                    List<TreeNode> _nodes_links = new List<TreeNode>();
                    
                    int fetched;
                    IntPtr _all_pidls = IntPtr.Zero;
                    IEnumIDList pEnumIDList = null;
                    IntPtr child;
                    GetShellFolder(node, ref shellFolder);
                    Const _const = new Const();
                    // My Computer gets its storage items enumerated first, so drives lead its
                    // child list.
                    bool isMyComp = FolderPathFromTag(node.Tag).ToUpperInvariant() == _myComp.ToUpperInvariant();
                    
                    int _result;
                    // Drive nodes collected here are later compared by PIDL with the folder
                    // enumeration so that the same item is not added twice.
                    if (isMyComp) {
                        _result = shellFolder.EnumObjects(IntPtr.Zero, Shell.Types.SHCONTF.STORAGE, out _all_pidls);
                        if (_result == _const.S_OK) {
                            pEnumIDList = (IEnumIDList)Marshal.GetObjectForIUnknown(_all_pidls);
                            while ((pEnumIDList.Next(1, out child, out fetched) == _const.S_OK) && (fetched == 1)) {
                                if (Shell.Tools.conflictWithArmadillo(shellFolder, child)) { continue; }
                                string _displayName___children = "";
                                string _strPath = "";
                                Shell.Tools.ExtractDisplayName(shellFolder, child, ref _displayName___children);
                                Shell.Tools.ExtractPath(shellFolder, child, ref _strPath);
                                TreeNode _tn = new TreeNode(_displayName___children);
                                // The child PIDL from Next is handed to this FolderData, and
                                // DisposePIDLs frees it later.
                                _tn.Tag = new FolderData(_strPath, child);
                                _tn.ImageIndex = SetIconEx(
                                    shellFolder,
                                    child,
                                    IconReader.EnumFolderType.Closed);
                                _tn.SelectedImageIndex = -1;
                                _tn.Checked = shouldNodeBeChecked(_tn, node);
                                // Drive types CD-ROM, removable and network get notReadOnly set to
                                // false.
                                DriveInfo _di = new System.IO.DriveInfo(_strPath); //actually, _strPath == drive path 
                                if (_di.DriveType == DriveType.CDRom
                                    || _di.DriveType == DriveType.Removable
                                    || _di.DriveType == DriveType.Network
                                    ) { ((FolderData)_tn.Tag).notReadOnly = false; }
                                // Adds a placeholder when the shell reports the contents-mask
                                // (has-subfolders) bit, so the node shows an expander without
                                // being enumerated.
                                if (((FolderData)(_tn.Tag)).Expandable) {
                                    Shell.Types.SFGAO _attributes = Shell.Types.SFGAO.CONTENTSMASK;
                                    shellFolder.GetAttributesOf(1, new IntPtr[] { child }, ref _attributes);
                                    if ((_attributes & Shell.Types.SFGAO.CONTENTSMASK) == Shell.Types.SFGAO.CONTENTSMASK) {
                                        TreeNode _dummy = new TreeNode("");
                                        _dummy.ImageIndex = -1;
                                        _dummy.SelectedImageIndex = -1;
                                        _dummy.Tag = null;
                                        _tn.Nodes.Add(_dummy);
                                    }
                                }
                                _nodes_my_computer.Add(_tn);
                            }
                            if (pEnumIDList != null) {
                                Marshal.ReleaseComObject(pEnumIDList);
                                Marshal.Release(_all_pidls);
                            }
                        }
                    }
                    
                    // Folder enumeration runs for every node, including My Computer after its
                    // storage pass.
                    _result = shellFolder.EnumObjects(IntPtr.Zero, Shell.Types.SHCONTF.FOLDERS, out _all_pidls);
                    if (_result == _const.S_OK) {
                        pEnumIDList = (IEnumIDList)Marshal.GetObjectForIUnknown(_all_pidls);
                        while ((pEnumIDList.Next(1, out child, out fetched) == _const.S_OK) && (fetched == 1)) {
                            if (Shell.Tools.conflictWithArmadillo(shellFolder, child)) { continue; }
                            bool pidlFound = false;
                            // Only inside My Computer are items compared by PIDL against the drive
                            // list, and any item found there is skipped.
                            if (isMyComp) {
                                foreach (TreeNode n in _nodes_my_computer) {
                                    if (ArePIDLsEqual(
                                        shellFolder, 
                                        child, 
                                        ((DrareLio.FolderData)(n.Tag)).pidl)) 
                                        { pidlFound = true; break; }
                                }
                            }
                            if (pidlFound) { continue; }
                            string _displayName___children = "";
                            string _strPath = "";
                            Shell.Tools.ExtractDisplayName(shellFolder,child,ref _displayName___children);
                            Shell.Tools.ExtractPath(shellFolder,child, ref _strPath);
                            // Each flag needs the special folder's preloaded index to be set; a
                            // match then reuses that index instead of extracting an icon.
                            bool _IsDesktop = (dsktpIconIndex != -1) && (_strPath.ToUpperInvariant() == _desktop.ToUpperInvariant());
                            bool _IsMyDoc = (myDocIconIndex != -1) && (_strPath.ToUpperInvariant() == _myDoc.ToUpperInvariant());
                            bool _IsMyPic = (myPicIconIndex != -1) && (_strPath.ToUpperInvariant() == _myPic.ToUpperInvariant());
                            bool _IsMyVid = (myVidIconIndex != -1) && (_strPath.ToUpperInvariant() == _myVideo.ToUpperInvariant());

                            TreeNode _tn = new TreeNode(_displayName___children);
                            _tn.Tag = new FolderData(_strPath, child);
                            _tn.ImageIndex =
                                _IsDesktop ? dsktpIconIndex :
                                _IsMyDoc ? myDocIconIndex :
                                _IsMyPic ? myPicIconIndex :
                                _IsMyVid ? myVidIconIndex :
                                SetIconEx(shellFolder, child, IconReader.EnumFolderType.Closed);
                            _tn.SelectedImageIndex = -1;
                            // GetAttributesOf takes the mask in and returns the attributes out, so
                            // each query asks for one bit and tests only that bit.
                            Shell.Types.SFGAO _attributes;
                            _attributes = Shell.Types.SFGAO.FILESYSTEM;
                            shellFolder.GetAttributesOf(1, new IntPtr[] { child }, ref _attributes);
                            // The file-system-ancestor bit is queried only for items that are not
                            // file-system items.
                            if ((_attributes & Shell.Types.SFGAO.FILESYSTEM) != Shell.Types.SFGAO.FILESYSTEM) {
                                //we are not dealing with a file system child
                                ((DrareLio.FolderData)_tn.Tag).isFileSystem = false;
                                _attributes = Shell.Types.SFGAO.FILESYSANCESTOR;
                                shellFolder.GetAttributesOf(1, new IntPtr[] { child }, ref _attributes);
                                if ((_attributes & Shell.Types.SFGAO.FILESYSANCESTOR) != Shell.Types.SFGAO.FILESYSANCESTOR) {
                                    ((DrareLio.FolderData)_tn.Tag).isFileSysAncestor = false;
                                }
                            }
                            // Links are marked with notReadOnly false and placed last.
                            _attributes = Shell.Types.SFGAO.LINK;
                            shellFolder.GetAttributesOf(1, new IntPtr[] { child }, ref _attributes);
                            if ((_attributes & Shell.Types.SFGAO.LINK) == Shell.Types.SFGAO.LINK) {
                                ((DrareLio.FolderData)_tn.Tag).notReadOnly = false;
                                _nodes_links.Add(_tn);
                            } else {
                                // Items that cannot be moved are split into file-system,
                                // file-system-ancestor and other groups, and movable ones go to
                                // _nodes_else. The final child order is: drives, unmovable
                                // file-system items, unmovable ancestors, other unmovable items,
                                // movable items, links.
                                _attributes = Shell.Types.SFGAO.CANMOVE;
                                shellFolder.GetAttributesOf(1, new IntPtr[] { child }, ref _attributes);
                                if ((_attributes & Shell.Types.SFGAO.CANMOVE) != Shell.Types.SFGAO.CANMOVE) {
                                    //according to msdn, if the folder cannot be moved, it cannot
                                    //be deleted either, and we do not want to monitor it
                                    if (((DrareLio.FolderData)_tn.Tag).isFileSystem) {
                                        _nodes_with_pidl.Add(_tn);
                                    } else if (((DrareLio.FolderData)_tn.Tag).isFileSysAncestor) {
                                        _nodes_with_pidl_without_canmove_failsaferoot.Add(_tn);
                                    } else {
                                        _nodes_with_pidl_without_canmove.Add(_tn);
                                    }
                                } else {
                                    _nodes_else.Add(_tn);
                                }
                            }
                            // A read-only attribute also sets notReadOnly to false.
                            _attributes = Shell.Types.SFGAO.READONLY;
                            shellFolder.GetAttributesOf(1, new IntPtr[] { child }, ref _attributes);
                            if ((_attributes & Shell.Types.SFGAO.READONLY) == Shell.Types.SFGAO.READONLY) {
                                ((DrareLio.FolderData)_tn.Tag).notReadOnly = false;
                            }
                            // For selectable nodes, the path's root decides whether the folder is
                            // on a network drive; if it is, notReadOnly is set to false.
                            if (((DrareLio.FolderData)_tn.Tag).Selectable) {
                                DriveInfo _di = new System.IO.DriveInfo(System.IO.Directory.GetDirectoryRoot(_strPath));
                                if (_di.DriveType == DriveType.Network) { ((DrareLio.FolderData)_tn.Tag).notReadOnly = false; }
                            }
                            // The initial check state comes from the lists and the parent, so
                            // exclusions and monitored paths show correctly as soon as the node
                            // appears.
                            _tn.Checked = shouldNodeBeChecked(_tn, node);
                            if (((DrareLio.FolderData)(_tn.Tag)).Expandable) {
                                _attributes = Shell.Types.SFGAO.CONTENTSMASK;
                                shellFolder.GetAttributesOf(1, new IntPtr[] { child }, ref _attributes);
                                if ((_attributes & Shell.Types.SFGAO.CONTENTSMASK) == Shell.Types.SFGAO.CONTENTSMASK) {
                                    TreeNode _dummy = new TreeNode("");
                                    _dummy.ImageIndex = -1;
                                    _dummy.SelectedImageIndex = -1;
                                    _dummy.Tag = null;
                                    _tn.Nodes.Add(_dummy);
                                }
                            }
                        }
                        if (pEnumIDList != null) {
                            Marshal.ReleaseComObject(pEnumIDList);
                            Marshal.Release(_all_pidls);
                        }
                    }
                    
                    // Nulling shellFolder after release stops the catch block from releasing it a
                    // second time.
                    Marshal.ReleaseComObject(shellFolder);
                    shellFolder = null;

                    // Drives are sorted by path, so they come out in drive-letter order; every
                    // other group is sorted by display text.
                    SortTreeNodesList(ref _nodes_my_computer, true);
                    SortTreeNodesList(ref _nodes_with_pidl, false);
                    SortTreeNodesList(ref _nodes_with_pidl_without_canmove_failsaferoot, false);
                    SortTreeNodesList(ref _nodes_with_pidl_without_canmove, false);
                    SortTreeNodesList(ref _nodes_else, false);
                    SortTreeNodesList(ref _nodes_links, false);
                    foreach (TreeNode n in _nodes_my_computer) { node.Nodes.Add(n); }
                    foreach (TreeNode n in _nodes_with_pidl) { node.Nodes.Add(n); }
                    foreach (TreeNode n in _nodes_with_pidl_without_canmove_failsaferoot) { node.Nodes.Add(n); }
                    foreach (TreeNode n in _nodes_with_pidl_without_canmove) { node.Nodes.Add(n); }
                    foreach (TreeNode n in _nodes_else) { node.Nodes.Add(n); }
                    foreach (TreeNode n in _nodes_links) { node.Nodes.Add(n); }
                }
            } catch (Exception ex) {
                // On failure nothing collected so far is added to the node. If the placeholder was
                // already removed, the node is left with no children.
                Console.WriteLine(ex.Message);
                // A failed step leaves the bound folder to release here.
                if (shellFolder != null) { Marshal.ReleaseComObject(shellFolder); }
            }
            // Any child that is My Computer is filled at once, so its drives are ready without the
            // user expanding it.
            foreach (TreeNode n in node.Nodes) {
                if (FolderPathFromTag(n.Tag).ToUpperInvariant() == _myComp.ToUpperInvariant()) {
                    traverseTreeNode(n, false);
                }
            }
            if (updateView) {
                treeView1.EndUpdate();
            }
            SetCursor(Cursors.Default);
        }

        /// <summary>
        /// Loads the tree down to a folder that is not yet present. Example: "C:\A\B" gives the
        /// ancestors ["C:", "C:\A"], and the first becomes "C:\". Starting from the deepest
        /// ancestor already in the tree, say "C:\", it fills that node, finds "C:\A", and finally
        /// fills "C:\A" so that "C:\A\B" becomes a node.
        /// </summary>
        private void traverseTreeNodeToFolder(string fldr) {
            //will traverse down until it finds _fldr

            if (!System.IO.Directory.Exists(fldr)) { return; }
            if (treeView1.Nodes == null) { return; }
            // An existing node means there is nothing to load.
            if (FindNode(treeView1.Nodes, fldr) != null) { return; }
            
            List<string> dirs = new List<string>();

            string _s = fldr;
            int pos = _s.LastIndexOf(Path.DirectorySeparatorChar);
            while (pos > -1) {
                _s = _s.Substring(0, pos);
                dirs.Insert(0, _s);
                pos = _s.LastIndexOf(Path.DirectorySeparatorChar);
            }
            //first dir will be drive like C: (need C:\)
            if (dirs.Count > 0) { 
                dirs[0] += Path.DirectorySeparatorChar;
            }

            int _beg = -1;
            TreeNode _tn = null;
            // Searches from the deepest ancestor upward, so the walk starts as low as possible.
            for (int i = dirs.Count - 1; i>=0; i--) {
                _tn = FindNode(treeView1.Nodes, dirs[i]);
                if (_tn != null) { _beg = i; break; }
            }
            //goto deepest found dir
            // A level the tree does not list (a hidden folder) ends the walk with no node.

            if (_tn != null) {
                for (int i = _beg + 1; i < dirs.Count && _tn != null; i++) {
                    traverseTreeNode(_tn, false);
                    _tn = FindNode(_tn.Nodes, dirs[i]);
                }
                // When a lookup in the loop failed, _tn is null and this call returns at once.
                traverseTreeNode(_tn, false);
            }
        }

        /// <summary>
        /// Sets the cursor on both the main form and this dialog, so the wait cursor shows while
        /// the mouse is over either one.
        /// </summary>
        private void SetCursor(Cursor cur) {
            if (mainForm != null) {
                //cursor is not necessarily Cursors.WaitCursor. slow for large trees
                mainForm.Cursor = cur;
            } 
            this.Cursor = cur;
        }

        /// <summary>
        /// DialogResult is set and the list is pruned before Close. Close runs OnClosing, which
        /// clears the controls but leaves the lists for the caller.
        /// </summary>
        private void button1_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.OK;
            cleanList();
            this.Close();
        }

        private void button3_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        public void ApplyChanges() { }

        /// <summary>
        /// SelectedImageIndex is -1 only until the first selection, so the open-folder icon is
        /// extracted once per node.
        /// </summary>
        private void treeView1_BeforeSelect(object sender, TreeViewCancelEventArgs e) {
            //need this to set folder icon to open   
            if (e.Node.SelectedImageIndex == -1) {
                e.Node.SelectedImageIndex = SetIcon(FolderPathFromTag(e.Node.Tag),IconReader.EnumFolderType.Open);
            }
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e) {
            
        }

        private void treeView1_BeforeCollapse(object sender, TreeViewCancelEventArgs e) {
            
        }

        /// <summary>
        /// Fills the node's children before it opens, replacing the placeholder.
        /// </summary>
        private void treeView1_BeforeExpand(object sender, TreeViewCancelEventArgs e) {
            traverseTreeNode(e.Node);
        }

        /// <summary>
        /// Non-selectable nodes cannot be checked at all. Programmatic changes return early, and
        /// user checks fill the node first so that checkNodeRecursive in AfterCheck reaches real
        /// children.
        /// </summary>
        private void treeView1_BeforeCheck(object sender, TreeViewCancelEventArgs e) {
            if ((e.Node.Tag != null) && (!((DrareLio.FolderData)e.Node.Tag).Selectable)) {
                //cancel the event
                e.Cancel = true;
                return;
            }
            if (e.Action != TreeViewAction.ByKeyboard &&
                e.Action != TreeViewAction.ByMouse) {
                return;
            }
            traverseTreeNode(e.Node);
        }

        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e) {
            
            // Check changes made by code (checkNodeRecursive, RemoveFolderFromFoldersList) arrive
            // with another action and stop here, which keeps the handler from re-entering itself.
            if (e.Action != TreeViewAction.ByKeyboard &&
                e.Action != TreeViewAction.ByMouse) {
                return;
            }

            treeView1.BeginUpdate();

            string _fldr = FolderPathFromTag(e.Node.Tag);
            bool _checked = e.Node.Checked;

            // When the path is already monitored but through a different node (the same folder
            // reached by another route in the tree), that other node and its subtree are unchecked
            // and this node replaces it in checkedNodes.
            if (_checked) {
                if (folders.IndexOf(_fldr) > -1) {
                    int _idx = checkedNodes.IndexOf(e.Node);
                    if (_idx == -1) {
                        //needed
                        for (int i = 0; i < checkedNodes.Count; i++) {
                            TreeNode _tn = checkedNodes[i];
                            if(_fldr.ToUpperInvariant() != FolderPathFromTag(_tn.Tag).ToUpperInvariant()) { continue; }
                            //found another node of same path 
                            _tn.Checked = false;
                            forceCheckNodeRecursive(_tn);
                            checkedNodes.Remove(_tn);
                            break;
                        }
                        checkedNodes.Add(e.Node);
                    }
                } else if (!isParentCheckedRecursive(e.Node)) {
                    AddFolderToFoldersList(_fldr, e.Node);
                } else if (isSubfolderOfNOTMonitoredFolder(e.Node.Parent)) {
                    AddFolderToFoldersList(_fldr, e.Node);
                }

                // Checking a folder again cancels its exclusion.
                if (notMonitoredFolders.IndexOf(_fldr) != -1) {
                    notMonitoredFolders.Remove(_fldr);
                }
                
                TreeNode _found = FindNode(treeView1.Nodes, _fldr);

                // Drops exclusions that lie beneath the checked folder. Each exclusion's node is
                // loaded with ForceFindNode and walked up to _found's level; landing on _found
                // means it is a descendant. Example: _found at level 3 and an exclusion at level 5
                // means two steps up. Paths that cannot be found are removed.
                for (int i = notMonitoredFolders.Count - 1; i >= 0; i--) {
                    string _tgt = notMonitoredFolders[i];
                    TreeNode t = ForceFindNode(_tgt);
                    if (t == null) { notMonitoredFolders.Remove(_tgt); continue; }
                    if (t.Level <= _found.Level) { continue; }
                    while (t.Level > _found.Level) { t = t.Parent; }
                    if (t == _found) { notMonitoredFolders.Remove(_tgt); }
                }

                // Monitored folders beneath the newly checked one are removed, since the check now
                // covers them. The climb stops at a non-selectable ancestor, and such entries are
                // kept.
                for (int i = folders.Count - 1; i >= 0; i--) {
                    string _tgt = folders[i];
                    TreeNode t = ForceFindNode(_tgt);
                    if (t == null) { RemoveFolderFromFoldersList(_tgt); continue; }
                    if (t.Level <= _found.Level) { continue; }
                    while (t.Level > _found.Level) { 
                        t = t.Parent;
                        if (!((FolderData)t.Tag).Selectable) { break; }
                    }
                    if (t == _found) { RemoveFolderFromFoldersList(_tgt); }
                }
            } else {
                // Unchecking stops monitoring this path and untracks its node.
                if (folders.IndexOf(_fldr) != -1) {
                    RemoveFolderFromFoldersList(_fldr);
                }

                TreeNode _found = FindNode(treeView1.Nodes, _fldr);
                
                // Removes monitored folders beneath this one, unless an excluded or non-selectable
                // folder lies between them. A stop at either leaves t short of _found, so the
                // entry is kept.
                for (int i = folders.Count - 1; i >= 0; i--) {
                    string _tgt = folders[i];
                    TreeNode t = ForceFindNode(_tgt);
                    if (t == null) { folders.Remove(_tgt); continue; }
                    while (t.Level > _found.Level) {
                        t = t.Parent;
                        string _tgt_t = FolderPathFromTag(t.Tag);
                        if (notMonitoredFolders.IndexOf(_tgt_t) != -1) { break; }
                        if (!((FolderData)t.Tag).Selectable) { break; }
                    } 
                    if (t == _found) { folders.Remove(_tgt); }
                }

                // A folder still covered by a checked ancestor becomes an exclusion, and any
                // exclusions nested below it are dropped.
                if (isParentCheckedRecursive(e.Node)) {
                    if (notMonitoredFolders.IndexOf(_fldr) == -1) {
                        notMonitoredFolders.Add(_fldr);
                    }
                    _hasMembers = false;
                    isChildCheckedRecursive(e.Node);
                }
            }
            // Pushes the resulting check state down the loaded subtree before painting resumes.
            checkNodeRecursive(e.Node, _fldr);

            treeView1.EndUpdate();
            updateListView();
        }

        /// <summary>
        /// A child shows as checked when its own path is monitored; otherwise it takes the parent's
        /// effective state, which is the parent's check or shouldNodeBeChecked. Setting Checked on
        /// a non-selectable child is cancelled by BeforeCheck.
        /// </summary>
        private void checkNodeRecursive(TreeNode node, string path) {
            bool _checked = node.Checked || shouldNodeBeChecked(node, node.Parent);
            string _childPath;
            bool _isInFolders;
            foreach (TreeNode ch in node.Nodes) {
                _childPath = FolderPathFromTag(ch.Tag);
                _isInFolders = (folders.IndexOf(_childPath) != -1);
                ch.Checked = _isInFolders ? (true) : _checked;
                checkNodeRecursive(ch, _childPath);
            }
        }

        /// <summary>
        /// Copies the node's state to every loaded descendant, without consulting either list.
        /// </summary>
        private void forceCheckNodeRecursive(TreeNode node) {
            bool _checked = node.Checked;
            foreach (TreeNode ch in node.Nodes) {
                ch.Checked = _checked;
                forceCheckNodeRecursive(ch);
            }
        }

        /// <summary>
        /// Example: a parent whose nearest monitored ancestor is at level 1, with no exclusion,
        /// gives levels 1 against -1, so the node is checked. With nothing monitored the levels are
        /// -1 and -1, so it is unchecked. A null parent also counts as excluded.
        /// </summary>
        private bool shouldNodeBeChecked(TreeNode node, TreeNode parent) {
            //check that node inherits parents + itself are not on NOTmonitoredList
            //and some more
            if ((node.Tag != null) && (!((DrareLio.FolderData)node.Tag).Selectable)) { return false; }

            string _current = FolderPathFromTag(node.Tag);
            bool _isInList = folders.IndexOf(_current) >= 0;
            if (_isInList) { return true; }

            bool hasPresentationChildren = true;
            bool isNotInNotMonitoredList = (notMonitoredFolders.IndexOf(_current) == -1);
            bool isSubfolder = isNotInNotMonitoredList ? (isSubfolderOfNOTMonitoredFolder(parent)) : true;

            return (hasPresentationChildren && isNotInNotMonitoredList && !isSubfolder);
        }

        /// <summary>
        /// Looks the node up by path and tests its ancestors only, so a monitored folder is not
        /// counted as its own subfolder. A root node gives false.
        /// </summary>
        private bool isSubfolderOfMonitoredFolder(string folderName) {
            TreeNode _tn = FindNode(treeView1.Nodes, folderName);
            if (_tn.Level == 0) { return false; }
            return (levelOfMonitoredParentFolder(_tn.Parent) > -1);
        }

        private bool isSubfolderOfMonitoredFolder(TreeNode node) {
            if (node == null) { return false; }
            return (levelOfMonitoredParentFolder(node) > -1);
        }

        /// <summary>
        /// Returns the level of the nearest node, the given one or an ancestor, whose path is
        /// monitored, or -1 if none is. Example: a level-3 node whose level-1 ancestor is in
        /// `folders` gives 1.
        /// </summary>
        private int levelOfMonitoredParentFolder(TreeNode node) {
            int _level = (folders.IndexOf(FolderPathFromTag(node.Tag)) > -1) ? node.Level : -1;
            if ((_level == -1) && (node.Level > 0)) {
                _level = levelOfMonitoredParentFolder(node.Parent);
            }
            return _level;
        }

        private bool isSubfolderOfNOTMonitoredFolder(string folderName) {
            TreeNode _tn = FindNode(treeView1.Nodes, folderName);
            return isSubfolderOfNOTMonitoredFolder(_tn);
        }

        /// <summary>
        /// True when the nearest exclusion is at the same level as the nearest monitored folder or
        /// deeper, including when neither exists (-1 against -1).
        /// </summary>
        private bool isSubfolderOfNOTMonitoredFolder(TreeNode node) {
            if (node == null) { return true; }
            int _monLevel = levelOfMonitoredParentFolder(node);
            int _NOTMonLevel = levelOfNOTMonitoredParentFolder(node);
            return (_NOTMonLevel >= _monLevel);
        }

        /// <summary>
        /// A non-selectable node counts as an exclusion at its own level, which blocks a checked
        /// state from passing through it.
        /// </summary>
        private int levelOfNOTMonitoredParentFolder(TreeNode node) {
            if (((FolderData)node.Tag).Selectable == false) { return node.Level; }
            int _level = (notMonitoredFolders.IndexOf(FolderPathFromTag(node.Tag)) > -1) ? node.Level : -1;
            if ((_level == -1) && (node.Level > 0)) {
                _level = levelOfNOTMonitoredParentFolder(node.Parent);
            }
            return _level;
        }

        /// <summary>
        /// True if any ancestor is both checked and selectable.
        /// </summary>
        private bool isParentCheckedRecursive(TreeNode node) {
            if (node.Parent == null) { return false; }
            if ((node.Parent.Checked) && (((FolderData)node.Parent.Tag).Selectable == true)) { return true; }
            return isParentCheckedRecursive(node.Parent);
        }
        
        /// <summary>
        /// Removes from notMonitoredFolders each exclusion found beneath the starting node. Once an
        /// exclusion is removed, the walk does not descend into it; the flag is re-evaluated for
        /// each sibling.
        /// </summary>
        private void isChildCheckedRecursive(TreeNode node) {
            if (_hasMembers) { notMonitoredFolders.Remove(FolderPathFromTag(node.Tag)); return; }
            foreach (TreeNode ch in node.Nodes) {
                if (notMonitoredFolders.IndexOf(FolderPathFromTag(ch.Tag)) == -1) { _hasMembers = false; }
                else { _hasMembers = true; }
                isChildCheckedRecursive(ch);
            }
        }
        
        /// <summary>
        /// Each path is resolved to a PIDL. folders[i] is marked when PIDL.IsParent returns true
        /// for any other entry j, and all marks are collected before anything is removed so the
        /// indexes stay aligned with _paths. Non-zero PIDLs are freed at the end.
        /// </summary>
        private void cleanList() {
            //removes those paths from folders already in the list, which are subdirs of other monitored folders
            List<IntPtr> _paths = new List<IntPtr>();
            IntPtr _p;
            foreach (string _res in folders) {
                _p = IntPtr.Zero;
                Shell.Tools.GetPIDL(_res, ref _p);
                _paths.Add(_p);
            }
            List<string> _markedForRemoval = new List<string>();
            for (int i = 0; i < _paths.Count; i++) {
                for (int j = 0; j < _paths.Count; j++) {
                    if (i == j) { continue; }
                    if (PIDL.IsParent(_paths[j], _paths[i])) { _markedForRemoval.Add(folders[i]); break; }
                }
            }
            foreach(string s in _markedForRemoval) {
                folders.Remove(s);
            }
            foreach(IntPtr p in _paths) {
                if (p != IntPtr.Zero) {
                    Marshal.FreeCoTaskMem(p);
                }
            }
        }
        
        /// <summary>
        /// Depth-first search below the given node, comparing paths case-insensitively with the
        /// current culture.
        /// </summary>
        private TreeNode FindNode(TreeNode _path, string _target) {
            foreach (TreeNode tn in _path.Nodes) {
                if (FolderPathFromTag(tn.Tag).ToUpper().CompareTo(_target.ToUpper()) == 0) {
                    return tn;
                } else { 
                    TreeNode _sub = FindNode(tn, _target);
                    if (_sub != null) { return _sub; }
                }
            }
            return null;
        }

        /// <summary>
        /// Rebuilds both lists. Desktop, Documents, Pictures and Videos come first, in that order,
        /// under their short names, and Videos is listed only if it exists on disk. The other paths
        /// follow sorted, shown in full. listView2 lists the exclusions in stored order.
        /// </summary>
        private void updateListView() {
            listView1.BeginUpdate();
            listView1.Items.Clear();
            List<string> _fldrs = new List<string>();
            foreach (string s in folders) { _fldrs.Add(s); }
            
            if (_fldrs.IndexOf(_desktop) != -1) { 
                ListViewItem li = new ListViewItem(new System.IO.DirectoryInfo(_desktop).Name);
                SetIconAndNodeForListViewItem(ref li, _desktop);
                listView1.Items.Add(li);
                _fldrs.Remove(_desktop);
            }
            if (_fldrs.IndexOf(_myDoc) != -1) {
                ListViewItem li = new ListViewItem(new System.IO.DirectoryInfo(_myDoc).Name);
                SetIconAndNodeForListViewItem(ref li, _myDoc);
                listView1.Items.Add(li);
                _fldrs.Remove(_myDoc);
            }
            if (_fldrs.IndexOf(_myPic) != -1) {
                ListViewItem li = new ListViewItem(new System.IO.DirectoryInfo(_myPic).Name);
                SetIconAndNodeForListViewItem(ref li, _myPic);
                listView1.Items.Add(li);
                _fldrs.Remove(_myPic);
            }
            if (_fldrs.IndexOf(_myVideo) != -1) {
                if (System.IO.Directory.Exists(_myVideo)) {
                    ListViewItem li = new ListViewItem(new System.IO.DirectoryInfo(_myVideo).Name);
                    SetIconAndNodeForListViewItem(ref li, _myVideo);
                    listView1.Items.Add(li);
                }
                _fldrs.Remove(_myVideo);
            }
            _fldrs.Sort();
            foreach (string s in _fldrs) { 
                ListViewItem li = new ListViewItem(s);
                SetIconAndNodeForListViewItem(ref li, s);
                listView1.Items.Add(li);
            }
            listView1.EndUpdate();
            listView2.BeginUpdate();
            listView2.Items.Clear();
            foreach (string s in notMonitoredFolders) {
                ListViewItem li = new ListViewItem(s);
                listView2.Items.Add(li);
            }
            listView2.EndUpdate();
        }

        /// <summary>
        /// Prefers a node the user checked, then any loaded node with the exact path. With neither,
        /// the icon is extracted from the path and Tag stays null, so selecting the item later
        /// resolves the node.
        /// </summary>
        private void SetIconAndNodeForListViewItem(ref ListViewItem item, string folder) {
            TreeNode _found = null;
            foreach (TreeNode t in checkedNodes) {
                string _tgt = FolderPathFromTag(t.Tag);
                if (folder.ToUpperInvariant() != _tgt.ToUpperInvariant()) { continue;}
                _found = t; break;
            }
            if (_found == null) { _found = FindNode(treeView1.Nodes, folder); }
            if (_found == null) {
                item.ImageIndex = SetIcon(folder, IconReader.EnumFolderType.Closed);
                item.Tag = null;
                return;
            }
            item.ImageIndex = _found.ImageIndex;
            item.Tag = _found;
        }

        /// <summary>
        /// Depth-first search over loaded nodes only, with an exact, case-sensitive path match.
        /// </summary>
        private TreeNode FindNode(TreeNodeCollection nodes, string nodeName) {
            TreeNode result = null;
            foreach (TreeNode tn in nodes) {
                if (FolderPathFromTag(tn.Tag) == nodeName) {
                    result = tn;
                    break;
                }
                TreeNode _subNodeFound = FindNode(tn.Nodes, nodeName);
                if (_subNodeFound != null) {
                    result = _subNodeFound;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Loads the tree along the path first, so this finds folders the user has never expanded.
        /// </summary>
        private TreeNode ForceFindNode(string folder) {
            //expand recursively until folder is found
            traverseTreeNodeToFolder(folder);
            return FindNode(treeView1.Nodes, folder);
        }

        /// <summary>
        /// An item with no Tag is mapped back from a special folder's short name to its full path,
        /// loaded with ForceFindNode, and the node is cached in the Tag for next time. The matching
        /// node is then selected and scrolled into view.
        /// </summary>
        private void listView1_SelectedIndexChanged(object sender, EventArgs e) {
            if (listView1.SelectedItems.Count == 1) {
                TreeNode _found = null;
                if (listView1.SelectedItems[0].Tag == null) {
                    string _path = listView1.SelectedItems[0].Text;
                    if (_path == (new DirectoryInfo(_desktop)).Name) { _path = _desktop; }
                    if (_path == (new DirectoryInfo(_myDoc)).Name) { _path = _myDoc; }
                    if (_path == (new DirectoryInfo(_myPic)).Name) { _path = _myPic; }
                    if (Directory.Exists(_myVideo))
                    {
                        if (_path == (new DirectoryInfo(_myVideo)).Name) { _path = _myVideo; }
                    }

                    treeView1.BeginUpdate();
                    _found = ForceFindNode(_path);
                    listView1.SelectedItems[0].Tag = _found;
                    treeView1.EndUpdate();
                } else {
                    _found = (TreeNode)listView1.SelectedItems[0].Tag;
                }
                if (_found != null) {
                    treeView1.SelectedNode = _found;
                    treeView1.SelectedNode.EnsureVisible();
                }
            }
        }

        /// <summary>
        /// Clears the header to the list's background, then draws the header image stretched over
        /// the header bounds minus 2 px of height.
        /// </summary>
        private void listView_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e) {
            Graphics _g = e.Graphics;
            _g.Clear((sender as ListView).BackColor);
            Bitmap _bm = null;
            if ((e.State & ListViewItemStates.Selected) == ListViewItemStates.Selected) { _bm = Properties.Resources.chrome_window_down; }
            else { _bm = Properties.Resources.chrome_window_gradient; }
            Rectangle rDest = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height - 2);
            Rectangle rSource = new Rectangle(0, 0, _bm.Width, _bm.Height);
            _g.DrawImage(_bm, rDest, rSource, GraphicsUnit.Pixel);
            e.DrawText(TextFormatFlags.Default);
            _bm.Dispose();
        }

        private void listView_DrawItem(object sender, DrawListViewItemEventArgs e) {
            // Items keep the standard rendering; only the headers are custom-drawn.
            e.DrawDefault = true;
        }

        private void FolderManagerDialog_Shown(object sender, EventArgs e) {
        }

        /// <summary>
        /// Layout per node: x = bounds.X + padding + level*19, then 18 px columns for expander,
        /// checkbox, icon and text. Example: level 2 on a system below Vista gives x = bounds.X +
        /// 43. Glyph indexes start at 0 or 4 (Vista), plus 2 for plus or 3 for minus, and plus 1
        /// for a checked box.
        /// </summary>
        private void treeView1_DrawNode(object sender, DrawTreeNodeEventArgs e) {
            int _imgIDX = -1;
            int _Lplus = isOSVista ? 0 : 5;
            int _sz_rendered = 18;
            int _middleX = 19;
            TreeNode tn = e.Node;
            Graphics g = e.Graphics;
            Rectangle bounds = e.Bounds;
            TreeNodeStates state = e.State;
            // Placeholder nodes have a null Tag, so they are never painted.
            if ((tn == null) || (tn.Tag == null) || (tn.Nodes == null)) { return; }
            if (tn.Level > 0) {
                // A child not placed below its parent is not visibly laid out, so it is skipped.
                if (bounds.Y <= e.Node.Parent.Bounds.Y) { return; }
            }

            int x = bounds.X + _Lplus + tn.Level * _middleX;

            g.FillRectangle(new SolidBrush(treeView1.BackColor), bounds);

            if (tn.IsSelected) {
                Color c = Color.FromArgb(235, 235, 235);//highlight color
                // The highlight starts at the icon column and spans the icon, the measured text
                // and 2 px.
                Rectangle rl = new Rectangle(x - 1 + 2 * _sz_rendered, bounds.Y, _sz_rendered + (int)g.MeasureString(tn.Text, treeView1.Font).Width + 2, bounds.Height);
                g.FillRectangle(new SolidBrush(c), rl);
            }

            if (((DrareLio.FolderData)(tn.Tag)).Expandable && tn.Nodes.Count > 0) {
                _imgIDX = isOSVista ? (4) : (0);
                _imgIDX += tn.IsExpanded ? (3) : (2);//plus or minus
                imageListStates.Draw(g, new Point(x, bounds.Y), _imgIDX);
            }

            if (((DrareLio.FolderData)(tn.Tag)).Selectable) {
                _imgIDX = isOSVista ? (4) : (0);
                _imgIDX += tn.Checked ? (1) : (0);//NOT wrong
                imageListStates.Draw(g, new Point(x + _sz_rendered, bounds.Y), _imgIDX);
            }

            _imgIDX = (tn.IsSelected) ? tn.SelectedImageIndex : tn.ImageIndex;
            if (_imgIDX > -1) {
                imageList1.Draw(g, new Point(x + 2 * _sz_rendered, bounds.Y), _imgIDX);
            }
            g.DrawString(
                tn.Text,
                treeView1.Font,
                new SolidBrush(treeView1.ForeColor),
                new PointF(x + 3 * _sz_rendered, bounds.Y));
        }

    }

}

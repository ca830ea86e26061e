/*
 * Shows audio files of one type as a folder tree in a DevExpress TreeList and keeps that tree in
 * step with AudioFileService. The tree is fed from a flat BindingList of AudioFileNode entries,
 * each linked to its parent through ID and ParentID. SetControlDetail rebuilds that list from a
 * file list and creates a folder entry for each path segment along the way. After
 * AttachEventHandlers, service events for added, deleted and renamed items are marshalled to the
 * UI thread and applied to the same list under a lock, and ReleaseEventHandlers must undo that
 * subscription. Tree events set cell text and colours, decide which cells may be edited, sort
 * folders apart from files, and pass renames and text changes to the service.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

using Teltetia.Gui.AudioFiles;
using Teltetia.Gui.Config;
using Teltetia.Gui.Services;
using Teltetia.Devices;
using Teltetia.Resource;

#endregion

namespace Teltetia.Gui.Controls
{
    public class BasicAudioFileTree : UserControl
    {
        #region Private constant data members

        /// <summary>
        /// Status colours: green for local and remote, yellow for one side only, red for missing
        /// files or an unknown length; see OnTreeListCustomDrawNodeCell.
        /// </summary>
        private static readonly Color Green = Color.LightGreen;
        private static readonly Color Yellow = Color.Yellow;
        private static readonly Color Red = Color.Red;
        /// <summary>
        /// These indices match the order in which BuildImageList adds its bitmaps, and they hold
        /// only while every bitmap loads, since a skipped one moves each later image down by one.
        /// </summary>
        private const int ClosedFolderIndex = 0;
        private const int OpenFolderIndex = 1;
        private const int WaveFileIndex = 2;

        #endregion Private constant data members

        #region Private data members

        /// <summary>
        /// Root folder names, picked by GetRootFolderName in the order of its switch cases.
        /// </summary>
        private readonly string[] knownFolderNames = new string[] { "RecordedAnnouncements", "Preambles", "EmergencyAnnouncements", "VOIPPrompts" };
        /// <summary>
        /// Next ID to hand out; SetControlDetail resets it to 1, so the root gets 1 and each later
        /// node takes the following number.
        /// </summary>
        private int nodeId;
        /// <summary>
        /// Taken by each service event handler around its change to the data source.
        /// </summary>
        private readonly object updateDataSourceLock = new object();
        /// <summary>
        /// Top entry of the current load; GetParentNode starts every path walk from it.
        /// </summary>
        private AudioFileNode rootAudioFileNode;
        /// <summary>
        /// Type of file this tree shows; OnAudioFileAdded ignores other types, and folder renames
        /// and text changes pass it to the service.
        /// </summary>
        private AudioFileTypes audioFileTypeFilter;
        private BindingList<AudioFileNode> dataSource;
        /// <summary>
        /// Filled once in LayoutControl for the name checks in OnTreeValidatingEditor.
        /// </summary>
        private char[] invalidFileNameChars;
        /// <summary>
        /// Map from folder RelativePath to its index in the data source, used only while fastLoad
        /// is on.
        /// </summary>
        private Dictionary<string, int> fastLoadFolderNameToIndexMap;
        /// <summary>
        /// Position in the data source up to which entries have already been checked for the map.
        /// </summary>
        private int fastLoadLastCheckedFolderNameIndex;
        /// <summary>
        /// True only inside SetControlDetail, where entries are only appended, so the indices
        /// stored in the map stay valid.
        /// </summary>
        private bool fastLoad;

        #endregion Private data members

        #region Designer data members

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraTreeList.TreeList tree;
        private DevExpress.XtraTreeList.Columns.TreeListColumn fileNameColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn statusColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn lengthColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn textColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private System.Windows.Forms.ContextMenuStrip treeContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem expandMenuItem;
        private System.Windows.Forms.ToolStripMenuItem collapseMenuItem;

        #endregion Designer data members

        #region Constructor

        public BasicAudioFileTree()
        {
            this.InitializeComponent();
            // Needs the tree and the context menu that InitializeComponent has just created.
            this.LayoutControl();

            // Fast load starts off; SetControlDetail turns it on only while it rebuilds.
            this.fastLoadFolderNameToIndexMap = new Dictionary< string, int >();
            this.fastLoadLastCheckedFolderNameIndex = 0;
            this.fastLoad = false;
        }

        #endregion Constructor

        #region Public properties

        /// <summary>
        /// Hidden from the designer and never serialized; returns the data record behind the
        /// focused row, or null when no row has focus or the record is not an AudioFileNode.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public AudioFileNode FocusedNodeData
        {
            get
            {
                if(this.tree.FocusedNode != null)
                {
                    return this.tree.GetDataRecordByNode(this.tree.FocusedNode) as AudioFileNode;
                }

                return null;
            }
        }

        /// <summary>
        /// Exposes the designer-created columns, the tree and the data source to code outside the
        /// control.
        /// </summary>
        public TreeListColumn FileNameColumn
        {
            get
            {
                return this.fileNameColumn;
            }
        }

        public TreeListColumn TextColumn
        {
            get
            {
                return this.textColumn;
            }
        }

        public TreeListColumn LengthColumn
        {
            get
            {
                return this.lengthColumn;
            }
        }

        public TreeListColumn StatusColumn
        {
            get
            {
                return this.statusColumn;
            }
        }

        /// <summary>
        /// The same list object serves the control's whole lifetime; SetControlDetail clears and
        /// refills it rather than replacing it.
        /// </summary>
        public BindingList<AudioFileNode> DataSource
        {
            get
            {
                return this.dataSource;
            }
        }

        public TreeList Tree
        {
            get
            {
                return this.tree;
            }
        }

        #endregion Public properties

        #region Private methods

        /// <summary>
        /// Maps a file type to its root folder name; a type with no case here gets
        /// Resources.IdUnknown as the root name.
        /// </summary>
        private string GetRootFolderName(AudioFileTypes audioFileType)
        {
            switch(audioFileType)
            {
                case AudioFileTypes.RecordedAnnouncements:
                    return this.knownFolderNames[0];
                case AudioFileTypes.Preambles:
                    return this.knownFolderNames[1];
                case AudioFileTypes.EmergencyAnnouncements:
                    return this.knownFolderNames[2];
                case AudioFileTypes.TelephonePrompts:
                    return this.knownFolderNames[3];
                default:
                    return Resources.IdUnknown;
            }
        }

        /// <summary>
        /// Binds the tree to an empty list, so the tree already has a data source before
        /// SetControlDetail runs.
        /// </summary>
        private void LayoutControl()
        {
            ResourceService.SetResourceStrings(this.treeContextMenuStrip);

            this.invalidFileNameChars = Path.GetInvalidFileNameChars();
            this.dataSource = new BindingList<AudioFileNode>();
            this.tree.DataSource = this.dataSource;

            this.BuildImageList();
        }

        /// <summary>
        /// Builds the 16 by 16 images that rows pick through ImageIndex; a bitmap that does not
        /// load is skipped, not replaced.
        /// </summary>
        private void BuildImageList()
        {
            ImageList imageList = new ImageList();
            imageList.ColorDepth = ColorDepth.Depth32Bit;
            imageList.ImageSize = new Size(16, 16);

            Bitmap bitmap = ImageService.GetBitmap("closedFolder_16.bmp");
            if(bitmap != null)
            {
                imageList.Images.Add(bitmap);
            }

            bitmap = ImageService.GetBitmap("openFolder_16.bmp");
            if(bitmap != null)
            {
                imageList.Images.Add(bitmap);
            }

            bitmap = ImageService.GetBitmap("wav_16.bmp");
            if(bitmap != null)
            {
                imageList.Images.Add(bitmap);
            }

            this.tree.SelectImageList = imageList;
        }

        /// <summary>
        /// Adds the file only when no entry already holds the same status, and expands the tree
        /// after a successful add so the new folders and the file are visible.
        /// </summary>
        private void AddAudioFile(AudioFileStatus audioFile)
        {
            if((this.GetAudioFileIndex(audioFile) == -1) && (this.AddNode(audioFile) != null))
            {
                this.tree.ExpandAll();
            }
        }

        /// <summary>
        /// Removes the one entry holding this status; nothing happens when no entry holds it.
        /// </summary>
        private void DeleteAudioFile(AudioFileStatus audioFile)
        {
            int index = this.GetAudioFileIndex(audioFile);
            if(index > -1)
            {
                this.dataSource.RemoveAt(index);
            }
        }

        /// <summary>
        /// Removes the entry at the folder's index, if one is found.
        /// </summary>
        private void DeleteAudioFolder(string relativePath)
        {
            int index = this.GetFolderIndex(relativePath);
            if(index > -1)
            {
                this.dataSource.RemoveAt(index);
            }
        }

        /// <summary>
        /// Finds a folder entry by RelativePath. Outside a load this is a linear scan that returns
        /// the first match or -1; during SetControlDetail the incremental map answers instead.
        /// </summary>
        private int GetFolderIndex(string relativePath)
        {
            if(this.fastLoad)
            {
                return this.GetFolderIndexFastLoad(relativePath);
            }

            for(int i = 0; i < this.dataSource.Count; ++i)
            {
                if(this.dataSource[i].IsFolder && (this.dataSource[i].RelativePath == relativePath))
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Each call first scans only the entries appended since the previous call and maps folders
        /// not yet seen, then looks the path up. With the root at 0 and folder "\A" appended at 1,
        /// a lookup of "\A" scans 0 and 1, maps "\A" to 1 and returns 1; a later lookup of "\B"
        /// scans nothing new and returns -1. The first index seen for a path is kept, as with the
        /// linear scan.
        /// </summary>
        private int GetFolderIndexFastLoad(string relativePath)
        {
            // check new items added to the data source since last search
            int nameIndex = this.fastLoadLastCheckedFolderNameIndex;
            while(nameIndex < this.dataSource.Count)
            {
                if(this.dataSource[nameIndex].IsFolder && !this.fastLoadFolderNameToIndexMap.ContainsKey(this.dataSource[nameIndex].RelativePath))
                {
                    this.fastLoadFolderNameToIndexMap.Add(this.dataSource[nameIndex].RelativePath, nameIndex);
                }

                ++nameIndex;
                // Kept equal to nameIndex so the next call starts where this scan stopped.
                ++this.fastLoadLastCheckedFolderNameIndex;
            }

            // check map for index of this folder name 
            if(this.fastLoadFolderNameToIndexMap.ContainsKey(relativePath))
            {
                return this.fastLoadFolderNameToIndexMap[relativePath];
            }
            
            // else not found
            return -1;
        }

        /// <summary>
        /// Linear search that compares each entry's status with the argument using ==; folder
        /// entries, which have no status, never match.
        /// </summary>
        private int GetAudioFileIndex(AudioFileStatus audioFileStatus)
        {
            for(int i = 0; i < this.dataSource.Count; ++i)
            {
                if((this.dataSource[i].AudioFileStatus != null) && (this.dataSource[i].AudioFileStatus == audioFileStatus))
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Returns the last non-empty segment, so "\A\B\" gives "B"; a path made only of separators
        /// is returned unchanged.
        /// </summary>
        private static string GetLastFolderName(string path)
        {
            string name = path;

            string[] folders = path.Split(new char[] { Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries);
            if(folders.Length > 0)
            {
                name = folders[folders.Length - 1];
            }

            return name;
        }

        /// <summary>
        /// Walks the folder part of the file's path from the root, creates each missing folder
        /// entry as a child of the one before it, and returns the deepest folder. For "\A\B\c.wav"
        /// the folders are A and B, and the paths looked up are "\A" and then "\A\B", because
        /// Path.Combine adds no separator after the leading one. An existing folder is reused only
        /// when its RelativePath equals the path built here.
        /// </summary>
        private AudioFileNode GetParentNode(AudioFileStatus audioFileStatus)
        {
            AudioFileNode parent = this.rootAudioFileNode;
            string[] folderNames = Path.GetDirectoryName(audioFileStatus.FilenameAndRelativePath).Split(
                new char[] { Path.DirectorySeparatorChar },
                StringSplitOptions.RemoveEmptyEntries);

            string relativePath = new string(Path.DirectorySeparatorChar, 1);
            foreach(string folderName in folderNames)
            {
                relativePath = Path.Combine(relativePath, folderName);

                AudioFileNode child = null;
                int childIndex = this.GetFolderIndex(relativePath);

                if(childIndex > -1)
                {
                    child = this.dataSource[childIndex];
                }

                if(child == null)
                {
                    child = new AudioFileNode(folderName, parent);
                    child.ID = this.nodeId++;
                    // Folders are created with the closed-folder image index.
                    child.ImageIndex = 0;
                    child.ParentID = parent.ID;
                    this.dataSource.Add(child);
                    parent = child;
                }
                else
                {
                    parent = child;
                }
            }

            return parent;
        }

        /// <summary>
        /// Creates the file entry under its parent folder, which GetParentNode may create first, so
        /// a new file's folder entries sit before it in the list.
        /// </summary>
        private AudioFileNode AddNode(AudioFileStatus audioFileStatus)
        {
            AudioFileNode parent = this.GetParentNode(audioFileStatus);
            AudioFileNode child = new AudioFileNode(audioFileStatus);
            child.ID = this.nodeId++;
            child.ImageIndex = WaveFileIndex;
            child.ParentID = parent.ID;

            this.dataSource.Add(child);

            return child;
        }

        #endregion Private methods

        #region Public methods

        /// <summary>
        /// Collects the files under every selected row and descends into folders. A file reached
        /// both through a selected folder and through its own selected row appears once, in the
        /// order it was first met.
        /// </summary>
        public List<AudioFileStatus> GetSelectedAudioFiles()
        {
            List<AudioFileStatus> audioFileList = new List<AudioFileStatus>();
            foreach(TreeListNode node in this.tree.Selection)
            {
                foreach(AudioFileStatus audioFile in this.GetAudioFiles(node))
                {
                    if(!audioFileList.Contains(audioFile))
                    {
                        audioFileList.Add(audioFile);
                    }
                }
            }

            return audioFileList;
        }

        /// <summary>
        /// Counts file entries in the node's subtree, the node itself included; folders add
        /// nothing, so a folder holding two files and an empty subfolder gives 2. A null node gives
        /// 0.
        /// </summary>
        public int GetAudioFileCount(TreeListNode node)
        {
            int audioFileCount = 0;

            if(node != null)
            {
                foreach(TreeListNode childNode in node.Nodes)
                {
                    int childAudioFileCount = this.GetAudioFileCount(childNode);
                    audioFileCount += childAudioFileCount;
                }

                AudioFileNode audioFileNode = this.tree.GetDataRecordByNode(node) as AudioFileNode;
                if((audioFileNode != null) && (audioFileNode.AudioFileStatus != null))
                {
                    audioFileCount += 1;
                }
            }

            return audioFileCount;
        }

        /// <summary>
        /// Returns the files in the node's subtree without duplicates: children come first and the
        /// node's own file comes last. A null node gives an empty list.
        /// </summary>
        public List<AudioFileStatus> GetAudioFiles(TreeListNode node)
        {
            List<AudioFileStatus> audioFileList = new List<AudioFileStatus>();

            if(node != null)
            {
                foreach(TreeListNode childNode in node.Nodes)
                {
                    foreach(AudioFileStatus audioFile in this.GetAudioFiles(childNode))
                    {
                        if(!audioFileList.Contains(audioFile))
                        {
                            audioFileList.Add(audioFile);
                        }
                    }
                }

                AudioFileNode audioFileNode = this.tree.GetDataRecordByNode(node) as AudioFileNode;
                if((audioFileNode.AudioFileStatus != null) && !audioFileList.Contains(audioFileNode.AudioFileStatus))
                {
                    audioFileList.Add(audioFileNode.AudioFileStatus);
                }
            }

            return audioFileList;
        }

        /// <summary>
        /// A file row asks the service to delete its file and stops there; any other row recurses
        /// into its children. Nothing is removed from the data source here; that happens in
        /// OnAudioFileDeleted if the service raises AudioFileDeleted.
        /// </summary>
        public void RecursivelyDeleteFiles(TreeListNode node)
        {
            AudioFileNode audioFileNode = this.tree.GetDataRecordByNode(node) as AudioFileNode;
            if((audioFileNode != null) && (audioFileNode.AudioFileStatus != null))
            {
                // delete the file
                AudioFileService.DeleteFileFromRepository(audioFileNode.AudioFileStatus);
            }
            else
            {
                foreach(TreeListNode childNode in node.Nodes)
                {
                    this.RecursivelyDeleteFiles(childNode);
                }
            }
        }

        /// <summary>
        /// Selects the node and every descendant, depth first.
        /// </summary>
        public static void RecursivelySelectAllNodes(TreeListNode node)
        {
            node.Selected = true;

            foreach(TreeListNode childNode in node.Nodes)
            {
                RecursivelySelectAllNodes(childNode);
            }
        }

        /// <summary>
        /// The events are static members of AudioFileService, so the subscription lasts until
        /// ReleaseEventHandlers runs; calling this twice makes each handler run twice for each
        /// event.
        /// </summary>
        public void AttachEventHandlers()
        {
            AudioFileService.AudioFileAdded += new AudioFileEventHandler(this.OnAudioFileAdded);
            AudioFileService.AudioFileDeleted += new AudioFileEventHandler(this.OnAudioFileDeleted);
            AudioFileService.AudioFolderDeleted += new AudioFolderRemovedEventHandler(this.OnAudioFolderDeleted);
            AudioFileService.AudioFolderRenamed += new AudioFolderChangedEventHandler(this.OnAudioFolderRenamed);
            AudioFileService.BeginUpdate += new EventHandler<EventArgs>(this.OnAudioFileServiceBeginUpdate);
            AudioFileService.EndUpdate += new EventHandler<EventArgs>(this.OnAudioFileServiceEndUpdate);
        }

        /// <summary>
        /// The new delegates remove the earlier ones because delegates compare equal when their
        /// target and method match.
        /// </summary>
        public virtual void ReleaseEventHandlers()
        {
            AudioFileService.AudioFileAdded -= new AudioFileEventHandler(this.OnAudioFileAdded);
            AudioFileService.AudioFileDeleted -= new AudioFileEventHandler(this.OnAudioFileDeleted);
            AudioFileService.AudioFolderDeleted -= new AudioFolderRemovedEventHandler(this.OnAudioFolderDeleted);
            AudioFileService.AudioFolderRenamed -= new AudioFolderChangedEventHandler(this.OnAudioFolderRenamed);
            AudioFileService.BeginUpdate -= new EventHandler<EventArgs>(this.OnAudioFileServiceBeginUpdate);
            AudioFileService.EndUpdate -= new EventHandler<EventArgs>(this.OnAudioFileServiceEndUpdate);
        }

        /// <summary>
        /// Rebuilds the whole tree for one file type. For files "\A\x.wav" and "\A\y.wav", the root
        /// gets ID 1, folder A gets ID 2 with ParentID 1, and x and y get IDs 3 and 4 with ParentID
        /// 2; y finds A through the fast-load map.
        /// </summary>
        public void SetControlDetail(List<AudioFileStatus> audioFiles, AudioFileTypes audioFileTypeFilter)
        {
            this.audioFileTypeFilter = audioFileTypeFilter;

            Cursor cursor = Cursor.Current;

            // activate fast load and rebuild fastLoadFolderNameToIndexMap from scratch
            this.fastLoad = true;
            // Starting at zero makes the first lookup scan the refilled list from its start.
            this.fastLoadLastCheckedFolderNameIndex = 0;
            this.fastLoadFolderNameToIndexMap.Clear();

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Holds back tree refreshes until EndUnboundLoad in the finally block, which also
                // runs when adding a node throws.
                this.tree.BeginUnboundLoad();
                this.dataSource.Clear();
                // IDs start again from 1 with each rebuild.
                this.nodeId = 1;

                string folderName = this.GetRootFolderName(audioFileTypeFilter);
                this.rootAudioFileNode = new AudioFileNode(folderName, null);
                this.rootAudioFileNode.ImageIndex = ClosedFolderIndex;
                this.rootAudioFileNode.ID = this.nodeId++;
                this.dataSource.Add(this.rootAudioFileNode);

                foreach(AudioFileStatus audioFile in audioFiles)
                {
                    this.AddNode(audioFile);
                }

                this.tree.DataSource = this.dataSource;
            }
            finally
            {
                // The cursor is restored and the tree is expanded whether or not the load
                // finished.
                Cursor.Current = cursor;
                this.tree.EndUnboundLoad();
                this.tree.ExpandAll();
            }

            // deactivate fast load
            this.fastLoad = false;  
        }

        #endregion Public methods

        #region Event handlers

        /// <summary>
        /// Off the UI thread this handler posts itself again with BeginInvoke and returns at once,
        /// so the change is applied later on the UI thread. Only files of this tree's type are
        /// added.
        /// </summary>
        private void OnAudioFileAdded(AudioFileStatus audioFile)
        {
            if(this.InvokeRequired)
            {
                this.BeginInvoke(new AudioFileEventHandler(this.OnAudioFileAdded), new object[] { audioFile });
            }
            else
            {
                if(audioFile.AudioFileType == this.audioFileTypeFilter)
                {
                    lock(this.updateDataSourceLock)
                    {
                        this.AddAudioFile(audioFile);
                    }
                }
            }
        }

        /// <summary>
        /// Deletions are not filtered by type; a status that is not in this tree is simply not
        /// found.
        /// </summary>
        private void OnAudioFileDeleted(AudioFileStatus audioFile)
        {
            if(this.InvokeRequired)
            {
                this.BeginInvoke(new AudioFileEventHandler(this.OnAudioFileDeleted), new object[] { audioFile });
            }
            else
            {
                lock(this.updateDataSourceLock)
                {
                    this.DeleteAudioFile(audioFile);
                }
            }
        }

        /// <summary>
        /// Uses the linear folder scan, since fast load is off outside SetControlDetail.
        /// </summary>
        private void OnAudioFolderDeleted(string relativePath)
        {
            if(this.InvokeRequired)
            {
                this.BeginInvoke(new AudioFolderRemovedEventHandler(this.OnAudioFolderDeleted), new object[] { relativePath });
            }
            else
            {
                lock(this.updateDataSourceLock)
                {
                    this.DeleteAudioFolder(relativePath);
                }
            }
        }

        /// <summary>
        /// Like the other service handlers, this marshals to the UI thread and takes the lock.
        /// Only the display name changes; RelativePath is left as it is.
        /// </summary>
        private void OnAudioFolderRenamed(string oldValue, string newValue)
        {
            if(this.InvokeRequired)
            {
                this.BeginInvoke(new AudioFolderChangedEventHandler(this.OnAudioFolderRenamed), new object[] { oldValue, newValue });
                return;
            }

            lock(this.updateDataSourceLock)
            {
                foreach(AudioFileNode node in this.dataSource)
                {
                    if(node.IsFolder && (node.RelativePath == oldValue))
                    {
                        // Every folder with the old path takes the last segment of the new one: a
                        // rename from "\A\Old" to "\A\New" shows "New".
                        node.FileName = GetLastFolderName(newValue);
                    }
                }
            }
        }

        /// <summary>
        /// BeginUpdate and EndUpdate from the service become BeginUnboundLoad and EndUnboundLoad,
        /// so the tree refreshes once for a batch of service changes; both are posted through
        /// BeginInvoke and run in the order they were posted.
        /// </summary>
        private void OnAudioFileServiceBeginUpdate(object sender, EventArgs e)
        {
            if(this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler<EventArgs>(this.OnAudioFileServiceBeginUpdate), new object[] { sender, e });
                return;
            }

            this.tree.BeginUnboundLoad();
        }

        private void OnAudioFileServiceEndUpdate(object sender, EventArgs e)
        {
            if(this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler<EventArgs>(this.OnAudioFileServiceEndUpdate), new object[] { sender, e });
                return;
            }

            this.tree.EndUnboundLoad();
            // Expands everything so that entries added during the batch are visible.
            this.tree.ExpandAll();
        }

        /// <summary>
        /// Supplies text and colour for file rows and blanks every column except the file name on
        /// folder rows. Background colours are set only when the row is neither focused nor
        /// selected, so the selection highlight still shows.
        /// </summary>
        private void OnTreeListCustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            AudioFileNode node = this.tree.GetDataRecordByNode(e.Node) as AudioFileNode;
            if(node != null)
            {
                if(node.AudioFileStatus != null)
                {
                    if(e.Column == this.lengthColumn)
                    {
                        // A length of -1 on a locally present file shows as unknown on red; any
                        // other value is formatted by the service.
                        int lengthInMilliseconds = node.AudioFileStatus.LengthInMilliseconds;
                        if(node.AudioFileStatus.IsPresentLocally)
                        {
                            if(lengthInMilliseconds == -1)
                            {
                                if(!e.Node.Focused && !e.Node.Selected)
                                {
                                    e.Appearance.BackColor = Red;
                                }

                                e.CellText = Resources.IdUnknown;
                            }
                            else
                            {
                                e.CellText = AudioFileService.GetFormattedTimeStringFromMilliseconds(lengthInMilliseconds);
                            }
                        }
                        else
                        {
                            // A file that is not present locally shows an unknown length when it
                            // is missing and nothing otherwise.
                            if(node.AudioFileStatus.Location == AudioFileLocation.Missing)
                            {
                                e.CellText = Resources.IdUnknown;
                            }
                            else
                            {
                                e.CellText = String.Empty;
                            }
                        }
                    }
                    else if(e.Column == this.statusColumn)
                    {
                        // A location without a case here keeps the cell text the tree supplied.
                        switch(node.AudioFileStatus.Location)
                        {
                            case AudioFileLocation.Missing:
                                e.CellText = Resources.IdMissing;
                                if(!e.Node.Focused && !e.Node.Selected)
                                {
                                    e.Appearance.BackColor = Red;
                                }
                                break;
                            case AudioFileLocation.LocalAndRemote:
                                e.CellText = Resources.IdRemoteAndLocal;
                                if(!e.Node.Focused && !e.Node.Selected)
                                {
                                    e.Appearance.BackColor = Green;
                                }
                                break;
                            case AudioFileLocation.LocalOnly:
                                e.CellText = Resources.IdLocal;
                                if(!e.Node.Focused && !e.Node.Selected)
                                {
                                    e.Appearance.BackColor = Yellow;
                                }
                                break;
                            case AudioFileLocation.RemoteOnly:
                                e.CellText = Resources.IdRemote;
                                if(!e.Node.Focused && !e.Node.Selected)
                                {
                                    e.Appearance.BackColor = Yellow;
                                }
                                break;
                        }
                    }
                    else if(e.Column == this.textColumn)
                    {
                        // The text of a missing file shows as unknown.
                        if(node.AudioFileStatus.Location == AudioFileLocation.Missing)
                        {
                            e.CellText = Resources.IdUnknown;
                        }
                    }
                }
                else
                {
                    if(e.Column != this.fileNameColumn)
                    {
                        e.CellText = String.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Decides whether the editor may open. The names of missing files cannot be edited, nor
        /// the name of a folder whose ParentID is 0, and folders have no editable text. The root's
        /// ParentID is never assigned in this control, while folders from GetParentNode get their
        /// parent's ID, which is at least 1 after SetControlDetail. With no focused record the
        /// editor is allowed.
        /// </summary>
        private void OnTreeListShowingEditor(object sender, CancelEventArgs e)
        {
            AudioFileNode node = this.FocusedNodeData;
            if(node != null)
            {
                if(this.tree.FocusedColumn == this.fileNameColumn)
                {
                    if(node.AudioFileStatus != null)
                    {
                        if(node.AudioFileStatus.Location == AudioFileLocation.Missing)
                        {
                            e.Cancel = true;
                        }
                    }
                    else if(node.ParentID == 0)
                    {
                        e.Cancel = true;
                    }
                }
                else if(this.tree.FocusedColumn == this.textColumn)
                {
                    if(node.IsFolder)
                    {
                        e.Cancel = true;
                    }
                }
            }
            
            // The focused cell is highlighted only while an editor is open; OnTreeListHiddenEditor
            // turns the highlight off again.
            if(!e.Cancel)
            {
                this.tree.OptionsSelection.EnableAppearanceFocusedCell = true;
            }
        }

        private void OnTreeListHiddenEditor(object sender, EventArgs e)
        {
            this.tree.OptionsSelection.EnableAppearanceFocusedCell = false;
        }

        /// <summary>
        /// For the file name and length columns, the result sign follows SortOrder: a folder before
        /// a file gives -1 when ascending and 1 when descending, and a file before a folder gives
        /// the opposite. Pairs of two folders or two files keep the default result.
        /// </summary>
        private void OnTreeListCompareNodeValues(object sender, CompareNodeValuesEventArgs e)
        {
            if((e.Column == this.fileNameColumn) || (e.Column == this.lengthColumn))
            {
                AudioFileNode node1 = (AudioFileNode)this.tree.GetDataRecordByNode(e.Node1);
                AudioFileNode node2 = (AudioFileNode)this.tree.GetDataRecordByNode(e.Node2);

                if(node1.IsFolder && !node2.IsFolder)
                {
                    if(e.SortOrder == SortOrder.Ascending)
                    {
                        e.Result = -1;
                    }
                    else
                    {
                        e.Result = 1;
                    }
                }
                else if(!node1.IsFolder && node2.IsFolder)
                {
                    if(e.SortOrder == SortOrder.Ascending)
                    {
                        e.Result = 1;
                    }
                    else
                    {
                        e.Result = -1;
                    }
                }
            }
        }

        /// <summary>
        /// Checks an edited name before it is committed: a blank name, characters invalid in file
        /// names and characters rejected by ValidationRuleAudioFileNames each fail with an error
        /// text. A name that passes is renamed in the repository at once.
        /// </summary>
        private void OnTreeValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            AudioFileNode node = (AudioFileNode)this.tree.GetDataRecordByNode(this.tree.FocusedNode);
            if(this.tree.FocusedColumn == this.fileNameColumn)
            {
                string value = e.Value.ToString();
                if(String.IsNullOrWhiteSpace(value))
                {
                    e.Valid = false;
                    e.ErrorText = Resources.IdInvalidFileName;
                }
                else if(value.IndexOfAny(this.invalidFileNameChars) != -1)
                {
                    e.Valid = false;
                    e.ErrorText = Resources.IdInvalidFileName;
                }
                else if(ValidationRuleAudioFileNames.DoesThisAudioFileNameContainInvalidCharacters(value))
                {
                    e.Valid = false;
                    e.ErrorText = Resources.IdFileOrFolderHasUnsupportedCharacters;
                }

                if(e.Valid)
                {
                    if(node.AudioFileStatus != null)
                    {
                        // The edit holds only the base name, so the old extension is appended:
                        // editing "old.wav" to "new" asks the service for "new.wav".
                        AudioFileService.RenameFileInRepository(
                            node.AudioFileStatus.FilenameAndRelativePath,
                            value + Path.GetExtension(node.AudioFileStatus.FilenameAndRelativePath));
                    }
                    else
                    {
                        // else is a folder rename
                        if(!AudioFileService.RenameFolderInRepository(this.audioFileTypeFilter, node.RelativePath, value))
                        {
                            // When the service refuses the folder rename, the edited value is set
                            // back to the current name.
                            e.Value = node.FileName;
                        }
                    }
                }
            }
            else if(this.tree.FocusedColumn == this.textColumn)
            {
                // ignore for folders (check in event OnTreeListShowingEditor)
                if(node.AudioFileStatus != null)
                {
                    // Stores the new text through the service for this file and this tree's type.
                    AudioFileService.SetAudioFileTextAssociation(
                        this.audioFileTypeFilter,
                        node.AudioFileStatus,
                        e.Value.ToString());
                }
            }
        }

        /// <summary>
        /// A right click moves focus to the row under the pointer, so the context menu, which reads
        /// FocusedNodeData, acts on that row; a click off any row leaves focus where it was.
        /// </summary>
        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Right)
            {
                TreeListHitInfo hitInfo = this.tree.CalcHitInfo(new Point(e.X, e.Y));
                if((hitInfo != null) && (hitInfo.Node != null))
                {
                    this.tree.FocusedNode = hitInfo.Node;
                }
            }
        }

        /// <summary>
        /// The menu does not open without a focused row, and its two items are enabled only for
        /// folders.
        /// </summary>
        private void OnTreeContextMenuStripOpening(object sender, CancelEventArgs e)
        {
            AudioFileNode node = this.FocusedNodeData;
            if(node != null)
            {
                this.expandMenuItem.Enabled = node.IsFolder;
                this.collapseMenuItem.Enabled = this.expandMenuItem.Enabled;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Expands the focused row, then applies the expand operation across its child nodes
        /// through the tree's nodes iterator; collapse mirrors this with false.
        /// </summary>
        private void OnExpandMenuItemClick(object sender, EventArgs e)
        {
            if(this.tree.FocusedNode != null)
            {
                this.tree.FocusedNode.Expanded = true;
                this.tree.NodesIterator.DoLocalOperation(new TreeListOperationCollapseExpand(true), this.tree.FocusedNode.Nodes);
            }
        }

        private void OnCollapseMenuItemClick(object sender, EventArgs e)
        {
            if(this.tree.FocusedNode != null)
            {
                this.tree.FocusedNode.Expanded = false;
                this.tree.NodesIterator.DoLocalOperation(new TreeListOperationCollapseExpand(false), this.tree.FocusedNode.Nodes);
            }
        }

        #endregion Event handlers

        /// <summary>
        /// Disposes the designer components, which include the context menu created with
        /// this.components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the status and length columns can be neither edited nor focused, so
        /// only file name and text edits reach the checks in OnTreeListShowingEditor. MultiSelect
        /// allows the multiple selection that GetSelectedAudioFiles reads, the file name column
        /// sorts ascending so OnTreeListCompareNodeValues takes part, and double clicks do not
        /// expand rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tree = new DevExpress.XtraTreeList.TreeList();
            this.fileNameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.statusColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.lengthColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.textColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.expandMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.collapseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.tree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            this.treeContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // tree
            // 
            this.tree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.fileNameColumn,
            this.statusColumn,
            this.lengthColumn,
            this.textColumn});
            this.tree.ContextMenuStrip = this.treeContextMenuStrip;
            this.tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tree.Location = new System.Drawing.Point(0, 0);
            this.tree.Name = "tree";
            this.tree.OptionsBehavior.AllowExpandOnDblClick = false;
            this.tree.OptionsBehavior.ImmediateEditor = false;
            this.tree.OptionsBehavior.KeepSelectedOnClick = false;
            this.tree.OptionsMenu.EnableColumnMenu = false;
            this.tree.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.tree.OptionsSelection.MultiSelect = true;
            this.tree.OptionsView.ShowIndicator = false;
            this.tree.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1});
            this.tree.Size = new System.Drawing.Size(385, 341);
            this.tree.TabIndex = 0;
            this.tree.CompareNodeValues += new DevExpress.XtraTreeList.CompareNodeValuesEventHandler(this.OnTreeListCompareNodeValues);
            this.tree.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.OnTreeValidatingEditor);
            this.tree.HiddenEditor += new System.EventHandler(this.OnTreeListHiddenEditor);
            this.tree.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.OnTreeListCustomDrawNodeCell);
            this.tree.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.OnTreeListShowingEditor);
            this.tree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            // 
            // fileNameColumn
            // 
            this.fileNameColumn.Caption = "IdFilename";
            this.fileNameColumn.ColumnEdit = this.repositoryItemTextEdit1;
            this.fileNameColumn.FieldName = "FileName";
            this.fileNameColumn.Name = "fileNameColumn";
            this.fileNameColumn.OptionsColumn.AllowMove = false;
            this.fileNameColumn.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.fileNameColumn.Visible = true;
            this.fileNameColumn.VisibleIndex = 0;
            this.fileNameColumn.Width = 226;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // statusColumn
            // 
            this.statusColumn.AppearanceCell.Options.UseTextOptions = true;
            this.statusColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.statusColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.statusColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.statusColumn.Caption = "IdStatus";
            this.statusColumn.FieldName = "Status";
            this.statusColumn.Name = "statusColumn";
            this.statusColumn.OptionsColumn.AllowEdit = false;
            this.statusColumn.OptionsColumn.AllowFocus = false;
            this.statusColumn.OptionsColumn.AllowMove = false;
            this.statusColumn.Visible = true;
            this.statusColumn.VisibleIndex = 1;
            this.statusColumn.Width = 52;
            // 
            // lengthColumn
            // 
            this.lengthColumn.AppearanceCell.Options.UseTextOptions = true;
            this.lengthColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lengthColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.lengthColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lengthColumn.Caption = "IdLength";
            this.lengthColumn.FieldName = "Length";
            this.lengthColumn.Name = "lengthColumn";
            this.lengthColumn.OptionsColumn.AllowEdit = false;
            this.lengthColumn.OptionsColumn.AllowFocus = false;
            this.lengthColumn.OptionsColumn.AllowMove = false;
            this.lengthColumn.Visible = true;
            this.lengthColumn.VisibleIndex = 2;
            this.lengthColumn.Width = 52;
            // 
            // textColumn
            // 
            this.textColumn.AppearanceCell.Options.UseTextOptions = true;
            this.textColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.textColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.textColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.textColumn.Caption = "IdText";
            this.textColumn.FieldName = "Text";
            this.textColumn.Name = "textColumn";
            this.textColumn.OptionsColumn.AllowMove = false;
            this.textColumn.Visible = true;
            this.textColumn.VisibleIndex = 3;
            this.textColumn.Width = 53;
            // 
            // treeContextMenuStrip
            // 
            this.treeContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.expandMenuItem,
            this.collapseMenuItem});
            this.treeContextMenuStrip.Name = "treeContextMenuStrip";
            this.treeContextMenuStrip.Size = new System.Drawing.Size(130, 48);
            this.treeContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.OnTreeContextMenuStripOpening);
            // 
            // expandMenuItem
            // 
            this.expandMenuItem.Name = "expandMenuItem";
            this.expandMenuItem.Size = new System.Drawing.Size(129, 22);
            this.expandMenuItem.Text = "IdExpand";
            this.expandMenuItem.Click += new System.EventHandler(this.OnExpandMenuItemClick);
            // 
            // collapseMenuItem
            // 
            this.collapseMenuItem.Name = "collapseMenuItem";
            this.collapseMenuItem.Size = new System.Drawing.Size(129, 22);
            this.collapseMenuItem.Text = "IdCollapse";
            this.collapseMenuItem.Click += new System.EventHandler(this.OnCollapseMenuItemClick);
            // 
            // BasicAudioFileTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tree);
            this.Name = "BasicAudioFileTree";
            this.Size = new System.Drawing.Size(385, 341);
            ((System.ComponentModel.ISupportInitialize)(this.tree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            this.treeContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}

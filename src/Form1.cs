/*
 * Copies media files from checked source folders to one destination folder, keeping every setting
 * under a per-list registry subkey of the current user. Form1_Load and loadAll read the list
 * names, open the current list's keys with setKeys and fill the controls. addFiles then scans each
 * source folder twice, into the shuffle tree with shuffleSongs and the always-copy tree with
 * alwaysSongs. A copy run may empty the destination, copies the selected always-copy files in
 * order, then draws random indices into shuffleSongs; copyFile checks each file against size and
 * disk limits and copies it on a worker thread while polling for Cancel. The static checkingBoxes
 * flag stops handlers from writing to the registry while the code itself changes controls.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Diagnostics;

using Microsoft.Win32;
using System.Management;

namespace mp3_shuffleman
{
	/// <summary>
	///	Copies media files to your portable player or device.
	/// </summary>
	/// 
	public class Form1 : System.Windows.Forms.Form
	{
		#region Global Variables

		/// <summary>
		/// Set while the code itself changes controls or tree checks. Every registry-writing
		/// handler returns early while it is true, so loading values does not write them straight
		/// back or into the wrong list's key. Nested setters save the old value and restore it
		/// afterwards.
		/// </summary>
		private static bool		checkingBoxes = false;
		private static int		fileCount = 0;
		private static int		dirCount = 0;
		/// <summary>
		/// Incremented by doCopy on the worker thread after each CopyTo that succeeds.
		/// checkMaxLimits reads it for the Max Files limit, and lblFilesCopied shows it.
		/// </summary>
		private static int		filesCopied = 0;
		/// <summary>
		/// Counts failed copies since the last success. copyFile throws "Retry Count Exceeded" once
		/// it passes 9. The value 11 doubles as a stop signal, set by Cancel or by the always
		/// pass's file limit.
		/// </summary>
		private static int		retryCount = 0;
		/// <summary>
		/// Snapshot of retryCount taken just before a copy. If retryCount is unchanged afterwards,
		/// doCopy did not fail, because a failure goes through deleteDestFile, which increments it.
		/// </summary>
		private static int		oldRetryCount = 0;

		/// <summary>
		/// Holds the source file for doCopy on the worker thread. deleteDestFile reassigns it to
		/// the destination file.
		/// </summary>
		private static FileInfo	fi	= null;

		private static	char[] pathSep = {'\\'};
		/// <summary>
		/// Built by makeDest for each file, then read by doCopy and deleteDestFile.
		/// </summary>
		private static	string destFile = null;
		/// <summary>
		/// The deepest destination folder made by makeDest. The error cleanup in copyFile walks
		/// upward from it, removing empty folders.
		/// </summary>
		private static	string makePath = null;
		/// <summary>
		/// setKeys points SourceKey and DestKey at the same list key, and different methods read
		/// and write through either one.
		/// </summary>
		private	RegistryKey SourceKey = Registry.CurrentUser;
		private	RegistryKey DestKey = Registry.CurrentUser;
		/// <summary>
		/// filesKey is the list's "selected files" subkey, holding the shuffle tree's checks and
		/// some flags. straightKey is its "always copy" subkey, holding the straight tree's checks.
		/// </summary>
		private	RegistryKey filesKey = Registry.CurrentUser;
		private	RegistryKey straightKey = Registry.CurrentUser;
		/// <summary>
		/// Separator for values stored as one registry string: source folders, extensions and list
		/// names.
		/// </summary>
		private char [] seps = {';'};
		private string [] tmpStrs = null;
		private string tmpStr = null;
		/// <summary>
		/// Empty for the default list, otherwise a backslash plus the list name. It is appended to
		/// the base key path, so each list gets its own subkey.
		/// </summary>
		private string currentList = "";
		private string keyBase = @"Software\CalnoDor";
		private songInfo		SongInfo;
		/// <summary>
		/// The same comparer must be used for Sort and for every BinarySearch on the song lists, or
		/// lookups return wrong or negative indices.
		/// </summary>
		private songComparer	SongComp;
		private int				songCount = 0;
		/// <summary>
		/// Both lists are filled in the same scan order from the same folders and sorted the same
		/// way after addFiles. An index into alwaysSongs therefore names the same file as in
		/// shuffleSongs.
		/// </summary>
		private ArrayList		shuffleSongs;
		private ArrayList		alwaysSongs;
		private System.Windows.Forms.Label lblTitle;
		private string exceptionMsg;
		/// <summary>
		/// comboSpace_SelectionChangeCommitted sets one of these from upDnFreeSpace and zeroes the
		/// other two. doAlwaysCopy reads maxFileCopy, and a zero there means no file limit.
		/// </summary>
		private int freeSpace, maxSpace, maxFileCopy;
		/// <summary>
		/// One flag per index drawn by doShuffleCopy, sized maxFiles+1. The always pass marks its
		/// own indices here so the shuffle pass skips those files.
		/// </summary>
		private bool[] songsUsed;
		/// <summary>
		/// The status collection that updateStatus writes to. It is the root of tvStatus, or during
		/// a pass the children of that pass's header line.
		/// </summary>
		private TreeNodeCollection myTVnodes;
		/// <summary>
		/// maxFiles grows by one for every file and every subfolder found in the shuffle scan, so
		/// maxFiles minus dirCount is the file count. copyCount counts files handled across both
		/// passes of a run.
		/// </summary>
		private int numNodes, maxFiles, copyCount;

		#endregion

		#region Controls

		private System.Windows.Forms.Button btnAddDir;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabDirectories;
		private System.Windows.Forms.TabPage tabOptions;
		private System.Windows.Forms.TabPage tabStatus;
		private System.Windows.Forms.CheckedListBox ckListSourceDir;
		private System.Windows.Forms.Button btnRemoveDir;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtBoxDestDir;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.NumericUpDown upDnMaxSize;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button btnAddExt;
		private System.Windows.Forms.CheckedListBox ckListExtensions;
		private System.Windows.Forms.Button btnDelExt;
		private System.Windows.Forms.CheckBox ckBoxClearListB4Add;
		private System.Windows.Forms.CheckBox ckBoxEmpty;
		private System.Windows.Forms.CheckBox ckBoxMakeDir;
		private System.Windows.Forms.CheckBox ckBoxSearchDir;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.Button btnSaveAll;
		private System.Windows.Forms.Button btnLoadAll;
		private System.Windows.Forms.ComboBox comboCurrentList;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.CheckBox ckBoxSaveOnExit;
		private System.Windows.Forms.Button btnAddList;
		private System.Windows.Forms.Button btnDeleteList;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.ComboBox comboSizeUnit;
		private System.Windows.Forms.ComboBox comboSizeUsageUnit;
		private System.Windows.Forms.NumericUpDown upDnFreeSpace;
		private System.Windows.Forms.Label lblDiskSpace;
		private System.Windows.Forms.Label lblFilesCopied;
		private System.Windows.Forms.ComboBox comboSpace;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabFiles;
		private System.Windows.Forms.TreeView tvStatus;
		private System.Windows.Forms.Button btnClearStatus;
		private System.Windows.Forms.Button btnCopyFiles;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnClearSource;
		private System.Windows.Forms.TabPage tabAbout;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lblFilesFound;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.CheckBox ckBoxAlways;
		private System.Windows.Forms.CheckBox ckBoxShuffle;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.TreeView tvSongList;
		private System.Windows.Forms.TreeView tvStraightList;
		private System.Windows.Forms.Button btnAddFiles;
		private System.Windows.Forms.Button btnClearList;
		private System.Windows.Forms.Label label8;
		private System.ComponentModel.Container components = null;

		#endregion

		#region *** Initialization ***

		public Form1()
		{
			// Only builds the controls; registry values are loaded later by Form1_Load.
			InitializeComponent();
		}

		#endregion

		#region **** Load Stuff ****

		/// <summary>
		/// Clears the source list, destination and shuffle tree, then rebuilds everything for the
		/// current list. loadLists must run first, because it sets currentList, which setKeys uses
		/// to choose the subkey. Each section has its own try, so one missing value leaves only
		/// that control at its default.
		/// </summary>
		private void loadAll()
		{
			ckListSourceDir.Items.Clear();
			txtBoxDestDir.Text = "";
			tvSongList.Nodes.Clear();

			loadLists();

			try
			{
				setKeys();

				SourceKey = Registry.CurrentUser;

				// OpenSubKey returns null for a missing key. The GetValue call then throws, and
				// the catch creates the key instead.
				SourceKey = SourceKey.OpenSubKey(keyBase + @"\ShuffleMan" + currentList, true);

				tmpStr = SourceKey.GetValue("source").ToString();
		
				// An empty "source" means no folders; splitting it would add one blank item.
				if("" != tmpStr.Trim())
				{
					tmpStrs = tmpStr.Split(seps);

					for(int i=0; i<tmpStrs.Length; i++)
					{
						int j = ckListSourceDir.Items.Add(tmpStrs[i]);
						try
						{
							// Only a stored "False" unchecks a folder. A missing value casts to
							// null and leaves it checked, and a non-string value throws into the
							// catch, which also checks it.
							ckListSourceDir.SetItemCheckState(j, 
								"False" == (string)SourceKey.GetValue(tmpStrs[i])?
									CheckState.Unchecked: CheckState.Checked);
						}
						catch
						{
							ckListSourceDir.SetItemCheckState(j, CheckState.Checked);
						}
					}
				}
			}
			catch
			{
				SourceKey = Registry.CurrentUser;

				SourceKey = SourceKey.CreateSubKey(keyBase + @"\ShuffleMan" + currentList);

			}

			try
			{
				// A missing subkey gives null here rather than an exception, which the next test
				// handles.
				filesKey = SourceKey.OpenSubKey("selected files", true);
			}
			catch
			{
			}

			if(null == filesKey)
			{
				filesKey = SourceKey.CreateSubKey("selected files");
			}

			try
			{
				// Defaults to "Free Space". A missing "space type" value throws on ToString and
				// leaves this default.
				comboSpace.SelectedIndex = 0;
				tmpStr = filesKey.GetValue("space type").ToString();
				if(null != tmpStr)
				{
					for(int i=0; i<comboSpace.Items.Count; i++)
					{
						if(tmpStr == comboSpace.Items[i].ToString())
						{
							comboSpace.SelectedIndex = i;
						}
					}
				}
			}
			catch{}

			// Called directly to load the stored limit number for the chosen type into
			// upDnFreeSpace and set freeSpace, maxSpace and maxFileCopy. Its registry write is
			// skipped because checkingBoxes is set during loading.
			comboSpace_SelectionChangeCommitted(null, null);

			try
			{
				tmpStr = filesKey.GetValue("always copy").ToString();
				if(null != tmpStr)
				{
					// Stored from a bool, so only the exact text "True" checks the box.
					ckBoxAlways.Checked = ("True" == tmpStr);
				}
				else ckBoxAlways.Checked = true;
			}
			catch{}

			try
			{
				tmpStr = filesKey.GetValue("shuffle copy").ToString();
				if(null != tmpStr)
				{
					ckBoxShuffle.Checked= tmpStr == "True";
				}
				else ckBoxShuffle.Checked = true;
			}
			catch{}

			try
			{
				// On success this replaces the designer's default extensions. If "extensions" is
				// missing, the catch keeps the defaults and checks them all.
				tmpStr = SourceKey.GetValue("extensions").ToString();

				tmpStrs = tmpStr.Split(seps);

				ckListExtensions.Items.Clear();
				
				for(int i=0; i<tmpStrs.Length; i++)
				{
					int j = ckListExtensions.Items.Add(tmpStrs[i]);
					ckListExtensions.SetItemCheckState(j, CheckState.Checked );
				}
			}
			catch
			{
				for(int i=0; i<ckListExtensions.Items.Count; i++)
				{
					ckListExtensions.SetItemCheckState(i, CheckState.Checked);
				}
			}

			try
			{
				DestKey = Registry.CurrentUser;

				DestKey = DestKey.OpenSubKey(keyBase + @"\ShuffleMan" + currentList, true);

				// Reads the destination from the same list key that SourceKey opened.
				txtBoxDestDir.Text = DestKey.GetValue("dest").ToString();

			}
			catch
			{
				DestKey = Registry.CurrentUser;

				DestKey = DestKey.CreateSubKey(keyBase + @"\ShuffleMan" + currentList);
			}

			try
			{
				// Open the window with the last tab that was viewed
				//
				tmpStr = (string)SourceKey.GetValue("last tab",tabControl1.SelectedTab.Text);
				
				foreach(TabPage tabPage in tabControl1.TabPages)
				{
					if(tmpStr == tabPage.Text)
					{
						tabControl1.SelectedTab = tabPage;
						break;
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}

			// Index 1 is MB. loadChecksFromRegistry may then override it with the stored unit.
			comboSizeUnit.SelectedIndex = 1;

			// Reset before addFiles counts the files again.
			maxFiles = fileCount = 0;

			try
			{
				loadChecksFromRegistry();
			}
			catch
			{
			}

			try
			{
				// addFiles needs at least one source folder and a destination. Its errors are
				// swallowed so that loading still finishes.
				addFiles();
			}
			catch
			{
			}

			try
			{
				// Sized from the maxFiles that addFiles just counted. The +1 keeps a one-element
				// array when nothing was found.
				songsUsed = new bool[maxFiles+1];
			}
			catch
			{
			}

			// Cleared only after every control has been set, so later edits by the user are saved
			// again.
			checkingBoxes = false;

		}
		/// <summary>
		/// Restores the option controls from strings that saveChecksInRegistry wrote. Each value is
		/// read in its own try, so a missing or unparsable one leaves only its control unchanged.
		/// The caller's checkingBoxes value is saved and restored, so this method works whether or
		/// not the flag was already set.
		/// </summary>
		private void loadChecksFromRegistry()
		{
			string tmp = null;
			bool temp = checkingBoxes;
			checkingBoxes = true;

			try
			{
				tmp = (string)SourceKey.GetValue("size unit");
				if(tmp != null)
				{
					comboSizeUnit.SelectedIndex = int.Parse(tmp);
				}
			}
			catch
			{
			}

			try
			{
				tmp = (string)SourceKey.GetValue("max size");
				if(tmp != null)
				{
					upDnMaxSize.Value = int.Parse(tmp);
				}
				else
				{
					// With no stored value, 24 matches the designer's default.
					upDnMaxSize.Value = 24;
				}
			}
			catch
			{
			}

			// Index 3 is TB in KB, MB, GB, TB. It applies only when "usage unit" is missing or
			// bad.
			comboSizeUsageUnit.SelectedIndex = 3;
			try
			{
				tmp = (string)SourceKey.GetValue("usage unit");
				if(tmp != null)
				{
					comboSizeUsageUnit.SelectedIndex = int.Parse(tmp);
				}
			}
			catch{}

			try
			{
				tmp = null;
				tmp = (string)SourceKey.GetValue("search dirs");
				if(tmp != null)
				{
					ckBoxSearchDir.Checked = ("True" == tmp);
				}
			}
			catch{}

			try
			{
				tmp = (string)SourceKey.GetValue("make dirs");
				if(tmp != null)
				{
					ckBoxMakeDir.Checked = ("True" == tmp);
				}
			}
			catch{}

			try
			{
				tmp = (string)SourceKey.GetValue("clear list");
				if(tmp != null)
				{
					ckBoxClearListB4Add.Checked = ("True" == tmp);
				}
			}
			catch{}

			try
			{
				tmp = (string)SourceKey.GetValue("empty dest");
				if(tmp != null)
				{
					ckBoxEmpty.Checked = ("True" == tmp);
				}
			}
			catch{}

			try
			{
				tmp = (string)SourceKey.GetValue("save all");
				if(tmp != null)
				{
					ckBoxSaveOnExit.Checked = ("True" == tmp);
				}
			}
			catch{}

			checkingBoxes = temp;
		}

		/// <summary>
		/// Fills comboCurrentList from the semicolon-joined "lists" value; the designer's "Default"
		/// item is replaced only when names are stored. It then selects the entry matching "current
		/// list", which is stored with a leading backslash, so each name is compared with a
		/// backslash prefixed.
		/// </summary>
		private void loadLists()
		{
			try
			{
				SourceKey = Registry.CurrentUser;

				SourceKey = SourceKey.OpenSubKey(keyBase + @"\ShuffleMan", true);

				tmpStr = (string)SourceKey.GetValue("lists");
		
				if(null != tmpStr && "" != tmpStr.Trim())
				{
					comboCurrentList.Items.Clear();
					tmpStrs = tmpStr.Split(seps);

					for(int i=0; i<tmpStrs.Length; i++)
					{
						comboCurrentList.Items.Add(tmpStrs[i]);
					}
				}
			}
			catch
			{
			}

			try
			{
				tmpStr = (string)SourceKey.GetValue("current list");

				if(null == tmpStr || "" == tmpStr.Trim())
				{
					// An empty or missing value maps to "\Default", so the loop below selects the
					// Default item.
					tmpStr = @"\Default";
				}

				for(int i=0; i<comboCurrentList.Items.Count; i++)
				{
					if(tmpStr == (@"\"+(string)comboCurrentList.Items[i]))
					{
						comboCurrentList.SelectedIndex = i;
						break;
					}
				}

				// If nothing matched and no item is selected, SelectedItem is null, this line
				// throws into the empty catch, and currentList keeps its previous value.
				if(@"\Default" != tmpStr)
				{
					lblTitle.Text = "Shuffleman ("+comboCurrentList.SelectedItem.ToString()+")";
					currentList = tmpStr;
				}
				else
				{
					currentList = "";
					lblTitle.Text = "Shuffleman";
				}

			}
			catch
			{
			}
		}

		#endregion

		#region Disposal

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(mp3_shuffleman.Form1));
			this.lblTitle = new System.Windows.Forms.Label();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabAbout = new System.Windows.Forms.TabPage();
			this.label8 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.tabDirectories = new System.Windows.Forms.TabPage();
			this.btnClearSource = new System.Windows.Forms.Button();
			this.btnRemoveDir = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.ckListSourceDir = new System.Windows.Forms.CheckedListBox();
			this.btnAddDir = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.txtBoxDestDir = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.tabFiles = new System.Windows.Forms.TabPage();
			this.panel1 = new System.Windows.Forms.Panel();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.tvSongList = new System.Windows.Forms.TreeView();
			this.tvStraightList = new System.Windows.Forms.TreeView();
			this.btnClearList = new System.Windows.Forms.Button();
			this.btnAddFiles = new System.Windows.Forms.Button();
			this.ckBoxShuffle = new System.Windows.Forms.CheckBox();
			this.ckBoxAlways = new System.Windows.Forms.CheckBox();
			this.lblFilesFound = new System.Windows.Forms.Label();
			this.tabOptions = new System.Windows.Forms.TabPage();
			this.comboSpace = new System.Windows.Forms.ComboBox();
			this.comboSizeUsageUnit = new System.Windows.Forms.ComboBox();
			this.upDnFreeSpace = new System.Windows.Forms.NumericUpDown();
			this.label7 = new System.Windows.Forms.Label();
			this.btnSaveAll = new System.Windows.Forms.Button();
			this.comboCurrentList = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.comboSizeUnit = new System.Windows.Forms.ComboBox();
			this.ckBoxSearchDir = new System.Windows.Forms.CheckBox();
			this.ckBoxMakeDir = new System.Windows.Forms.CheckBox();
			this.ckBoxEmpty = new System.Windows.Forms.CheckBox();
			this.ckBoxClearListB4Add = new System.Windows.Forms.CheckBox();
			this.btnDelExt = new System.Windows.Forms.Button();
			this.ckListExtensions = new System.Windows.Forms.CheckedListBox();
			this.btnAddExt = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.upDnMaxSize = new System.Windows.Forms.NumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.btnLoadAll = new System.Windows.Forms.Button();
			this.btnAddList = new System.Windows.Forms.Button();
			this.btnDeleteList = new System.Windows.Forms.Button();
			this.ckBoxSaveOnExit = new System.Windows.Forms.CheckBox();
			this.tabStatus = new System.Windows.Forms.TabPage();
			this.lblFilesCopied = new System.Windows.Forms.Label();
			this.lblDiskSpace = new System.Windows.Forms.Label();
			this.tvStatus = new System.Windows.Forms.TreeView();
			this.btnClearStatus = new System.Windows.Forms.Button();
			this.btnCopyFiles = new System.Windows.Forms.Button();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.label3 = new System.Windows.Forms.Label();
			this.button5 = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnHelp = new System.Windows.Forms.Button();
			this.tabControl1.SuspendLayout();
			this.tabAbout.SuspendLayout();
			this.tabDirectories.SuspendLayout();
			this.tabFiles.SuspendLayout();
			this.panel1.SuspendLayout();
			this.tabOptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.upDnFreeSpace)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.upDnMaxSize)).BeginInit();
			this.tabStatus.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Space Toaster", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(312, 23);
			this.lblTitle.TabIndex = 2;
			this.lblTitle.Text = "Shuffleman";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.tabControl1.Controls.Add(this.tabAbout);
			this.tabControl1.Controls.Add(this.tabDirectories);
			this.tabControl1.Controls.Add(this.tabFiles);
			this.tabControl1.Controls.Add(this.tabOptions);
			this.tabControl1.Controls.Add(this.tabStatus);
			this.tabControl1.ItemSize = new System.Drawing.Size(62, 18);
			this.tabControl1.Location = new System.Drawing.Point(0, 24);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(312, 328);
			this.tabControl1.TabIndex = 44;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabAbout
			// 
			this.tabAbout.BackColor = System.Drawing.Color.Black;
			this.tabAbout.Controls.Add(this.label8);
			this.tabAbout.Controls.Add(this.pictureBox1);
			this.tabAbout.Location = new System.Drawing.Point(4, 22);
			this.tabAbout.Name = "tabAbout";
			this.tabAbout.Size = new System.Drawing.Size(304, 302);
			this.tabAbout.TabIndex = 4;
			this.tabAbout.Text = "About";
			this.tabAbout.Click += new System.EventHandler(this.tabAbout_Click);
			// 
			// label8
			// 
			this.label8.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.label8.Font = new System.Drawing.Font("Space Toaster", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label8.ForeColor = System.Drawing.Color.Yellow;
			this.label8.Location = new System.Drawing.Point(0, 262);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(304, 40);
			this.label8.TabIndex = 1;
			this.label8.Text = "Copyright 2005    CalnoDor";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(304, 264);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// tabDirectories
			// 
			this.tabDirectories.Controls.Add(this.btnClearSource);
			this.tabDirectories.Controls.Add(this.btnRemoveDir);
			this.tabDirectories.Controls.Add(this.label1);
			this.tabDirectories.Controls.Add(this.ckListSourceDir);
			this.tabDirectories.Controls.Add(this.btnAddDir);
			this.tabDirectories.Controls.Add(this.button2);
			this.tabDirectories.Controls.Add(this.txtBoxDestDir);
			this.tabDirectories.Controls.Add(this.label2);
			this.tabDirectories.Location = new System.Drawing.Point(4, 22);
			this.tabDirectories.Name = "tabDirectories";
			this.tabDirectories.Size = new System.Drawing.Size(304, 302);
			this.tabDirectories.TabIndex = 0;
			this.tabDirectories.Text = "Directories";
			// 
			// btnClearSource
			// 
			this.btnClearSource.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClearSource.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnClearSource.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnClearSource.Location = new System.Drawing.Point(272, 72);
			this.btnClearSource.Name = "btnClearSource";
			this.btnClearSource.Size = new System.Drawing.Size(24, 96);
			this.btnClearSource.TabIndex = 41;
			this.btnClearSource.Text = "Clear";
			this.btnClearSource.Click += new System.EventHandler(this.btnClearSource_Click);
			// 
			// btnRemoveDir
			// 
			this.btnRemoveDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRemoveDir.BackColor = System.Drawing.Color.Aquamarine;
			this.btnRemoveDir.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnRemoveDir.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnRemoveDir.Location = new System.Drawing.Point(272, 48);
			this.btnRemoveDir.Name = "btnRemoveDir";
			this.btnRemoveDir.Size = new System.Drawing.Size(24, 16);
			this.btnRemoveDir.TabIndex = 34;
			this.btnRemoveDir.Text = "-";
			this.btnRemoveDir.Click += new System.EventHandler(this.btnRemoveDir_Click);
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label1.BackColor = System.Drawing.Color.MidnightBlue;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(288, 24);
			this.label1.TabIndex = 26;
			this.label1.Text = "Source directory";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// ckListSourceDir
			// 
			this.ckListSourceDir.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ckListSourceDir.CheckOnClick = true;
			this.ckListSourceDir.Location = new System.Drawing.Point(8, 32);
			this.ckListSourceDir.Name = "ckListSourceDir";
			this.ckListSourceDir.Size = new System.Drawing.Size(264, 214);
			this.ckListSourceDir.Sorted = true;
			this.ckListSourceDir.TabIndex = 33;
			this.ckListSourceDir.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ckListSourceDir_ItemCheck);
			// 
			// btnAddDir
			// 
			this.btnAddDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAddDir.BackColor = System.Drawing.Color.Aquamarine;
			this.btnAddDir.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAddDir.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnAddDir.Location = new System.Drawing.Point(272, 32);
			this.btnAddDir.Name = "btnAddDir";
			this.btnAddDir.Size = new System.Drawing.Size(24, 16);
			this.btnAddDir.TabIndex = 25;
			this.btnAddDir.Text = "+";
			this.btnAddDir.Click += new System.EventHandler(this.btnAddDir_Click);
			// 
			// button2
			// 
			this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button2.BackColor = System.Drawing.Color.Aquamarine;
			this.button2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button2.Font = new System.Drawing.Font("Army", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button2.Location = new System.Drawing.Point(264, 272);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(32, 24);
			this.button2.TabIndex = 28;
			this.button2.Text = "...";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// txtBoxDestDir
			// 
			this.txtBoxDestDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtBoxDestDir.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtBoxDestDir.Location = new System.Drawing.Point(8, 272);
			this.txtBoxDestDir.Name = "txtBoxDestDir";
			this.txtBoxDestDir.Size = new System.Drawing.Size(256, 23);
			this.txtBoxDestDir.TabIndex = 40;
			this.txtBoxDestDir.Text = "";
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label2.BackColor = System.Drawing.Color.MidnightBlue;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.label2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label2.Location = new System.Drawing.Point(8, 248);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(290, 24);
			this.label2.TabIndex = 29;
			this.label2.Text = "Destination directory";
			this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// tabFiles
			// 
			this.tabFiles.Controls.Add(this.panel1);
			this.tabFiles.Controls.Add(this.btnClearList);
			this.tabFiles.Controls.Add(this.btnAddFiles);
			this.tabFiles.Controls.Add(this.ckBoxShuffle);
			this.tabFiles.Controls.Add(this.ckBoxAlways);
			this.tabFiles.Controls.Add(this.lblFilesFound);
			this.tabFiles.Location = new System.Drawing.Point(4, 22);
			this.tabFiles.Name = "tabFiles";
			this.tabFiles.Size = new System.Drawing.Size(304, 302);
			this.tabFiles.TabIndex = 3;
			this.tabFiles.Text = "Files";
			this.tabFiles.Click += new System.EventHandler(this.tabFiles_Click);
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.Controls.Add(this.splitter1);
			this.panel1.Controls.Add(this.tvSongList);
			this.panel1.Controls.Add(this.tvStraightList);
			this.panel1.Location = new System.Drawing.Point(0, 32);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(304, 256);
			this.panel1.TabIndex = 0;
			// 
			// splitter1
			// 
			this.splitter1.Cursor = System.Windows.Forms.Cursors.HSplit;
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter1.Location = new System.Drawing.Point(0, 157);
			this.splitter1.MinExtra = 0;
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(304, 3);
			this.splitter1.TabIndex = 30;
			this.splitter1.TabStop = false;
			this.splitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoved);
			// 
			// tvSongList
			// 
			this.tvSongList.CheckBoxes = true;
			this.tvSongList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvSongList.FullRowSelect = true;
			this.tvSongList.HideSelection = false;
			this.tvSongList.HotTracking = true;
			this.tvSongList.ImageIndex = -1;
			this.tvSongList.Location = new System.Drawing.Point(0, 0);
			this.tvSongList.Name = "tvSongList";
			this.tvSongList.SelectedImageIndex = -1;
			this.tvSongList.Size = new System.Drawing.Size(304, 160);
			this.tvSongList.TabIndex = 24;
			this.tvSongList.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvSongList_AfterCheck);
			this.tvSongList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvSongList_AfterSelect);
			// 
			// tvStraightList
			// 
			this.tvStraightList.CheckBoxes = true;
			this.tvStraightList.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tvStraightList.FullRowSelect = true;
			this.tvStraightList.HideSelection = false;
			this.tvStraightList.HotTracking = true;
			this.tvStraightList.ImageIndex = -1;
			this.tvStraightList.Location = new System.Drawing.Point(0, 160);
			this.tvStraightList.Name = "tvStraightList";
			this.tvStraightList.SelectedImageIndex = -1;
			this.tvStraightList.Size = new System.Drawing.Size(304, 96);
			this.tvStraightList.TabIndex = 26;
			this.tvStraightList.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvStraightList_AfterCheck);
			// 
			// btnClearList
			// 
			this.btnClearList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClearList.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnClearList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnClearList.Location = new System.Drawing.Point(128, 8);
			this.btnClearList.Name = "btnClearList";
			this.btnClearList.TabIndex = 25;
			this.btnClearList.Text = "Clear Lists";
			this.btnClearList.Click += new System.EventHandler(this.btnClearList_Click);
			// 
			// btnAddFiles
			// 
			this.btnAddFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAddFiles.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAddFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnAddFiles.Location = new System.Drawing.Point(216, 8);
			this.btnAddFiles.Name = "btnAddFiles";
			this.btnAddFiles.Size = new System.Drawing.Size(80, 23);
			this.btnAddFiles.TabIndex = 23;
			this.btnAddFiles.Text = "Add Files";
			this.btnAddFiles.Click += new System.EventHandler(this.btnAddFiles_Click);
			// 
			// ckBoxShuffle
			// 
			this.ckBoxShuffle.Checked = true;
			this.ckBoxShuffle.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckBoxShuffle.Location = new System.Drawing.Point(0, 16);
			this.ckBoxShuffle.Name = "ckBoxShuffle";
			this.ckBoxShuffle.Size = new System.Drawing.Size(104, 16);
			this.ckBoxShuffle.TabIndex = 27;
			this.ckBoxShuffle.Text = "Shuffle Copy";
			this.ckBoxShuffle.Click += new System.EventHandler(this.ckBoxShuffle_Click);
			// 
			// ckBoxAlways
			// 
			this.ckBoxAlways.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.ckBoxAlways.Checked = true;
			this.ckBoxAlways.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckBoxAlways.Location = new System.Drawing.Point(0, 288);
			this.ckBoxAlways.Name = "ckBoxAlways";
			this.ckBoxAlways.Size = new System.Drawing.Size(104, 16);
			this.ckBoxAlways.TabIndex = 28;
			this.ckBoxAlways.Text = "Always Copy";
			this.ckBoxAlways.CheckedChanged += new System.EventHandler(this.ckBoxAlways_CheckedChanged);
			// 
			// lblFilesFound
			// 
			this.lblFilesFound.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblFilesFound.Location = new System.Drawing.Point(128, 288);
			this.lblFilesFound.Name = "lblFilesFound";
			this.lblFilesFound.Size = new System.Drawing.Size(176, 16);
			this.lblFilesFound.TabIndex = 29;
			this.lblFilesFound.Text = "Found 0 Files in 0 Directories";
			this.lblFilesFound.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tabOptions
			// 
			this.tabOptions.BackColor = System.Drawing.SystemColors.Control;
			this.tabOptions.Controls.Add(this.comboSpace);
			this.tabOptions.Controls.Add(this.comboSizeUsageUnit);
			this.tabOptions.Controls.Add(this.upDnFreeSpace);
			this.tabOptions.Controls.Add(this.label7);
			this.tabOptions.Controls.Add(this.btnSaveAll);
			this.tabOptions.Controls.Add(this.comboCurrentList);
			this.tabOptions.Controls.Add(this.label6);
			this.tabOptions.Controls.Add(this.comboSizeUnit);
			this.tabOptions.Controls.Add(this.ckBoxSearchDir);
			this.tabOptions.Controls.Add(this.ckBoxMakeDir);
			this.tabOptions.Controls.Add(this.ckBoxEmpty);
			this.tabOptions.Controls.Add(this.ckBoxClearListB4Add);
			this.tabOptions.Controls.Add(this.btnDelExt);
			this.tabOptions.Controls.Add(this.ckListExtensions);
			this.tabOptions.Controls.Add(this.btnAddExt);
			this.tabOptions.Controls.Add(this.label4);
			this.tabOptions.Controls.Add(this.upDnMaxSize);
			this.tabOptions.Controls.Add(this.label5);
			this.tabOptions.Controls.Add(this.btnLoadAll);
			this.tabOptions.Controls.Add(this.btnAddList);
			this.tabOptions.Controls.Add(this.btnDeleteList);
			this.tabOptions.Controls.Add(this.ckBoxSaveOnExit);
			this.tabOptions.Location = new System.Drawing.Point(4, 22);
			this.tabOptions.Name = "tabOptions";
			this.tabOptions.Size = new System.Drawing.Size(304, 302);
			this.tabOptions.TabIndex = 1;
			this.tabOptions.Text = "Options";
			this.tabOptions.Click += new System.EventHandler(this.tabOptions_Click);
			// 
			// comboSpace
			// 
			this.comboSpace.BackColor = System.Drawing.Color.MidnightBlue;
			this.comboSpace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboSpace.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.comboSpace.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.comboSpace.Items.AddRange(new object[] {
															"Free Space",
															"Max Files",
															"Max Space"});
			this.comboSpace.Location = new System.Drawing.Point(160, 256);
			this.comboSpace.Name = "comboSpace";
			this.comboSpace.Size = new System.Drawing.Size(136, 24);
			this.comboSpace.TabIndex = 51;
			this.comboSpace.SelectionChangeCommitted += new System.EventHandler(this.comboSpace_SelectionChangeCommitted);
			// 
			// comboSizeUsageUnit
			// 
			this.comboSizeUsageUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboSizeUsageUnit.Items.AddRange(new object[] {
																	"KB",
																	"MB",
																	"GB",
																	"TB"});
			this.comboSizeUsageUnit.Location = new System.Drawing.Point(224, 280);
			this.comboSizeUsageUnit.Name = "comboSizeUsageUnit";
			this.comboSizeUsageUnit.Size = new System.Drawing.Size(56, 21);
			this.comboSizeUsageUnit.TabIndex = 50;
			this.comboSizeUsageUnit.SelectionChangeCommitted += new System.EventHandler(this.saveChecksInRegistry);
			// 
			// upDnFreeSpace
			// 
			this.upDnFreeSpace.Location = new System.Drawing.Point(160, 280);
			this.upDnFreeSpace.Maximum = new System.Decimal(new int[] {
																		  99999,
																		  0,
																		  0,
																		  0});
			this.upDnFreeSpace.Name = "upDnFreeSpace";
			this.upDnFreeSpace.Size = new System.Drawing.Size(56, 20);
			this.upDnFreeSpace.TabIndex = 49;
			this.upDnFreeSpace.ValueChanged += new System.EventHandler(this.saveChecksInRegistry);
			this.upDnFreeSpace.Leave += new System.EventHandler(this.saveChecksInRegistry);
			// 
			// label7
			// 
			this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label7.BackColor = System.Drawing.Color.MidnightBlue;
			this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label7.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.label7.Location = new System.Drawing.Point(8, 152);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(288, 24);
			this.label7.TabIndex = 47;
			this.label7.Text = "Action Settings";
			this.label7.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// btnSaveAll
			// 
			this.btnSaveAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSaveAll.Location = new System.Drawing.Point(160, 56);
			this.btnSaveAll.Name = "btnSaveAll";
			this.btnSaveAll.Size = new System.Drawing.Size(64, 24);
			this.btnSaveAll.TabIndex = 46;
			this.btnSaveAll.Text = "Save";
			this.btnSaveAll.Click += new System.EventHandler(this.btnSaveAll_Click);
			// 
			// comboCurrentList
			// 
			this.comboCurrentList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboCurrentList.Items.AddRange(new object[] {
																  "Default"});
			this.comboCurrentList.Location = new System.Drawing.Point(160, 32);
			this.comboCurrentList.Name = "comboCurrentList";
			this.comboCurrentList.Size = new System.Drawing.Size(136, 21);
			this.comboCurrentList.Sorted = true;
			this.comboCurrentList.TabIndex = 45;
			this.comboCurrentList.SelectionChangeCommitted += new System.EventHandler(this.comboCurrentList_SelectionChangeCommitted);
			// 
			// label6
			// 
			this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label6.BackColor = System.Drawing.Color.MidnightBlue;
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label6.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.label6.Location = new System.Drawing.Point(160, 8);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(136, 24);
			this.label6.TabIndex = 44;
			this.label6.Text = "Current List";
			this.label6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// comboSizeUnit
			// 
			this.comboSizeUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboSizeUnit.Items.AddRange(new object[] {
															   "KB",
															   "MB",
															   "GB",
															   "TB"});
			this.comboSizeUnit.Location = new System.Drawing.Point(72, 280);
			this.comboSizeUnit.Name = "comboSizeUnit";
			this.comboSizeUnit.Size = new System.Drawing.Size(56, 21);
			this.comboSizeUnit.TabIndex = 43;
			this.comboSizeUnit.SelectionChangeCommitted += new System.EventHandler(this.saveChecksInRegistry);
			// 
			// ckBoxSearchDir
			// 
			this.ckBoxSearchDir.BackColor = System.Drawing.SystemColors.Control;
			this.ckBoxSearchDir.Checked = true;
			this.ckBoxSearchDir.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckBoxSearchDir.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ckBoxSearchDir.Location = new System.Drawing.Point(8, 216);
			this.ckBoxSearchDir.Name = "ckBoxSearchDir";
			this.ckBoxSearchDir.Size = new System.Drawing.Size(120, 24);
			this.ckBoxSearchDir.TabIndex = 39;
			this.ckBoxSearchDir.Text = "Search Sub- Directories On Add";
			this.ckBoxSearchDir.CheckStateChanged += new System.EventHandler(this.saveChecksInRegistry);
			// 
			// ckBoxMakeDir
			// 
			this.ckBoxMakeDir.BackColor = System.Drawing.SystemColors.Control;
			this.ckBoxMakeDir.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ckBoxMakeDir.Location = new System.Drawing.Point(160, 176);
			this.ckBoxMakeDir.Name = "ckBoxMakeDir";
			this.ckBoxMakeDir.Size = new System.Drawing.Size(128, 40);
			this.ckBoxMakeDir.TabIndex = 32;
			this.ckBoxMakeDir.Text = "Make Directories On Copy";
			this.ckBoxMakeDir.Click += new System.EventHandler(this.saveChecksInRegistry);
			this.ckBoxMakeDir.CheckStateChanged += new System.EventHandler(this.saveChecksInRegistry);
			// 
			// ckBoxEmpty
			// 
			this.ckBoxEmpty.BackColor = System.Drawing.SystemColors.Control;
			this.ckBoxEmpty.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ckBoxEmpty.Location = new System.Drawing.Point(8, 176);
			this.ckBoxEmpty.Name = "ckBoxEmpty";
			this.ckBoxEmpty.Size = new System.Drawing.Size(128, 40);
			this.ckBoxEmpty.TabIndex = 31;
			this.ckBoxEmpty.Text = "Empty Destination Before Copy";
			this.ckBoxEmpty.CheckStateChanged += new System.EventHandler(this.saveChecksInRegistry);
			// 
			// ckBoxClearListB4Add
			// 
			this.ckBoxClearListB4Add.BackColor = System.Drawing.SystemColors.Control;
			this.ckBoxClearListB4Add.Checked = true;
			this.ckBoxClearListB4Add.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckBoxClearListB4Add.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ckBoxClearListB4Add.Location = new System.Drawing.Point(160, 216);
			this.ckBoxClearListB4Add.Name = "ckBoxClearListB4Add";
			this.ckBoxClearListB4Add.Size = new System.Drawing.Size(134, 16);
			this.ckBoxClearListB4Add.TabIndex = 30;
			this.ckBoxClearListB4Add.Text = "Clear List Before Add";
			this.ckBoxClearListB4Add.CheckStateChanged += new System.EventHandler(this.saveChecksInRegistry);
			// 
			// btnDelExt
			// 
			this.btnDelExt.BackColor = System.Drawing.SystemColors.Control;
			this.btnDelExt.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnDelExt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnDelExt.Location = new System.Drawing.Point(120, 48);
			this.btnDelExt.Name = "btnDelExt";
			this.btnDelExt.Size = new System.Drawing.Size(24, 16);
			this.btnDelExt.TabIndex = 38;
			this.btnDelExt.Text = "-";
			this.btnDelExt.Click += new System.EventHandler(this.btnDelExt_Click);
			// 
			// ckListExtensions
			// 
			this.ckListExtensions.CheckOnClick = true;
			this.ckListExtensions.Items.AddRange(new object[] {
																  "avi",
																  "mp3",
																  "mpg",
																  "wma"});
			this.ckListExtensions.Location = new System.Drawing.Point(8, 32);
			this.ckListExtensions.Name = "ckListExtensions";
			this.ckListExtensions.Size = new System.Drawing.Size(112, 109);
			this.ckListExtensions.Sorted = true;
			this.ckListExtensions.TabIndex = 37;
			this.ckListExtensions.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ckListExtensions_ItemCheck);
			// 
			// btnAddExt
			// 
			this.btnAddExt.BackColor = System.Drawing.SystemColors.Control;
			this.btnAddExt.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAddExt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnAddExt.Location = new System.Drawing.Point(120, 32);
			this.btnAddExt.Name = "btnAddExt";
			this.btnAddExt.Size = new System.Drawing.Size(24, 16);
			this.btnAddExt.TabIndex = 35;
			this.btnAddExt.Text = "+";
			this.btnAddExt.Click += new System.EventHandler(this.btnAddExt_Click);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.MidnightBlue;
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.label4.Location = new System.Drawing.Point(8, 8);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(136, 24);
			this.label4.TabIndex = 36;
			this.label4.Text = "Extensions";
			this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// upDnMaxSize
			// 
			this.upDnMaxSize.Location = new System.Drawing.Point(8, 280);
			this.upDnMaxSize.Maximum = new System.Decimal(new int[] {
																		1023,
																		0,
																		0,
																		0});
			this.upDnMaxSize.Name = "upDnMaxSize";
			this.upDnMaxSize.Size = new System.Drawing.Size(56, 20);
			this.upDnMaxSize.TabIndex = 42;
			this.upDnMaxSize.Value = new System.Decimal(new int[] {
																	  24,
																	  0,
																	  0,
																	  0});
			this.upDnMaxSize.ValueChanged += new System.EventHandler(this.saveChecksInRegistry);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.MidnightBlue;
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.label5.Location = new System.Drawing.Point(8, 256);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(136, 24);
			this.label5.TabIndex = 41;
			this.label5.Text = "Max File Size";
			this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// btnLoadAll
			// 
			this.btnLoadAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnLoadAll.Location = new System.Drawing.Point(232, 56);
			this.btnLoadAll.Name = "btnLoadAll";
			this.btnLoadAll.Size = new System.Drawing.Size(64, 24);
			this.btnLoadAll.TabIndex = 46;
			this.btnLoadAll.Text = "Load";
			this.btnLoadAll.Click += new System.EventHandler(this.btnLoadAll_Click);
			// 
			// btnAddList
			// 
			this.btnAddList.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAddList.Location = new System.Drawing.Point(160, 88);
			this.btnAddList.Name = "btnAddList";
			this.btnAddList.Size = new System.Drawing.Size(136, 24);
			this.btnAddList.TabIndex = 46;
			this.btnAddList.Text = "Add List";
			this.btnAddList.Click += new System.EventHandler(this.btnAddList_Click);
			// 
			// btnDeleteList
			// 
			this.btnDeleteList.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnDeleteList.Location = new System.Drawing.Point(160, 120);
			this.btnDeleteList.Name = "btnDeleteList";
			this.btnDeleteList.Size = new System.Drawing.Size(136, 24);
			this.btnDeleteList.TabIndex = 46;
			this.btnDeleteList.Text = "Delete List";
			this.btnDeleteList.Click += new System.EventHandler(this.btnDeleteList_Click);
			// 
			// ckBoxSaveOnExit
			// 
			this.ckBoxSaveOnExit.BackColor = System.Drawing.SystemColors.Control;
			this.ckBoxSaveOnExit.Checked = true;
			this.ckBoxSaveOnExit.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckBoxSaveOnExit.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ckBoxSaveOnExit.Location = new System.Drawing.Point(160, 240);
			this.ckBoxSaveOnExit.Name = "ckBoxSaveOnExit";
			this.ckBoxSaveOnExit.Size = new System.Drawing.Size(112, 16);
			this.ckBoxSaveOnExit.TabIndex = 30;
			this.ckBoxSaveOnExit.Text = "Save All On Exit";
			this.ckBoxSaveOnExit.CheckStateChanged += new System.EventHandler(this.saveChecksInRegistry);
			// 
			// tabStatus
			// 
			this.tabStatus.Controls.Add(this.lblFilesCopied);
			this.tabStatus.Controls.Add(this.lblDiskSpace);
			this.tabStatus.Controls.Add(this.tvStatus);
			this.tabStatus.Controls.Add(this.btnClearStatus);
			this.tabStatus.Location = new System.Drawing.Point(4, 22);
			this.tabStatus.Name = "tabStatus";
			this.tabStatus.Size = new System.Drawing.Size(304, 302);
			this.tabStatus.TabIndex = 2;
			this.tabStatus.Text = "Status";
			// 
			// lblFilesCopied
			// 
			this.lblFilesCopied.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblFilesCopied.Location = new System.Drawing.Point(8, 272);
			this.lblFilesCopied.Name = "lblFilesCopied";
			this.lblFilesCopied.Size = new System.Drawing.Size(184, 16);
			this.lblFilesCopied.TabIndex = 47;
			this.lblFilesCopied.Text = "0 Files Copied";
			this.lblFilesCopied.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblDiskSpace
			// 
			this.lblDiskSpace.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblDiskSpace.Location = new System.Drawing.Point(8, 288);
			this.lblDiskSpace.Name = "lblDiskSpace";
			this.lblDiskSpace.Size = new System.Drawing.Size(208, 16);
			this.lblDiskSpace.TabIndex = 46;
			this.lblDiskSpace.Text = "Disk Free: 0 MB  Used: 0 MB";
			// 
			// tvStatus
			// 
			this.tvStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tvStatus.ImageIndex = -1;
			this.tvStatus.Location = new System.Drawing.Point(0, 0);
			this.tvStatus.Name = "tvStatus";
			this.tvStatus.SelectedImageIndex = -1;
			this.tvStatus.Size = new System.Drawing.Size(304, 264);
			this.tvStatus.TabIndex = 0;
			// 
			// btnClearStatus
			// 
			this.btnClearStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClearStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnClearStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnClearStatus.Location = new System.Drawing.Point(224, 272);
			this.btnClearStatus.Name = "btnClearStatus";
			this.btnClearStatus.Size = new System.Drawing.Size(72, 24);
			this.btnClearStatus.TabIndex = 45;
			this.btnClearStatus.Text = "Clear Status";
			this.btnClearStatus.Click += new System.EventHandler(this.btnClearStatus_Click);
			// 
			// btnCopyFiles
			// 
			this.btnCopyFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.btnCopyFiles.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCopyFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnCopyFiles.Location = new System.Drawing.Point(8, 360);
			this.btnCopyFiles.Name = "btnCopyFiles";
			this.btnCopyFiles.Size = new System.Drawing.Size(104, 23);
			this.btnCopyFiles.TabIndex = 14;
			this.btnCopyFiles.Text = "Copy Files";
			this.btnCopyFiles.Click += new System.EventHandler(this.btnCopyFiles_Click);
			// 
			// tabPage1
			// 
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(288, 166);
			this.tabPage1.TabIndex = 3;
			this.tabPage1.Text = "Files";
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.MidnightBlue;
			this.label3.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label3.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.label3.Location = new System.Drawing.Point(0, 390);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(312, 16);
			this.label3.TabIndex = 10;
			this.label3.Text = "CalnoDor";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.label3.Click += new System.EventHandler(this.label3_Click);
			// 
			// button5
			// 
			this.button5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button5.BackColor = System.Drawing.SystemColors.Control;
			this.button5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button5.Location = new System.Drawing.Point(240, 360);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(64, 23);
			this.button5.TabIndex = 9;
			this.button5.Text = "Exit";
			this.button5.Click += new System.EventHandler(this.button5_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Enabled = false;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnCancel.Location = new System.Drawing.Point(160, 360);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(64, 23);
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnHelp
			// 
			this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnHelp.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnHelp.Location = new System.Drawing.Point(120, 360);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(24, 24);
			this.btnHelp.TabIndex = 45;
			this.btnHelp.Text = "?";
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(312, 406);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.btnCopyFiles);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.button5);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.label3);
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(320, 440);
			this.Name = "Form1";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "ShuffleMan";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.Closed += new System.EventHandler(this.Form1_Closed);
			this.tabControl1.ResumeLayout(false);
			this.tabAbout.ResumeLayout(false);
			this.tabDirectories.ResumeLayout(false);
			this.tabFiles.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.tabOptions.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.upDnFreeSpace)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.upDnMaxSize)).EndInit();
			this.tabStatus.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region MAIN and CONSTRUCTOR
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.EnableVisualStyles();
			Application.DoEvents();

			Application.Run(new Form1());
			
		}
		#endregion

		#region *** Events and Methods ***

		#region Button events - Clicks

		#region btnAddFiles
		/// <summary>
		/// This is the button to get your files out of the windows registry
		/// Called from the button Add Files
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnAddFiles_Click(object sender, System.EventArgs e)
		{
			// addFiles sets songsUsed to null when it rebuilds the lists, so it is recreated here
			// at the new size.
			addFiles();
			if(null == songsUsed)
			{
				songsUsed = new bool[maxFiles+1];
			}
		}

		/// <summary>
		/// This is the method to get your files out of the windows registry
		/// </summary>
		private void addFiles()
		{
			tmpStr = "";
			TreeNode tn = null;
			TreeNode tn2 = null;
			bool[] tmpBool = null;

			// Scanning needs at least one source folder and a non-blank destination. Otherwise
			// only the message branch at the end runs.
			if(0<ckListSourceDir.Items.Count && null != txtBoxDestDir.Text && "" != txtBoxDestDir.Text.Trim())
			{
				// The lists are rebuilt from scratch when "Clear List Before Add" is checked or
				// the tree is empty. Otherwise new folder nodes and songs are appended after the
				// existing ones.
				if(ckBoxClearListB4Add.Checked || 0 == tvSongList.Nodes.Count)
				{
					numNodes = maxFiles = dirCount = 0;

					songsUsed = null;

					tvSongList.Nodes.Clear();
					// The AfterCheck handlers recognise this node by its text and toggle the whole
					// tree.
					tvSongList.Nodes.Add("Toggle All");

					tvStraightList.Nodes.Clear();
					tvStraightList.Nodes.Add("Toggle All");

					shuffleSongs = new ArrayList();
					alwaysSongs = new ArrayList();
				}

				Cursor.Current = Cursors.WaitCursor;

				for(int i=0; i<ckListSourceDir.Items.Count; i++)
				{
					// Rebuilds the semicolon-joined folder list saved as "source" below; for
					// example "C:\a" and "D:\b" give "C:\a;D:\b".
					tmpStr += (0<i?";":"")+ckListSourceDir.Items[i];
					// The top node's text is the full folder path, so a file node's FullPath
					// equals the file's disk path. The BinarySearch lookups in the check handlers
					// rely on this.
					tn = tvSongList.Nodes.Add(ckListSourceDir.Items[i].ToString());
					tn.Checked = true;

					tn2 = tvStraightList.Nodes.Add(ckListSourceDir.Items[i].ToString());
					tn2.Checked = true;

					string dirState = (string)ckListSourceDir.Items[i];

					bool temp = checkingBoxes;
					// Suppresses the tree AfterCheck handlers while checks are restored from the
					// registry.
					checkingBoxes = true;

					try
					{
						// The stored source-folder flag, not the live check box, decides. "False"
						// removes the two nodes just added and skips the scan for that folder.
						dirState = (string)SourceKey.GetValue((string)ckListSourceDir.Items[i]);
					
						if("False" == dirState)
						{
							tvSongList.Nodes.RemoveAt(tvSongList.Nodes.Count-1);
							tvStraightList.Nodes.RemoveAt(tvStraightList.Nodes.Count-1);
						}
						else
						{
							try
							{
								// Check states are keyed by node text, which is the full path for
								// a top folder and the plain name below it.
								dirState = (string)filesKey.GetValue((string)ckListSourceDir.Items[i]);
								if(null != dirState)
								{
									tn.Checked = ("True" == dirState);
								}
								else tn.Checked = true;
							}
							catch{tn.Checked = true;}

							try
							{
								dirState = (string)straightKey.GetValue((string)ckListSourceDir.Items[i]);
								if(null != dirState)
								{
									tn2.Checked = ("True" == dirState);
								}
								else tn2.Checked = true;
							}
							catch{tn2.Checked = true;}

							// Each folder is scanned once per tree. The true flag makes the first
							// scan count into maxFiles and fill shuffleSongs; the second fills
							// alwaysSongs.
							ListContentsOfFolder(tn, ckListSourceDir.Items[i].ToString(), filesKey, true);
							ListContentsOfFolder(tn2, ckListSourceDir.Items[i].ToString(), straightKey, false);
						}
					}
					catch
					{
					}

					checkingBoxes = temp;
				}

				// The check handlers find songs with BinarySearch, which needs SongComp's order.
				shuffleSongs.Sort(SongComp);
				alwaysSongs.Sort(SongComp);
				
				// Only non-null when the lists were appended rather than rebuilt. The old flags
				// are carried into an array sized for the larger maxFiles; for example, length 11
				// with maxFiles now 25 gives length 26 with the first 11 flags kept.
				if(null != songsUsed)
				{
					tmpBool = new bool[songsUsed.Length];
					for(int i=0; i<tmpBool.Length; i++)
					{
						tmpBool[i] = songsUsed[i];
					}
					songsUsed = new bool[maxFiles+1];
					for(int i=0; i<tmpBool.Length; i++)
					{
						songsUsed[i] = tmpBool[i];
					}
				}
			}

			if(null != txtBoxDestDir.Text && "" != txtBoxDestDir.Text.Trim())
			{
				Cursor.Current = Cursors.Default;
				// Counts the tree's nodes whose names contain a listed extension.
				numNodes = countNodes(tvSongList.Nodes);
				// Runs even with no folders listed, and then saves an empty "source".
				SourceKey.SetValue("source", tmpStr);
				saveChecksInRegistry();
				DestKey.SetValue("dest", txtBoxDestDir.Text.Trim());
			}
			else
			{
				// The message is suppressed during loading, so starting up without a destination
				// stays quiet.
				if(!checkingBoxes)
					MessageBox.Show("Please set your destination directory first");
			}
		}

		/// <summary>
		/// For each listed extension, adds the matching files in root as children of tn, restores
		/// each check from theKey by file name and appends a songInfo to the list chosen by
		/// countMaxFiles. Files are added in extension order; sorting happens later in addFiles.
		/// With "Search Sub-Directories" checked, it recurses into every subfolder.
		/// </summary>
		protected void ListContentsOfFolder(TreeNode tn, string root, RegistryKey theKey, bool countMaxFiles)
		{
			DirectoryInfo di = new DirectoryInfo(root);

			for(int j=0; j<ckListExtensions.Items.Count; j++)
			{
				// Lists files in root only; recursion below covers subfolders.
				foreach(FileInfo fi in di.GetFiles("*."+ckListExtensions.Items[j]))
				{
					TreeNode tmpNode = new TreeNode(fi.Name);
					int iTmpNode = tn.Nodes.Add(tmpNode);
					
					try
					{
						// A missing value makes ToString throw, and the catch checks the node. So
						// only an explicit non-"True" value unchecks a file.
						tn.Nodes[iTmpNode].Checked = theKey.GetValue(fi.Name).ToString() == "True";
						// Propagates a checked file upward, so every ancestor folder becomes
						// checked too.
						checkParents(tn.Nodes[iTmpNode], (countMaxFiles?shuffleSongs:alwaysSongs));
					}
					catch(Exception)
					{
						tn.Nodes[iTmpNode].Checked = true;
					}
					
					if(countMaxFiles)
					{
						// The pre-increment counts this file, and subtracting dirCount leaves
						// files only. After 2 subfolders and 5 files, maxFiles is 7 and dirCount
						// 2, giving "Found 5 Files in 2 Directories".
						lblFilesFound.Text = "Found "+(++maxFiles-dirCount)+" Files in "+dirCount+" Directories";
						lblFilesFound.Refresh();
						SongInfo = new songInfo();
						// Built as root plus a backslash plus the name, the same form as the
						// node's FullPath, so lookups by FullPath find it.
						SongInfo.fullName = root + "\\" + fi.Name;
						SongInfo.selected = tn.Nodes[iTmpNode].Checked;
						SongInfo.used = false;
						shuffleSongs.Add(SongInfo);
					}
					else
					{
						SongInfo = new songInfo();
						SongInfo.fullName = root + "\\" + fi.Name;
						SongInfo.selected = tn.Nodes[iTmpNode].Checked;
						SongInfo.used = false;
						alwaysSongs.Add(SongInfo);
					}
				}
			}
			
			if(ckBoxSearchDir.Checked)
			{
				foreach(DirectoryInfo tmpDI in di.GetDirectories())
				{
					if(countMaxFiles)
					{
						// A folder raises both maxFiles and dirCount, so the file count shown does
						// not change.
						lblFilesFound.Text = "Found "+(++maxFiles - ++dirCount)+" Files in "+dirCount+" Directories";
						lblFilesFound.Refresh();
					}

					TreeNode tmpNode2 = new TreeNode(tmpDI.Name);
					// Checked by default. A stored value for the folder's name overrides it, and a
					// missing value leaves it checked.
					tmpNode2.Checked = true;
					int iTmpNode2 = tn.Nodes.Add(tmpNode2);

					try
					{
						tn.Nodes[iTmpNode2].Checked = theKey.GetValue(tmpDI.Name).ToString() == "True";
					}
					catch
					{
					}

					// Repainting is paused around each recursive call so that large scans do not
					// redraw the trees for every node.
					tvSongList.BeginUpdate();
					tvStraightList.BeginUpdate();
					ListContentsOfFolder(tmpNode2, root + "\\" + tmpDI.Name, theKey, countMaxFiles);
					tvStraightList.EndUpdate();
					tvSongList.EndUpdate();
				}
			}
		}

		/// <summary>
		/// Event entry point for the option controls wired in the designer. It does nothing while
		/// the code itself is setting values.
		/// </summary>
		private void saveChecksInRegistry(object sender, System.EventArgs e)
		{
			if(checkingBoxes)
				return;
			saveChecksInRegistry();
		}
		/// <summary>
		/// Writes each option as a string into the list's key. The limit number is stored under a
		/// name chosen by the limit type, so each type keeps its own number; for example, "Max
		/// Files" set to 50 writes "max copy" = "50".
		/// </summary>
		private void saveChecksInRegistry()
		{
			if(checkingBoxes)
				return;

			string tmpStr;

			DestKey.SetValue("max size", upDnMaxSize.Value.ToString());
			DestKey.SetValue("size unit", comboSizeUnit.SelectedIndex.ToString());
			DestKey.SetValue("usage unit", comboSizeUsageUnit.SelectedIndex.ToString());
			DestKey.SetValue("search dirs", ckBoxSearchDir.Checked.ToString());
			DestKey.SetValue("clear list", ckBoxClearListB4Add.Checked.ToString());
			DestKey.SetValue("make dirs", ckBoxMakeDir.Checked.ToString());
			DestKey.SetValue("empty dest", ckBoxEmpty.Checked.ToString());
			DestKey.SetValue("save all", ckBoxSaveOnExit.Checked.ToString());

			tmpStr = comboSpace.SelectedItem.ToString();
			switch(tmpStr)
			{
				case "Free Space":
					tmpStr = "free space";
					break;
				case "Max Files":
					tmpStr = "max copy";
					break;
				case "Max Space":
					tmpStr = "max space";
					break;
			}

			SourceKey.SetValue(tmpStr, upDnFreeSpace.Value.ToString());
		}

		/// <summary>
		/// Stores the check state of each source folder, then walks both trees four levels deep
		/// (top folder and three levels below) and writes each node's check under its own text.
		/// Because values are keyed by node text, files with the same name in different folders
		/// share one value, and the last one written wins.
		/// </summary>
		private void saveSongListInRegistry()
		{
			bool temp = checkingBoxes;
			checkingBoxes = true;

			for(int i=0; i<ckListSourceDir.Items.Count; i++)
			{
				bool tmp = ckListSourceDir.GetItemChecked(i);

				try
				{
					SourceKey.SetValue(ckListSourceDir.Items[i].ToString(), (tmp?"True":"False"));
				}
				catch{}
			}

			// The "Toggle All" node is written too, as its own value.
			for(int i=0; i<tvSongList.Nodes.Count; i++)
			{
				try
				{
					filesKey.SetValue(tvSongList.Nodes[i].Text, (tvSongList.Nodes[i].Checked).ToString());
	

					TreeNodeCollection tnc = tvSongList.Nodes[i].Nodes;
					for(int j=0; null != tnc && j<tnc.Count; j++)
					{
						filesKey.SetValue(tnc[j].Text, (tnc[j].Checked).ToString());
						try
						{
							TreeNodeCollection tnc2 = tnc[j].Nodes;
							for(int k=0; null != tnc2 && k<tnc2.Count; k++)
							{
								filesKey.SetValue(tnc2[k].Text, (tnc2[k].Checked).ToString());

								try
								{
									TreeNodeCollection tnc3 = tnc2[k].Nodes;
									for(int m=0; null != tnc3 && m<tnc3.Count; m++)
									{
										filesKey.SetValue(tnc3[m].Text, (tnc3[m].Checked).ToString());
									}
								}
								catch
								{
								}
							}
						}
						catch
						{
						}
					}
				}
				catch
				{
				}
			}

			for(int i=0; i<tvStraightList.Nodes.Count; i++)
			{
				try
				{
					straightKey.SetValue(tvStraightList.Nodes[i].Text, (tvStraightList.Nodes[i].Checked).ToString());
	

					TreeNodeCollection tnc = tvStraightList.Nodes[i].Nodes;
					for(int j=0; null != tnc && j<tnc.Count; j++)
					{
						straightKey.SetValue(tnc[j].Text, (tnc[j].Checked).ToString());
						try
						{
							TreeNodeCollection tnc2 = tnc[j].Nodes;
							for(int k=0; null != tnc2 && k<tnc2.Count; k++)
							{
								straightKey.SetValue(tnc2[k].Text, (tnc2[k].Checked).ToString());

								try
								{
									TreeNodeCollection tnc3 = tnc2[k].Nodes;
									for(int m=0; null != tnc3 && m<tnc3.Count; m++)
									{
										straightKey.SetValue(tnc3[m].Text, (tnc3[m].Checked).ToString());
									}
								}
								catch
								{
								}
							}
						}
						catch
						{
						}
					}
				}
				catch
				{
				}
			}

			checkingBoxes = temp;
		}
		#endregion btnAddFiles

		#region btnClearList
		/// <summary>
		/// Clear the list of files
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnClearList_Click(object sender, System.EventArgs e)
		{
			// Empties both trees and song lists and resets the counters. Because the tree is then
			// empty, the next addFiles rebuilds from scratch.
			tvSongList.Nodes.Clear();
			tvStraightList.Nodes.Clear();
			lblFilesFound.Text = "Found 0 Files in 0 Directories";
			lblFilesFound.Refresh();
			dirCount = fileCount = filesCopied = numNodes = maxFiles = 0;
			shuffleSongs = new ArrayList();
			alwaysSongs = new ArrayList();
		}
		#endregion btnClearList

		#region btnCopyFiles
		/// <summary>
		/// This is the method to copy your files to your destination directory
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>

		private void btnCopyFiles_Click(object sender, System.EventArgs e)
		{
			// Set when the always pass throws, for a file limit, retry limit, cancel or other
			// error; the shuffle pass is then skipped.
			bool stillRunning = false;
		
			// DoEvents keeps the window responsive during the run, so the controls that change
			// lists or settings are disabled until it ends.
			btnCancel.Enabled = true;
			btnCopyFiles.Enabled = false;

			comboCurrentList.Enabled = false;
			btnSaveAll.Enabled = false;
			btnLoadAll.Enabled = false;
			btnAddList.Enabled = false;
			btnDeleteList.Enabled = false;
			btnClearList.Enabled = false;
			btnAddFiles.Enabled = false;

			// Cleared for the new run; Cancel later raises it to 11.
			retryCount = 0;
			filesCopied = copyCount = 0;

			destFile = "";
			// songsUsed must already exist, created by loadAll or Add Files. Clearing it makes
			// every file eligible again.
			for(int i=0; i<songsUsed.Length; i++)
			{
				songsUsed[i] = false;
			}
		
			lblFilesCopied.Text = "0 Files Copied";
			lblFilesCopied.Refresh();

			// Deletes the destination's top-level files, then each subfolder recursively, ignoring
			// single failures. If the folder cannot be listed, the controls are restored and the
			// run stops.
			if(ckBoxEmpty.Checked)
			{
				string delDir = txtBoxDestDir.Text;
				string [] filesFound = null;

				try
				{
					filesFound = Directory.GetFiles(delDir, "*.*");
				}
				catch
				{
					updateStatus("Destination directory not found");
					updateStatus("Copy Complete");
					btnCopyFiles.Enabled = true;
					btnCancel.Enabled = false;
					comboCurrentList.Enabled = btnSaveAll.Enabled = btnLoadAll.Enabled = btnAddList.Enabled = true;
					btnDeleteList.Enabled = btnClearList.Enabled = btnAddFiles.Enabled = true;
					return;
				}

				updateStatus("Emptying destination directory");

				foreach (string f in filesFound)
				{
					try
					{
						File.Delete(f);
					}
					catch{}
				}

				DirectoryInfo theDirs = new DirectoryInfo(delDir);
				
				try
				{
					foreach(DirectoryInfo  di in theDirs.GetDirectories())
					{
						try
						{
							Directory.Delete(delDir+"\\"+di.Name, true);
						}
						catch{}
					}
				}
				catch{}

				updateDiskSpace();
			}

		if(ckBoxAlways.Checked)
		{
			updateStatus("Performing Always Copy");
			// The pass's status lines nest under the header line just added.
			myTVnodes = tvStatus.Nodes[tvStatus.Nodes.Count-1].Nodes;
			// Counts selected always-copy files against the Max Files limit.
			songCount = 0;
			try
			{
				doAlwaysCopy(tvStraightList.Nodes);
			}
			catch(Exception e2)
			{
				updateStatus(e2.Message);
				stillRunning = true;
			}
		}

		myTVnodes = tvStatus.Nodes;

		// Runs the shuffle pass only if it is enabled and the always pass finished without
		// throwing.
		if (ckBoxShuffle.Checked && !stillRunning)
			{
				updateStatus("Performing Shuffle Copy");
				
				myTVnodes = tvStatus.Nodes[tvStatus.Nodes.Count-1].Nodes;

				try
				{
					doShuffleCopy();
				}
				catch(Exception e2)
				{
					updateStatus(e2.Message);
				}
			}

			// Later messages go to the root of tvStatus again.
			myTVnodes = tvStatus.Nodes;
			btnCopyFiles.Enabled = true;
			btnCancel.Enabled = false;

			btnCopyFiles.Enabled = true;

			comboCurrentList.Enabled = true;
			btnSaveAll.Enabled = true;
			btnLoadAll.Enabled = true;
			btnAddList.Enabled = true;
			btnDeleteList.Enabled = true;
			btnClearList.Enabled = true;
			btnAddFiles.Enabled = true;

			updateStatus("Copy Complete");
			updateDiskSpace();
		}
		private void doShuffleCopy()
		{
			// The clock ticks are truncated to an int seed; unchecked keeps the cast from throwing
			// when ticks exceed the int range.
			Random rnd = new Random(unchecked((int)DateTime.Now.Ticks));
			
			int rndNum;
			try
			{
				// Runs until copyCount reaches the file count or copyFile throws (limit, retry or
				// cancel). Indices already used are drawn again and skipped, and DoEvents on each
				// draw keeps Cancel responsive. The count is tested before each draw, so a run whose
				// always-copy pass used every file, or one with no files, ends at once.
				while(maxFiles-dirCount > copyCount)
				{
					// get the next random number
					//
					rndNum = rnd.Next(maxFiles-dirCount);
					Application.DoEvents();

					// if the song has not been copied
					//
					if(!songsUsed[rndNum])
					{
						// "Next:" lines are temporary; removeStatusLastLine or copyFile's
						// replacing calls remove them.
						updateStatus("Next: "+rndNum);
						// Marked before copying, so a file that fails or is skipped is never drawn
						// again in this run.
						songsUsed[rndNum] = true;
						try
						{
							fileCount = 0;

							// Try to copy the song
							//
							copyFile(shuffleSongs, rndNum, false);
							removeStatusLastLine();
							// Also counts unselected and oversized files, because copyFile returns
							// normally for those. This keeps the loop moving toward its end.
							copyCount++;
						}
						catch(Exception e2)
						{
							removeStatusLastLine();
							// The catch below ends the pass and shows this message.
							throw new Exception(e2.Message);
						}
						
					}
				}
				updateStatus("Attempted all files");
			}
			catch(Exception e2)
			{
				updateStatus(e2.Message);
			}
		}

		/// <summary>
		/// Walks alwaysSongs in sorted order and copies each selected file. Limit example: with
		/// maxFileCopy 3, the fourth selected file makes songCount 4, which exceeds 3, so the pass
		/// throws "Max File Limit Reached".
		/// </summary>
		private void doAlwaysCopy(TreeNodeCollection tnc)
		{
			for(int i=0; i<alwaysSongs.Count; i++)
			{
				if(((songInfo)alwaysSongs[i]).selected)
				{
					if(maxFileCopy < ++songCount && 0 < maxFileCopy)
					{
						// 11 also exceeds the retry limit, so any later copyFile in this run
						// throws "Retry Count Exceeded".
						retryCount = 11;
						throw new Exception("Max File Limit Reached");
					}

					// Both lists hold the same files in the same order, so this marks the file's
					// own slot in the array the shuffle draws from as already used.
					songsUsed[i] = true;
					try
					{
						fileCount = 0;

						updateStatus("Next: "+i);
						// Try to copy the song
						//
						copyFile(alwaysSongs, i, false);
						removeStatusLastLine();
						// Stops once copyCount reaches maxFiles, which counts folders as well as
						// files.
						if(maxFiles == ++copyCount)
						{
							break;
						}
					}
					catch(Exception e2)
					{
						removeStatusLastLine();
						// Passed to btnCopyFiles_Click, which shows the message and skips the
						// shuffle pass.
						throw new Exception(e2.Message);
					}
				}
			}
		}
		/// <summary>
		/// Remove the next message
		/// </summary>
		public void removeStatusLastLine()
		{
			// Removes the last line only when it is a "Next:" placeholder, so result and error
			// lines stay visible.
			if(0 < myTVnodes.Count && -1 < myTVnodes[myTVnodes.Count-1].Text.IndexOf("Next: "))
			{
				myTVnodes.RemoveAt(myTVnodes.Count-1);
			}
		}
		/// <summary>
		/// Get the max file size the user expects to be copied
		/// Convert to bytes
		/// </summary>
		/// <returns></returns>
		private float getMaxFileSize()
		{
			// Figure out the max file size in bytes
			//
			float maxSize = (int)upDnMaxSize.Value;
			// The arithmetic is done in decimal before the cast, so the largest value (1023 TB)
			// does not overflow. Example: 24 MB gives 24 * 1048576 = 25165824 bytes.
			switch(comboSizeUnit.SelectedItem.ToString())
			{
				case "KB":
					maxSize = (float)(upDnMaxSize.Value * 1024);
					break;
				case "MB":
					maxSize = (float)(upDnMaxSize.Value * 1024 * 1024);
					break;
				case "GB":
					maxSize = (float)(upDnMaxSize.Value * 1024 * 1024 * 1024);
					break;
				case "TB":
					maxSize = (float)(upDnMaxSize.Value * 1024 * 1024 * 1024 * 1024);
					break;
			}
			
			return maxSize;
		}
		/// <summary>
		/// Make the destination directory if so inclined
		/// </summary>
		/// <param name="fileName"></param>
		/// <throws>
		/// If the program did not have access to create the
		/// directories.  This should rarely happen, unless
		/// the user; for instance, is trying to write to a
		/// USB drive that is write protected.
		/// </throws>
		private void makeDest(string fileName)
		{
			// Keeps the file's folder structure below its source root. Example: source "C:\Music",
			// file "C:\Music\Rock\a.mp3" gives "\Rock\a.mp3", which splits into "", "Rock",
			// "a.mp3". The loop creates dest\Rock, and destFile becomes dest\Rock\a.mp3.
			if(ckBoxMakeDir.Checked)
			{
				for(int i=0; i<ckListSourceDir.Items.Count; i++)
				{
					// Matches the source path anywhere in the name. If several sources match, the
					// last one in the list wins.
					if(-1 != fileName.IndexOf(((string)ckListSourceDir.Items[i])))
					{
						destFile = fileName.Substring(((string)ckListSourceDir.Items[i]).Length);
					}
				}

				string[] dirs = destFile.Split(pathSep);
				makePath = txtBoxDestDir.Text;

				try
				{
					Directory.CreateDirectory(makePath);
				}
				catch{}

				try
				{
					// Starting at 1 skips the empty part before the leading backslash, and
					// stopping before the last part skips the file name.
					for(int i=1; i<dirs.Length-1; i++)
					{
						makePath += "\\"+dirs[i];

						if(!Directory.Exists(makePath))
						{
							Directory.CreateDirectory(makePath);
						}
					}
				}
				catch(Exception e)
				{
					throw e;
				}
				
				destFile = makePath+"\\"+dirs[dirs.Length-1];
			}
			else
			{
				// Without folders, only the file name is kept. Files with the same name from
				// different folders land on the same path, and CopyTo overwrites.
				destFile = txtBoxDestDir.Text+"\\"+fileName.Substring(fileName.LastIndexOf("\\")+1);
			}
		}
		/// <summary>
		/// Copy the file to the user's selected directory
		/// </summary>
		/// <param name="songArray"></param>
		/// <param name="fileNum"></param>
		/// <throws>
		/// Anything that might occur copying
		/// </throws>
		private void copyFile(ArrayList songArray, int fileNum, bool alwaysCopy)
		{
			// Steps for one file: fetch it, check the retry limit, skip it if unselected or too
			// large, build its destination, check disk limits including its size, copy it on a
			// worker thread while polling for Cancel, report the result, then check the limits
			// again.
			songInfo tmpSong = null;

			try
			{
				// An index past the list's end throws. It is reported here and rethrown to the
				// pass.
				tmpSong = (songInfo)songArray[fileNum];
			}
			catch(Exception e2)
			{
				updateStatus(e2.Message);
				throw new Exception(e2.Message);
			}

			// Get the file name
			//
			string fileName = tmpSong.fullName;
			string fileOnly = fileName.Substring(fileName.LastIndexOf("\\")+1);

			// After more than 9 failures without a success, or after a cancel (11), every call
			// throws. The message contains "Exceeded", so the pass ends.
			if(9 < retryCount)
			{
				throw new Exception("Retry Count Exceeded");
			}

			try
			{
				if(!tmpSong.selected)
				{
					// Replaces the "Next:" line with a skip note. Returning normally lets the
					// caller count the file as handled.
					updateStatus("Next: Not Selected", true);
					return;
				}

				// Cleared first, so a source that can't be read deletes nothing of the file before it.
				destFile = makePath = "";
				// Reading Length throws if the source is gone; the outer catch then runs cleanup
				// and the retry check.
				fi = new FileInfo(fileName);
				long fileSize = fi.Length;

				float maxSize = getMaxFileSize();

				if(maxSize < fileSize)
				{
					updateStatus("Next: File Size Limit Exceeded", true);
					return;
				}
											
				makeDest(fileName);	// throws

				updateStatus("Trying: "+fileOnly, true);
				base.Update();
				// A doCopy failure raises retryCount through deleteDestFile, so this snapshot
				// tells success from failure afterwards.
				oldRetryCount = retryCount;
				updateDiskSpace();

				try
				{
					// Checks with this file's size included. A thrown limit is shown with the file
					// name, counts as one failure, and skips the file; only "Max Limit Reached" is
					// passed up.
					if(!checkMaxLimits((ulong)fileSize))
					{
						removeStatusLastLine();
					}
				}
				catch(Exception e2)
				{
					updateStatus(e2.Message+": "+fileOnly, true);
					if("Max Limit Reached" == e2.Message)
					{
						throw new Exception(e2.Message);
					}
					retryCount++;
					return;
				}

				updateStatus("Copying: "+fileOnly, true);
				base.Update();

				Thread copyThread = null;

				try
				{
					exceptionMsg = null;
					// Copying on a separate thread lets this thread pump messages, so Cancel can
					// be clicked. exceptionMsg is cleared so that any message belongs to this
					// copy.
					copyThread = new Thread(new ThreadStart(doCopy));
					copyThread.Start();
				}
				catch(Exception e2)
				{
					updateStatus(e2.Message);
					throw new Exception(e2.Message);
				}

				try
				{
					// Join(250) waits a quarter second at a time, and between waits the UI is
					// updated and the cancel value checked.
					while(!copyThread.Join(250))
					{
						Application.DoEvents();
						base.Update();
						// Cancel sets 11. The copy thread is aborted and joined, and the partial
						// file is deleted. "Cancelled" then reaches the outer catch, whose retry
						// check rethrows it, ending the pass.
						if(11 == retryCount)
						{
							updateStatus("Cancelling: "+fileOnly, true);
							if(null != exceptionMsg)
								updateStatus(exceptionMsg, true);
							base.Update();
							copyThread.Abort();
							copyThread.Join();
							try
							{
								deleteDestFile();
							}
							catch(Exception e2)
							{
								updateStatus(e2.Message);
							}
							updateStatus("Cancelled: "+fileOnly, true);
							btnCopyFiles.Enabled = true;
							throw new Exception("Cancelled");
						}
					}
				}
				catch(Exception e2)
				{
					throw new Exception (e2.Message);
				}

				lblFilesCopied.Text = filesCopied+" Files Copied";
				lblFilesCopied.Refresh();

				// An unchanged retryCount means doCopy succeeded, and success resets the failure
				// count.
				if(oldRetryCount == retryCount)
				{
					updateStatus("Copied: "+fileOnly, true);
					retryCount = 0;
				}
				else if(10 >= retryCount)
				{
					updateStatus("ERROR: "+fileOnly, true);
				}
				
				updateDiskSpace();
			}
			catch(Exception e2)
			{
				DirectoryInfo tmpDir = null;
				FileInfo[] tmpFI = null;

				// Limit and retry messages pass up unchanged, without deleting anything.
				if(-1 < e2.Message.IndexOf("Max ") || -1 < e2.Message.IndexOf("Exceeded"))
				{
					throw new Exception(e2.Message);
				}

				try
				{
					// Removes any partial copy; this also adds one to retryCount.
					deleteDestFile();
				}
				catch{}

				// Walks up from the deepest folder made for this file, deleting each folder with
				// no files, until it reaches the destination root. For makePath dest\Rock\Live, it
				// tries Live, then Rock, and stops at dest.
				if(ckBoxMakeDir.Checked)
				{
					string tmpStr2 = makePath;
					try
					{
						while(tmpStr2 != txtBoxDestDir.Text && Directory.Exists(tmpStr2))
						{
							tmpDir	= new DirectoryInfo(tmpStr2);
							tmpFI	= tmpDir.GetFiles("*.*");

							if(0 == tmpFI.Length)
							{
								Directory.Delete(tmpStr2);
							}
							tmpStr2 = tmpStr2.Substring(0, tmpStr2.LastIndexOf("\\"));		// go back one directory
						}
					}
					catch
					{
						MessageBox.Show("Unexpected error: \n\n"+e2.Message);
					}
				}

				// Below the retry limit the error is absorbed here, and the final limit check
				// still runs.
				if(9 < retryCount)
				{
					throw new Exception(e2.Message);
				}
			}

			try
			{
				// Checks again after the copy with no extra size. Landing exactly on a limit ends
				// the pass with "Max Limit Reached", and a thrown limit also ends it.
				if(!checkMaxLimits())
				{
					removeStatusLastLine();
					throw new Exception("Max Limit Reached");
				}
			}
			catch(Exception  e2)
			{	
				// Every limit message contains "Limit" and keeps the copy. Any other error undoes
				// the last copy and lowers the count.
				if(-1 == e2.Message.IndexOf("Limit") && 0<filesCopied)
				{
					deleteDestFile();
					lblFilesCopied.Text = (--filesCopied)+" Files Copied";
				}
				lblFilesCopied.Refresh();
				throw new Exception(e2.Message);
			}
		}

		/// <summary>
		/// Runs on the worker thread. On failure it keeps the message for copyFile's cancel report
		/// and deletes the partial file, which raises retryCount, the signal copyFile reads.
		/// </summary>
		private void doCopy()
		{
			try
			{
				fi.CopyTo(destFile, true);
				filesCopied++;
			}
			catch(Exception er)
			{
				exceptionMsg = er.Message;
				deleteDestFile();
			}
		}
		/// <summary>
		/// delete a song on error
		/// </summary>
		public void deleteDestFile()
		{
			// The finally makes each call count one failure even when the delete itself fails.
			// Note that fi is reassigned to the destination file.
			try
			{
				try
				{
					fi = new FileInfo(destFile);

					fi.Delete();
				}
				catch
				{
				}
			}
			finally
			{
				retryCount++;
			}
		}

		/// <summary>
		/// Counts nodes, recursively, whose text contains "." plus any listed extension, once per
		/// matching extension. "song.mp3" counts once, and a folder whose name contains ".mp3"
		/// counts too.
		/// </summary>
		private int countNodes(TreeNodeCollection tn)
		{
			int i = 0;

			foreach(TreeNode tmpTN in tn)
			{
				if(0<tmpTN.Nodes.Count)
				{
					i += countNodes(tmpTN.Nodes);
				}

				for(int j=0; j<ckListExtensions.Items.Count; j++)
				{
					if(-1 != tmpTN.Text.IndexOf("."+ckListExtensions.Items[j].ToString()))
					{
						i++;
					}
				}
			}

			return i;
		}
		private void updateStatus(string msg)
		{
			updateStatus(msg, false);
		}
		/// <summary>
		/// Adds a line to the current status collection, selects it so the tree scrolls to it, and
		/// repaints at once so progress shows during long loops. With removeLast, the previous last
		/// line is replaced; this needs at least one line, since RemoveAt(-1) throws.
		/// </summary>
		private void updateStatus(string msg, bool removeLast)
		{
			if(removeLast)
			{
				myTVnodes.RemoveAt(myTVnodes.Count-1);
			}
			myTVnodes.Add(msg);
			tvStatus.SelectedNode = myTVnodes[myTVnodes.Count-1];
			tvStatus.Refresh();
			this.Refresh();
		}
		#endregion btnCopyFiles

		#region btnExit
		/// <summary>
		/// Goes away no matter what
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button5_Click(object sender, System.EventArgs e)
		{
			// Saves options, trees and extensions to the current list before exiting.
			if(ckBoxSaveOnExit.Checked)
			{
				label3.Text = "Saving";
				label3.Refresh();

				saveChecksInRegistry();
				saveSongListInRegistry();
				saveExtensions();
				
				label3.Text = "Goodbye";
				label3.Refresh();
			}
			Application.Exit();
		}
		#endregion btnExit

		#region btnAddDir
		private void btnAddDir_Click(object sender, System.EventArgs e)
		{
			// The browser starts at the last folder chosen, or "C:\" if none is stored. "source"
			// is rewritten even when the dialog is cancelled.
			FolderBrowserDialog fb = new FolderBrowserDialog();

			string tmp = "C:\\";
			
			try
			{
				tmp = DestKey.GetValue("last dir").ToString();
			}
			catch
			{
			}

			fb.SelectedPath = tmp;
			
			if(DialogResult.OK == fb.ShowDialog())
			{
				ckListSourceDir.Items.Add(fb.SelectedPath, true);
			}

			tmp = "";
			
			for(int i=0; i<ckListSourceDir.Items.Count; i++)
			{
				tmp += (0<i?";":"")+ckListSourceDir.Items[i];
			}

			SourceKey.SetValue("source", tmp);

			try
			{
				// After a cancel, SelectedPath is still the starting folder, so that is what gets
				// stored.
				DestKey.SetValue("last dir", fb.SelectedPath);
			}
			catch
			{
			}
		}
		#endregion btnAddDir

		#region btnRemoveDir
		private void btnRemoveDir_Click(object sender, System.EventArgs e)
		{
			if(0 <= ckListSourceDir.SelectedIndex)
			{
				// Without a selection nothing is removed, and "source" is rewritten unchanged.
				ckListSourceDir.Items.RemoveAt(ckListSourceDir.SelectedIndex);
			}

			string tmp = "";
			
			for(int i=0; i<ckListSourceDir.Items.Count; i++)
			{
				tmp += (0<i?";":"")+ckListSourceDir.Items[i];
			}

			SourceKey.SetValue("source", tmp);
		}
		#endregion btnRemoveDir

		#region btnAddExt
		private void btnAddExt_Click(object sender, System.EventArgs e)
		{
			// The dialog reports its result through exitCode, and getExtension returns the typed
			// text. The new extension is added checked and saved.
			Extensions ext = new Extensions();

			ext.ShowDialog();

			if(DialogResult.OK == ext.exitCode)
			{
				ckListExtensions.SetItemCheckState(ckListExtensions.Items.Add(ext.getExtension()), CheckState.Checked);
			}

			ext.Dispose();

			saveExtensions();
		}
		#endregion btnAddExt

		#region btnDelExt
		private void btnDelExt_Click(object sender, System.EventArgs e)
		{
			if(0 <= ckListExtensions.SelectedIndex)
			{
				ckListExtensions.Items.RemoveAt(ckListExtensions.SelectedIndex);
			}

			saveExtensions();
		}
		/// <summary>
		/// Stores the semicolon-joined names as "extensions" and each extension's check as a
		/// separate value named by the extension itself.
		/// </summary>
		private void saveExtensions()
		{
			string tmp = "";

			for(int i=0; i<ckListExtensions.Items.Count; i++)
			{
				tmp += (0<i?";":"")+ckListExtensions.Items[i];
				try
				{
					CheckState cs = ckListExtensions.GetItemCheckState(i);
					DestKey.SetValue((string)ckListExtensions.Items[i], (cs == CheckState.Checked? "True": "False"));
				}
				catch{}
			}
			
			DestKey.SetValue("extensions", tmp);
		}
		#endregion btnDelExt

		#region Check boxes

		/// <summary>
		/// Sets every node below tn to state and updates the selected flag of each file found by
		/// its FullPath. Folder nodes are not in the list, so their lookups come back negative.
		/// </summary>
		private void toggleAll(TreeNodeCollection tn, bool state, ArrayList songList)
		{
			for(int i=0; i<tn.Count; i++)
			{
				tn[i].Checked = state;

				songInfo tmpInfo = new songInfo();
				tmpInfo.fullName = tn[i].FullPath;

				// BinarySearch needs the list sorted by SongComp, as addFiles leaves it. A
				// negative result means no entry.
				int j = songList.BinarySearch(tmpInfo, SongComp);

				if(-1 < j)
				{
					((songInfo)songList[j]).selected = state;
				}

				if(0 < tn[i].Nodes.Count)
				{
					toggleAll(tn[i].Nodes, state, songList);
				}
			}
		}
		/// <summary>
		/// A check on a file node is saved under its name and copied to its songInfo. Each child is
		/// then set to the same check, which raises this handler again for that child, so the
		/// change cascades down. Finally the parents are updated with the handler suppressed.
		/// </summary>
		private void tvSongList_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if(checkingBoxes)
				return;

			if("Toggle All" == e.Node.Text)
			{
				// The handler stays attached during toggleAll, so it runs again for every node
				// that toggleAll changes.
				toggleAll(tvSongList.Nodes, e.Node.Checked, shuffleSongs);
			}
			else
			{
				// File.Exists on the FullPath tells file nodes from folder nodes, because top
				// nodes hold full paths.
				if(File.Exists(e.Node.FullPath))
				{
					filesKey.SetValue(e.Node.Text, (e.Node.Checked).ToString());

					songInfo tmpInfo = new songInfo();
					tmpInfo.fullName = e.Node.FullPath;

					int i = shuffleSongs.BinarySearch(tmpInfo, SongComp);

					if(-1 < i)
					{
						((songInfo)shuffleSongs[i]).selected = e.Node.Checked;
					}
				}

				foreach(TreeNode tn in e.Node.Nodes)
				{
					tn.Checked = e.Node.Checked;
					filesKey.SetValue(e.Node.Text, (e.Node.Checked).ToString());

					songInfo tmp2 = new songInfo();
					tmp2.fullName = tn.FullPath;

					int k = shuffleSongs.BinarySearch(tmp2, SongComp);

					if(-1 < k)
					{
						((songInfo)shuffleSongs[k]).selected = e.Node.Checked;
					}
				}

				bool temp = checkingBoxes;
				// Suppresses the handler while checkParents changes ancestors, so their changes do
				// not cascade back down.
				checkingBoxes = true;
				checkParents(e.Node, shuffleSongs);
				checkingBoxes = temp;
			}
		}

		/// <summary>
		/// Same steps as the shuffle tree's handler, but using straightKey and alwaysSongs.
		/// </summary>
		private void tvStraightList_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if(checkingBoxes)
				return;

			if("Toggle All" == e.Node.Text)
			{
				// Detached around toggleAll so its changes do not re-enter this handler for every
				// node.
				tvStraightList.AfterCheck -= new TreeViewEventHandler(tvStraightList_AfterCheck);
				toggleAll(tvStraightList.Nodes, e.Node.Checked, alwaysSongs);
				tvStraightList.AfterCheck += new TreeViewEventHandler(tvStraightList_AfterCheck);
			}
			else
			{
				if(File.Exists(e.Node.FullPath))
				{
					straightKey.SetValue(e.Node.Text, (e.Node.Checked).ToString());

					songInfo tmpInfo = new songInfo();
					tmpInfo.fullName = e.Node.FullPath;

					int i = alwaysSongs.BinarySearch(tmpInfo, SongComp);

					if(-1 < i)
					{
						((songInfo)alwaysSongs[i]).selected = e.Node.Checked;
					}
				}

				foreach(TreeNode tn in e.Node.Nodes)
				{
					tn.Checked = e.Node.Checked;
					straightKey.SetValue(e.Node.Text, (e.Node.Checked).ToString());

					songInfo tmp2 = new songInfo();
					tmp2.fullName = tn.FullPath;

					int k = alwaysSongs.BinarySearch(tmp2, SongComp);

					if(-1 < k)
					{
						((songInfo)alwaysSongs[k]).selected = e.Node.Checked;
					}
				}

				bool temp = checkingBoxes;
				checkingBoxes = true;
				checkParents(e.Node, alwaysSongs);
				checkingBoxes = temp;
			}
		}
		/// <summary>
		/// When theNode is checked, every ancestor up to the root becomes checked; unchecking
		/// leaves ancestors unchanged. The lookup uses theNode's own path each time, so only its
		/// own entry's flag is set.
		/// </summary>
		private void checkParents(TreeNode theNode, ArrayList songList)
		{
			for(TreeNode currentNode = theNode; null != currentNode.Parent; currentNode = currentNode.Parent)
			{
				if(theNode.Checked)
				{
					currentNode.Parent.Checked = theNode.Checked;

					songInfo tmpInfo = new songInfo();
					tmpInfo.fullName = theNode.FullPath;

					int j = songList.BinarySearch(tmpInfo, SongComp);

					if(-1 < j)
					{
						((songInfo)songList[j]).selected = theNode.Checked;
					}
				}
			}
		}
		#endregion
		#endregion Button events - Clicks
		private void btnClearStatus_Click(object sender, System.EventArgs e)
		{
			tvStatus.Nodes.Clear();
			tvStatus.Update();
			// The old collection may belong to a cleared node, so updateStatus is pointed back at
			// the root.
			myTVnodes = tvStatus.Nodes;
		}

		private void Form1_Resize(object sender, System.EventArgs e)
		{
			saveFormLocation();
		}

		private void Form1_Move(object sender, System.EventArgs e)
		{
			saveFormLocation();
		}
		/// <summary>
		/// Writes the window geometry for the current list. Form1_Load attaches the Resize and Move
		/// handlers only after restoring the position, so restoring does not save.
		/// </summary>
		private void saveFormLocation()
		{
			if(checkingBoxes)
				return;

			SourceKey.SetValue("x", Location.X);
			SourceKey.SetValue("y", Location.Y);
			SourceKey.SetValue("width", Size.Width);
			SourceKey.SetValue("height", Size.Height);
		}
		#endregion Events
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// 11 is the value copyFile's polling loop treats as cancel. Being above 9, it also
			// makes every later copyFile call throw.
			retryCount=11;
		}

		private void tabOptions_Click(object sender, System.EventArgs e)
		{
		
		}

		private void Form1_Closed(object sender, System.EventArgs e)
		{
			if(ckBoxSaveOnExit.Checked)
			{
				label3.Text = "Saving";
				label3.Refresh();

				saveSongListInRegistry();
				saveChecksInRegistry();
				saveExtensions();
				
				label3.Text = "Goodbye";
				label3.Refresh();
			}
		}

		/// <summary>
		/// ItemCheck fires before the state changes. So the loop stores the current states, and the
		/// clicked item then gets the inverse of its current state, which is its new state.
		/// Example: clicking a checked folder stores "False".
		/// </summary>
		private void ckListSourceDir_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			if(checkingBoxes)
				return;

			string tmpStr2 = "";

			for(int i=0; i<ckListSourceDir.Items.Count; i++)
			{
				tmpStr2 = (string)ckListSourceDir.Items[i];
				SourceKey.SetValue(tmpStr2, (ckListSourceDir.GetItemCheckState(i)==CheckState.Checked?"True":"False"));
			}

			tmpStr2 = (string)ckListSourceDir.Items[e.Index];
			SourceKey.SetValue(tmpStr2, (ckListSourceDir.GetItemCheckState(e.Index)==CheckState.Checked?"False":"True"));
		
		}

		/// <summary>
		/// Same before-change handling as the source folder list, writing each extension's state to
		/// DestKey.
		/// </summary>
		private void ckListExtensions_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			if(checkingBoxes)
				return;

			string tmpStr2 = "";

			for(int i=0; i<ckListExtensions.Items.Count; i++)
			{
				tmpStr2 = (string)ckListExtensions.Items[i];
				DestKey.SetValue(tmpStr2, (ckListExtensions.GetItemCheckState(i)==CheckState.Checked?"True":"False"));
			}

			tmpStr2 = (string)ckListExtensions.Items[e.Index];
			DestKey.SetValue(tmpStr2, (ckListExtensions.GetItemCheckState(e.Index)==CheckState.Checked?"False":"True"));

		}

		private void btnAddList_Click(object sender, System.EventArgs e)
		{
			// Asks for a name and rejects an exact duplicate. It then adds and selects the name,
			// rewrites "lists" and "current list" at the base key, and calls setKeys to create the
			// new list's subkeys. The controls keep their current values until they are saved.
			ShuffleList shuffleList = new ShuffleList();

			shuffleList.ShowDialog();
			if(DialogResult.OK == shuffleList.exitCode)
			{
				for(int i=0; i<comboCurrentList.Items.Count; i++)
				{
					if(shuffleList.getListName() == (string)comboCurrentList.Items[i])
					{
						MessageBox.Show("List name already exists");
						shuffleList.Dispose();
						return;
					}
				}
				comboCurrentList.SelectedIndex = comboCurrentList.Items.Add(shuffleList.getListName());
			}
			else
			{
				shuffleList.Dispose();
				return;
			}
			
			DestKey = Registry.CurrentUser;

			DestKey = DestKey.OpenSubKey(keyBase + @"\ShuffleMan", true);

			tmpStr = "";
			for(int i=0; i<comboCurrentList.Items.Count; i++)
			{
				tmpStr += (0<i?";":"")+comboCurrentList.Items[i];
				try
				{
					// Written on every pass of the loop; the last write holds the full list.
					DestKey.SetValue("lists", tmpStr);
				}
				catch{}
			}

			DestKey.SetValue("current list", "\\"+shuffleList.getListName());
			currentList = "\\"+shuffleList.getListName();

			shuffleList.Dispose();

			setKeys();
		}

		private void btnDeleteList_Click(object sender, System.EventArgs e)
		{
			// Index of the entry before the deleted one in the sorted combo. For Default, Jazz,
			// Rock, deleting Rock (2) selects Jazz (1). Deleting entry 0 falls back to the new
			// first entry.
			int tmpInt = comboCurrentList.SelectedIndex-1;
			
			if("Default" == comboCurrentList.Text)
			{
				MessageBox.Show("You can't delete the default list");
				return;
			}

			if(DialogResult.No == MessageBox.Show("Really delete list "+ comboCurrentList.Text+ "?", "Delete List", MessageBoxButtons.YesNo))
			{
				return;
			}

			// Only the name leaves "lists"; the list's own subkey stays in the registry.
			comboCurrentList.Items.RemoveAt(comboCurrentList.SelectedIndex);

			if(0 > tmpInt && 0 < comboCurrentList.Items.Count)
			{
				tmpInt = 0;
			}
			
			if(0 <= tmpInt)
			{
				comboCurrentList.SelectedIndex = tmpInt;
			}

			DestKey = Registry.CurrentUser;

			DestKey = DestKey.OpenSubKey(keyBase + @"\ShuffleMan", true);

			string lists = "";
			for(int i=0; i<comboCurrentList.Items.Count; i++)
			{
				lists += (0<i?";":"")+comboCurrentList.Items[i];
				try
				{
					DestKey.SetValue("lists", lists);
				}
				catch{}
			}

			if(0 < comboCurrentList.Items.Count)
			{
				// "Default" maps to an empty currentList, which is the base list key.
				currentList = "Default" == (string)comboCurrentList.Items[tmpInt]? "": @"\"+(string)comboCurrentList.Items[tmpInt];
				DestKey.SetValue("current list", currentList);
			}
			else
			{
				DestKey.SetValue("current list", "");
				currentList = "";
			}

			setKeys();
		}

		private void comboCurrentList_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Makes the selected list current, stores it as "current list", then reloads everything.
		/// loadAll's loadLists reads back the value stored here.
		/// </summary>
		private void btnLoadAll_Click(object sender, System.EventArgs e)
		{
			if(-1 == comboCurrentList.SelectedIndex)
			{
				MessageBox.Show("Please select a list first");
				return;
			}

			string tmp = (string)comboCurrentList.Items[comboCurrentList.SelectedIndex];

			if(@"Default" != tmp)
			{
				lblTitle.Text = "Shuffleman ("+tmp+")";
				currentList = @"\"+tmp;
			}
			else
			{
				currentList = "";
				lblTitle.Text = "Shuffleman";
			}

			RegistryKey TmpDk = Registry.CurrentUser;

			TmpDk= TmpDk.OpenSubKey(keyBase + @"\ShuffleMan", true);

			TmpDk.SetValue("current list", currentList);

			// Set as in Form1_Load, so controls changed by the load don't save the old list's
			// options into the new list's key.
			checkingBoxes = true;
			loadAll();
		}

		/// <summary>
		/// Makes the list named in the combo current and writes all options, trees and extensions
		/// into it. Choosing another name first therefore copies the current settings into that
		/// list.
		/// </summary>
		private void btnSaveAll_Click(object sender, System.EventArgs e)
		{
			string tmp = comboCurrentList.Text;

			if(DialogResult.No == MessageBox.Show("Really save to "+ tmp+ "?", "Save all settings", MessageBoxButtons.YesNo))
			{
				return;
			}
			
			if(@"Default" != tmp)
			{
				currentList = (@"\"+tmp);
			}
			else
			{
				currentList = "";
			}

			RegistryKey TmpDk = Registry.CurrentUser;

			TmpDk= TmpDk.OpenSubKey(keyBase + @"\ShuffleMan", true);

			TmpDk.SetValue("current list", currentList);

			setKeys();

			saveChecksInRegistry();
			saveSongListInRegistry();
			saveExtensions();
		}

		/// <summary>
		/// CreateSubKey opens the key or creates it, writable. It must run after every change to
		/// currentList so that later saves go to the right list.
		/// </summary>
		private void setKeys()
		{
			SourceKey = Registry.CurrentUser;

			SourceKey = SourceKey.CreateSubKey(keyBase + @"\ShuffleMan" + this.currentList);

			filesKey = SourceKey.CreateSubKey("selected files");

			straightKey = filesKey.CreateSubKey("always copy");

			DestKey = Registry.CurrentUser;

			DestKey = DestKey.CreateSubKey(keyBase + @"\ShuffleMan" + this.currentList);
		}

		private void label3_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start("IExplore.exe", "http://www.ralletor.com/DMA");
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			// Starts at the stored destination. The path is stored even if the dialog is
			// cancelled, though the text box changes only on OK.
			FolderBrowserDialog fb = new FolderBrowserDialog();

			string tmp = "C:\\";
			
			try
			{
				tmp = SourceKey.GetValue("dest").ToString();
			}
			catch
			{
			}

			fb.SelectedPath = tmp;
			
			if(DialogResult.OK == fb.ShowDialog())
				txtBoxDestDir.Text = fb.SelectedPath;

			SourceKey.SetValue("dest", fb.SelectedPath);
		}

		private void btnClearSource_Click(object sender, System.EventArgs e)
		{
			if(DialogResult.No == MessageBox.Show("Really clear source list?", "Clear source list", MessageBoxButtons.YesNo))
			{
				return;
			}
			ckListSourceDir.Items.Clear();
			// Empties the stored folder list; the folder nodes in the trees are left as they are.
			SourceKey.SetValue("source", "");
		}

		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// save the last selected tab
				//
				SourceKey.SetValue("last tab", tabControl1.SelectedTab.Text);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}

			// Returning to Options re-selects the stored current list, dropping any selection that
			// was not loaded or saved.
			if("Options" == tabControl1.SelectedTab.Text)
			{
				// Reset the selected index in case the user accidentally changes it
				//
				try
				{
					RegistryKey TmpDk = Registry.CurrentUser;

					TmpDk= TmpDk.OpenSubKey(keyBase + @"\ShuffleMan", true);

					tmpStr = (string)TmpDk.GetValue("current list");
				
					if(null == tmpStr || "" == tmpStr.Trim())
					{
						tmpStr = @"\Default";
					}

					for(int i=0; i<comboCurrentList.Items.Count; i++)
					{
						if(tmpStr == (@"\"+(string)comboCurrentList.Items[i]))
						{
							comboCurrentList.SelectedIndex = i;
							break;
						}
					}

					if(@"\Default" != tmpStr)
					{
						currentList = tmpStr;
					}
					else
					{
						currentList = "";
					}
				}
				catch{}
			}
			else if("Status" == tabControl1.SelectedTab.Text && null != txtBoxDestDir.Text && "" != txtBoxDestDir.Text.Trim())
			{
				// Disk figures are refreshed only when a destination is set, since getDiskStats
				// reads its drive letter.
				updateDiskSpace();
			}
		}

		/// <summary>
		/// Get size usage of the disk where files are being copied to
		/// </summary>
		/// <param name="size"></param>
		/// <param name="free"></param>
		/// <param name="used"></param>
		/// <returns></returns>
		private bool getDiskStats(ref ulong size, ref ulong free, ref ulong used)
		{
			// Queries WMI's Win32_LogicalDisk for the drive named by the destination's first two
			// characters; for "E:\Music" that is "E:". Failures are logged and return false,
			// leaving the ref values untouched.
			ManagementObject dsk = null;
			try
			{
				string driveID = "win32_logicaldisk.deviceid=\""+txtBoxDestDir.Text.Substring(0,2) + "\"";
				dsk = new ManagementObject(driveID);
			}
			catch(Exception e)
			{
				updateStatus(e.Message);
				return false;
			}

			try
			{
				dsk.Get();
			}
			catch(Exception e)
			{
				updateStatus("Error getting info for "+txtBoxDestDir.Text);
				updateStatus(e.Message);
				return false;
			}

			size = ulong.Parse(dsk["size"].ToString());
			free = ulong.Parse(dsk["FreeSpace"].ToString());
			// Unsigned subtraction; FreeSpace never exceeds size for a disk.
			used = size-free;

			return true;
		}

		/// <summary>
		/// Update the amount of disk usage in the status pane
		/// </summary>
		private void updateDiskSpace()
		{
			ulong size=0;
			ulong free=0;
			ulong used=0;
			ulong MB = 1048576;

			if(getDiskStats(ref size, ref free, ref used))
			{
				// Integer division by 1048576 truncates; for example, 5368709120 free bytes shows
				// as 5120 MB.
				lblDiskSpace.Text = "Free: "+free/MB+" MB Used: "+used/MB+" MB";
				lblDiskSpace.Refresh();
			}
		}

		/// <summary>
		/// Check the disk limits
		/// </summary>
		/// <returns></returns>
		private bool checkMaxLimits()
		{
			// A size of 0 checks the disk as it is after a copy.
			return checkMaxLimits(0);
		}
		/// <summary>
		/// Check the disk limits
		/// </summary>
		/// <param name="fileSize"></param>
		/// <returns></returns>
		private bool checkMaxLimits(ulong fileSize)
		{
			// Returns true while under the limit and false when the limit is met exactly in whole
			// MiB or disk figures are unavailable. It throws once the limit is passed. copyFile
			// treats false before a copy as go-ahead and false after a copy as the end of the
			// pass.
			ulong size=0;
			ulong free=0;
			ulong used=0;
			ulong MB = 1048576;
			
			// throws
			//
			if(!getDiskStats(ref size, ref free, ref used))
			{
				return false;
			}

			// The limit number is truncated to a whole number, then scaled to bytes by the usage
			// unit.
			float tmpFreeSpace = (int)upDnFreeSpace.Value;

			switch(comboSizeUsageUnit.SelectedItem.ToString())
			{
				case "KB":
					tmpFreeSpace *= 1024;
					break;
				case "MB":
					tmpFreeSpace *= 1024 * 1024;
					break;
				case "GB":
					tmpFreeSpace *= 1024 * 1024 * 1024;
					break;
				case "TB":
					tmpFreeSpace *= 1024f * 1024f * 1024f * 1024f;
					break;
			}

			if("Free Space" == comboSpace.SelectedItem.ToString())
			{
				if(0<fileSize)
				{
					free -= fileSize;
				}

				// Both sides are in whole MiB (MB holds 1048576): free is truncated by integer
				// division, the target is not. For a 100 MB target, 100.7 MiB left after this file
				// gives 100 == 100.0 and stops cleanly; going lower throws below and the file is
				// skipped.
				if(tmpFreeSpace/MB == free/MB)
				{
					removeStatusLastLine();
					if(0 == fileSize)
					{
						updateStatus("Free Space Limit Reached");
					}
					return false;
				}
				if(tmpFreeSpace > free)
				{
					throw new Exception("Under Free Space Limit");
				}
			}
			else if("Max Files" == comboSpace.SelectedItem.ToString())
			{
				// Compared with files actually copied. Equality throws, so with a limit of 20, the
				// check after the 20th copy ends the pass.
				if((int)upDnFreeSpace.Value == filesCopied)
				{
					throw new Exception("Max File Limit Reached");
				}
			}
			else if("Max Space" == comboSpace.SelectedItem.ToString())
			{
				if(0<fileSize)
				{
					used += fileSize;
				}

				// Same whole-MiB test as Free Space, on used space plus this file. For a 2 GB
				// limit (2048 MiB), 2048.3 MiB used gives 2048 == 2048 and stops cleanly; anything
				// beyond that throws.
				if((used/MB) == tmpFreeSpace/MB)
				{
					removeStatusLastLine();
					if(0 == fileSize)
					{
						updateStatus("Max Space Limit Reached");
					}
					return false;
				}
				if(used >= tmpFreeSpace)
				{
					throw new Exception("Over Max Space Limit");
				}
			}

			return true;
		}
		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			// Opens the help file by a relative path, so it is resolved against the working
			// directory.
			System.Diagnostics.Process.Start("ShuffleMan.hlp");
		}

		private void tabFiles_Click(object sender, System.EventArgs e)
		{
		}

		private void ckBoxShuffle_Click(object sender, System.EventArgs e)
		{
			// A bool passed to SetValue is stored as its string "True" or "False", which loadAll
			// compares against.
			if(!checkingBoxes)
				filesKey.SetValue("shuffle copy", ckBoxShuffle.Checked);
		}

		private void ckBoxAlways_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!checkingBoxes)
				filesKey.SetValue("always copy", ckBoxAlways.Checked);
		}

		/// <summary>
		/// Maps the chosen limit type to its value name and loads that stored number, or stores the
		/// current number if it is missing or unparsable. It then sets exactly one of freeSpace,
		/// maxFileCopy and maxSpace. The unit box is disabled for Max Files because a file count
		/// has no size unit.
		/// </summary>
		private void comboSpace_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			string tmpStr = comboSpace.SelectedItem.ToString();

			if(!checkingBoxes)
				filesKey.SetValue("space type", tmpStr);

			comboSizeUsageUnit.Enabled = true;
			switch(tmpStr)
			{
				case "Free Space":
					tmpStr = "free space";
					break;
				case "Max Files":
					tmpStr = "max copy";
					break;
				case "Max Space":
					tmpStr = "max space";
					break;
			}

			try
			{
				// Setting Value raises ValueChanged, which saves through saveChecksInRegistry
				// unless checkingBoxes is set.
				upDnFreeSpace.Value = int.Parse((string)SourceKey.GetValue(tmpStr));
			}
			catch
			{
				SourceKey.SetValue(tmpStr, upDnFreeSpace.Value.ToString());
			}

			switch(tmpStr)
			{
				case "free space":
					freeSpace = (int)upDnFreeSpace.Value;
					maxFileCopy = maxSpace = 0;
					break;
				case "max copy":
					maxFileCopy = (int)upDnFreeSpace.Value;
					freeSpace = maxSpace = 0;
					comboSizeUsageUnit.Enabled = false;
					break;
				case "max space":
					maxSpace = (int)upDnFreeSpace.Value;
					freeSpace = maxFileCopy = 0;
					break;
			}
		}

		private void Form1_Load(object sender, System.EventArgs e)
		{
			// Kept set for the whole load so restored values are not written back. SongComp has to
			// exist before addFiles sorts the song lists.
			checkingBoxes = true;
			SongComp = new songComparer();

			try
			{
				loadAll();
			}
			catch{}

			myTVnodes = tvStatus.Nodes;

			try
			{
				int xPos = int.Parse(SourceKey.GetValue("x").ToString());
				int yPos = int.Parse(SourceKey.GetValue("y").ToString());
				int width = int.Parse(SourceKey.GetValue("width").ToString());
				int height = int.Parse(SourceKey.GetValue("height").ToString());
				// A zero width or height keeps the designer size; the position is applied
				// regardless.
				if(0 != width && 0 != height)
				{
					Size = new Size(width, height);
				}
				SetDesktopLocation(xPos, yPos);
			}
			catch{}

			try
			{
				int xPos = int.Parse(SourceKey.GetValue("split x").ToString());
				int yPos = int.Parse(SourceKey.GetValue("split y").ToString());
				int width = int.Parse(SourceKey.GetValue("split w").ToString());
				int height = int.Parse(SourceKey.GetValue("split h").ToString());
				int pos = int.Parse(SourceKey.GetValue("split pos").ToString());
				
				splitter1.SetBounds(xPos, yPos, width, height);
				splitter1.SplitPosition = pos;
			}
			catch{}

			// Resize and Move are attached only now, so restoring the position does not save it
			// back.
			checkingBoxes = false;
			this.Resize +=new EventHandler(Form1_Resize);
			this.Move +=new EventHandler(Form1_Move);
		}

		private void tabAbout_Click(object sender, System.EventArgs e)
		{
		
		}

		private void splitter1_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			// Saves the splitter geometry that Form1_Load restores, except while the code itself
			// is moving it.
			if(checkingBoxes)
				return;
			SourceKey.SetValue("split x", this.splitter1.Location.X);
			SourceKey.SetValue("split y", this.splitter1.Location.Y);
			SourceKey.SetValue("split w", this.splitter1.Width);
			SourceKey.SetValue("split h", this.splitter1.Height);
			SourceKey.SetValue("split pos", this.splitter1.SplitPosition);
		}

		private void tvSongList_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
		
		}
	}
}

namespace A
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;

	/// <summary>
	/// List view over a stack of visited locations, whose top is the current directory; it raises
	/// events as the user navigates or opens items.
	/// </summary>
	public sealed class FileChooser: WL
    {

        #region Consts

        /// <summary>
        /// Base node for the control called BASE_NODE
        /// </summary>
        private const string BaseNode = "BASE_NODE";

        private const string MyComputerNode = "My Computer";

        #endregion

        #region Fields

        /// <summary>
        /// Each entry is a location string, pushed in visiting order; GetPathString joins them
        /// bottom to top.
        /// </summary>
        private Stack mPathStack = new Stack();

        private string mCurrentDirectory = null;
        private DL mImagery = new DL();
        private ZL mDragFile;

        // Drag state vars
        Point mDragStart = Point.Empty;

        // small icons
        private ImageList mSmallImageList;

        // large icons
        private ImageList mLargeImageList;

        private System.Windows.Forms.ListView mListView;

        private System.ComponentModel.IContainer components;

        #endregion

        #region Events

        /// <summary>
        /// Delegate for File Selected event
        /// </summary>
        public delegate void FileSelectedHandler(string filename);

        /// <summary>
        /// File selected event
        /// </summary>
        public event FileSelectedHandler FileSelected;

        /// <summary>
        /// Delegate for Directory Path Change event
        /// </summary>
        public delegate void DirectoryPathChangedHandler(string dirInfo);

        /// <summary>
        /// Directory path change event
        /// </summary>
        public event DirectoryPathChangedHandler DirectoryPathChanged;

        /// <summary>
        /// Delegate for an event triggered when the base node is displayed
        /// </summary>
        public delegate void BaseNodeShownHandler();

        /// <summary>
        /// Event triggered when the base node is displayed
        /// </summary>
        public event BaseNodeShownHandler BaseNodeShown;

        /// <summary>
        /// Delegate for an event triggered when the current directory can't be viewed
        /// </summary>
        public delegate void DirectoryChangeFailedHandler(string dirName);

        /// <summary>
        /// Event triggered when the current directory can't be viewed
        /// </summary>
        public event DirectoryChangeFailedHandler DirectoryChangeFailed;


        /// <summary>
        /// Delegate for an event triggered by selecting a non file/directory item
        /// </summary>
        public delegate void ItemSelectedHandler(YL item);

        /// <summary>
        /// Event triggered by selecting a non file/directory item
        /// </summary>
        public event ItemSelectedHandler ItemSelected;

        #endregion

        #region Construction/Destruction

        public FileChooser()
		{
			// Must run first, since it creates mListView and the image lists used below.
			InitializeComponent();

			// push base node
			mPathStack.Push(CG.KJ(334));
			// Matches the entry just pushed, so the first load shows the base view.
			mCurrentDirectory = CG.KJ(334);


            // Three columns in pixels, filled by AddListItem as name, size text and date text.
            mListView.Columns.Add(CG.KJ(461), 160, HorizontalAlignment.Left);
            mListView.Columns.Add( CG.KJ(470), 60, HorizontalAlignment.Right );
            mListView.Columns.Add( CG.KJ(479), 110, HorizontalAlignment.Left );

        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Images are disposed before the components container disposes the image lists that
			// hold them.
			DisposeImages();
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

		#region Methods

		#region Public

        /// <summary>
        /// Goto path and initialise to last position used (if specified)
        /// </summary>
        /// <param name="path">Pipe separated path string</param>
		public void GoToPath(string path)
		{
			// Only the empty string keeps the current stack and just reloads it.
			if(path != string.Empty)
			{
				// clear directory path
				mPathStack.Clear();

				// Example: "A|B|C" pushes A, B, then C, so C becomes current; adjacent pipes push
				// empty entries.
				string[] dirArr = path.Split('|');
                
				// restore directories in path
				foreach(string dir in dirArr)
				{
					mPathStack.Push(dir);
				}

				mCurrentDirectory = mPathStack.Peek() as string;
			}
	
            
			KJ();
		}

		/// <summary>
		/// Initialise the list
		/// </summary>
		public override void KJ()
		{
			
			// clear items
			mListView.Items.Clear();

			mImagery.JJ();

			if(CG.KJ(311) == mCurrentDirectory)
			{
				AddDrives();
				return;
			}
			else if(CG.KJ(334) == mCurrentDirectory)
			{
				if(null != BaseNodeShown)
				{
					BaseNodeShown();
				}
				// The base view holds one EL item; double-clicking it moves to whatever its KJ()
				// returns.
				AddBaseItem(new EL(CG.KJ(353), CG.KJ(311)));
			}
			else if(Directory.Exists(mCurrentDirectory))
			{
				AddDirectories(mCurrentDirectory);
				// Directories are added before files, so folders head the list.
				AddFiles(mCurrentDirectory);

			}
			else
			{
				// can't view directory, let user know
				if(null != DirectoryChangeFailed)
				{
					// The list stays empty and the stack is left as is, so the failed entry stays
					// on top.
					DirectoryChangeFailed(mCurrentDirectory);	
				}
			}

		}

		/// <summary>
		/// EL items get the base item path; every other item gets the folder icon.
		/// </summary>
		public void AddItem(YL item)
		{
			if(item is EL)
			{
				AddBaseItem(item as EL);
			}
			else
			{
				Icon smallIcon = GL.KJ(GL.LL.JJ, GL.HL.JJ);
				Icon largeIcon = GL.KJ(GL.LL.KJ, GL.HL.JJ);
				AddListItem(item.JJ, item, smallIcon, largeIcon);
			}
		}

		private string GetPathString()
		{
			string fullpathstring= string.Empty;
			// Stack.ToArray returns the top first, so the loop walks backwards to give
			// bottom-to-top order.
			Object[] fullPathArray = mPathStack.ToArray();
			int i=0;
			for(int j = fullPathArray.Length - 1; j >=0 ; j-- )
			{
				string tempDir = fullPathArray[j] as string;
				fullpathstring += tempDir;

				if(i < fullPathArray.Length - 1)
				{
					// Example: pushes A then B give "A", the separator, then "B", with no
					// separator after the last entry.
					fullpathstring += CG.KJ(370);
				}
				i++;
			}
			return fullpathstring;
		}
		/// <summary>
		/// Move back to the parent directory
		/// </summary>
		public override void JJ()
		{
			string tempDir = mPathStack.Peek() as string;
			if(CG.KJ(334) != tempDir)
			{
                mPathStack.Pop();
				// After the pop the new top becomes the current directory.
				mCurrentDirectory = mPathStack.Peek() as string;
				KJ();
			}

			// trigger directory changed event
			if(null != DirectoryPathChanged)
			{
				string directoryinfo = GetPathString();
				DirectoryPathChanged(directoryinfo);
			}
	
		}

		#endregion

		#region Private

		/// <summary>
		/// place the base node item in the listview
		/// </summary>
		private void AddBaseItem(EL item)
		{
			Icon smallIcon = GL.KJ(GL.LL.JJ, GL.HL.JJ);
			Icon largeIcon = GL.KJ(GL.LL.KJ, GL.HL.JJ);
			AddListItem(item.JJ, item, smallIcon, largeIcon);
		}

		/// <summary>
		/// place the logical drives in the listview
		/// </summary>
		private void AddDrives()
		{
			DriveInfo[] drives = DriveInfo.GetDrives();

			foreach(DriveInfo drive in drives)
			{
				// VolumeLabel throws on a drive that is not ready, so such drives are skipped.
				if(drive.IsReady)
				{
					string drivename = drive.Name;
					Icon smallIcon = GL.KJ(drivename, GL.LL.JJ);
					Icon largeIcon = GL.KJ(drivename, GL.LL.KJ);
				
					string driveText = CG.KJ(373);
					if(drive.VolumeLabel != string.Empty)
					{
						driveText = drive.VolumeLabel;
					}

					// drive.Name such as "C:\" loses its trailing backslash, giving "C:" between
					// the two strings.
					driveText = driveText + CG.KJ(394) + drivename.TrimEnd('\\') + CG.KJ(399);

					AddListItem(driveText, new SL(driveText, drive), smallIcon, largeIcon);
				}
			}
		}

		/// <summary>
		/// place the directories in the listview
		/// </summary>
		private void AddDirectories(string dir)
		{
			// Null means the folder could not be read; nothing is added then.
			DirectoryInfo[] dirInfo = mImagery.gq(dir);

			if(dirInfo != null)
			{
				foreach(DirectoryInfo di in dirInfo)
				{
					// directory icon
					Icon smallIcon = GL.KJ(GL.LL.JJ, GL.HL.JJ);
					Icon largeIcon = GL.KJ(GL.LL.KJ, GL.HL.JJ);

					AddListItem(di.Name, new ML(di.Name, di), smallIcon, largeIcon);
				}
			}
		}

		/// <summary>
		/// place the files in the listview
		/// </summary>
		private void AddFiles(string dir)
		{
			FileInfo[] dirFiles = mImagery.KJ(dir);

			if (dirFiles!= null)
			{
				foreach(FileInfo file in dirFiles)
				{
					Icon smallIcon = mImagery.KJ(file.FullName, GL.LL.JJ);
					Icon largeIcon = mImagery.KJ(file.FullName, GL.LL.KJ);

					AddListItem(file.Name, new ZL(file.Name, file), smallIcon, largeIcon);

				}
			}
		}

		/// <summary>
		/// Utility wrapper for adding items to viewer
		/// </summary>
		private void AddListItem(string text, YL item, Icon smallIcon, Icon largeIcon)
		{
             
			// -1 leaves the row without an image; files with no extension keep it.
			int iconIndex = -1;
			string sizeString = string.Empty;
			DateTime lastModified = DateTime.MinValue;

			if(item is ZL)
			{
				ZL tempFile = item as ZL;
				FileInfo fi = tempFile.KJ();
				if(fi.Extension.Length > 0)
				{
					// Icons are kept per extension, so every file of that extension shows the
					// first one's icon.
					iconIndex = this.GetIconIndex( fi.Extension, smallIcon, largeIcon);
				}
				sizeString = FormatFileSize(fi.Length);
				lastModified = fi.LastWriteTime;

			}
			else if(item is ML)
			{
				ML tempDir = item as ML;
				DirectoryInfo di = tempDir.KJ();
				// Directories and base items share one key, so the first folder icon serves them
				// all.
				iconIndex = this.GetIconIndex(CG.KJ(402), smallIcon, largeIcon);
				lastModified = di.LastWriteTime;
			}
			else if(item is SL)
			{
				SL tempDrive = item as SL;
				DriveInfo drive = tempDrive.KJ();

				// The key holds the drive letter, so each drive gets its own image slot.
				iconIndex = this.GetIconIndex(CG.KJ(415) + drive.Name.Substring(0,1) + CG.KJ(428), smallIcon, largeIcon);
			}
			else if(item is EL)
			{
				iconIndex = this.GetIconIndex(CG.KJ(402), smallIcon, largeIcon);
			}

			ListViewItem viewItem = new ListViewItem(text);
			viewItem.Tag = item;
			viewItem.ImageIndex = iconIndex;

			viewItem.SubItems.Add( sizeString );
            // DateTime.MinValue marks rows with no date (drives and base items), which get an
            // empty cell.
            if( DateTime.MinValue != lastModified ) 
                viewItem.SubItems.Add(lastModified.ToShortDateString() + CG.KJ(439) + lastModified.ToShortTimeString());
            else
            {
                viewItem.SubItems.Add( string.Empty );
            }
            mListView.Items.Add( viewItem );
		}

		/// <summary>
		/// allows us to used smaller indexes for file type icons
		/// </summary>
		private int GetIconIndex(string ext, Icon iconS, Icon iconL)
		{
			int iconindex = -1;

			if(mImagery.JJ(ext))
			{
				iconindex = mImagery.gs(ext);

			}
			else
			{
				mSmallImageList.Images.Add(iconS);
				mLargeImageList.Images.Add(iconL);
				// Example: with two images already kept, the new pair gets index 2.
				iconindex = mSmallImageList.Images.Count - 1;
				mImagery.KJ(ext, iconindex);
			}
			return iconindex;
		}

		/// <summary>
		/// convert file size in bytes into a string representation
		/// </summary>
		private string FormatFileSize(long size)
		{
			string str = string.Empty;

			// Thresholds are 1024, 1024² and 1024³ bytes.
			if(size < 1024)
			{
				str = string.Format(CG.KJ(151),size);
			}
			else if(size < 1048576)
			{
				// The cast comes before the division so fractions survive: 1536 gives 1.5, not 1.
				float tempFloat = (float) size / 1024;
				str = string.Format(CG.KJ(442),tempFloat);
			}
			else if(size < 1073741824 )
			{
				float tempFloat = (float) size / 1048576;
				str = string.Format(CG.KJ(183),tempFloat);
			}
			else
			{
				float tempFloat = (float) size / 1073741824;
				str = string.Format(CG.KJ(202),tempFloat);
			}
			return str;
		}




		private void DisposeImages()
		{
			// Images are disposed one by one, then the lists emptied.
			foreach(Image image in mSmallImageList.Images)
			{
				image.Dispose();
			}
			mSmallImageList.Images.Clear();


			foreach(Image image in mLargeImageList.Images)
			{
				image.Dispose();
			}
			mLargeImageList.Images.Clear();
		}



        /// <summary>
        /// Only the first selected item is acted on; DirectoryPathChanged is raised after every
        /// double-click, files included.
        /// </summary>
        private void ListView_DoubleClick( object sender, System.EventArgs e )
        {
            if( mListView.SelectedItems.Count > 0 )
            {
                ListViewItem itemSel = mListView.SelectedItems[0];
            
                YL item = itemSel.Tag as YL;
			
                // Compared for equality with typeof, so only these four types navigate or open
                // files; anything else raises ItemSelected.
                Type tempType = item.KJ;
			
                if(tempType == typeof(ML))
                {
                    ML tempDir = item as ML;
				
                    // set new current directory
                    mCurrentDirectory = tempDir.KJ().FullName;

                    // push current dir to path stack
                    mPathStack.Push(mCurrentDirectory);
				
                    KJ();

                }
                else if(tempType == typeof(SL))
                {
                    SL tempDrive = item as SL;
                    DriveInfo drive = tempDrive.KJ();
                    // The drive root is pushed as a plain path, so the next load takes the
                    // Directory.Exists branch.
                    mCurrentDirectory = drive.Name;

                    mPathStack.Push(mCurrentDirectory);
				
                    KJ();
                }
                else if(tempType == typeof(ZL))
                {
                    ZL tempFile = item as ZL;

                    // fire file opened event
                    if(null != FileSelected)
                    {
                        FileInfo file = tempFile.KJ();
                        FileSelected(file.FullName);
                    }
			
                }
                else if(tempType == typeof(EL))
                {
                    // set new current directory
                    EL tempBase = item as EL;
                    mCurrentDirectory = tempBase.KJ();

                    // push current dir to path stack
                    mPathStack.Push(mCurrentDirectory);
				
                    KJ();
                }
                else // must be of type YL
                {
                    if( null != ItemSelected )
                        ItemSelected( item );
                }

                if(DirectoryPathChanged != null)
                {
                    // trigger directory changed event
                    string directoryinfo = GetPathString();
                    DirectoryPathChanged(directoryinfo);
                }


            }
        }

		/// <summary>
		/// A drag is armed only when a ZL item is selected; any other press clears it.
		/// </summary>
		private void ListView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			mDragFile = null;

			if( mListView.SelectedItems.Count > 0 )
			{
				ListViewItem itemSel = mListView.SelectedItems[0];
            
				YL item = itemSel.Tag as YL;
			
				Type tempType = item.KJ;
			
				if(tempType == typeof(ZL))
				{
					mDragFile = item as ZL;
					mDragStart = new Point(e.X, e.Y);
				}

			}
		}

		private void ListView_MouseMove( object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{
				if(mDragFile != null)
				{
					// Movement of more than 2 pixels on either axis starts the drag, so a plain
					// click does not.
					if((Math.Abs(mDragStart.X - e.X) > 2) || (Math.Abs(mDragStart.Y - e.Y) > 2))
					{
						if( mListView.SelectedItems.Count > 0 )
						{
							ListViewItem itemSel = mListView.SelectedItems[0];
            
							YL item = itemSel.Tag as YL;
			
							Type tempType = item.KJ;
			
							if(tempType == typeof(ZL))
							{
								mDragFile = item as ZL;
								string filename = mDragFile.KJ().FullName;
						
								// DoDragDrop blocks until the drop ends, offering the full file
								// name as string data.
								DoDragDrop(filename, DragDropEffects.Copy | DragDropEffects.Move );
							}

						}


						
					}
				}
			}
		}

        #region Component Designer generated code
		
		/// <summary>
		/// This method is required for Windows Forms designer.
		/// Do not use the code editor to modify the contents of this method.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.mSmallImageList = new System.Windows.Forms.ImageList(this.components);
            this.mLargeImageList = new System.Windows.Forms.ImageList(this.components);
            this.mListView = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // mSmallImageList
            // 
            this.mSmallImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.mSmallImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.mSmallImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // mLargeImageList
            // 
            this.mLargeImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.mLargeImageList.ImageSize = new System.Drawing.Size(32, 32);
            this.mLargeImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // mListView
            // 
            this.mListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mListView.FullRowSelect = true;
            this.mListView.LargeImageList = this.mLargeImageList;
            this.mListView.Location = new System.Drawing.Point(0, 0);
            this.mListView.Name = CG.KJ(255);
            this.mListView.Size = new System.Drawing.Size(312, 216);
            this.mListView.SmallImageList = this.mSmallImageList;
            this.mListView.TabIndex = 0;
            this.mListView.UseCompatibleStateImageBehavior = false;
            this.mListView.View = System.Windows.Forms.View.Details;
            mListView.DoubleClick += new System.EventHandler(ListView_DoubleClick);
            this.mListView.MouseMove += new System.Windows.Forms.MouseEventHandler(ListView_MouseMove);
            this.mListView.MouseDown += new System.Windows.Forms.MouseEventHandler(ListView_MouseDown);
            this.Controls.Add(this.mListView);
            this.Name = CG.KJ(278);
            this.Size = new System.Drawing.Size(312, 216);
            this.ResumeLayout(false);

        }
		#endregion

        #endregion

        #endregion

    }
	
}

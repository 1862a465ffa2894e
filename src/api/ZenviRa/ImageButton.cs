namespace A
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Reflection;
	using System.Windows.Forms;

	/// <summary>
	/// picture box used as an image button with mouse over, mouse down,
	/// toggled and disabled images
	/// </summary>
	public sealed class ImageButton: PictureBox
	{
		#region Fields

		private System.ComponentModel.Container components;

		// Images
		/// <summary>
		/// image to display when control mouse over
		/// </summary>
		protected Image mOverImage;

		/// <summary>
		/// image to display when control up
		/// </summary>
		protected Image mUpImage;

		/// <summary>
		/// image to display when control mouse down
		/// </summary>
		protected Image mDownImage;

		/// <summary>
		/// image to display when toggled and mouse over
		/// </summary>
		protected Image mToggledOverImage;

		/// <summary>
		/// image to display when toggled and up
		/// </summary>
		protected Image mToggledUpImage;

		/// <summary>
		/// image to display when toggled and down
		/// </summary>
		protected Image mToggledDownImage;

		/// <summary>
		/// image to display when control disabled and toggled
		/// </summary>
		protected Image mDisabledToggledImage;

		/// <summary>
		/// image to display when control disabled and not toggled
		/// </summary>
		protected Image mDisabledImage;

		/// <summary>
		/// control toggled
		/// </summary>
		protected bool mToggled;

		/// <summary>
		/// control mouse over
		/// </summary>
		protected bool mMouseOver;

		/// <summary>
		/// control mouse down
		/// </summary>
		protected bool mMouseDown;

		/// <summary>
		/// context menu item
		/// </summary>
		protected MenuItem mMenuItem;

        /// <summary>
        /// paint only through the Paint event handlers ( transparent look )
        /// </summary>
        protected bool mTransparent;

        /// <summary>
        /// is this a drag item
        /// </summary>
        protected bool mDragItem;


		#endregion

		#region Construction/Destruction

		public ImageButton()
		{
			// added to allow custom onclick events
			// don't want sneaky clicks! :]
			SetStyle(System.Windows.Forms.ControlStyles.StandardClick, false);

			InitializeComponent();

			mMouseOver = false;
			mToggled = false;
			mMouseDown = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		private void InitializeComponent()
		{
			this.Name = CG.KJ(562);
		}

		#endregion

		#region Properties

		[DefaultValue(null)]
		public Image OverImage
		{
			get
			{
				return mOverImage;
			}
			set
			{
				mOverImage = value;
				// Each image setter reapplies the state, so a new image shows at once when it
				// matches the current state.
				UpdateImage();
			}
		}

		[DefaultValue(null)]
		public Image UpImage
		{
			get
			{
				return mUpImage;
			}

			set
			{
				mUpImage = value;
				UpdateImage();
			}
		}	
	
		[DefaultValue(null)]
		public Image DownImage
		{
			get
			{
				return mDownImage;
			}

			set
			{
				mDownImage = value;
				UpdateImage();
			}
		}	
	
		[DefaultValue(null)]
		public Image ToggledOverImage
		{
			get
			{
				return mToggledOverImage;
			}

			set
			{
				mToggledOverImage = value;
				UpdateImage();
			}
		}

		[DefaultValue(null)]
		public Image ToggledUpImage
		{
			get
			{
				return mToggledUpImage;
			}

			set
			{
				mToggledUpImage = value;
				UpdateImage();
			}
		}	
	
		[DefaultValue(null)]
		public Image ToggledDownImage
		{
			get
			{
				return mToggledDownImage;
			}

			set
			{
				mToggledDownImage = value;
				UpdateImage();
			}
		}

		[DefaultValue(null)]
		public Image DisabledToggledImage
		{
			get
			{
				return mDisabledToggledImage;
			}

			set
			{
				mDisabledToggledImage = value;
				UpdateImage();
			}
		}	
	
		[DefaultValue(null)]
		public Image DisabledImage
		{
			get
			{
				return mDisabledImage;
			}

			set
			{
				mDisabledImage = value;
				UpdateImage();
			}
		}


		/// <summary>
		/// Sets the shown image directly; the next UpdateImage replaces it.
		/// </summary>
		public Image CurrentImage
		{
			get
			{
				return Image;
			}

			set
			{
				Image = value;
			}
		}

        #endregion

        #region Events

        /// <summary>
		/// control toggle state changed event
		/// </summary>
		public event EventHandler ToggleChanged;

		#endregion

		#region Toggle Control


		public bool Toggled
		{
			get
			{
				return mToggled;
			}

			set
			{
				// Only a real change repaints and raises ToggleChanged; Refresh paints before the
				// event fires.
				if(mToggled != value)
				{
					mToggled = value;
					UpdateImage();
					this.Refresh();

					OnToggleChanged(EventArgs.Empty);
				}
			}
		}	

		#endregion
	
		#region Mouse State

		public bool IsMouseOver
		{
			get
			{
				return mMouseOver;
			}
		}	

		public bool IsMouseDown
		{
			get
			{
				return mMouseDown;
			}
		}


		#endregion

		#region Context Menu

		[DefaultValue(null)]
		public MenuItem ContextMenuItem
		{
			get
			{
				return mMenuItem;
			}

			set
			{
				if(mMenuItem != null)
				{
					// The old item is unhooked first, so it no longer clicks this button and
					// reassigning one item never hooks it twice.
					mMenuItem.Click -= new EventHandler(ContextMenuItem_Click);
				}


				mMenuItem = value;


				if(mMenuItem != null)
				{
					mMenuItem.Click += new EventHandler(ContextMenuItem_Click);
				}
			}
		}

		private void ContextMenuItem_Click(object sender, System.EventArgs e)
		{
			this.OnClick(e);
		}

		#endregion	
	
		#region Properties

		[
		Browsable(true),
		EditorBrowsable(EditorBrowsableState.Always)
		]
		public string Caption
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
			}
		}

		#endregion


		#region Mouse Events

		protected override void OnMouseEnter(EventArgs e)
		{
			mMouseOver = true;
			UpdateImage();
			base.OnMouseEnter(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			mMouseDown = true;
			UpdateImage();
			base.OnMouseDown(e);
		}	

		protected override void OnMouseLeave(EventArgs e)
		{
			mMouseOver = false;
			UpdateImage();
			base.OnMouseLeave(e);
		}
		
		protected override void OnMouseUp(MouseEventArgs e)
		{
			mMouseDown = false;
			// Coordinates are relative to the control; a release inside it keeps the hover look.
			if((e.X < Width) && (e.Y < Height))
			{
				mMouseOver = true;
			}
			else
			{
				mMouseOver = false;
			}
			UpdateImage();
			base.OnMouseUp(e);

            // Raised after base.OnMouseUp, since the standard click is off.
            if( e.Button == MouseButtons.Left )
			    this.OnClick(e);
		}

		#endregion

		#region Methods

		/// <summary>
		/// Down outranks hover, which outranks up, and toggled images come before plain ones; when
		/// nothing fits, the shown image stays.
		/// </summary>
		public void UpdateImage()
		{
			if(Enabled)
			{
				if(!mMouseOver && !mMouseDown)
				{
					// toggled
					if(ToggledUpImage != null && mToggled)
					{
						Image = ToggledUpImage;
					}
						// not toggled
					else if(UpImage != null)
					{
						Image = UpImage;
					}
				}
				if(mMouseOver && !mMouseDown)
				{
					// mouse over toggled
					if(ToggledOverImage != null && mToggled)
					{
						Image = ToggledOverImage;
					}
						// toggled
					else if(ToggledUpImage != null && mToggled)
					{
						Image = ToggledUpImage;
					}
						// mouse over
					else if(OverImage != null)
					{
						Image = OverImage;
					}
						// no mouse over image
					else if(UpImage != null)
					{
						Image = UpImage;
					}

				}
				if(mMouseDown)
				{
					// mouse down toggled
					if(ToggledDownImage != null && mToggled)
					{
						Image = ToggledDownImage;
					}
						// mouse down
					else if(DownImage != null)
					{
						Image = DownImage;
					}
						// no mouse down image
					else if(OverImage != null)
					{
						// Without a down image the hover image is shown, not the up image.
						Image = OverImage;
					}
				}

			}
			else
			{
				// disabled control
				if(mToggled && mDisabledToggledImage != null)
				{
					Image = mDisabledToggledImage;
				}
					// disabled and untoggled
				else if(mDisabledImage != null)
				{
					Image = mDisabledImage;
				}
					// untoggled
				else if(UpImage != null)
				{
					Image = UpImage;
				}
			}
			
			// Repaints even when the image did not change.
			Invalidate();
			
		}

		protected void OnToggleChanged(EventArgs e)
		{

			try
			{   
				// Any exception setting Checked is ignored, so ToggleChanged is still raised.
				if (mMenuItem != null) 
				{
				
					mMenuItem.Checked = Toggled;
					
				}
			}
			catch
			{
			}

			if (ToggleChanged != null)
				ToggleChanged(this,e);
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{

			try
			{   
				if (mMenuItem != null) 
				{
				
					mMenuItem.Enabled = Enabled;
					
				}
			}
			catch
			{
			}

			// The image is updated before base handlers run, so they see the new look.
			UpdateImage();
			base.OnEnabledChanged(e);
		}	
	
		#endregion

		#region Handle Created

		protected override void OnHandleCreated(EventArgs e)
		{ 
			base.OnHandleCreated(e);
			// Hover is reset because no enter or leave was tracked before the handle existed.
			mMouseOver = false;
			UpdateImage();
		}

        #endregion

        #region Drag and Drop



        /// <summary>
		/// makes the PictureBox transparent if we have no image
		/// with this property set to true. this also gets around the problem
		/// with setting BacgroundColor  to transparent.
		/// </summary>
		[DefaultValue(false)]
		public bool Transparent
		{
			get
			{
				return mTransparent;
			}

			set
			{
				mTransparent = value;
			}
		}
		
		protected override void OnPaint(PaintEventArgs e)
		{
			// In this mode PictureBox painting is skipped; nothing is drawn but what the Paint
			// handlers draw.
			if(mTransparent)
			{
				// Reads a non-public static key of Control by reflection and calls the handlers
				// stored under it.
				FieldInfo fi = typeof(Control).GetField(CG.KJ(585), 
					BindingFlags.NonPublic | BindingFlags.Static);

				if(fi != null)
				{
					object invokeList = Events[fi.GetValue(this)];

                    PaintEventHandler pe = invokeList as PaintEventHandler;
					if(pe != null)
					{

						pe(this, e);

						return;
					}
				}
			}
			else
			{
				base.OnPaint(e);
			}
		}	

		/// <summary>
		/// is this a drag item
		/// </summary>
		public bool DragItem
		{
			get
			{
				return mDragItem;
			}

			set
			{
				mDragItem = value;
			}
		}


        /// <summary>
		/// raised before a drag is started
		/// </summary>
        public event System.Windows.Forms.DragEventHandler DragStarting;

        /// <summary>
		/// raised after a drag has finished
		/// </summary>
        public event System.Windows.Forms.DragEventHandler DragFinished;


        protected void OnDragStarting(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if(DragStarting != null)
                DragStarting(this, e);
        }

        protected void OnDragFinished(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if(DragFinished != null)
                DragFinished(this, e);
        }



        #endregion

        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseMove (e);


            if(DragItem )
            {

                // While the pointer stays strictly inside, nothing starts; the drag begins once it
                // leaves with the left button held.
                if((e.X < Width) && (e.Y < Height) && (e.X > 0) && (e.Y > 0))
                {
                    return;
                }
                else if(e.Button == MouseButtons.Left)
                {
                    System.Windows.Forms.DataObject dataObj = new System.Windows.Forms.DataObject();

                    // Key state 1 is the left mouse button flag.
                    DragEventArgs  eventArgs = new DragEventArgs( dataObj, 
                        1, 
                        e.X, 
                        e.Y, 
                        DragDropEffects.All,
                        DragDropEffects.All); 

                    // DragStarting handlers must put at least one format into the data object, as
                    // the first one is handed to DoDragDrop.
                    OnDragStarting(this, eventArgs);

                    DoDragDrop(eventArgs.Data.GetData(
                        dataObj.GetFormats(false)[0]), 

                        DragDropEffects.All);

                    OnDragFinished(this, eventArgs);

                    // DoDragDrop blocks through the release, so the pressed state is cleared here.
                    mMouseDown = false;

                    UpdateImage();
                }
            }


        }
	}
}

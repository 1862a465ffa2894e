namespace A
{
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public sealed class FileTreeView: WL
	{
		#region Fields


		private System.Windows.Forms.TreeView mTreeView;
		
		private System.ComponentModel.IContainer components;

		private DL mImagery = new DL();
		#endregion

		#region Construction/Destruction

		public FileTreeView()
		{
			InitializeComponent();
		}	

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// InitializeComponent never assigns the designer container, so it stays null and
				// this check skips it.
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Runs whether or not disposing is true, so the base class always does its own
			// cleanup.
			base.Dispose( disposing );
		}


        #endregion

        #region Component Designer generated code
		
		/// <summary>
		/// This method is required for Windows Forms designer.
		/// Do not use the code editor to modify the contents of this method.
		/// </summary>
		private void InitializeComponent()
		{
			this.mTreeView = new System.Windows.Forms.TreeView();
			this.SuspendLayout();
			// 
			// mTreeView
			// 
			this.mTreeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.mTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mTreeView.ForeColor = System.Drawing.Color.White;
			this.mTreeView.ImageIndex = -1;
			this.mTreeView.Location = new System.Drawing.Point(0, 0);
			this.mTreeView.Name = CG.KJ(506);
			this.mTreeView.SelectedImageIndex = -1;
			this.mTreeView.Size = new System.Drawing.Size(216, 256);
			this.mTreeView.TabIndex = 0;
			this.Controls.Add(this.mTreeView);
			this.Name = CG.KJ(529);
			this.Size = new System.Drawing.Size(216, 256);
			this.ResumeLayout(false);

		}
		#endregion

		public override void KJ()
		{
		}
	}
}

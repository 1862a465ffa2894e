/*
 * Tests how ImageButton picks its image from mouse, toggle and enabled state. Also covers which
 * mouse ups and menu clicks count as clicks, how toggling drives the linked menu item, transparent
 * painting, and host data carried by a drag. Each test gets a fresh 40x40 button on a shown form,
 * with a context menu item and counters for Click and ToggleChanged.
 */
namespace A.Tests
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using Xunit;

	public sealed class ImageButtonTests: IDisposable
	{
		private ImageButton mButton = new ImageButton();
		private Form mForm;
		private MenuItem mMenuItem = new MenuItem("Back");
		private int mClicks;
		private int mToggles;

		public ImageButtonTests()
		{
			mButton.Size = new Size(40, 40);
			mButton.ContextMenuItem = mMenuItem;
			mButton.Click += delegate(object sender, EventArgs e) { mClicks++; };
			mButton.ToggleChanged += delegate(object sender, EventArgs e) { mToggles++; };
			mForm = Helpers.HostForm(mButton);
		}

		public void Dispose()
		{
			mForm.Dispose();
		}

		private static Bitmap Filled(Color color)
		{
			// The bitmap matches the button's 40x40 size, so pixel (20, 20) falls inside the drawn
			// image.
			Bitmap bitmap = new Bitmap(40, 40);
			using(Graphics g = Graphics.FromImage(bitmap))
			{
				g.Clear(color);
			}
			return bitmap;
		}

		private MouseEventArgs Mouse(MouseButtons button, int x)
		{
			return new MouseEventArgs(button, 1, x, 5, 0);
		}

		[Fact]
		public void StateImagesFollowTheMouseToggleAndEnabled()
		{
			Image up = mButton.UpImage = Filled(Color.Red);
			Image over = mButton.OverImage = Filled(Color.Green);
			Image down = mButton.DownImage = Filled(Color.Blue);
			Image toggledUp = mButton.ToggledUpImage = Filled(Color.Yellow);
			Image toggledOver = mButton.ToggledOverImage = Filled(Color.Cyan);
			Image toggledDown = mButton.ToggledDownImage = Filled(Color.Magenta);
			Image disabled = mButton.DisabledImage = Filled(Color.Gray);
			Image disabledToggled = mButton.DisabledToggledImage = Filled(Color.Black);

			Assert.Same(up, mButton.Image);
			// The image follows hover, then press; the toggle picks the toggled set, and disabling
			// overrides both.
			Helpers.Raise(mButton, "OnMouseEnter", EventArgs.Empty);
			Assert.Same(over, mButton.Image);
			Helpers.Raise(mButton, "OnMouseDown", Mouse(MouseButtons.Left, 5));
			Assert.Same(down, mButton.Image);
			mButton.Toggled = true;
			// Setting Toggled while pressed swaps straight to the toggled down image, with no
			// mouse event needed.
			Assert.Same(toggledDown, mButton.Image);
			Helpers.Raise(mButton, "OnMouseUp", Mouse(MouseButtons.Left, 5));
			// Releasing while still hovered gives the over image of the current toggle state.
			Assert.Same(toggledOver, mButton.Image);
			Helpers.Raise(mButton, "OnMouseLeave", EventArgs.Empty);
			Assert.Same(toggledUp, mButton.Image);
			mButton.Enabled = false;
			// A disabled button that is toggled uses DisabledToggledImage rather than
			// DisabledImage.
			Assert.Same(disabledToggled, mButton.Image);
			mButton.Toggled = false;
			Assert.Same(disabled, mButton.Image);
		}

		[Fact]
		public void LeftMouseUpAndMenuItemClick()
		{
			Helpers.Raise(mButton, "OnMouseUp", Mouse(MouseButtons.Left, 5));
			Assert.Equal(1, mClicks);
			// A right-button release is not counted as a click.
			Helpers.Raise(mButton, "OnMouseUp", Mouse(MouseButtons.Right, 5));
			Assert.Equal(1, mClicks);
			// Clicking the linked menu item raises the button's Click too.
			mMenuItem.PerformClick();
			Assert.Equal(2, mClicks);
		}

		[Fact]
		public void ToggleRaisesOnceAndChecksTheMenuItem()
		{
			mButton.Toggled = true;
			// Setting the same value twice raises ToggleChanged only once.
			mButton.Toggled = true;
			Assert.Equal(1, mToggles);
			Assert.True(mMenuItem.Checked);
			mButton.Toggled = false;
			Assert.Equal(2, mToggles);
			Assert.False(mMenuItem.Checked);
			mButton.Enabled = false;
			// Disabling the button disables its menu item as well.
			Assert.False(mMenuItem.Enabled);
		}

		[Fact]
		public void TransparentPaintsOnlyThroughPaintHandlers()
		{
			int paints = 0;
			mButton.Paint += delegate(object sender, PaintEventArgs e) { paints++; };
			mButton.Image = Filled(Color.Red);
			Bitmap canvas = Filled(Color.White);

			// When transparent, Paint handlers still run, but the image is not drawn, so the
			// canvas centre stays white.
			mButton.Transparent = true;
			using(Graphics g = Graphics.FromImage(canvas))
			{
				Helpers.Raise(mButton, "OnPaint", new PaintEventArgs(g, new Rectangle(0, 0, 40, 40)));
			}
			Assert.Equal(1, paints);
			Assert.Equal(Color.White.ToArgb(), canvas.GetPixel(20, 20).ToArgb());

			mButton.Transparent = false;
			using(Graphics g = Graphics.FromImage(canvas))
			{
				Helpers.Raise(mButton, "OnPaint", new PaintEventArgs(g, new Rectangle(0, 0, 40, 40)));
			}
			Assert.Equal(2, paints);
			// When not transparent, the red image is drawn over the same canvas and Paint handlers
			// run once more.
			Assert.Equal(Color.Red.ToArgb(), canvas.GetPixel(20, 20).ToArgb());
		}

		[Fact]
		public void DragItemCarriesTheHostsData()
		{
			string log = "";
			mButton.DragItem = true;
			mButton.DragStarting += delegate(object sender, DragEventArgs e)
			{
				log += "starting ";
				((DataObject) e.Data).SetData(DataFormats.Text, "button data");
			};
			mButton.DragFinished += delegate(object sender, DragEventArgs e) { log += "finished"; };
			Helpers.DropTarget(mForm).DragEnter += delegate(object sender, DragEventArgs e) { log += e.Data.GetData(DataFormats.Text) + " "; };

			// A move that stays inside the 40-pixel button starts no drag.
			Helpers.Raise(mButton, "OnMouseMove", Mouse(MouseButtons.Left, 20));
			Assert.Equal("", log);
			Helpers.DragOver(mForm);
			// Leaving the button with the left button held starts the drag. The log shows
			// DragStarting's data reaching the drop target before DragFinished.
			Helpers.Raise(mButton, "OnMouseMove", Mouse(MouseButtons.Left, mButton.Width + 10));

			Assert.Equal("starting button data finished", log);
		}
	}
}

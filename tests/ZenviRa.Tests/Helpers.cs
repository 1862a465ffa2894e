[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace A.Tests
{
	using System.Diagnostics;
	using System.Drawing;
	using System.Reflection;
	using System.Windows.Forms;

	/// <summary>
	/// raises controls' protected members as Windows Forms does, and hosts them on a shown form
	/// </summary>
	internal static class Helpers
	{
		public static void Raise(Control control, string member, object args)
		{
			// A misspelled name makes GetMethod return null and Invoke throw; an overloaded one
			// makes GetMethod throw.
			control.GetType().GetMethod(member, BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(control, new object[] { args });
		}

		public static Form HostForm(Control control)
		{
			Form form = new Form();
			form.StartPosition = FormStartPosition.Manual;
			form.Location = new Point(0, 0);
			form.Size = new Size(400, 400);
			// Docking at the top leaves the bottom of the 400 px form for the 100 px DropTarget
			// panel.
			control.Dock = DockStyle.Top;
			form.Controls.Add(control);
			form.Show();
			// Lets the form show and create handles before the test raises events.
			Application.DoEvents();
			return form;
		}

		public static Panel DropTarget(Form form)
		{
			Panel panel = new Panel();
			panel.Dock = DockStyle.Bottom;
			panel.Height = 100;
			panel.AllowDrop = true;
			form.Controls.Add(panel);
			Application.DoEvents();
			return panel;
		}

		/// <summary>
		/// the drag that the next call starts runs Mono's X drag loop until the X server
		/// ends it: xdotool moves the pointer over the drop target, then Escape ends the drag
		/// </summary>
		public static void DragOver(Form form)
		{
			// 50 px above the client bottom lies inside the 100 px drop panel.
			Point target = form.PointToScreen(new Point(50, form.ClientSize.Height - 50));
			// Process.Start doesn't wait, so the 0.5 s sleep lets the caller start the drag first;
			// needs xdotool and an X display.
			Process.Start("xdotool", string.Format("sleep 0.5 mousemove {0} {1} sleep 0.3 mousemove_relative 5 5 sleep 0.3 key Escape", target.X, target.Y));
		}
	}
}

// Stand-in for the DevComponents DotNetBar library: a toast is a small label laid over the parent
// that a timer takes away; its handle closes it early.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
	public enum eToastGlowColor { Red, Blue }

	public enum eToastPosition { TopCenter, BottomCenter }

	public static class ToastNotification
	{
		/// <summary>
		/// The glowColor argument is not used in this stub; DotNetBar draws a glow of that colour
		/// around the toast.
		/// </summary>
		public static IntPtr Show(Control parent, string message, Image image, int timeout, eToastGlowColor glowColor, eToastPosition position)
		{
			Label toast = new Label();
			toast.AutoSize = true;
			toast.Text = message;
			toast.Image = image;
			toast.ImageAlign = ContentAlignment.MiddleLeft;
			toast.TextAlign = ContentAlignment.MiddleRight;
			toast.Padding = new Padding(image == null ? 6 : image.Width + 8, 6, 6, 6);
			toast.BackColor = Color.FromArgb(64, 64, 64);
			toast.ForeColor = Color.White;
			toast.BorderStyle = BorderStyle.FixedSingle;
			toast.Tag = typeof(ToastNotification);
			parent.Controls.Add(toast);
			toast.Left = Math.Max(0, (parent.ClientSize.Width - toast.Width) / 2);
			toast.Top = position == eToastPosition.TopCenter ? 8 : Math.Max(0, parent.ClientSize.Height - toast.Height - 8);
			toast.BringToFront();
			Timer timer = new Timer();
			timer.Interval = Math.Max(1, timeout);
			timer.Tick += delegate { timer.Dispose(); toast.Dispose(); };
			toast.Disposed += delegate { timer.Dispose(); };
			timer.Start();
			return toast.Handle;
		}

		public static void Close(Control parent, IntPtr handle)
		{
			Control toast = Control.FromHandle(handle);
			if (toast != null && toast.Parent == parent)
				toast.Dispose();
		}

		public static void Close(Control parent)
		{
			for (int i = parent.Controls.Count - 1; i >= 0; i--)
				if (parent.Controls[i].Tag == (object)typeof(ToastNotification))
					parent.Controls[i].Dispose();
		}
	}
}

/*
 * Shows a loading toast at the bottom centre of a Windows Forms control and closes it later,
 * either by the handle StartProcessNotify returns or through the overload that takes only the
 * parent.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Common
{
    public class Notification
    {
        public static IntPtr StartProcessNotify(Control parent, string msg)
        {
            // The timeout is 1000*60*3 = 180000 ms, so an unclosed toast disappears on its own
            // after three minutes.
            IntPtr handle = ToastNotification.Show(parent,msg, Ps.Default.images_16x16_loadinggif, 1000*60*3, eToastGlowColor.Blue,  eToastPosition.BottomCenter);
            return handle;
        }

        public static void CloseProcessNotify(Control parent, IntPtr handle)
        {
            ToastNotification.Close(parent,handle);
        }

        public static void CloseProcessNotify(Control parent)
        {
            ToastNotification.Close(parent);
        }
    }
}

using System.Windows.Forms;

namespace Common
{
    /// <summary>
    /// The system's message box over an owner window.
    /// </summary>
    public class Win32
    {
        public static DialogResult MessageBox(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return System.Windows.Forms.MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }
}

// Stand-in for the DevComponents DotNetBar library: the styled forms are plain WinForms forms.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
	public class OfficeForm : Form
	{
	}

	public class Office2007Form : Form
	{
	}
}

namespace DevComponents.DotNetBar.Metro
{
	public class MetroForm : DevComponents.DotNetBar.OfficeForm
	{
	}
}

using System.Windows.Forms.Design;

namespace GradientControlsX
{
	/// <summary>
	/// Design-time support of ColorTrackBarX.
	/// </summary>
	public class ColorTrackBarDesigner : ControlDesigner
	{
	}
}

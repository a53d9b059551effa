/*
 * Adds an empty part to the sensitivity analysis form, plus two plain data holders: one pairs a
 * long id with a double ratio, the other holds two text labels and an x value.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using AssistantCtrl;
using ZedGraph;

namespace AhpCtrl
{
	public partial class FormSensitivityAnalyse : DevComponents.DotNetBar.Metro.MetroForm
	{
	}

	public class IDRatioPair
	{
		#region private variable
		private long		id = 0;
		private double		ratio = 0;
		#endregion
		
		public long ID
		{
			set{ id = value; }
			get{ return id; }
		}
		public double Ratio
		{
			set{ ratio = value; }
			get{ return ratio; }
		}

		/// <summary>
		/// This is the class's only constructor, so both values must be supplied at creation.
		/// </summary>
		public IDRatioPair(long id, double ratio)
		{
			this.id = id;
			this.ratio = ratio;
		}
	}

	public class ChangePoint
	{
		private string std1Text;
		private string std2Text;
		private double x;
		/// <summary>
		/// Curve1Text and Curve2Text store into std1Text and std2Text.
		/// </summary>
		public string Curve1Text
		{
			set{ std1Text = value; }
			get{ return std1Text; }
		}
		public string Curve2Text
		{
			set{ std2Text = value; }
			get{ return std2Text; }
		}
		public double X
		{
			set{ x = value; }
			get{ return x; }
		}
	}
}

/*
 * Handles the result form's toolbar. Export calls ExportMatrix, the zoom buttons step
 * graphWeights.Zoom within bounds, and the format and picture options enable or disable the export
 * checkboxes.
 */
using System;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;

namespace AhpCtrl
{
	public partial class FormResultDetail : MetroForm
	{
		private void buttonExportMatrix_Click(object sender, EventArgs e)
		{
			ExportMatrix();
		}

		private void comboBoxScale_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Format index 3 disables both export checkboxes. Any other index enables both,
			// whatever checkBoxModelPicture's state.
			if (comboBoxExportFormat.SelectedIndex != 3)
			{
				checkBoxModelPicture.Enabled = true;
				checkBoxWithWeights.Enabled = true;
			}
			else
			{
				checkBoxModelPicture.Enabled = false;
				checkBoxWithWeights.Enabled = false;
			}
		}

		private void buttonZoomIn_Click(object sender, EventArgs e)
		{
			// The bound is checked before adding, so the zoom can end a little above 3, for
			// example 2.9 becomes 3.1.
			if (graphWeights.Zoom < 3f)
			{
				graphWeights.Zoom = graphWeights.Zoom + 0.2f;
			}
		}

		private void buttonZoomOut_Click(object sender, EventArgs e)
		{
			// Zoom steps down by 0.1 but up by 0.2, so undoing one zoom-in takes two zoom-outs.
			if (graphWeights.Zoom > 0.3f)
			{
				graphWeights.Zoom = graphWeights.Zoom - 0.1f;
			}
		}

		private void buttonZoomReset_Click(object sender, EventArgs e)
		{
			graphWeights.Zoom = 1f;
		}

		private void buttonShowGrid_Click(object sender, EventArgs e)
		{
			graphWeights.ShowGrid = buttonShowGrid.Checked;
		}

		private void checkBoxOption_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
		{
			if (checkBoxModelPicture.Checked)
			{
				checkBoxWithWeights.Enabled = true;
			}
			else
			{
				checkBoxWithWeights.Enabled = false;
			}
		}
	}
}

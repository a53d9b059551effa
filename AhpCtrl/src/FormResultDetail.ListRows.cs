/*
 * Fills the result form's two list views and its matrix button panel, and trims the chart's
 * context menu. Rows in listViewResults and listViewMatrix share titleRowColor, valueRowColor and
 * rowImageList. The matrix rows all go into matrixListGroup, which is created on first use. The
 * matrix buttons come either from the first enabled expert or from calculatedMatrixs, and each is
 * tagged with its matrix's UpperShapeID for NodeButton_Click.
 */
using System;
using System.Runtime.CompilerServices;
using System.Drawing;
using System.Collections;
using DevComponents.DotNetBar.Metro;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using AhpCtrl.Document;
using AhpCtrl.CalRelative;
using ZedGraph;

namespace AhpCtrl
{
	public partial class FormResultDetail : MetroForm
	{
		/// <summary>
		/// Removes the first menu item whose Tag equals the string from XHubtwtPYa(44450). The
		/// break is required because changing menuStrip.Items while the foreach is still
		/// enumerating it would throw.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ZedGraph_ContextMenuBuilder(ZedGraph.ZedGraphControl sender, System.Windows.Forms.ContextMenuStrip menuStrip, System.Drawing.Point mousePt, ZedGraph.ZedGraphControl.ContextMenuObjectState objState)
		{
			foreach (ToolStripMenuItem toolStripItem in menuStrip.Items)
			{
				if ((string)toolStripItem.Tag == OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(44450))
				{
					menuStrip.Items.Remove(toolStripItem);
					break;
				}
			}
		}

		/// <summary>
		/// Returns null when Groups.Add reports -1, so callers must check for null before using the
		/// group.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private ListViewGroup AddListGroup(string key, string headerText, global::AhpCtrl.CalRelative.ListRowDataType dataType)
		{
			ListViewGroup listViewGroup = new ListViewGroup(key, headerText);
			listViewGroup.Tag = dataType;
			if (-1 == this.listViewResults.Groups.Add(listViewGroup))
			{
				return null;
			}
			return listViewGroup;
		}

		/// <summary>
		/// Rows with more than 128 columns are refused with a message box and nothing is added.
		/// cols[0] becomes the item text and each later entry becomes a subitem, so cols needs at
		/// least one element.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void InsertListRow(System.Collections.ArrayList cols, System.Windows.Forms.ListViewGroup group, bool isFirstRow, global::AhpCtrl.CalRelative.ListRowDataType dataType)
		{
			if (cols.Count > 128)
			{
				MessageBox.Show(this, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47516), OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(1960), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			ListViewItem listViewItem = this.listViewResults.Items.Add((string)cols[0]);
			// Without this the subitems would take the item's colour and the per-column ForeColor
			// below would be ignored.
			listViewItem.UseItemStyleForSubItems = false;
			listViewItem.ForeColor = this.titleRowColor;
			ListViewItem.ListViewSubItem subItem = null;
			// For example, cols {"A","0.3","0.7"} with isFirstRow false gives "A" in titleRowColor
			// and two subitems in valueRowColor. A header row is in title colour throughout.
			for (int num = 1; num < cols.Count; num++)
			{
				subItem = listViewItem.SubItems.Add((string)cols[num]);
				if (isFirstRow)
				{
					subItem.ForeColor = this.titleRowColor;
				}
				else
				{
					subItem.ForeColor = this.valueRowColor;
				}
			}
			listViewItem.Group = group;
			listViewItem.Tag = dataType;
			this.listViewResults.SmallImageList = this.rowImageList;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void InsertAMatrixListRow(System.Collections.ArrayList cols, bool isFirstRow, global::AhpCtrl.CalRelative.ListRowDataType dataType)
		{
			// The group is created only once, with the same string as key and header. Because this
			// runs before the column check, the group exists even if the first row is rejected.
			if (this.matrixListGroup == null)
			{
				this.matrixListGroup = new ListViewGroup(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(41732), OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(41732));
				this.listViewMatrix.Groups.Add(this.matrixListGroup);
			}
			if (cols.Count > 128)
			{
				MessageBox.Show(this, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47644), OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(1960), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			ListViewItem listViewItem = this.listViewMatrix.Items.Add((string)cols[0]);
			listViewItem.UseItemStyleForSubItems = false;
			listViewItem.ForeColor = this.titleRowColor;
			ListViewItem.ListViewSubItem subItem = null;
			for (int num = 1; num < cols.Count; num++)
			{
				subItem = listViewItem.SubItems.Add((string)cols[num]);
				if (isFirstRow)
				{
					subItem.ForeColor = this.titleRowColor;
				}
				else
				{
					subItem.ForeColor = this.valueRowColor;
				}
			}
			listViewItem.Group = this.matrixListGroup;
			listViewItem.Tag = dataType;
			this.listViewMatrix.SmallImageList = this.rowImageList;
		}

		/// <summary>
		/// A linear scan of expertIds using string equality, so the match is exact and
		/// case-sensitive.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool ContainsName(string name)
		{
			for (int i = 0; i < this.expertIds.Count; i++)
			{
				if ((string)this.expertIds[i] == name)
				{
					return true;
				}
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CreateMatrixButtons()
		{
			ButtonItem buttonItem = null;
			string text = null;
			global::AhpCtrl.CalRelative.JudgeMatrixs judgeMatrixs = null;
			// When showGroupDecision is true, the matrices come from the first selected expert. Otherwise
			// they come from calculatedMatrixs.
			if (showGroupDecision)
			{
				Expert expert = null;
				// Takes the first enabled expert in document order. If no expert is enabled, a
				// message is shown and no buttons are created.
				foreach (Expert expert2 in this.mainDoc.Experts)
				{
					if (expert2.Enable)
					{
						expert = expert2;
						break;
					}
				}
				if (expert == null)
				{
					MessageBox.Show(this, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47420), OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(1082), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				judgeMatrixs = expert.MatrixCalculate;
			}
			else
			{
				judgeMatrixs = this.calculatedMatrixs;
			}
			// Adds one button per matrix. Its name is the XHubtwtPYa(44826) prefix plus the
			// UpperShapeID, and its text is the shape's text.
			for (int i = 0; i < judgeMatrixs.Count; i++)
			{
				text = this.mainDoc.GetTextByShapeID(judgeMatrixs[i].UpperShapeID);
				buttonItem = new ButtonItem();
				buttonItem.ButtonStyle = eButtonStyle.ImageAndText;
				buttonItem.Name = OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(44826) + judgeMatrixs[i].UpperShapeID.ToString();
				buttonItem.Text = text;
				buttonItem.Click += new EventHandler(this.NodeButton_Click);
				// With AutoCheckOnClick and a shared OptionGroup, the buttons act like radio
				// buttons, so checking one unchecks the others.
				buttonItem.AutoCheckOnClick = true;
				buttonItem.ButtonStyle = eButtonStyle.ImageAndText;
				buttonItem.OptionGroup = OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(44844);
				buttonItem.ColorTable = eButtonColor.Office2007WithBackground;
				buttonItem.Tooltip = OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(44858);
				// The UpperShapeID is stored here so the click handler can tell which matrix was
				// chosen.
				buttonItem.Tag = judgeMatrixs[i].UpperShapeID;
				this.itemPanelMatrices.Items.Add(buttonItem);
			}
		}
	}
}

/*
 * Builds and updates a square comparison grid in the list control, with one header column and row
 * label per matrix item and one cell per ordered pair of items. Each cell's Tag holds a
 * ShapeInfoPair for its row and column shapes. InitGridItems must run first, because the other
 * methods index into the rows, columns and tags it creates. SetGridItemValue finds a cell by its
 * pair of shape IDs and writes text into it. The highlight methods recolour cells in the upper
 * triangle.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using GlacialComponents.Controls;

using Common;
using AssistantCtrl;

namespace MatrixInputCtrls
{
	/// <summary>
	/// MatrixInput 描述。
	/// </summary>
	public partial class MatrixInput : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Visits only the upper triangle of the first len items, and returns early if there are
		/// fewer than len rows or sub-items. Sub-item j + 1 skips the row-header cell, so row 0,
		/// col 2 marks Items[0].SubItems[3]. The marked cell gets the same fore and back colour,
		/// which hides its text. Every other cell is unchecked and recoloured by its read-only
		/// state.
		/// </summary>
		public void SetMaxInfluencedItem(int row, int col, int len)
		{
			if (glacialList.Items.Count < len)
				return;
			if (glacialList.Items[0].SubItems.Count < len)
				return;

			for (int i = 0; i < len; i++)
			{
				for (int j = i + 1; j < len; j++)
				{
					GLSubItem subItem = glacialList.Items[i].SubItems[j + 1];
					if (i == row && j == col)
					{
						subItem.Checked = true;
						subItem.BackColor = invalidBkgnd;
						subItem.ForeColor = invalidBkgnd;
					}
					else
					{
						subItem.Checked = false;
						if (subItem.ReadOnly)
							subItem.BackColor = influencedColor;
						else
							subItem.BackColor = valueBkgnd;
					}
				}
			}
		}

		public void SetMaxNormalItem(int row, int col)
		{
			// col is used as the raw sub-item index, with no header offset added.
			glacialList.Items[row].SubItems[col].BackColor = invalidBkgnd;
		}

		public void SetListItemInplaceEdit(bool isInplaceEdit)
		{
			// Column 0, the row-header column, is switched as well.
			for (int i = 0; i < glacialList.Columns.Count; i++)
			{
				if (isInplaceEdit)
				{
					if (isFuzzy)
						glacialList.Columns[i].ActivatedEmbeddedType = GLActivatedEmbeddedTypes.ComboBox;
					else
						glacialList.Columns[i].ActivatedEmbeddedType = GLActivatedEmbeddedTypes.TextBox;
				}
				else
				{
					glacialList.Columns[i].ActivatedEmbeddedType = GLActivatedEmbeddedTypes.None;
				}
			}
		}

		public void InitGridItems(MatrixItem[] items)
		{
			SyncListSelection();
			compareScale.LeftText = "";
			compareScale.RightText = "";
			this.items.Clear();

			for (int i = 0; i < items.Length; i++)
				this.items.Add(items[i]);

			// This untitled first column holds the row labels.
			glacialList.Columns.Add("", 199, HorizontalAlignment.Center);

			for (int i = 0; i < this.items.Count; i++)
			{
				GLColumn column;
				MatrixItem item = (MatrixItem)this.items[i];
				if (isFuzzy)
					column = glacialList.Columns.Add(item.ShapeText, ListControlValues.FuzzyWidth, HorizontalAlignment.Center);
				else
					column = glacialList.Columns.Add(item.ShapeText, ListControlValues.Width, HorizontalAlignment.Center);

				if (inplaceEdit)
				{
					if (isFuzzy)
						column.ActivatedEmbeddedType = GLActivatedEmbeddedTypes.ComboBox;
					else
						column.ActivatedEmbeddedType = GLActivatedEmbeddedTypes.TextBox;
				}
			}

			for (int i = 0; i < this.items.Count; i++)
			{
				GLItem listItem = glacialList.Items.Add(((MatrixItem)this.items[i]).ShapeText);
				listItem.SubItems[0].BackColor = headerBkgnd;
			}

			for (int i = 0; i < this.items.Count; i++)
			{
				for (int j = 0; j < this.items.Count; j++)
				{
					MatrixItem rowItem = (MatrixItem)this.items[i];
					MatrixItem colItem = (MatrixItem)this.items[j];
					ShapeInfoPair pair = new ShapeInfoPair(rowItem.ShapeID, colItem.ShapeID, rowItem.ShapeText, colItem.ShapeText, false, rowItem.ShapeComment, colItem.ShapeComment);

					string text;
					// The diagonal and lower cells get the no-input background, and only cells
					// with i < j get the value background. The Tag puts the row ID first, so cell
					// (i, j) is the ordered pair (item i, item j).
					if (i == j)
						text = Messages.StringTable.GetString(3042);
					else if (i < j)
						text = Messages.StringTable.GetString(3048);
					else
						text = "";

					GLSubItem subItem = glacialList.Items[i].SubItems.Add(text);
					if (i >= j)
						subItem.BackColor = valueNoInputBkgnd;
					else
						subItem.BackColor = valueBkgnd;
					subItem.Tag = pair;
				}
			}
		}

		public bool SetGridItemValue(long shapeID1, long shapeID2, int relative, bool isDirect, string relativeValueDirect, int lowerRelative = -1, int upperRelative = -1, bool isReadonly = false)
		{
			for (int col = 1; col < glacialList.Columns.Count; col++)
			{
				for (int row = 0; row < glacialList.Items.Count; row++)
				{
					GLSubItem subItem = glacialList.Items[row].SubItems[col];
					ShapeInfoPair pair = (ShapeInfoPair)subItem.Tag;
					// The match is ordered, so (a, b) and (b, a) lie in different cells. The first
					// matching cell is written and true is returned, while false means no cell
					// holds that pair.
					if (shapeID1 != pair.FormerID || shapeID2 != pair.LatterID)
						continue;

					subItem.ReadOnly = isReadonly;
					if (isReadonly)
						subItem.BackColor = influencedColor;

					if (isDirect)
					{
						subItem.Text = relativeValueDirect;
						pair.IsDirectValue = true;
					}
					else
					{
						// A range is shown only when both bounds are given, as lower, relative and
						// upper status joined by the separator string. Otherwise only the relative
						// status is shown.
						if (lowerRelative != -1 && upperRelative != -1)
						{
							string separator = Messages.StringTable.GetString(3058);
							subItem.Text = string.Concat(GetStatusText(lowerRelative), separator, GetStatusText(relative), separator, GetStatusText(upperRelative));
						}
						else
						{
							subItem.Text = GetStatusText(relative);
						}
						pair.IsDirectValue = false;
					}
					return true;
				}
			}
			return false;
		}

		public void ResetListState()
		{
			glacialList.ResetState();
		}
	}
}

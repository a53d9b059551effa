/*
 * Builds the expert side of the group matrix comparison form: three grid columns, one row per
 * expert showing that expert's judgement for a pair of shapes, a menu button per judgement matrix
 * and a coloured label per expert. Each judgement is read from the expert's JudgementMatrix, found
 * by the upper shape ID. A pair holds either a direct value or a scale index, where -1 means no
 * judgement was made. Rows and labels take their colours from AssistantCtrlConsts.ColorList with
 * the same modulo rule, so a row given an expert's position in experts gets the same colour as
 * that expert's label. InitCompareColumns sets up the three columns that each row's three cells
 * fill in order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;

using AssistantCtrl;
using AhpCtrl.Document;

namespace AhpCtrl
{
    public partial class FormGroupMatrixCompare : DevComponents.DotNetBar.Metro.MetroForm
    {
        #region Private functions
        /// <summary>
        /// Adds a row of three cells: the expert ID, the judgement text for shapeId1 against
        /// shapeId2, and a colour swatch. It returns the row after adding it to panel.
        /// </summary>
        private GridRow AddExpertCompareRow(GridPanel panel, Expert expert, long matrixShapeId, long shapeId1, long shapeId2, int colorIndex)
        {
            List<GridCell> cells;

            cells = new List<GridCell>();
            AssistantCtrlConsts consts = new AssistantCtrlConsts();
            GridCell cell;
            string valueText;
            int scaleIndex;

            cell = new GridCell(expert.ID);
            cells.Add(cell);

            var matrix = expert.Matrixs.GetMatrixByUpperShapeID(matrixShapeId);
            // A direct value is shown twice. It appears first as a number to three decimals, then
            // in its raw form between the texts from XHubtwtPYa(11684) and XHubtwtPYa(11690).
            if (matrix.GetIsDirectValue(shapeId1, shapeId2))
            {
                double directValue = Convert.ToDouble(matrix.GetRelativeValueDirect(shapeId1, shapeId2));
                valueText = directValue.ToString("N3");
                valueText = valueText + OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(11684)
                    + matrix.GetRelativeValueDirect(shapeId1, shapeId2) + OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(11690);
            }
            else
            {
                // The scale path shows the scale index itself, not the result of
                // ScaleIndexToValue. For example, index 3 is shown as 3.000 followed by
                // GetImportanceText(3).
                scaleIndex = matrix.GetRelative(shapeId1, shapeId2);
                if (-1 != scaleIndex)
                {
                    double scaleValue = Convert.ToDouble(scaleIndex);
                    valueText = scaleValue.ToString("N3");
                    valueText = valueText + OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(11684)
                        + GetImportanceText(scaleIndex) + OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(11690);
                }
                else
                {
                    // A scale index of -1 means the expert gave no judgement for this pair, so the
                    // value cell is left blank.
                    valueText = string.Empty;
                }
            }

            cell = new GridCell(valueText);
            cell.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            cells.Add(cell);

            cell = new GridCell(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(8584));
            // The modulo wraps colorIndex so any non-negative index finds a colour. With n
            // colours, index n reuses the first colour. The same colour is set for the default,
            // selected and selected-hover styles, so the swatch keeps its colour when the row is
            // selected.
            cell.CellStyles.Default.Background = new DevComponents.DotNetBar.SuperGrid.Style.Background(
                consts.ColorList[colorIndex % consts.ColorList.Length]);
            cell.CellStyles.Selected.Background = new DevComponents.DotNetBar.SuperGrid.Style.Background(
                consts.ColorList[colorIndex % consts.ColorList.Length]);
            cell.CellStyles.SelectedMouseOver.Background = new DevComponents.DotNetBar.SuperGrid.Style.Background(
                consts.ColorList[colorIndex % consts.ColorList.Length]);
            cells.Add(cell);

            GridRow row = new GridRow(cells);
            // The row records which matrix it came from. The expert is identified only by the text
            // in the first cell.
            row.Tag = matrixShapeId;
            panel.Rows.Add(row);

            return row;
        }

        /// <summary>
        /// Defines three read-only, non-editable columns in the order AddExpertCompareRow fills its
        /// cells: ID, value and colour swatch. Each column's fill weight matches its starting
        /// width.
        /// </summary>
        private static void InitCompareColumns(GridPanel panel)
        {
            GridColumn column;

            column = new GridColumn();
            column.AllowEdit = false;
            column.Width = 266;
            column.Name = OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(41720);
            column.MinimumWidth = 8;
            column.HeaderText = OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(44692);
            column.ReadOnly = true;
            column.DataPropertyName = OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(41720);
            column.FillWeight = 166;
            column.CellHighlightMode = DevComponents.DotNetBar.SuperGrid.Style.CellHighlightMode.None;
            panel.Columns.Add(column);

            column = new GridColumn();
            column.AllowEdit = false;
            column.Width = 126;
            column.Name = OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(44718);
            column.MinimumWidth = 8;
            column.HeaderText = OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(44724);
            column.ReadOnly = true;
            column.DataPropertyName = OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(44672);
            column.FillWeight = 126;
            column.CellHighlightMode = DevComponents.DotNetBar.SuperGrid.Style.CellHighlightMode.None;
            panel.Columns.Add(column);

            column = new GridColumn();
            column.AllowEdit = false;
            column.Width = 51;
            column.Name = OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(44756);
            column.MinimumWidth = 8;
            column.HeaderText = OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(44764);
            column.ReadOnly = true;
            column.DataPropertyName = OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(44796);
            column.FillWeight = 51;
            column.CellHighlightMode = DevComponents.DotNetBar.SuperGrid.Style.CellHighlightMode.None;
            panel.Columns.Add(column);
        }

        /// <summary>
        /// Returns one expert's judgement for the importance pair as a number. A direct value is
        /// returned as stored. A scale index is converted through ScaleIndexToValue, so a missing
        /// judgement comes back as GroupMatrixItemValue.InvalidateDoubleValue rather than 0.
        /// </summary>
        private double GetExpertCompareValue(long matrixShapeId, RelativeImportance importance, Expert expert)
        {
            JudgementMatrix matrix;
            bool isDirectValue;
            double compareValue;

            compareValue = 0.0d;
            int scaleIndex = 0;

            matrix = expert.Matrixs.GetMatrixByUpperShapeID(matrixShapeId);
            isDirectValue = matrix.GetIsDirectValue(importance.ShapeID1, importance.ShapeID2);
            if (isDirectValue)
            {
                compareValue = Convert.ToDouble(matrix.GetRelativeValueDirect(importance.ShapeID1, importance.ShapeID2));
                return compareValue;
            }

            scaleIndex = matrix.GetRelative(importance.ShapeID1, importance.ShapeID2);
            compareValue = ScaleIndexToValue(scaleIndex);
            return compareValue;
        }

        /// <summary>
        /// Shifts a scale index one step toward zero. For example, 3 becomes 2, 1 becomes 0, 0
        /// becomes 1 and -3 becomes -2. The value -1 is kept apart and becomes
        /// InvalidateDoubleValue.
        /// </summary>
        double ScaleIndexToValue(int scaleIndex)
        {
            if (scaleIndex >= 1)
            {
                return scaleIndex - 1;
            }
            else if (scaleIndex == -1)
                return GroupMatrixItemValue.InvalidateDoubleValue;
            return scaleIndex + 1;
        }

        /// <summary>
        /// 判断矩阵选择菜单
        /// </summary>
        private void InitMatrixMenu()
        {
            ButtonItem matrixButton;
            string shapeName;
            // Uses the first expert's matrices as the list of matrices for every expert, so
            // experts must hold at least one entry. Each button is labelled with the document text
            // of its matrix's upper shape.
            for (Int32 index = 0; index < ((Expert)this.experts[0]).Matrixs.MatrixsCount; index++)
            {
                shapeName = this.doc.GetTextByShapeID(((Expert)this.experts[0]).Matrixs[index].UpperShpaeid);
                matrixButton = new ButtonItem();
                matrixButton.ButtonStyle = eButtonStyle.ImageAndText;
                matrixButton.Tooltip = OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(44826)
                    + ((Expert)this.experts[0]).Matrixs[index].UpperShpaeid.ToString();
                matrixButton.Text = shapeName;
                matrixButton.Click += RefreshData;
                // Every button shares one OptionGroup and checks itself on click, so only one
                // matrix button is checked at a time. The button's Tag holds the upper shape ID.
                matrixButton.AutoCheckOnClick = true;
                matrixButton.Category = OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(44844);
                matrixButton.ColorTable = eButtonColor.Flat;
                matrixButton.OptionGroup = OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(44858);
                matrixButton.Tag = ((Expert)this.experts[0]).Matrixs[index].UpperShpaeid;

                this.expertDefine.Items.Add(matrixButton);
            }
        }

        /// <summary>
        /// Adds one label per expert, in the order of experts. Each label's Tag holds the Expert
        /// object, and the label shows the expert's ID.
        /// </summary>
        private void InitExpertLabels()
        {
            LabelItem expertLabel = null;
            int colorIndex = 0;
            AssistantCtrlConsts consts = new AssistantCtrlConsts();

            foreach (Expert expert in experts)
            {
                expertLabel = new LabelItem();
                expertLabel.BorderType = eBorderType.RaisedInner;
                expertLabel.Tooltip = OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(44864) + expert.ID;
                expertLabel.Name = OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(44366);
                expertLabel.Text = expert.ID;
                expertLabel.PaddingBottom = 3;

                // Each label wires up three handlers: click, mouse enter and mouse leave.
                expertLabel.Click += MatrixScaleItemClick;
                expertLabel.MouseEnter += MatrixValueDefine;
                expertLabel.MouseLeave += UpdateMatrix;

                expertLabel.Description = OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(44348);
                expertLabel.Tag = expert;
                // The colour index goes up by one per expert, so the label colour follows the
                // expert's position in experts, wrapped by the length of the colour list.
                expertLabel.BackColor = expertLabel.SymbolColor = consts.ColorList[colorIndex % consts.ColorList.Length];

                this.MatrixScale.Items.Add(expertLabel);
                colorIndex++;
            }
        }

        #endregion
    }
}

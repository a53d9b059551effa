/*
 * Finds pairwise comparisons on which the experts disagree and shows them as rows in the form's
 * main grid. For one matrix item, CheckMatrixItem reads every expert's value. It flags the item if
 * the spread between experts reaches the threshold, if an expert has no answer, or if the answers
 * fall on both sides of zero, but only for checks whose checkbox is ticked. It also computes the
 * mean and standard deviation and collects each expert's value with a colour. CreateExceptRow
 * takes that result and adds a summary row to the primary grid, with a nested read-only panel of
 * per-expert rows beneath it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Collections.Generic;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using AssistantCtrl;
using Common;
using AhpCtrl.Document;

namespace AhpCtrl
{
    // 群组判断矩阵信息
    public partial class FormGroupMatrixCompare : MetroForm
    {

        #region 方法 Method


        /// <summary>
        /// Returns null when no enabled check fires; otherwise returns the joined reasons,
        /// statistics and per-expert values.
        /// </summary>
        private ExceptDataOfMatrixItem CheckMatrixItem(long objectId, RelativeImportance relation)
        {
            // The cast truncates the input before use, so an entered 2.7 acts as 2.
            double threshold = (int)this.doubleInput1.Value;
            ExceptDataOfMatrixItem result = null;
            double value;
            double otherValue;
            double diff;
            double maxDiff = 0;
            double sum;
            int validCount;
            double average;
            double deviation;
            bool hasNA = false;
            bool incompatible = false;
            bool firstPositive = false;
            bool hasReference = false;
            List<MatrixItemData> items;
            StringBuilder reasons;

            // The first valid answer's sign is the reference: any valid answer on the other side of zero
            // marks the item incompatible. Zero counts as positive.
            for (int i = 0; i < this.experts.Count; i++)
            {
                // Values equal to InvalidateDoubleValue, within DoubleMinToIgnore, mean "no
                // answer". They are skipped by every statistic and only set hasNA.
                value = this.GetExpertCompareValue(objectId, relation, (Expert)this.experts[i]);
                if (Math.Abs(value - GroupMatrixItemValue.InvalidateDoubleValue) < GroupMatrixItemValue.DoubleMinToIgnore)
                {
                    hasNA = true;
                    continue;
                }

                if (!hasReference)
                {
                    firstPositive = value >= 0;
                    hasReference = true;
                }
                else if ((value >= 0) != firstPositive)
                {
                    incompatible = true;
                }

                // Compares each valid value with every later valid value, so maxDiff is the
                // largest absolute gap over all pairs. For example, 3, 5 and -2 give a maxDiff of
                // 7.
                for (int j = i + 1; j < this.experts.Count; j++)
                {
                    otherValue = this.GetExpertCompareValue(objectId, relation, (Expert)this.experts[j]);
                    if (Math.Abs(otherValue - GroupMatrixItemValue.InvalidateDoubleValue) < GroupMatrixItemValue.DoubleMinToIgnore)
                    {
                        continue;
                    }
                    diff = Math.Abs(value - otherValue);
                    if (diff > maxDiff)
                    {
                        maxDiff = diff;
                    }
                }
            }

            sum = 0;
            validCount = 0;
            items = new List<MatrixItemData>();

            for (int i = 0; i < this.experts.Count; i++)
            {
                value = this.GetExpertCompareValue(objectId, relation, (Expert)this.experts[i]);
                if (Math.Abs(value - GroupMatrixItemValue.InvalidateDoubleValue) < GroupMatrixItemValue.DoubleMinToIgnore)
                {
                    continue;
                }
                sum += value;
                validCount++;
            }

            // If no expert has a valid value, validCount is 0 and this double division yields NaN.
            // The deviation below is then NaN as well.
            average = sum / validCount;

            sum = 0;
            for (int i = 0; i < this.experts.Count; i++)
            {
                value = this.GetExpertCompareValue(objectId, relation, (Expert)this.experts[i]);
                if (Math.Abs(value - GroupMatrixItemValue.InvalidateDoubleValue) < GroupMatrixItemValue.DoubleMinToIgnore)
                {
                    continue;
                }
                sum += (value - average) * (value - average);
            }

            // This is the population deviation, because it divides by validCount rather than
            // validCount - 1. For example, values 2 and 4 give an average of 3, a squared sum of 2
            // and a deviation of sqrt(2/2) = 1.
            deviation = SqrtValue(sum / validCount);
            // Both statistics are converted by Get129FromEvenValue only after the deviation has
            // been computed from the raw average.
            average = Get129FromEvenValue(average);
            deviation = Get129FromEvenValue(deviation);

            // Each condition pairs a finding with its checkbox, so an unchecked option suppresses
            // that reason completely.
            if (!((maxDiff >= threshold && this.checkBoxX1.Checked)
                || (hasNA && this.checkBoxX3.Checked)
                || (incompatible && this.checkBoxX2.Checked)))
            {
                return result;
            }

            for (int i = 0; i < this.experts.Count; i++)
            {
                Expert expert = (Expert)this.experts[i];
                string expertName = (string)GetExpertId(expert);
                double itemValue;

                // Each expert's value is read from that expert's matrix under objectId. A directly
                // entered value is parsed from text; otherwise a scale index is mapped to a
                // double. An index of -1 stores the no-answer marker.
                if (GetIsDirectValue(expert.Matrixs.GetMatrixByUpperShapeID(objectId), relation.ShapeID1, relation.ShapeID2))
                {
                    itemValue = StrToDouble(GetRelativeValueDirect(expert.Matrixs.GetMatrixByUpperShapeID(objectId), relation.ShapeID1, relation.ShapeID2));
                }
                else
                {
                    int index = GetRelative(expert.Matrixs.GetMatrixByUpperShapeID(objectId), relation.ShapeID1, relation.ShapeID2);
                    if (index != -1)
                    {
                        itemValue = GetDoubleByIntValue(index);
                    }
                    else
                    {
                        itemValue = GroupMatrixItemValue.InvalidateDoubleValue;
                    }
                }

                AssistantCtrlConsts consts = new AssistantCtrlConsts();
                // Colours repeat by position. With 7 experts and 5 colours, the sixth expert (i =
                // 5) reuses the first colour.
                Color color = consts.ColorList[i % consts.ColorList.Length];
                items.Add(new MatrixItemData(expertName, itemValue, color));
            }

            reasons = new StringBuilder(8);

            // Each reason is appended after the same looked-up prefix. Each reason also increments
            // its own counter field.
            if (maxDiff >= threshold && this.checkBoxX1.Checked)
            {
                reasons.Append(string.Concat(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(606), GroupMatrixItemExceptReason.BigDiff));
                this.colsOfPlan++;
            }

            if (hasNA && this.checkBoxX3.Checked)
            {
                reasons.Append(string.Concat(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(606), GroupMatrixItemExceptReason.NA));
                this.foldCells++;
            }

            if (incompatible && this.checkBoxX2.Checked)
            {
                reasons.Append(string.Concat(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(606), GroupMatrixItemExceptReason.InCompatible));
                this.numOfPlanMatrix++;
            }

            // Drops the first character of the joined text, which is the start of the first
            // reason's prefix. At least one reason was appended, because the early return above
            // handles the case where none apply.
            reasons.Remove(0, 1);

            result = new ExceptDataOfMatrixItem(reasons.ToString(), objectId, relation.ShapeID1, relation.ShapeID2,
                maxDiff, average, deviation, items);

            return result;
        }

        /// <summary>
        /// Builds six cells: reason, the two compared elements joined by a looked-up string, the
        /// upper element, max difference, and average and deviation formatted with a looked-up
        /// format string.
        /// </summary>
        private GridRow CreateExceptRow(ExceptDataOfMatrixItem data)
        {
            GridPanel primaryPanel = this.superGridControl1.PrimaryGrid;
            GridCell cell;
            List<GridCell> cells;
            GridRow row;
            GridPanel expertPanel;
            double maxDiff, average, deviation;

            cells = new List<GridCell>();

            // The cell values come from the ExceptDataOfMatrixItem that CheckMatrixItem built,
            // through its getter helpers.
            cell = new GridCell(GetExceptReason(data));
            cells.Add(cell);

            cell = new GridCell(this.doc.GetTextByShapeID(data.Shape1ID)
                + OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(44658)
                + this.doc.GetTextByShapeID(data.Shape2ID));
            cells.Add(cell);

            cell = new GridCell(this.doc.GetTextByShapeID(data.MatrixUpperID));
            cells.Add(cell);

            maxDiff = GetExceptMaxDiff(data);
            cell = new GridCell(maxDiff.ToString());
            cell.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            cells.Add(cell);

            average = GetExceptAvg(data);
            cell = new GridCell(average.ToString(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(8922)));
            cell.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            cells.Add(cell);

            deviation = GetExceptStd(data);
            cell = new GridCell(deviation.ToString(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(8922)));
            cell.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            cells.Add(cell);

            row = new GridRow(cells);
            // The row is added to the primary grid before its child panel is attached.
            primaryPanel.Rows.Add(row);

            // The child panel is configured as read-only with row selection, no row headers, both
            // grid lines and alternating row styles. It lists each expert's own value for this
            // comparison.
            expertPanel = new GridPanel();
            SetPanelAllowEdit(expertPanel, false);
            SetColumnHeaderRowHeight(GetColumnHeader(expertPanel), 29);
            expertPanel.SelectionGranularity = SelectionGranularity.Row;
            SetShowRowHeaders(expertPanel, false);
            expertPanel.GridLines = GridLines.Both;
            SetMultiSelect(expertPanel, false);
            SetContainerReadOnly(expertPanel, true);
            SetRowHeaderWidth(expertPanel, 21);
            expertPanel.Caption = new GridCaption();
            SetTextRowText(GetCaption(expertPanel), OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(44672));
            ((VisualStyles<TextRowVisualStyle>)GetCaptionStyles(GetDefaultVisualStyles(expertPanel))).Default.Alignment =
                DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            SetUseAlternateRowStyle(expertPanel, true);
            InvokeGridSetup(expertPanel);

            // cols is reset and then counts one per expert, so it ends equal to experts.Count for
            // the most recently built row.
            this.cols = 0;
            for (int i = 0; i < this.experts.Count; i++)
            {
                // The expert's index is passed on, presumably so the nested row can match the
                // colour order used in CheckMatrixItem.
                this.AddExpertCompareRow(expertPanel, (Expert)this.experts[i], data.MatrixUpperID, data.Shape1ID, data.Shape2ID, i);
                this.cols++;
            }

            row.Rows.Add(expertPanel);
            // The source data is kept on the row's tag so it can be read back from the grid later.
            SetElementTag(row, data);
            return row;
        }

        #endregion
    }
}

/*
 * Fills a results list view in ranked and matrix form. Two ranking methods take the calculated
 * final results, copy them into text/value pairs, sort them by value from largest to smallest with
 * CompareByValueDescending, and emit one two-cell row each under a header row.
 * ShowJudgeMatrixDetail makes a new group for one judgement matrix, with a header text of the
 * upper element and the computed figures, then adds a label row and one row per lower element. All
 * rows go through InsertListRow, reusing one ArrayList that is cleared before each row.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;

using System.Linq;
using Common;
using AhpCtrl.Document;
using AhpCtrl.CalRelative;
using AssistantCtrl;

namespace AhpCtrl
{
    public partial class FormResultDetail : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// 输出全部结果项，按权重从大到小排序
        /// </summary>
        private void InsertSortedResultRows(ArrayList insertRowCells, ListViewGroup group)
        {
            // The caller's ArrayList is reused, so it is cleared first; otherwise cells left from
            // earlier rows would be added to the header row.
            insertRowCells.Clear();
            insertRowCells.Add(ResultDetail.FirstLine1);
            insertRowCells.Add(ResultDetail.FirstLine2);
            InsertListRow(insertRowCells, group, true, ListRowDataType.BottomItem);
            //
            List<TextValuePair> textValuePairs = new List<TextValuePair>(this.calculatedMatrixs.FinalResults.Count);
            // Every final result is included here, ShapeID 0 items too; the NonEmpty variant below
            // filters those out.
            for (int i = 0; i < this.calculatedMatrixs.FinalResults.Count; i++)
            {
                ResultItem resultItem = (ResultItem)this.calculatedMatrixs.FinalResults[i];
                textValuePairs.Add(new TextValuePair(resultItem.ShapeID, resultItem.Text, resultItem.Value));
            }
            // List.Sort is not stable, so items whose values differ by less than 1e-08 may appear
            // in either order.
            textValuePairs.Sort(new Comparison<TextValuePair>(CompareByValueDescending));
            //
            for (int i = 0; i < textValuePairs.Count; i++)
            {
                insertRowCells.Clear();
                insertRowCells.Add(textValuePairs[i].Text);
                // A value within 1e-05 of -1 is shown as a dash instead of "-1.000"; for example
                // -0.999995 prints "—".
                if (Math.Abs(textValuePairs[i].Value + 1d) < 1e-05)
                {
                    insertRowCells.Add("—");
                }
                else
                {
                    insertRowCells.Add(textValuePairs[i].Value.ToString("0.000"));
                }
                InsertListRow(insertRowCells, group, false, ListRowDataType.BottomItem);
            }
        }
        /// <summary>
        /// 输出判断矩阵及其权重、一致性指标
        /// </summary>
        private void ShowJudgeMatrixDetail(int index)
        {
            // Sixteen is only the starting capacity; the ArrayList grows when a matrix has more
            // columns.
            ArrayList insertRowCells = new ArrayList(16);
            JudgeMatrix judgeMatrix = this.calculatedMatrixs[index];
            string randomityText;
            if (this.usingPso)
            {
                // When usingPso is set, the header ends after the consistency value.
                randomityText = "";
            }
            else
            {
                // When PSO is off, the header gains a separator, the LambdaMax label and
                // AVGRandomityIndex to three decimals.
                randomityText = string.Concat("；", ResultDetail.LambdaMax, judgeMatrix.AVGRandomityIndex.ToString("0.000"));
            }
            //
            string groupName = string.Concat("判断矩阵", index.ToString());
            // The header shows index + 1, so matrix 0 appears as "1", while the group name keeps
            // the zero-based index.
            string groupHeader = string.Concat(new string[]
            {
                (index + 1).ToString(),
                " w = ",
                this.mainDoc.GetTextByShapeID(judgeMatrix.UpperShapeID).Trim(),
                " = ",
                ResultDetail.Consistence,
                judgeMatrix.CalWeightiness(this.usingPso, this.psoPrecision, this.calcMethod, this.emPrecision).ToString("0.000"),
                "；",
                ResultDetail.WeightnessToGoalPart1,
                this.goalText,
                ResultDetail.WeightnessToGoalPart2,
                judgeMatrix.CR.ToString("0.000"),
                randomityText
            });
            // The group is created before any rows are inserted, so every row below can be
            // attached to it.
            ListViewGroup group = AddListGroup(groupName, groupHeader, ListRowDataType.Matrix);
            //
            insertRowCells.Add(this.mainDoc.GetTextByShapeID(judgeMatrix.UpperShapeID).Trim());
            // The header row has LowerShapeCount + 2 cells: the matrix label, one per column and "w". This
            // matches each data row: the row label, LowerShapeCount members and the weight.
            for (int i = 0; i < judgeMatrix.LowerShapeCount; i++)
            {
                insertRowCells.Add(this.mainDoc.GetTextByShapeID(judgeMatrix.GetLowerShapeIDByIndex(i)).Trim());
            }
            insertRowCells.Add("w");
            InsertListRow(insertRowCells, group, true, ListRowDataType.Matrix);
            //
            for (int i = 0; i < judgeMatrix.LowerShapeCount; i++)
            {
                insertRowCells.Clear();
                insertRowCells.Add(this.mainDoc.GetTextByShapeID(judgeMatrix.GetLowerShapeIDByIndex(i)).Trim());
                // Row i holds the values of matrix row i across all columns j, taken in the same
                // lower-element order as the header.
                for (int j = 0; j < judgeMatrix.LowerShapeCount; j++)
                {
                    // Matrix entries use the same -1 test as the result rows, so such a cell
                    // prints as a dash.
                    if (Math.Abs(judgeMatrix.GetMatrixValueByIndex(i, j) + 1d) < 1e-05)
                    {
                        insertRowCells.Add("—");
                    }
                    else
                    {
                        insertRowCells.Add(judgeMatrix.GetMatrixValueByIndex(i, j).ToString("0.000"));
                    }
                }
                // The last cell is element i's weight, lining up with the "w" header column.
                insertRowCells.Add(judgeMatrix.GetWeightinessScaleByIndex(i).ToString("0.000"));
                InsertListRow(insertRowCells, group, false, ListRowDataType.Matrix);
            }
        }
        /// <summary>
        /// Sorts largest first: with values 0.4 and 0.25 it returns -1, so 0.4 comes first; values
        /// within 1e-08 count as equal.
        /// </summary>
        private int CompareByValueDescending(TextValuePair textValuePair1, TextValuePair textValuePair2)
        {
            if (Math.Abs(textValuePair1.Value - textValuePair2.Value) < 1e-08)
            {
                return 0;
            }
            else if (textValuePair1.Value > textValuePair2.Value)
            {
                return -1;
            }
            else if (textValuePair1.Value < textValuePair2.Value)
            {
                return 1;
            }
            // Reached only when neither comparison holds, which for doubles means NaN is involved;
            // such pairs are treated as equal.
            return 0;
        }
        /// <summary>
        /// 输出ID不为0的结果项，按权重从大到小排序
        /// </summary>
        private void InsertSortedNonEmptyResultRows(ArrayList insertRowCells, ListViewGroup group)
        {
            insertRowCells.Clear();
            insertRowCells.Add(ResultDetail.FirstLine1);
            insertRowCells.Add(ResultDetail.FirstLine2);
            InsertListRow(insertRowCells, group, true, ListRowDataType.BottomItem);
            //
            List<TextValuePair> textValuePairs = new List<TextValuePair>(this.calculatedMatrixs.FinalResults.Count);
            for (int i = 0; i < this.calculatedMatrixs.FinalResults.Count; i++)
            {
                ResultItem resultItem = (ResultItem)this.calculatedMatrixs.FinalResults[i];
                // Items with ShapeID 0 are left out, so the ranking holds only results tied to a
                // shape.
                if (0L != resultItem.ShapeID)
                {
                    textValuePairs.Add(new TextValuePair(resultItem.ShapeID, resultItem.Text, resultItem.Value));
                }
            }
            // Sorting after filtering ranks only the kept items; if every ShapeID is 0, only the
            // header row is output.
            textValuePairs.Sort(new Comparison<TextValuePair>(CompareByValueDescending));
            //
            for (int i = 0; i < textValuePairs.Count; i++)
            {
                insertRowCells.Clear();
                insertRowCells.Add(textValuePairs[i].Text);
                if (Math.Abs(textValuePairs[i].Value + 1d) < 1e-05)
                {
                    insertRowCells.Add("—");
                }
                else
                {
                    insertRowCells.Add(textValuePairs[i].Value.ToString("0.000"));
                }
                InsertListRow(insertRowCells, group, false, ListRowDataType.BottomItem);
            }
        }
    }
}

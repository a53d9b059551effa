/*
 * Fills the result list with judgment-matrix groups and links diagram selection to the matrix
 * button list. GraphMouseSelect finds a selected shape whose InternalID matches a button Tag and
 * checks only the matching button. When m_isShowGroupDecision is set, it also takes the first
 * checked expert, then passes both to ShowExpertDetail. UpdateInfoList adds one group per matrix
 * of a single expert and has InsertMatrixRows write each group's header and value rows.
 * ExportJudgeMatrixList does the same for every matrix in m_judgeMatrixs, writing its rows inline.
 * Each method reuses one ArrayList, clearing and refilling it before every row it passes to
 * InsertListRow.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Netron.GraphLib;

using AhpCtrl.CalRelative;
using AhpCtrl.Document;

namespace AhpCtrl
{
    public partial class ResultDetailCtrl : SlidePanel
    {
        /// <summary>
        /// Takes the first selected diagram shape whose InternalID equals a list button's Tag.
        /// Every Tag must hold a boxed long or the cast throws.
        /// </summary>
        private void GraphMouseSelect(object sender, EventArgs e)
        {
            // The test is on all shapes, not on the selection, so an empty selection still passes
            // here and is stopped by the -1 check below.
            if (graphResult.Shapes.Count <= 0)
            {
                return;
            }

            // -1 means no match, so a shape with InternalID -1 that matches a Tag of -1 is handled
            // as no match.
            long iStatu = -1L;
            bool hasFind = false;

            // 获取图形节点对应的矩阵状态值
            foreach (Shape s in graphResult.SelectedShapes)
            {
                foreach (ButtonItem item in itemPanelMatrices.Items)
                {
                    if (s.InternalID != (long)item.Tag)
                    {
                        continue;
                    }

                    // 获取矩阵状态值
                    iStatu = s.InternalID;
                    hasFind = true;
                    break;
                }

                // The inner break leaves only the button loop, and this flag ends the shape loop
                // too. If shapes 5 and 7 are selected and both have buttons, 5 is used.
                if (hasFind)
                {
                    break;
                }
            }

            // A selection with no matching button leaves the checked buttons, the tab and the
            // detail view as they were.
            if (iStatu == -1L)
            {
                return;
            }

            // 遍历节点
            foreach (ButtonItem item in itemPanelMatrices.Items)
            {
                // Every button whose Tag equals iStatu is checked and all others are cleared, so
                // two buttons with the same Tag would both end up checked.
                if (iStatu == (long)item.Tag)
                {
                    item.Checked = true;
                }
                else
                {
                    item.Checked = false;
                }
            }

            Expert tag = null;
            // The expert is looked up only when m_isShowGroupDecision is set; otherwise, or when no expert
            // button is checked, null is passed on.
            if (m_isShowGroupDecision)
            {
                // 遍历专家
                for (int i = 0; i < itemPanelExperts.Items.Count; i++)
                {
                    if ((itemPanelExperts.Items[i] as ButtonItem).Checked)
                    {
                        // A Tag that is not an Expert gives null here, and null is passed on as if
                        // no expert were checked.
                        tag = (itemPanelExperts.Items[i] as ButtonItem).Tag as Expert;
                        break;
                    }
                }
            }

            ShowExpertDetail(tag, iStatu);
            // Switches the tab only after ShowExpertDetail has been given the new selection.
            tabMain.SelectedTabIndex = 1;
        }

        /// <summary>
        /// totalExpertNum indexes m_doc.Experts; expertID is used only in the group titles.
        /// </summary>
        private void UpdateInfoList(int totalExpertNum, int expertID)
        {
            // totalExpertNum must be a valid position in m_doc.Experts; the cast requires an
            // Expert there.
            Expert expert = (Expert)m_doc.Experts[totalExpertNum];

            for (int i = 0; i < expert.MatrixCalculate.Count; i++)
            {
                CalRelative.JudgeMatrix m = expert.MatrixCalculate[i];

                double weight;
                // A weight of -1, or m_isAverageExpertWeight being set, means an equal share among valid
                // experts. For example, 4 valid experts give 0.250 each. With no valid expert, 1d
                // / 0 gives infinity rather than throwing.
                if (-1d == expert.Weight || m_isAverageExpertWeight)
                {
                    // 平均分配给有效的专家
                    int validCount = 0;
                    // Enabled experts are counted over the first m_doc.ExpertNumber entries, and
                    // the count is redone for every matrix of this expert.
                    for (int n = 0; n < m_doc.ExpertNumber; n++)
                    {
                        if (((Expert)m_doc.Experts[n]).Enable)
                        {
                            validCount++;
                        }
                    }
                    weight = 1d / validCount;
                }
                else
                {
                    weight = expert.Weight;
                }

                string strConsistency;
                // With PSO global on, the consistency ratio is left out of the title. Otherwise a
                // CR of 0.0456 is shown as " " + label + "0.046".
                if (m_usingPSOglobal)
                {
                    strConsistency = "";
                }
                else
                {
                    strConsistency = " " + Properties.Resources.LabelRatio + m.CR.ToString("F3");
                }

                // The key joins expert index and matrix index, e.g. expert 2, matrix 0 gives
                // "matrixNode2-0". The title begins with expertID and the one-based matrix number,
                // e.g. "3-1、". Parts are evaluated left to right, so CalWeightiness runs before
                // LambdaMax is read.
                ListViewGroup group = CreateListGroup(
                    "matrixNode" + totalExpertNum.ToString() + "-" + i.ToString(),
                    string.Concat(new string[]
                    {
                        expertID.ToString(),
                        "-",
                        (i + 1).ToString(),
                        "、",
                        Properties.Resources.LabelExpert,
                        expert.ID,
                        " ",
                        Properties.Resources.LabelWeight,
                        weight.ToString("F3"),
                        " 对 ",
                        m_doc.GetTextByShapeID(m.UpperShapeID),
                        " 的",
                        Properties.Resources.LabelWeightiness,
                        m.CalWeightiness(m_usingPSOglobal, m_preciseLevelPSO, m_matrixCalcMethod, m_emPrecise).ToString("F3"),
                        " ",
                        Properties.Resources.LabelMethod,
                        m_goalText,
                        Properties.Resources.LabelLambdaMax,
                        m.LambdaMax.ToString("F3"),
                        strConsistency
                    }),
                    ListRowDataType.Matrix
                    );

                // Rows are added only after the group exists, since each row is placed in that
                // group.
                InsertMatrixRows(m, group);
            }
        }

        /// <summary>
        /// The header and every data row hold LowerShapeCount + 2 cells, so columns line up. A 3×3
        /// matrix gives a name, three values and a weight.
        /// </summary>
        private void InsertMatrixRows(CalRelative.JudgeMatrix matrix, ListViewGroup group)
        {
            // 16 is only the starting capacity; the list grows for larger matrices.
            ArrayList row = new ArrayList(16);

            // 表头：矩阵节点及其下级节点
            row.Add(m_doc.GetTextByShapeID(matrix.UpperShapeID));
            for (int i = 0; i < matrix.LowerShapeCount; i++)
            {
                row.Add(m_doc.GetTextByShapeID(matrix.GetLowerShapeIDByIndex(i)));
            }
            row.Add("权重");
            InsertListRow(row, group, true, ListRowDataType.Matrix);

            // 展示判断矩阵
            for (int i = 0; i < matrix.LowerShapeCount; i++)
            {
                row.Clear();
                row.Add(m_doc.GetTextByShapeID(matrix.GetLowerShapeIDByIndex(i)));

                for (int j = 0; j < matrix.LowerShapeCount; j++)
                {
                    double value = matrix.GetMatrixValueByIndex(i, j);
                    // A stored value within 1e-05 of -1 is shown as "-", e.g. -1.000001 shows "-",
                    // while 1.0 shows "1.000".
                    if (Math.Abs(value + 1d) < 1e-05)
                    {
                        row.Add("-");
                    }
                    else
                    {
                        row.Add(value.ToString("F3"));
                    }
                }

                // The last cell holds the weight for row i, read separately from the matrix
                // values.
                row.Add(matrix.GetWeightinessScaleByIndex(i).ToString("F3"));
                InsertListRow(row, group, false, ListRowDataType.Matrix);
            }
        }

        /// <summary>
        /// Writes one group per matrix in m_judgeMatrixs, keyed "matrixNode" plus the index, e.g.
        /// "matrixNode0". The title carries the merge label, weightiness, method and lambda max,
        /// but no expert weight or CR. The header and rows use the same LowerShapeCount + 2 cell
        /// layout as InsertMatrixRows.
        /// </summary>
        private void ExportJudgeMatrixList()
        {
            ArrayList row = new ArrayList(16);

            for (int l = 0; l < m_judgeMatrixs.Count; l++)
            {
                // Without this Clear, the last data row of the previous matrix would still be in
                // the list, and the new header would be appended to its cells.
                row.Clear();

                CalRelative.JudgeMatrix matrix = m_judgeMatrixs[l];

                ListViewGroup group = CreateListGroup(
                    "matrixNode" + l.ToString(),
                    string.Concat(new string[]
                    {
                        "第 ",
                        (l + 1).ToString(),
                        "、",
                        Properties.Resources.LabelMerge,
                        " 对 ",
                        m_doc.GetTextByShapeID(matrix.UpperShapeID),
                        " 的",
                        Properties.Resources.LabelWeightiness,
                        matrix.CalWeightiness(m_usingPSOglobal, m_preciseLevelPSO, m_matrixCalcMethod, m_emPrecise).ToString("F3"),
                        " ",
                        Properties.Resources.LabelMethod,
                        m_goalText,
                        Properties.Resources.LabelLambdaMax,
                        matrix.LambdaMax.ToString("F3")
                    }),
                    ListRowDataType.Matrix
                    );

                // 表头：矩阵节点及其下级节点
                row.Add(m_doc.GetTextByShapeID(matrix.UpperShapeID));
                for (int m = 0; m < matrix.LowerShapeCount; m++)
                {
                    row.Add(m_doc.GetTextByShapeID(matrix.GetLowerShapeIDByIndex(m)));
                }
                // This closing header cell matches the weight cell added at the end of each data
                // row below.
                row.Add("权重");
                InsertListRow(row, group, true, ListRowDataType.Matrix);

                // 展示判断矩阵
                for (int m = 0; m < matrix.LowerShapeCount; m++)
                {
                    // Clearing before each data row drops the header or the previous row, so every
                    // row starts with its own shape name.
                    row.Clear();
                    row.Add(m_doc.GetTextByShapeID(matrix.GetLowerShapeIDByIndex(m)));

                    for (int n = 0; n < matrix.LowerShapeCount; n++)
                    {
                        double value = matrix.GetMatrixValueByIndex(m, n);
                        // As in InsertMatrixRows, a value within 1e-05 of -1 is shown as "-"
                        // instead of a number.
                        if (Math.Abs(value + 1d) < 1e-05)
                        {
                            row.Add("-");
                        }
                        else
                        {
                            row.Add(value.ToString("F3"));
                        }
                    }

                    // The weight for row m goes in the last cell, keeping each row the same length
                    // as the header.
                    row.Add(matrix.GetWeightinessScaleByIndex(m).ToString("F3"));
                    InsertListRow(row, group, false, ListRowDataType.Matrix);
                }
            }
        }
    }
}

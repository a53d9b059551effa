/*
 * Builds and navigates a grid of judgement entries compared across experts. InitGlobalGrid first
 * checks that every expert has the same number of judgement matrices. It then walks the first
 * expert's matrices entry by entry through CheckMatrixItem, keeps the non-null results in
 * exceptData, turns each one into a grid row and updates the count labels. EnsureRowShow scrolls
 * to the row for a given upper node and shape pair. The two DrawGraph overloads drive the expert
 * button bar and the tab strip so the graph for a chosen matrix or comparison is shown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;

using AhpCtrl.Document;
using Common;

namespace AhpCtrl
{
    public partial class FormGroupMatrixCompare : MetroForm
    {
        #region 界面加载
        public void InitGlobalGrid()
        {
            // These counters are reset before the check loop, and the labels below report their
            // values afterwards.
            colsOfPlan = 0;
            foldCells = 0;
            numOfPlanMatrix = 0;
            this.superGridControl1.PrimaryGrid.Rows.Clear();

            if (experts == null || experts.Count == 0)
            {
                MessageBox.Show(this, "专家个数为0", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            JudgementMatrixs judge = null;
            int matrixCount = 0;
            for (int e = 0; e < experts.Count; e++)
            {
                judge = ((Expert)experts[e]).Matrixs;
                if (judge == null || judge.MatrixsCount == 0)
                {
                    MessageBox.Show(this, "专家判断矩阵为空", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // The first expert's matrix count becomes the reference; with counts 5, 5, 4 the
                // third expert triggers the mismatch message, and the grid stays empty because its
                // rows were already cleared.
                if (e == 0)
                    matrixCount = judge.MatrixsCount;
                if (matrixCount != judge.MatrixsCount)
                {
                    MessageBox.Show(this, "专家判断矩阵个数不一致", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }

            this.Cursor = Cursors.WaitCursor;
            this.superGridControl1.SelectionChanged -= this.Cell_SelectionChanged;//将事件处理函数在强制刷新后都强制清除，防止重复响应导致的UI线程报错

            // All experts have passed the count check, so the first expert's matrices act as the
            // template for listing entries.
            judge = ((Expert)experts[0]).Matrixs;
            if (exceptData != null)
                exceptData.Clear();
            else
                exceptData = new List<ExceptDataOfMatrixItem>();//对比矩阵的专家列表

            int count1 = judge.MatrixsCount;
            //遍历记要矩阵，计算比较表
            for (int j = 0; j < count1; j++)
            {
                long upper = judge[j].UpperShpaeid;
                int count2 = judge[j].RelativeMatrix.Count;
                for (int i = 0; i < count2; i++)
                {
                    RelativeImportance ri = (RelativeImportance)judge[j].RelativeMatrix[i];
                    // A null result means the entry is not listed; only non-null results become
                    // grid rows.
                    ExceptDataOfMatrixItem row = CheckMatrixItem(upper, ri);
                    if (row != null)
                        exceptData.Add(row);
                }
            }

            if (checkBoxX1.Checked)
                labelX1.Text = colsOfPlan.ToString() + " 项";
            else
                labelX1.Text = "";

            if (checkBoxX2.Checked)
                checkBoxX2.Text = "最大级差 " + numOfPlanMatrix.ToString() + " 项";
            else
                checkBoxX2.Text = "最大级差 ";

            if (checkBoxX3.Checked)
                checkBoxX3.Text = "判断矩阵 " + foldCells.ToString() + " 项";
            else
                checkBoxX3.Text = "判断矩阵 ";

            rows = 0;
            GridRow firstRow = null;
            int index = 0;
            foreach (ExceptDataOfMatrixItem item in exceptData)
            {
                // Only the first created row is kept, so it can become the active row once the
                // grid is filled.
                if (index == 0)
                {
                    firstRow = this.CreateExceptRow(item);
                    index++;
                }
                else
                {
                    this.CreateExceptRow(item);
                }
                rows++;
            }
            this.superGridControl1.PrimaryGrid.ExpandAll();
            this.superGridControl1.PrimaryGrid.ClearSelectedRows();
            if (firstRow != null)
                this.superGridControl1.PrimaryGrid.SetActiveRow(firstRow);
            // The handler is reattached only after rows are expanded, cleared and activated, so
            // those changes do not invoke it.
            superGridControl1.SelectionChanged += new EventHandler<GridEventArgs>(Cell_SelectionChanged);
            this.Cursor = Cursors.Default;
        }
        #endregion

        #region 对比表单元格选择事件响应
        /// <summary>
        /// Scans rows in order and stops at the first whose tag matches the upper node and both
        /// shape ids, with the pair in the given order. It scrolls that row and then its first
        /// nested panel into view.
        /// </summary>
        public void EnsureRowShow(string expertID, long upperID, long shape1ID, long shape2ID)
        {
            ExceptDataOfMatrixItem item = null;
            foreach (GridRow row in this.superGridControl1.PrimaryGrid.Rows)
            {
                item = row.Tag as ExceptDataOfMatrixItem;
                if (item.MatrixUpperID == upperID && item.Shape1ID == shape1ID
                    && item.Shape2ID == shape2ID)
                {
                    row.EnsureVisible();
                    GridPanel gridSection = (GridPanel)row.Rows[0];
                    gridSection.EnsureVisible();
                    break;
                }
            }
        }
        #endregion

        #region 图形一致性检查
        /// <summary>
        /// More than one button could be checked; the loop keeps the last checked one, and if none
        /// is checked nothing is computed.
        /// </summary>
        public void DrawGraph()
        {
            ButtonItem selected = null;
            foreach (ButtonItem bt in this.expertDefine.Items)
            {
                if (bt.Checked)
                {
                    selected = bt;
                }
            }
            if (selected != null)
                CacluateRelativeImportanceOfAp((long)selected.Tag);
        }
        /// <summary>
        /// Checks and refreshes only the button tagged with upperID and unchecks the rest, then
        /// selects the tab whose comparison has shape1ID first and shape2ID second; a reversed pair
        /// is not matched.
        /// </summary>
        public void DrawGraph(long upperID, long shape1ID, long shape2ID)
        {
            foreach (ButtonItem graphSelectItem in this.expertDefine.Items)
            {
                if ((long)graphSelectItem.Tag == upperID)
                {
                    graphSelectItem.Checked = true;
                    RefreshData(graphSelectItem, new EventArgs());
                }
                else
                {
                    graphSelectItem.Checked = false;
                }
            }
            // Runs after RefreshData, so the search covers the tabs present once the matching
            // button has been refreshed.
            foreach (SuperTabItem tb in this.superTabControl1.Tabs)
            {
                RelativeImportance graph = tb.Tag as RelativeImportance;
                if (graph.ShapeID1 == shape1ID)
                {
                    if (graph.ShapeID2 == shape2ID)
                    {
                        this.superTabControl1.SelectedTab = tb;
                    }
                }
            }
        }
        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;

using AhpCtrl.GraphCtr;
using AhpCtrl.XmlHelper;
using AhpCtrl.Document;
using Common;

namespace AhpCtrl
{
    public partial class FormGroupMatrixCompare : MetroForm
    {
        #region 界面加载
        public void InitGlobalGrid()
        {
            // Reset the counters before the rows are rebuilt, so the label texts set after the
            // loop never carry totals from an earlier refresh.
            f9SUuHrNWD = 0;
            T83UTeJjnI = 0;
            BqdUCN6qhs = 0;
            this.unAUK2c5g4.PrimaryGrid.Rows.Clear();

            if (X1jUaGFFrn == null || X1jUaGFFrn.Count == 0)
            {
                MessageBox.Show(this, "专家个数为0", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            JudgementMatrixs judge = null;
            int matrixCount = 0;
            // The first expert fixes the expected matrix count. Any expert with no matrices, or
            // with a different count, stops the load and leaves the grid empty.
            for (int e = 0; e < X1jUaGFFrn.Count; e++)
            {
                judge = (JudgementMatrixs)((Expert)X1jUaGFFrn[e]).JudgementMatrixs;
                if (judge == null || judge.Count == 0)
                {
                    MessageBox.Show(this, "专家判断矩阵为空", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                if (e == 0)
                    matrixCount = judge.Count;
                if (matrixCount != judge.Count)
                {
                    MessageBox.Show(this, "专家判断矩阵个数不一致", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }

            this.Cursor = Cursors.WaitCursor;
            this.unAUK2c5g4.SelectionChanged -= this.ctNDRinputgrid1_SelectionChanged;//将事件处理函数在强制刷新后都强制清除，防止重复响应导致的UI线程报错

            // The rows are built from the first expert's matrices only. The other experts were
            // checked above just for matching counts.
            judge = (JudgementMatrixs)((Expert)X1jUaGFFrn[0]).JudgementMatrixs;
            if (wnqU39LmU3 != null)
                wnqU39LmU3.Clear();
            else
                wnqU39LmU3 = new List<ExceptDataOfMatrixItem>();//对比矩阵的专家列表

            int count1 = judge.Count;
            //遍历记要矩阵，计算比较表
            for (int j = 0; j < count1; j++)
            {
                long upper = judge[j].UpperID;
                int count2 = judge[j].JM.Count;
                for (int i = 0; i < count2; i++)
                {
                    RelativeImportance ri = (RelativeImportance)judge[j].JM[i];
                    ExceptDataOfMatrixItem row = CreateMatrixItem(upper, ri);
                    if (row != null)
                        wnqU39LmU3.Add(row);
                }
            }

            if (pCvw2s4MEs.Checked)
                pyuwxB1tRL.Text = f9SUuHrNWD.ToString() + " 项";
            else
                pyuwxB1tRL.Text = "";

            if (J1Iw83KeM0.Checked)
                J1Iw83KeM0.Text = "最大级差 " + BqdUCN6qhs.ToString() + " 项";
            else
                J1Iw83KeM0.Text = "最大级差 ";

            if (dNUwcrcG1h.Checked)
                dNUwcrcG1h.Text = "判断矩阵 " + T83UTeJjnI.ToString() + " 项";
            else
                dNUwcrcG1h.Text = "判断矩阵 ";

            u5qUkYonp3 = 0;
            GridRow firstRow = null;
            int index = 0;
            foreach (ExceptDataOfMatrixItem item in wnqU39LmU3)
            {
                // Only the first added row is kept, so it can be made the active row once the grid
                // is expanded.
                if (index == 0)
                {
                    firstRow = this.GetRowFromResultSheet(item);
                    index++;
                }
                else
                {
                    this.GetRowFromResultSheet(item);
                }
                u5qUkYonp3++;
            }
            this.unAUK2c5g4.PrimaryGrid.ExpandAll();
            this.unAUK2c5g4.PrimaryGrid.ClearSelectedRows();
            if (firstRow != null)
                this.unAUK2c5g4.PrimaryGrid.SetActiveRow(firstRow);
            // The handler is subscribed again only after SetActiveRow, so activating the first row
            // does not raise it.
            unAUK2c5g4.SelectionChanged += new EventHandler<GridEventArgs>(ctNDRinputgrid1_SelectionChanged);
            this.Cursor = Cursors.Default;
        }
        #endregion

        #region 对比表单元格选择事件响应
        public void EnsureRowShow(string expertID, long upperID, long shape1ID, long shape2ID)
        {
            ExceptDataOfMatrixItem item = null;
            foreach (GridRow row in this.unAUK2c5g4.PrimaryGrid.Rows)
            {
                item = row.Tag as ExceptDataOfMatrixItem;
                // A row matches on the criterion and both item IDs. The first match wins.
                if (item.GetUpper() == upperID && item.GetShape1ID() == shape1ID
                    && item.GetShape2ID() == shape2ID)
                {
                    row.EnsureVisible();
                    // Bring the row's first nested panel into view as well, not just the row
                    // itself.
                    GridPanel gridSection = (GridPanel)row.Rows[0];
                    gridSection.EnsureVisible();
                    break;
                }
            }
        }
        #endregion

        #region 图形一致性检查
        public void DrawGraph()
        {
            ButtonItem selected = null;
            foreach (ButtonItem bt in this.ctVUd8BJXJ.Items)
            {
                // If several buttons are checked, the last one in the list is drawn.
                if (bt.Checked)
                {
                    selected = bt;
                }
            }
            if (selected != null)
                DrawUpperGraph((long)selected.Tag);
        }
        public void DrawGraph(long upperID, long shape1ID, long shape2ID)
        {
            foreach (ButtonItem graphSelectItem in this.ctVUd8BJXJ.Items)
            {
                // Exactly one criterion button ends up checked. Its click handler runs before the
                // tab search below.
                if ((long)graphSelectItem.Tag == upperID)
                {
                    graphSelectItem.Checked = true;
                    GraphButtonItem_Click(graphSelectItem, new EventArgs());
                }
                else
                {
                    graphSelectItem.Checked = false;
                }
            }
            foreach (SuperTabItem tb in this.NjUUtE29dw.Tabs)
            {
                RelativeImportance graph = tb.Tag as RelativeImportance;
                // The pair must match in the same order; a tab holding the two IDs swapped is not
                // selected.
                if (graph.ShapeID1 == shape1ID)
                {
                    if (graph.ShapeID2 == shape2ID)
                    {
                        this.NjUUtE29dw.SelectedTab = tb;
                    }
                }
            }
        }
        #endregion
    }
}

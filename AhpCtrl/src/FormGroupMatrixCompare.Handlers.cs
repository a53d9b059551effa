/*
 * Event handlers for a form where group members' judgement matrices are compared. Grid selections
 * are kept in step with the expert buttons and comparison tabs, and the chart is redrawn when the
 * scale, grid or tab changes. Expert rows have three columns and matrix item rows have six.
 * Selection handlers are detached while rows are expanded, collapsed or selected in code, so those
 * changes do not re-enter Cell_SelectionChanged. The refreshMatrix flag stops tab changes from
 * redrawing, and the auto-refresh switch sets autoRefresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using AhpCtrl.Document;
using Common;
using ZedGraph;

namespace AhpCtrl
{
    /// <summary>
    /// 群组成员评价判断矩阵的窗体
    /// </summary>
    public partial class FormGroupMatrixCompare : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Resets the Symbol and Tag of every label in MatrixScale, then calls DrawGraph so the
        /// chart shows the reset scale.
        /// </summary>
        private void ButtonResetMethod_Click(object sender, EventArgs e)
        {
            foreach (LabelItem label in MatrixScale.Items)
            {
                label.Symbol = "";
                label.Tag = "";
            }
            DrawGraph();
        }

        private void ButtonTest_Click(object sender, EventArgs e)
        {
            // The array is used only for its length, which equals the number of public properties
            // on Color, and that count is shown.
            string[] names = new string[typeof(Color).GetProperties().Length];
            int count = names.Length;
            MessageBox.Show(count.ToString());
        }

        private void ButtonRefresh_Click(object sender, EventArgs e)
        {
            // Rebuilds the grid before the graph is redrawn.
            InitGlobalGrid();
            DrawGraph();
        }

        /// <summary>
        /// 表格选择变化时,同步专家按钮和比较页
        /// </summary>
        private void Cell_SelectionChanged(object sender, GridEventArgs e)
        {
            ExceptDataOfMatrixItem matrixItem = null;
            GridPanel panel = e.GridPanel;

            // A three-column panel with whole rows selected is an expert row: its Tag must hold a
            // boxed long id, and cell 0 holds the expert name.
            if (panel.Columns.Count == 3 && panel.SelectedCellCount == 0)
            {
                if (panel.SelectedRowCount == 0)
                    return;

                if (panel.ActiveRow != null)
                {
                    GridRow activeRow = panel.ActiveRow as GridRow;
                    long expertId = (long)activeRow.Tag;
                    string expertName = activeRow.Cells[0].Value.ToString();
                    RaiseExpertGridRowSelectChanged(expertId, expertName);

                    // Only the first expanded top-level row is collapsed. If it is another row,
                    // the handler is detached so the collapse does not re-enter this method. If it
                    // is the active row, it is collapsed with the handler attached and then
                    // expanded again below.
                    foreach (GridRow row in superGridControl1.PrimaryGrid.Rows)
                    {
                        if (!row.Expanded)
                            continue;

                        if (row != panel.ActiveRow)
                        {
                            superGridControl1.SelectionChanged -= new EventHandler<GridEventArgs>(Cell_SelectionChanged);
                            row.Expanded = false;
                            superGridControl1.SelectionChanged += new EventHandler<GridEventArgs>(Cell_SelectionChanged);
                            break;
                        }

                        row.Expanded = false;
                        break;
                    }

                    (panel.ActiveRow as GridRow).Expanded = true;
                }
            }

            // A six-column panel row carries an ExceptDataOfMatrixItem in its Tag, which drives
            // both the expert button and the tab choice.
            if (panel.Columns.Count == 6 && panel.SelectedCellCount == 0)
            {
                if (panel.SelectedRowCount == 0)
                    return;
                if (panel.ActiveRow == null)
                    return;

                GridRow activeRow = panel.ActiveRow as GridRow;
                matrixItem = activeRow.Tag as ExceptDataOfMatrixItem;

                // Buttons before the match are unchecked and the matching one is checked and
                // refreshed. The break leaves buttons after the match unchanged.
                foreach (ButtonItem button in expertDefine.Items)
                {
                    if ((long)button.Tag == matrixItem.MatrixUpperID)
                    {
                        button.Checked = true;
                        RefreshData(button, new EventArgs());
                        break;
                    }
                    button.Checked = false;
                }

                RelativeImportance importance = null;
                // Shape IDs must match in order, so a tab for the pair (1, 2) is not chosen for an
                // item with (2, 1).
                foreach (SuperTabItem tab in superTabControl1.Tabs)
                {
                    importance = tab.Tag as RelativeImportance;
                    if (importance.ShapeID1 != matrixItem.Shape1ID)
                        continue;
                    if (importance.ShapeID2 != matrixItem.Shape2ID)
                        continue;
                    superTabControl1.SelectedTab = tab;
                    break;
                }
            }
        }

        private void GridPanelBlankGrid_AfterExpand(object sender, GridAfterExpandEventArgs e)
        {
            GridRow row = e.GridContainer as GridRow;
            // The child panel is taken from the first child row, so an expanded row must have at
            // least one child.
            GridPanel panel = row.Rows[0].GridPanel;

            // The handler is detached while the panel is cleared and its first row is made active,
            // so that change of selection does not run Cell_SelectionChanged.
            superGridControl1.SelectionChanged -= new EventHandler<GridEventArgs>(Cell_SelectionChanged);
            panel.ClearAll();
            if (panel.Rows != null && panel.Rows.Count != 0)
                panel.SetActiveRow(panel.Rows[0] as GridRow);
            panel.InvalidateRender();
            superGridControl1.SelectionChanged += new EventHandler<GridEventArgs>(Cell_SelectionChanged);
        }

        /// <summary>
        /// 判断控件的某个事件是否已经挂接了处理程序
        /// </summary>
        private bool HasEventHandler(object control, string eventFieldName)
        {
            // Reads Control's non-public handler list and returns true when any delegate is stored
            // under the key that eventFieldName names.
            PropertyInfo eventsProperty = typeof(Control).GetProperty("", BindingFlags.Instance | BindingFlags.NonPublic);
            EventHandlerList handlers = (EventHandlerList)eventsProperty.GetValue(control, null);
            // eventFieldName must name a static non-public field declared on Control, and that
            // field's value is the key into the handler list.
            FieldInfo eventField = typeof(Control).GetField(eventFieldName, BindingFlags.Static | BindingFlags.NonPublic);
            Delegate handler = handlers[eventField.GetValue(null)];
            if (handler == null)
                return false;
            return true;
        }

        private void zedGraphControl_ContextMenuBuilder(ZedGraphControl sender, ContextMenuStrip menuStrip, Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
        {
            // Only the first item whose Tag matches is removed. The break also stops the foreach
            // before it moves on in the changed collection.
            foreach (ToolStripMenuItem item in menuStrip.Items)
            {
                if ((string)item.Tag == "")
                {
                    menuStrip.Items.Remove(item);
                    break;
                }
            }
        }

        private string zedGraphControl_PointValueEvent(ZedGraphControl sender, GraphPane pane, CurveItem curve, int iPt)
        {
            PointPair point = curve[iPt];
            // The tooltip text is the curve's Tag, so every point on one curve shows the same
            // text.
            return curve.Tag.ToString();
        }

        private void SuperTabControl_SelectedTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
        {
            // While refreshMatrix is set, tab changes do not redraw the graph.
            if (refreshMatrix)
                return;
            DrawGraph();
        }

        private void SwitchButton_ValueChanged(object sender, EventArgs e)
        {
            // The button's enabled state and autoRefresh always follow the switch value.
            if (switchButtonItem1.Value)
            {
                buttonItem1.Enabled = false;
                autoRefresh = true;
            }
            else
            {
                buttonItem1.Enabled = true;
                autoRefresh = false;
            }
        }

        /// <summary>
        /// 打开帮助
        /// </summary>
        private void ButtonHelp_Click(object sender, EventArgs e)
        {
            // The UI culture name selects which help file path under the application's base
            // directory is opened.
            string language = Thread.CurrentThread.CurrentUICulture.Name;
            StringBuilder helpFile = new StringBuilder();

            if (language == "")
                helpFile.Append(AppDomain.CurrentDomain.BaseDirectory + "");
            else if (language == "")
                helpFile.Append(AppDomain.CurrentDomain.BaseDirectory + "");
            else
                helpFile.Append(AppDomain.CurrentDomain.BaseDirectory + "");

            // If ShowHelp throws, an error message box is shown and the exception is not passed
            // on.
            try
            {
                Help.ShowHelp(null, helpFile.ToString(), HelpNavigator.Topic, "");
            }
            catch
            {
                MessageBox.Show(this, "", "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void GridTable_SelectionChanged(object sender, GridEventArgs e)
        {
        }
    }
}

/*
 * Fills the result views of the detail panel: a bar chart on a ZedGraph control, rows in two
 * ListViews, and a strip of buttons with one per judgment matrix. The bar and list methods take
 * parallel lists or ArrayLists read by the same index, so every index used must exist in each list
 * passed in. Matrix rows are compared cell by cell with an unadjusted copy, and changed cells can
 * be tagged and shown in blue. Matrix buttons come either from the first enabled expert or from
 * the panel's own matrix set, depending on the group-decision flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar;
using AhpCtrl.CalRelative;
using ZedGraph;
using System.Runtime.CompilerServices;

namespace AhpCtrl
{
    ///<summary>
    /// 层次分析计算结果详细展示
    ///</summary>
    public partial class ResultDetailCtrl : DevComponents.DotNetBar.Controls.SlidePanel
    {
        /// <summary>
        /// 重绘柱状图
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining)]
        private void RefreshBarDatas(List<double> doubleValues,List<string> stringValues,List<Color> colorValues) 
        {
            // The same pane is reused on every call, so its old curves and objects are cleared
            // below before the new bars are added.
            ZedGraph.GraphPane firstPane1 = this.chartWeights.GraphPane;
            // 控件属性设置
            this.chartWeights.IsShowPointValues = true;
            // Taken off first, so each redraw leaves the handlers subscribed once.
            this.chartWeights.PointValueEvent -= new ZedGraphControl.PointValueHandler( GetBarTooltip );
            this.chartWeights.ContextMenuBuilder -= new ZedGraphControl.ContextMenuBuilderEventHandler( OnZedGraphContextMenuBuilder );
            // Removing a handler that was never added does nothing for .NET delegates, so the
            // first call subscribes cleanly as well.
            this.chartWeights.PointValueEvent += new ZedGraphControl.PointValueHandler( GetBarTooltip );
            this.chartWeights.ContextMenuBuilder += new ZedGraphControl.ContextMenuBuilderEventHandler( OnZedGraphContextMenuBuilder );
            //chart背景色
            firstPane1.Chart.Fill = new ZedGraph.Fill( Color.White, Color.LightGray, 45 );
            //让控件缩放图形至最大化
            this.chartWeights.ZoomOutAll( firstPane1 );
            //图形设置
            firstPane1.CurveList.Clear();
            // GraphObjList holds the text labels that CreateBarLabels adds, so clearing it stops
            // old value labels from piling up over the new bars.
            firstPane1.GraphObjList.Clear();
            //设置Y轴属性
            firstPane1.YAxis.Scale.Max = 1u;
            // The Y range is fixed at 0 to 1 rather than auto-scaled.
            firstPane1.YAxis.Scale.Min = 0u;
            firstPane1.YAxis.Scale.IsVisible = true; // 刻度可见
            firstPane1.YAxis.MajorGrid.IsVisible = true; // 主刻度线
            //设置标题
            firstPane1.Title.Text = "";
            firstPane1.Title.IsVisible = false; // 不显示标题
            //设置坐标轴名称
            firstPane1.XAxis.Title.Text = null;
            firstPane1.YAxis.Title.Text = null;

            BarItem curveAdd = null;
            // Each value becomes its own one-point BarItem, so each bar can carry its own color
            // and Tag. stringValues and colorValues must hold at least as many entries as
            // doubleValues, or the indexing throws.
            for (int doubleValuesIndex = 0; doubleValuesIndex < doubleValues.Count; doubleValuesIndex++)
            {
                double[] yValues;
                double[] yArray = new double[1];
                yArray[0] = doubleValues[doubleValuesIndex];
                yValues = yArray;
                // With no X values and a text axis, each one-point bar sits at the same ordinal
                // position, so the bars are drawn side by side in one cluster.
                curveAdd = firstPane1.AddBar(null, null, yValues, colorValues[doubleValuesIndex]);
                // The string goes into Tag, not into the curve label, which is left null.
                curveAdd.Tag = stringValues[doubleValuesIndex];
                // The fill runs from the bar color through white and back to the bar color.
                curveAdd.Bar.Fill = new ZedGraph.Fill( colorValues[doubleValuesIndex], Color.White, colorValues[doubleValuesIndex] );
            }
            
            // The axis type is set after the bars are added, and AxisChange then recomputes the
            // scales from them.
            firstPane1.XAxis.Type = AxisType.Text;
            this.chartWeights.AxisChange();
            // 显示BarItem值
            ZedGraph.BarItem.CreateBarLabels( firstPane1, false, "f0" );
            // Forces a repaint so the rebuilt pane shows at once.
            this.chartWeights.Invalidate();
        }

        [MethodImpl( MethodImplOptions.NoInlining)]
        private void RefreshChartDatas(List<double> doubleValues,List<string> stringValues,List<Color> colorValues)
        {
        }

        /// <summary>
        /// zedgraph控件右键菜单事件处理器。去掉显示点值的菜单项。
        /// </summary>
        /// <param name="sender">事件来源，zedgraph控件。</param>
        /// <param name="menuStrip">右键菜单对象。</param>
        /// <param name="mousePt">鼠标位置。</param>
        /// <param name="objState">右键菜单作用对象的状态。</param>
        [MethodImpl( MethodImplOptions.NoInlining)]
        private void OnZedGraphContextMenuBuilder(ZedGraphControl sender, ContextMenuStrip menuStrip, Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
        {
            // The break right after Remove is required, because changing the collection while it
            // is being enumerated would throw on the next step.
            foreach ( ToolStripMenuItem it in menuStrip.Items )
            {
                // The item is matched by its exact English caption.
                if ( it.Text == "Show Point Values" )
                {
                    menuStrip.Items.Remove( it );
                    break;
                }
            }
        }

        /// <summary>
        /// 新建列表组，并添加到列表中。
        /// </summary>
        /// <param name="header">列表显示名称。</param>
        /// <param name="key">列表组唯一ID。</param>
        /// <param name="dataType">数据类型。</param>
        /// <returns>如果添加成功则将新建列表组返回，否则返回null。</returns>
        [MethodImpl( MethodImplOptions.NoInlining)]
        private ListViewGroup CreateListGroup(string header, string key, ListRowDataType dataType)
        {
            ListViewGroup group = new ListViewGroup( header, key );
            // The group's Tag keeps the data type so the group can later be told apart by kind.
            group.Tag = dataType;
            // Add returns the new index, or -1 when it does not add the group, and in that case
            // the caller gets null.
            if ( listResults.Groups.Add( group ) != -1 )
            {
                return group;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 将指定数据生成ListView的一行记录，并添加到ListView中。
        /// 添加的同时指定分组和图标资源。
        /// isFirstRow 会给这行添加样式。
        /// </summary>
        /// <param name="cols">数据列项集合。</param>
        /// <param name="group">列表分组。</param>
        /// <param name="isFirstRow">是否第一行。</param>
        /// <param name="dataType">数据类型。</param>
        [MethodImpl( MethodImplOptions.NoInlining)]
        public void InsertListRow(ArrayList cols, ListViewGroup group, bool isFirstRow, ListRowDataType dataType)
        {
            ListViewItem xRow = null;
            ListViewItem.ListViewSubItem subItem = null;

            // A row wider than 128 columns is refused with an error box, and nothing is added to
            // the list.
            if (cols.Count > 128)
            {
                MessageBox.Show(this, "列数量超过128列", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;
            }

            // cols must hold at least one entry. The first entry becomes the item text and the
            // rest become sub-items, and each entry must be a string or null for the cast to work.
            xRow = listResults.Items.Add((string)cols[0]);
            // Without this, sub-items take the item's style and the per-cell colors set below
            // would be ignored.
            xRow.UseItemStyleForSubItems = false;
            xRow.ForeColor = this.m_headingTextColor;

            for (int i = 1; i < cols.Count; i++)
            {
                subItem = xRow.SubItems.Add((string)cols[i]);

                if (isFirstRow)
                {
                    subItem.ForeColor = this.m_headingTextColor;
                }
                else
                {
                    subItem.ForeColor = this.m_valueTextColor;
                }
            }

            xRow.Group = group;
            xRow.Tag = dataType;
            // The image list is assigned on every row. In details view the small image size sets
            // the row height.
            listResults.SmallImageList = m_rowHeightImages;
        }

        /// <summary>
        /// 将一个矩阵的数据转化成列表输出，会将被修改的权值显示为蓝色。
        /// </summary>
        /// <param name="cols">矩阵数据。</param>
        /// <param name="isFirstRow">是否为矩阵第一行，第一行加表头。</param>
        /// <param name="dataType">数据类型。</param>
        /// <param name="noAdjustedMarix">未调整前的矩阵数据。</param>
        /// <param name="arrayRowNoAdjustShowFlag">矩阵单元格是否未调整的标记。</param>
        [MethodImpl( MethodImplOptions.NoInlining)]
        public void InsertAMatrixListRow(ArrayList cols , bool isFirstRow , ListRowDataType dataType , ArrayList noAdjustedMarix = null , ArrayList arrayRowNoAdjustShowFlag = null)
        {
            ListViewItem xRow = null;
            ListViewItem.ListViewSubItem subItem = null;

            // The single matrix group is created on the first row and reused for every later row.
            if ( m_matrixGroup == null )
            {
                m_matrixGroup = new ListViewGroup( "MatrixGroup" , "MatrixGroup" );
                listMatrix.Groups.Add( m_matrixGroup );
            }

            if ( cols.Count > 128 )
            {
                MessageBox.Show( this, "矩阵列数量超过128列", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error );

                return;
            }

            xRow = this.listMatrix.Items.Add( (string)cols[ 0 ] );
            xRow.UseItemStyleForSubItems = false;
            xRow.ForeColor = m_headingTextColor;

            for ( int i = 1; i < cols.Count; i++ )
            {
                subItem = xRow.SubItems.Add( (string)cols[ i ] );

                if (isFirstRow)
                {
                    subItem.ForeColor = m_headingTextColor;
                }
                else
                {
                    subItem.ForeColor = m_valueTextColor;
                }

                // Highlighting needs both optional lists. Without them the row gets only heading
                // and value colors.
                if ( noAdjustedMarix != null && arrayRowNoAdjustShowFlag != null )
                {
                    // A cell is checked only if it is not the last column, lies inside the
                    // unadjusted row, is not "-" and differs from its unadjusted text. For
                    // example, with cols ["A","1","3","-","0.5"] and unadjusted "2" at index 2,
                    // only index 2 is marked, and index 4 is never checked because it is the last
                    // column.
                    if ( i < cols.Count - 1 && i < noAdjustedMarix.Count
                        && "-" != (string)cols[ i ]
                        && (string)noAdjustedMarix[ i ] != (string)cols[ i ] )
                    {
                        // The tag keeps both the current and the original text, even when the flag
                        // below leaves the cell uncolored.
                        subItem.Tag = new SubItemTag((string)cols[i], "MarixType", (string)noAdjustedMarix[i], "noAdjustValueFlag");
                        // The flag list is read with the same index as cols, so it must hold a
                        // bool at every position that reaches this point.
                        if ( (bool)arrayRowNoAdjustShowFlag[ i ] )
                        {
                            subItem.ForeColor = Color.Blue;
                        }
                    }
                }
            }

            xRow.Group = m_matrixGroup;
            xRow.Tag = dataType;
            listMatrix.SmallImageList = m_rowHeightImages;
        }

        /// <summary>
        /// 重绘比较矩阵结果查看控件阵列。
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining)]
        private void InitMatrixButtons()
        {
            DevComponents.DotNetBar.ButtonItem btnItm = null;
            string title = null;
            CalRelative.JudgeMatrixs matrixs = null;

            // For a group decision, the first enabled expert in the document's expert order
            // supplies the matrices.
            if ( m_isShowGroupDecision )
            {
                Document.Expert findExp = null;
                foreach ( Document.Expert expert in m_doc.Experts )
                {
                    if ( expert.Enable )
                    {
                        findExp = expert;
                        break;
                    }
                }

                if ( findExp == null )
                {
                    // With no enabled expert, the user is told and no buttons are built.
                    MessageBox.Show( this, "未找到选中的专家", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error );
                    return;
                }

                matrixs = findExp.MatrixCalculate;
            }
            else
            {
                matrixs = m_judgeMatrixs;
            }

            // Each matrix gets one button. Its name and Tag both come from UpperShapeID, and its
            // caption is the document text of that shape.
            for ( int matrixIdx = 0; matrixIdx < matrixs.Count; matrixIdx++ )
            {
                title = m_doc.GetTextByShapeID( matrixs[ matrixIdx ].UpperShapeID );
                btnItm = new ButtonItem();
                btnItm.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
                btnItm.Name = "btnMatrix" + matrixs[ matrixIdx ].UpperShapeID.ToString();
                btnItm.Text = title;
                btnItm.Click += new System.EventHandler( MatrixItem_Click );
                btnItm.AutoCollapseOnClick = true;
                btnItm.OptionGroup = "matrixButtons";
                btnItm.ColorTable = eButtonColor.Flat;
                btnItm.Tooltip = "查看判断矩阵";
                // Tag keeps the boxed UpperShapeID so the shared click handler can tell the
                // buttons apart.
                btnItm.Tag = matrixs[ matrixIdx ].UpperShapeID;
                itemPanelMatrices.Items.Add( btnItm );
            }
        }

        /// <summary>
        /// 查找标题是否已经存在。
        /// </summary>
        /// <param name="header">标题</param>
        /// <returns>存在返回true，否则返回false</returns>
        [MethodImpl( MethodImplOptions.NoInlining)]
        private bool ContainsHeader(string header)
        {
            // A linear scan that compares strings ordinally and case-sensitively. Each entry in
            // m_expertIds must be a string for the cast to work.
            for (int i = 0; i < m_expertIds.Count; i++)
            {
                if (string.Equals((string)m_expertIds[i], header))
                {
                    return true;
                }
            }

            return false;
        }
    }
}

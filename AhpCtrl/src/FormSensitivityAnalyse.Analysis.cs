/*
 * Runs a sensitivity analysis over an AHP tree. One factor's weight under a chosen parent node is
 * swept from 0 to 1 in a user-chosen number of steps. The other sibling weights are rescaled to
 * keep their proportions, and the final results are recomputed at every step. The sweep runs on a
 * background thread that posts progress through BeginInvoke, stores the finished curves in
 * m_points, and then invokes ShowResultCurves on the UI thread. A running calculation thread is
 * aborted before a new one starts and when the form closes.
 */
using AssistantCtrl;
using AhpCtrl.CalRelative;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.Editors;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using ZedGraph;

namespace AhpCtrl
{
    public partial class FormSensitivityAnalyse : MetroForm
    {
        /// <summary>
        /// 将可参与敏感性分析的节点加入列表
        /// </summary>
        private TreeNode AddEvaluationNodes(TreeNode node)
        {
            // Always returns null. Nodes coloured as repeated or bottom are skipped together with
            // their whole subtree, because the recursion stops at them.
            if (node == null)
            {
                return null;
            }
            if (TreeNodeColor.RepeatedNodeColor == node.ForeColor)
            {
                return null;
            }
            if (TreeNodeColor.BottomNodeColor == node.ForeColor)
            {
                return null;
            }
            // The Tag holds the node's id as a long. The root gets no list item, but its children
            // are still visited.
            long id = (long)node.Tag;
            ListViewItem item = null;
            if (!m_ahpCtrl.IsRootNode(id))
            {
                item = listViewItems.Items.Add(m_ahpCtrl.GetIndexNameByID(id));
                item.Tag = id;
            }
            foreach (TreeNode child in node.Nodes)
            {
                AddEvaluationNodes(child);
            }
            return null;
        }

        /// <summary>
        /// 开始敏感性分析
        /// </summary>
        private void AnalyseButton_Click(object sender, EventArgs e)
        {
            // A previous calculation still in progress is aborted, so that only one thread writes
            // m_nIndex and m_points.
            if (m_thread != null && m_thread.ThreadState != ThreadState.Aborted)
            {
                m_thread.Abort();
            }
            // The combo box's own Tag holds the parent node whose children are analysed. The
            // selected item's Tag is the child whose weight is swept.
            long rootId = (long)comboBoxFactor.Tag;
            long selectedId = (long)((ComboItem)comboBoxFactor.SelectedItem).Tag;
            // This call runs without weight overrides and yields the children's current weights,
            // which become the starting sibling proportions.
            JudgeMatrixs results = m_ahpCtrl.CalWeighingForSubTree(rootId, false, false, false, -1L, null);
            if (results == null)
            {
                throw new Exception();
            }
            Cursor oldCursor = Cursor;
            Cursor = Cursors.WaitCursor;
            JudgeMatrix matrix = results.GetMatrixByShapeID(rootId);
            List<ZSliderItem2> items = new List<ZSliderItem2>(matrix.LowerShapeCount);
            for (int i = 0; i < matrix.LowerShapeCount; i++)
            {
                long id = matrix.GetLowerShapeIDByIndex(i);
                items.Add(new ZSliderItem2(id, matrix.GetWeightinessScaleByShapeID(id), m_ahpCtrl.GetIndexNameByID(id)));
            }
            List<ShapeIDWeightPair> pairs = new List<ShapeIDWeightPair>(items.Count);
            for (int i = 0; i < items.Count; i++)
            {
                pairs.Add(new ShapeIDWeightPair(items[i].ID, items[i].Value));
            }
            int steps = GetStepCount();
            List<List<ShapeIDWeightPair>> idWeightPairs = BuildIDWeightPairs(steps, selectedId, items);
            // Stays -1 if selectedId is not among the parent's children.
            double selectedWeight = -1d;
            foreach (ZSliderItem2 item in items)
            {
                if (item.ID == selectedId)
                {
                    selectedWeight = item.Value;
                }
            }
            // Recomputes with the current weights as overrides, here only to learn the count and
            // names of the final results. Each curve is then sized for steps + 1 points.
            results = m_ahpCtrl.CalWeighingForSubTree(rootId, false, false, true, rootId, pairs);
            int count = results.FinalResults.Count;
            List<List<PointD>> curves = new List<List<PointD>>(count);
            List<string> names = new List<string>(count);
            for (int i = 0; i < count; i++)
            {
                curves.Add(new List<PointD>(steps + 1));
                names.Add(((ResultItem)results.FinalResults[i]).Text);
            }
            changeGraphic.Visible = false;
            progressBar2.Value = 0;
            panelProgress.Visible = true;
            m_thread = new Thread(new ParameterizedThreadStart(SensitivityCalcThread));
            m_thread.Start(new SensitivityCalcObject(steps, rootId, idWeightPairs, curves));
            m_strGoalName = m_ahpCtrl.GetIndexNameByID(selectedId);
            m_subCriterionNames = names;
            m_dWeight = selectedWeight;
            Cursor = oldCursor;
        }

        /// <summary>
        /// 显示计算得到的曲线
        /// </summary>
        private void ShowResultCurves()
        {
            changeGraphic.ReDraw(m_strGoalName, m_subCriterionNames, m_points, m_dWeight);
            panelProgress.Visible = false;
            changeGraphic.Visible = true;
        }

        /// <summary>
        /// 更新计算进度
        /// </summary>
        private void UpdateProgress()
        {
            progressBar2.Value = m_nIndex;
        }

        /// <summary>
        /// 按各个权重情况计算曲线上的数据点
        /// </summary>
        private void CalculateCurves(int steps, long rootId, List<List<ShapeIDWeightPair>> idWeightPairs, List<List<PointD>> curves)
        {
            // With steps = 4, the x values are 0, 0.25, 0.5, 0.75 and 1, and progress goes 0, 25,
            // 50, 75, 100. BeginInvoke does not wait, so UpdateProgress may read a later m_nIndex.
            double step = 1d / steps;
            for (int i = 0; i <= steps; i++)
            {
                m_nIndex = (int)((double)i / steps * 100d);
                BeginInvoke(new MethodInvoker(UpdateProgress));
                JudgeMatrixs results = m_ahpCtrl.CalWeighingForSubTree(rootId, false, false, true, rootId, idWeightPairs[i]);
                // Curve j takes result j of every step, so each recalculation must return the
                // results in the same count and order as the call in AnalyseButton_Click.
                for (int j = 0; j < results.FinalResults.Count; j++)
                {
                    curves[j].Add(new PointD(step * i, ((ResultItem)results.FinalResults[j]).Value));
                }
            }
        }

        /// <summary>
        /// 敏感性分析计算线程
        /// </summary>
        private void SensitivityCalcThread(object parameter)
        {
            SensitivityCalcObject calcObject = (SensitivityCalcObject)parameter;
            CalculateCurves(calcObject.Step, calcObject.UpperID, calcObject.IDWeightPairs, calcObject.Curves);
            m_points = calcObject.Curves;
            // Invoke blocks the worker until the graph has been redrawn on the UI thread.
            Invoke(new MethodInvoker(ShowResultCurves));
        }

        /// <summary>
        /// 生成所选节点权重从0到1变化时各节点的权重集合
        /// </summary>
        private List<List<ShapeIDWeightPair>> BuildIDWeightPairs(int steps, long selectedId, List<ZSliderItem2> items)
        {
            // Each non-selected child's share of the non-selected total, so the siblings keep
            // their proportions as the selected weight changes.
            List<IDRatioPair> ratios = new List<IDRatioPair>(items.Count - 1);
            double sum = 0d;
            foreach (ZSliderItem2 item in items)
            {
                if (item.ID != selectedId)
                {
                    sum += item.Value;
                }
            }
            foreach (ZSliderItem2 item in items)
            {
                if (item.ID != selectedId)
                {
                    ratios.Add(new IDRatioPair(item.ID, item.Value / sum));
                }
            }
            double step = 1d / steps;
            List<List<ShapeIDWeightPair>> result = new List<List<ShapeIDWeightPair>>(steps + 1);
            // Builds steps + 1 weight sets. For example, with the selected child at 0.5 and
            // siblings at 0.3 and 0.2, the ratios are 0.6 and 0.4. At weight 0.25 the siblings
            // become 0.75 × 0.6 = 0.45 and 0.75 × 0.4 = 0.3, and all three sum to 1.
            for (int i = 0; i < steps + 1; i++)
            {
                double weight = step * i;
                List<ShapeIDWeightPair> pairs = new List<ShapeIDWeightPair>(items.Count);
                for (int j = 0; j < items.Count; j++)
                {
                    if (items[j].ID == selectedId)
                    {
                        pairs.Add(new ShapeIDWeightPair(selectedId, weight));
                    }
                    else
                    {
                        double ratio = GetRatio(items[j].ID, ratios);
                        // A negative ratio means the child has no entry in ratios, which GetRatio
                        // signals with -1.
                        if (ratio < 0d)
                        {
                            throw new Exception();
                        }
                        pairs.Add(new ShapeIDWeightPair(items[j].ID, (1d - weight) * ratio));
                    }
                }
                result.Add(pairs);
            }
            return result;
        }

        /// <summary>
        /// Linear search through the ratio pairs. Returns -1 when no pair has the id.
        /// </summary>
        private double GetRatio(long id, List<IDRatioPair> pairs)
        {
            foreach (IDRatioPair pair in pairs)
            {
                if (pair.ID == id)
                {
                    return pair.Ratio;
                }
            }
            return -1d;
        }

        /// <summary>
        /// 获取计算的步数
        /// </summary>
        private int GetStepCount()
        {
            // The step count comes from the selected item's trimmed text. Text that is not a
            // number falls back to 100 steps.
            string text = ((ComboItem)comboBoxStep.SelectedItem).Text.Trim();
            try
            {
                return int.Parse(text);
            }
            catch (Exception)
            {
                return 100;
            }
        }

        private void FormSensitivityAnalyse_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Nothing to do when no thread was started or it was already aborted. Otherwise the
            // thread is aborted and joined, so it has stopped before the form finishes closing.
            if (m_thread == null || m_thread.ThreadState == ThreadState.Aborted)
            {
                return;
            }
            m_thread.Abort();
            m_thread.Join();
        }
    }
}

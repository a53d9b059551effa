/*
 * Drives the sensitivity analysis form for a weighted hierarchy held by an AhpCtrl. The
 * constructor fills the list view from the hierarchy tree, and the Load handler selects the first
 * item. Selecting an item calls ReShowForSubTree, which computes that criterion's subtree and
 * fills both sliders, the factor combo box and the performance graphic. Dragging a weight on a
 * slider calls DoForWeightChange, which recomputes with the dragged weights and refreshes the
 * right slider, the graphic and the change line. The selected criterion's ID travels through the
 * list item Tag and comboBoxFactor.Tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using ZedGraph;

using Common;
using AssistantCtrl;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.Editors;

namespace AhpCtrl
{
    //灵敏性分析窗体
    public partial class FormSensitivityAnalyse: DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Supplies every weight calculation and every criterion name the form shows.
        /// </summary>
        AhpCtrl m_ahpCtrl;
        Thread m_thread;
        /// <summary>
        /// Set only at the end of a constructor that got past both checks, so an early return
        /// leaves the previous form here.
        /// </summary>
        static FormSensitivityAnalyse m_instance;
        static bool m_bInit = false;
        string m_strGoalName;
        List<string> m_subCriterionNames;
        List<List<PointD>> m_points;
        double m_dWeight;
        int m_nIndex;

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.ExpandableSplitter expandableSplitter1;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        private DevComponents.DotNetBar.ExpandableSplitter expandableSplitter2;
        private DevComponents.DotNetBar.PanelEx panelEx3;
        private DevComponents.DotNetBar.PanelEx panelEx4;
        private DevComponents.DotNetBar.ExpandableSplitter expandableSplitter3;
        private DevComponents.DotNetBar.ExpandableSplitter expandableSplitter4;
        private DevComponents.DotNetBar.PanelEx panelEx5;
        private DevComponents.DotNetBar.Controls.ListViewEx listViewEx1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private AssistantCtrl.MultiSlider2 sliderCtrl2_1;
        private DevComponents.DotNetBar.PanelEx panelEx6;
        private AssistantCtrl.MultiSlider2 sliderCtrl2_2;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX3;
        private AssistantCtrl.PerformanceGraphic perfCtrl;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx1;
        private AssistantCtrl.ChangeGraphic sensitivityAnalysisCtrl1;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx2;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.PanelEx panelEx7;
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBarX1;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBarX2;

        public FormSensitivityAnalyse(AhpCtrl ahpCtrl)
        {
            if (ahpCtrl == null)
            {
                Win32.MessageBox(this, "invalid ahpCtrl", "error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            m_ahpCtrl = ahpCtrl;

            InitializeComponent();

            TreeView tree = ahpCtrl.hierarchyModelCtrl.GlacialTreeView;
            if (tree == null)
            {
                Win32.MessageBox(this, "unsupported.", "error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The tree must have at least one node; with none, Nodes[0] throws before any list
            // item is added.
            TreeNode root = tree.Nodes[0] as TreeNode;
            AddEvaluationNodes(root);

            comboBoxStep.SelectedIndex = 0;

            m_instance = this;
        }

        private void FormSensitivityAnalyse_Load(object sender, EventArgs e)
        {
            // Guards an empty list. Selecting item 0 raises ItemSelectionChanged, so the first
            // criterion is shown as soon as the form loads.
            if (listViewItems.Items != null && listViewItems.Items.Count > 0 && listViewItems.Items[0] != null)
                listViewItems.Items[0].Selected = true;
        }

        //列表框中选中项发生变化
        private void listViewEx1_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Each list item's Tag must be a boxed long, or the unboxing throws. e.IsSelected is
            // not checked, so this also runs for an item that is being deselected.
            long ID = (long)e.Item.Tag;
            string fullName = m_ahpCtrl.GetIndexNameByID(ID);
            Text = "当前评价准则是：" + fullName;
            labelRightValue.Text = fullName;
            ReShowForSubTree(ID);
        }

        //权重滑块发生位置变化
        private bool OnWeightChanged(object sender, MultiSlider2.ValueChangedEventArgs e)
        {
            // Requires a selected list item, since SelectedItems[0] throws when none is selected.
            // The slider's values are applied to the criterion that is selected now.
            long ID = (long)listViewItems.SelectedItems[0].Tag;
            DoForWeightChange(ID, e.Value);
            return false;
        }

        private void comboBoxEx2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Unboxing a null Tag throws, so this returns until ReShowForSubTree has stored a
                // criterion ID. The constructor sets comboBoxStep.SelectedIndex before that
                // happens.
                long ID = (long)comboBoxFactor.Tag;
            }
            catch (Exception)
            {
                return;
            }
            // The change graphic is hidden while AnalyseButton_Click runs and is shown again
            // afterward.
            changeGraphic.Visible = false;
            AnalyseButton_Click(null, null);
            changeGraphic.Visible = true;
            changeGraphic.Size = changeGraphic.Size;
        }

        //根据ID重新显示
        private void ReShowForSubTree(long ID)
        {
            int count = 0;
            int subCount = 0;
            long subID = 0L;
            // Computes the subtree with the stored weights. A null result is turned into an
            // exception, so the controls keep what they showed before.
            CalRelative.JudgeMatrixs judgeMatrices = m_ahpCtrl.CalWeighingForSubTree(ID, false, false, false, -1L, null);
            if (judgeMatrices == null)
                throw new Exception("无法计算当前子树");
            // curJm is the matrix of ID itself; its rows give the sub-criteria shown on
            // multiSliderCenter.
            CalRelative.JudgeMatrix curJm = judgeMatrices.GetMatrixByShapeID(ID);

            List<ZSliderItem2> weights = new List<ZSliderItem2>(curJm.LowerShapeCount);
            ZSliderItem2 zItem = null;
            // Builds the centre slider in the matrix's own order, one item (ID, weight scale,
            // name) for each lower shape of curJm.
            for (count = 0; count < curJm.LowerShapeCount; count++)
            {
                subID = curJm.GetLowerShapeIDByIndex(count);
                zItem = new ZSliderItem2(subID, curJm.GetWeightinessScaleByShapeID(subID), m_ahpCtrl.GetIndexNameByID(subID));
                weights.Add(zItem);
            }
            List<Color> colors = new List<Color>(1);
            colors.Add(Color.Red);
            colors.Add(Color.Blue);
            multiSliderCenter.ReInitCtrl(weights, colors, true);

            weights.Clear();
            ResultItem ri = null;
            // The right slider shows the subtree's overall results, using each ResultItem's
            // ShapeID, Value and Text.
            for (count = 0; count < judgeMatrices.FinalResults.Count; count++)
            {
                ri = (ResultItem)judgeMatrices.FinalResults[count];
                zItem = new ZSliderItem2(ri.ShapeID, ri.Value, ri.Text);
                weights.Add(zItem);
            }
            multiSliderRight.ReInitCtrl(weights, null, false);

            weights.Clear();
            // Rebuilds the same items as the centre slider and sorts them, so the combo box can
            // list them in sorted order.
            for (count = 0; count < curJm.LowerShapeCount; count++)
            {
                subID = curJm.GetLowerShapeIDByIndex(count);
                zItem = new ZSliderItem2(subID, curJm.GetWeightinessScaleByShapeID(subID), m_ahpCtrl.GetIndexNameByID(subID));
                weights.Add(zItem);
            }
            weights.Sort();

            comboBoxFactor.Items.Clear();
            // The Tag is stored before SelectedIndex changes, so any handler that reads it sees
            // the new criterion ID.
            comboBoxFactor.Tag = ID;
            ComboItem comboItem = null;
            // Walking the sorted list from the end adds items in reverse Sort order. For example,
            // sorted weights 0.2, 0.3, 0.5 are listed 0.5, 0.3, 0.2, and index 0 selects the last
            // sorted item.
            for (count = weights.Count - 1; count >= 0; count--)
            {
                comboItem = new ComboItem();
                comboItem.Text = weights[count].Text;
                comboItem.Tag = weights[count].ID;
                comboBoxFactor.Items.Add(comboItem);
            }
            comboBoxFactor.SelectedIndex = 0;

            List<string> subCriterionNames = new List<string>(curJm.LowerShapeCount);
            List<List<ResultItem>> len2sub = new List<List<ResultItem>>(curJm.LowerShapeCount);
            List<ResultItem> weightOfGoal = new List<ResultItem>(judgeMatrices.FinalResults.Count);
            List<ResultItem> sub = null;
            string subName = null;
            CalRelative.JudgeMatrixs subJms = null;
            // For each sub-criterion, its own subtree is computed and its ShapeID/Value results
            // are copied into len2sub. Index i of len2sub matches index i of subCriterionNames,
            // and ReDraw relies on that pairing.
            for (count = 0; count < curJm.LowerShapeCount; count++)
            {
                subID = curJm.GetLowerShapeIDByIndex(count);
                subName = m_ahpCtrl.hierarchyModelCtrl.GetIndexNameByID(subID);
                subCriterionNames.Add(subName);
                subJms = m_ahpCtrl.CalWeighingForSubTree(subID, false, false, false, -1L, null);
                // subJms is read without a null test, unlike the top-level result above.
                sub = new List<ResultItem>(subJms.FinalResults.Count);
                for (subCount = 0; subCount < subJms.FinalResults.Count; subCount++)
                {
                    ri = new ResultItem(((ResultItem)subJms.FinalResults[subCount]).ShapeID, ((ResultItem)subJms.FinalResults[subCount]).Value);
                    sub.Add(ri);
                }
                len2sub.Add(sub);
            }

            // These are fresh copies that also carry Text, so the graphic does not hold the
            // ResultItem objects inside judgeMatrices.
            for (count = 0; count < judgeMatrices.FinalResults.Count; count++)
            {
                ri = new ResultItem(((ResultItem)judgeMatrices.FinalResults[count]).ShapeID, ((ResultItem)judgeMatrices.FinalResults[count]).Value);
                ri.Text = ((ResultItem)judgeMatrices.FinalResults[count]).Text;
                weightOfGoal.Add(ri);
            }
            performanceGraphic.ReDraw(ID, m_ahpCtrl.hierarchyModelCtrl.GetIndexNameByID(ID), subCriterionNames, len2sub, weightOfGoal);
        }

        //当指标权重发生变化
        private void DoForWeightChange(long ID, List<ZSliderItem2> weights)
        {
            int count = 0;
            // Turns each slider item into an (ID, value) pair for the recalculation. A slider with
            // three sub-criteria at 0.2/0.3/0.5 gives three pairs.
            List<CalRelative.ShapeIDWeightPair> tmpWeight = new List<CalRelative.ShapeIDWeightPair>(weights.Count);
            CalRelative.ShapeIDWeightPair pair = null;
            for (count = 0; count < weights.Count; count++)
            {
                pair = new CalRelative.ShapeIDWeightPair(weights[count].ID, weights[count].Value);
                tmpWeight.Add(pair);
            }
            // This differs from ReShowForSubTree's call only in passing true, the ID and the
            // slider's pairs. The result is read the same way.
            CalRelative.JudgeMatrixs judgeMatrices = m_ahpCtrl.CalWeighingForSubTree(ID, false, false, true, ID, tmpWeight);
            if (judgeMatrices == null)
                throw new Exception("无法计算当前子树");
            List<AssistantCtrl.ZSliderItem2> newList = new List<ZSliderItem2>(judgeMatrices.FinalResults.Count);
            ZSliderItem2 zItem = null;
            ResultItem ri = null;
            for (count = 0; count < judgeMatrices.FinalResults.Count; count++)
            {
                ri = (ResultItem)judgeMatrices.FinalResults[count];
                zItem = new ZSliderItem2(ri.ShapeID, ri.Value, ri.Text);
                newList.Add(zItem);
            }
            multiSliderRight.ReInitCtrl(newList, null, false);
            // Only ShapeID and Value are copied here, because SetWeightOfGoal updates the weights
            // of a graphic already drawn by ReDraw.
            List<ResultItem> weightOfGoal = new List<ResultItem>(judgeMatrices.FinalResults.Count);
            for (count = 0; count < judgeMatrices.FinalResults.Count; count++)
            {
                ri = new ResultItem(((ResultItem)judgeMatrices.FinalResults[count]).ShapeID, ((ResultItem)judgeMatrices.FinalResults[count]).Value);
                weightOfGoal.Add(ri);
            }
            performanceGraphic.SetWeightOfGoal(weightOfGoal);
            //折线突出显示本指标坐标
            long curTag = (long)((ComboItem)comboBoxFactor.SelectedItem).Tag;
            // Stays -1.0 when the selected factor is not among the slider items. Otherwise it
            // takes that item's new value; for example, dragging the factor to 0.35 moves the line
            // to 0.35.
            double weight = -1.0;
            foreach (ZSliderItem2 item in weights)
            {
                if (item.ID == curTag)
                {
                    weight = item.Value;
                    break;
                }
            }
            changeGraphic.MoveChangedLine(weight);
        }
    }
}

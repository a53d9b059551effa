/*
 * Builds the expert selector buttons and writes computed weights onto the result graph.
 * LoadExpertButtons fills itemPanelExperts with one button per listed expert, whose Tag is the
 * Expert. In matrix-aggregation modes it first adds an aggregate button whose Tag is null. The two
 * click handlers each read the checked button of the other panel and pass the expert and matrix
 * tag to ShowExpertDetail. ShowGraphShapes draws into graphResult, and ShowMatrixWeights only
 * rewrites the text of shapes already there, matched by Tag, so it has an effect only after the
 * graph is drawn.
 */
using System;
using System.Windows.Forms;
using Netron.GraphLib;
using Netron.GraphLib.UI;
using AhpCtrl.Document;
using AhpCtrl.CalRelative;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;

namespace AhpCtrl
{
    /// <summary>
    /// 显示计算详细信息的控件
    /// </summary>
    public partial class ResultDetailCtrl : SlidePanel
    {
        /// <summary>
        /// 加载专家按钮
        /// </summary>
        void LoadExpertButtons()
        {
            ButtonItem button = null;
            string text = null;
            // Only the two matrix-aggregation modes get the aggregate button, and its null Tag
            // later reaches ShowExpertDetail as a null expert.
            if (m_aggregateType == AggregateType.MatrixAggregateAri || m_aggregateType == AggregateType.MatrixAggregateGeo)
            {
                text = "聚合排序";
                button = new ButtonItem();
                button.ButtonStyle = eButtonStyle.ImageAndText;
                button.Name = "btnAggregate";
                button.Text = text;
                button.Click += new EventHandler(ExpertItem_Click);
                button.AutoCheckOnClick = true;
                button.ButtonStyle = eButtonStyle.ImageAndText;
                // The shared OptionGroup groups this button with the expert buttons, so checking
                // one unchecks the others before MatrixItem_Click scans the panel.
                button.OptionGroup = "expertGroup";
                button.ColorTable = eButtonColor.Office2007WithBackground;
                button.Category = "A";
                button.HotTrackingStyle = eHotTrackingStyle.Color;
                button.Tag = null;
                itemPanelExperts.Items.Add(button);
            }
            for (int i = 0; i < m_doc.ExpertNumber; i++)
            {
                Expert expert = (Expert)m_doc.Experts[i];
                // Experts for whom ContainsHeader returns false get no button, yet they still
                // count toward the equal share below if enabled.
                if (!ContainsHeader(expert.ID))
                {
                    continue;
                }
                int weightedCount = 0;
                double weight = 0;
                // An expert with weighting -1, or any expert when m_isAverageExpertWeight is set, gets an equal
                // share among weighted experts. For example, 4 weighted experts give 0.2500.
                if (-1d == expert.Weight || m_isAverageExpertWeight)
                {
                    weightedCount = 0;
                    // The count covers every enabled expert in the document, not only those that
                    // get buttons.
                    for (int j = 0; j < m_doc.ExpertNumber; j++)
                    {
                        if ((m_doc.Experts[j] as Expert).Enable)
                        {
                            weightedCount++;
                        }
                    }
                    weight = 1d / weightedCount;
                }
                else
                {
                    weight = expert.Weight;
                }
                // The label joins the ID and the weight at four decimals, for example a weight of
                // 0.25 shows as "(0.2500)" after the ID.
                text = expert.ID + "(" + weight.ToString("F4") + ")";
                button = new ButtonItem();
                button.ButtonStyle = eButtonStyle.ImageAndText;
                button.Name = "btnExpert" + expert.ID;
                button.Text = text;
                button.Click += new EventHandler(ExpertItem_Click);
                button.AutoCheckOnClick = true;
                button.ButtonStyle = eButtonStyle.ImageAndText;
                button.OptionGroup = "expertGroup";
                button.ColorTable = eButtonColor.Office2007WithBackground;
                button.Category = "E";
                button.HotTrackingStyle = eHotTrackingStyle.Color;
                // Both click handlers read this Expert back from the Tag.
                button.Tag = expert;
                itemPanelExperts.Items.Add(button);
            }
        }
        /// <summary>
        /// 点击判断矩阵按钮，显示当前选中专家的数据
        /// </summary>
        void MatrixItem_Click(object sender, EventArgs e)
        {
            Expert expert = null;
            // When m_isShowGroupDecision is false, expert stays null even if an expert button is checked.
            if (m_isShowGroupDecision)
            {
                // The first checked button wins; if it is the aggregate button, its null Tag
                // yields a null expert.
                for (int i = 0; i < itemPanelExperts.Items.Count; i++)
                {
                    if ((itemPanelExperts.Items[i] as ButtonItem).Checked)
                    {
                        expert = (itemPanelExperts.Items[i] as ButtonItem).Tag as Expert;
                        break;
                    }
                }
            }
            // Matrix buttons must carry a boxed long in Tag, because unboxing to long throws
            // InvalidCastException for any other type, null included.
            ShowExpertDetail(expert, (long)(sender as ButtonItem).Tag);
        }
        /// <summary>
        /// 点击专家按钮，显示当前选中的判断矩阵
        /// </summary>
        void ExpertItem_Click(object sender, EventArgs e)
        {
            // -1 is passed on when no matrix button is checked.
            long index = -1L;
            for (int i = 0; i < itemPanelMatrices.Items.Count; i++)
            {
                if ((itemPanelMatrices.Items[i] as ButtonItem).Checked)
                {
                    index = (long)(itemPanelMatrices.Items[i] as ButtonItem).Tag;
                    break;
                }
            }
            // The as cast gives null for the aggregate button, whose Tag is null.
            ShowExpertDetail((sender as ButtonItem).Tag as Expert, index);
        }
        /// <summary>
        /// 显示图形
        /// </summary>
        /// <returns></returns>
        bool ShowGraphShapes()
        {
            try
            {
                // Any exception from drawing is swallowed, and callers see only false.
                m_doc.DrawGraphs(m_graphMain, graphResult);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 在图上显示判断矩阵的权重
        /// </summary>
        void ShowMatrixWeights()
        {
            JudgeMatrix matrix = null;
            // Outside group decision, or under matrix aggregation, the weights already in
            // m_judgeMatrixs are shown directly; otherwise each enabled expert's weights are
            // averaged.
            if (!m_isShowGroupDecision || m_aggregateType == AggregateType.MatrixAggregateAri || m_aggregateType == AggregateType.MatrixAggregateGeo)
            {
                #region 聚合结果
                for (int i = 0; i < m_judgeMatrixs.Count; i++)
                {
                    matrix = m_judgeMatrixs[i];
                    foreach (Shape shape in graphResult.Shapes)
                    {
                        // Equals compares Tag and ID as objects, so the Tag must hold a value of
                        // the same type as UpperShapeID, not merely the same number.
                        if (!Equals(shape.Tag, matrix.UpperShapeID))
                        {
                            continue;
                        }
                        // F4 rounds to four decimals, e.g. 0.123456 becomes 0.1235.
                        shape.Text = matrix.WeightinessToGoal.ToString("F4");
                    }
                }
                for (int i = 0; i < m_judgeMatrixs.FinalResults.Count; i++)
                {
                    foreach (Shape shape in graphResult.Shapes)
                    {
                        if (!Equals(shape.Tag, ((AssistantCtrl.ResultItem)m_judgeMatrixs.FinalResults[i]).ShapeID))
                        {
                            continue;
                        }
                        shape.Text = ((AssistantCtrl.ResultItem)m_judgeMatrixs.FinalResults[i]).Value.ToString("F4");
                    }
                }
                #endregion
                return;
            }
            #region 专家平均
            double dSum = 0;
            double dAverage = 0;
            Expert firstExpert = null;
            // The first enabled expert supplies the matrix list that decides which shapes get an
            // average.
            foreach (Expert expert in m_doc.Experts)
            {
                if (!expert.Enable)
                {
                    continue;
                }
                firstExpert = expert;
                break;
            }
            if (firstExpert == null)
            {
                MessageBox.Show(this, "加载数据异常", "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // Index i is applied to every enabled expert's MatrixCalculate, so each list must be
            // at least as long as the first expert's and in the same order.
            for (int i = 0; i < firstExpert.MatrixCalculate.Count; i++)
            {
                matrix = firstExpert.MatrixCalculate[i];
                foreach (Shape shape in graphResult.Shapes)
                {
                    if (Equals(shape.Tag, matrix.UpperShapeID))
                    {
                        dSum = 0;
                        int iCount = 0;
                        foreach (Expert expert in m_doc.Experts)
                        {
                            if (expert.Enable)
                            {
                                iCount++;
                                dSum += expert.MatrixCalculate[i].WeightinessToGoal;
                            }
                        }
                        // Example: enabled experts with 0.2, 0.3 and 0.4 give 0.9 / 3 = 0.3000.
                        dAverage = dSum / iCount;
                        shape.Text = dAverage.ToString("F4");
                    }
                }
            }
            // Shapes are matched through the first expert's final-result IDs but labelled with
            // m_judgeMatrixs values at the same index, so the two lists are paired by position.
            for (int i = 0; i < m_judgeMatrixs.FinalResults.Count; i++)
            {
                foreach (Shape shape in graphResult.Shapes)
                {
                    if (!Equals(shape.Tag, ((AssistantCtrl.ResultItem)firstExpert.MatrixCalculate.FinalResults[i]).ShapeID))
                    {
                        continue;
                    }
                    shape.Text = ((AssistantCtrl.ResultItem)m_judgeMatrixs.FinalResults[i]).Value.ToString("F4");
                }
            }
            #endregion
        }
    }
}

/*
 * Builds the expert selector buttons of the result detail form and handles clicks on the expert
 * and node buttons. It also draws the result graphs and writes weights onto the overview shapes.
 * The two panels, itemPanelExperts and itemPanelMatrices, share their checked state: a click in
 * one panel reads the checked button of the other, then passes the expert and node id pair to
 * CreateJudgeMatrixsColNumber. The fields aggregateType and showGroupDecision pick the mode. In
 * the matrix aggregation modes the panel gets an extra button for the combined result, and the
 * overview shows combined values instead of per-expert averages.
 */
using System;
using System.Windows.Forms;
using AhpCtrl.CalRelative;
using AhpCtrl.Document;
using AssistantCtrl;
using DevComponents.DotNetBar;
using Netron.GraphLib;
namespace AhpCtrl
{
    /// <summary>
    ///     结果详细计算详情
    /// </summary>
    public partial class FormResultDetail : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        ///     加载专家按钮
        /// </summary>
        private void LoadExpertButtons()
        {
            // Both locals are reused for every button this method creates: first the aggregate
            // button, then one button per listed expert.
            ButtonItem button = null;
            string text = null;
            // Only the matrix aggregation modes get this extra first button. Its Tag is null, so
            // choosing it passes a null expert to CreateJudgeMatrixsColNumber.
            if (aggregateType == AggregateType.MatrixAggregateAri || aggregateType == AggregateType.MatrixAggregateGeo)
            {
                text = OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47732);
                button = new ButtonItem();
                button.ButtonStyle = eButtonStyle.ImageAndText;
                button.Name = OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47744);
                button.Text = text;
                button.Click += ExpertButton_Click;
                // AutoCheckOnClick lets a click leave the button checked. The click handlers later
                // search for a checked button and stop at the first one they find.
                button.AutoCheckOnClick = true;
                // Every expert button gets the same OptionGroup value, which puts them all in one
                // selection group.
                button.OptionGroup = OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(44844);
                button.ColorTable = eButtonColor.Office2007WithBackground;
                button.Tooltip = OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47768);
                button.Tag = null;
                itemPanelExperts.Items.Add(button);
            }

            // Experts are visited by index from 0 up to ExpertNumber, and each entry is cast to
            // Expert. A null entry would throw at the expert.ID access.
            for (var i = 0; i < mainDoc.ExpertNumber; i++)
            {
                var expert = (Expert) mainDoc.Experts[i];
                // Experts rejected by ContainsName get no button, but they still count in the
                // equal-weight divisor below if they are valid.
                if (!ContainsName(expert.ID))
                {
                    continue;
                }

                var weight = expert.Weight;
                // A weight of -1, or averageExpertWeight being set, means equal weights. The weight becomes
                // 1 over the number of valid experts, so 4 valid experts give 0.25 each. With no
                // valid expert the double division gives infinity rather than throwing.
                if (-1d == weight || averageExpertWeight)
                {
                    var validCount = 0;
                    for (var j = 0; j < mainDoc.ExpertNumber; j++)
                    {
                        if (((Expert) mainDoc.Experts[j]).Enable)
                        {
                            validCount++;
                        }
                    }

                    weight = 1d / validCount;
                }

                // The label joins the expert ID with the weight, formatted by the same format
                // string this file uses for every weight it displays.
                text = string.Concat(expert.ID, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(11684),
                    weight.ToString(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(8922)),
                    OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(11690));
                button = new ButtonItem();
                button.ButtonStyle = eButtonStyle.ImageAndText;
                // The Name differs per expert only by the appended expert ID.
                button.Name = OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(44864) + expert.ID;
                button.Text = text;
                button.Click += ExpertButton_Click;
                button.AutoCheckOnClick = true;
                button.OptionGroup = OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(44844);
                button.ColorTable = eButtonColor.Office2007WithBackground;
                button.Tooltip = OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47774);
                // The Expert is kept in Tag so both click handlers can read it back with an as
                // cast.
                button.Tag = expert;
                itemPanelExperts.Items.Add(button);
            }
        }

        /// <summary>
        ///     节点按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NodeButton_Click(object sender, EventArgs e)
        {
            // Stays null when showGroupDecision is off or when no expert button is checked.
            Expert expert = null;
            // The expert is looked up only when showGroupDecision is set; otherwise null is passed. The
            // first checked button wins, and the aggregate button yields null.
            if (showGroupDecision)
            {
                for (var i = 0; i < itemPanelExperts.Items.Count; i++)
                {
                    var bt = itemPanelExperts.Items[i] as ButtonItem;
                    if (!bt.Checked)
                    {
                        continue;
                    }

                    expert = bt.Tag as Expert;
                    break;
                }
            }

            // The node button's Tag is unboxed as a long, so a Tag of any other type throws
            // InvalidCastException here.
            CreateJudgeMatrixsColNumber(expert, (long) (sender as ButtonItem).Tag);
        }

        /// <summary>
        ///     专家按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExpertButton_Click(object sender, EventArgs e)
        {
            // -1 is passed as the node id when no matrix button is checked.
            var nodeId = -1L;
            for (var i = 0; i < itemPanelMatrices.Items.Count; i++)
            {
                var bt = itemPanelMatrices.Items[i] as ButtonItem;
                if (!bt.Checked)
                {
                    continue;
                }

                // Matrix buttons are expected to carry a boxed long node id in Tag, the same as in
                // NodeButton_Click.
                nodeId = (long) bt.Tag;
                break;
            }

            // The clicked button's own Tag supplies the expert. The aggregate button has a null
            // Tag, so it passes null.
            CreateJudgeMatrixsColNumber((sender as ButtonItem).Tag as Expert, nodeId);
        }

        /// <summary>
        ///     加载详细
        /// </summary>
        private bool LoadDetail()
        {
            // Success is reported as a bool. Any exception from DrawGraphs is caught and turned
            // into false, and labelLoading then stays visible.
            try
            {
                mainDoc.DrawGraphs(mainGraph, graphWeights);
                labelLoading.Visible = false;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        ///     在总览图上显示节点权重
        /// </summary>
        private void ShowOverviewValues()
        {
            JudgeMatrix itmJudge = null;
            // Without showGroupDecision, or in the matrix aggregation modes, the shapes show the combined
            // values in calculatedMatrixs directly.
            if (!showGroupDecision || aggregateType == AggregateType.MatrixAggregateAri ||
                aggregateType == AggregateType.MatrixAggregateGeo)
            {
                // The first pass labels each shape whose Tag equals a matrix's UpperShapeID with
                // that matrix's WeightinessToGoal. The second pass labels the shapes matched to
                // final results with their Value. If one shape matches both, the second pass wins.
                for (var i = 0; i < calculatedMatrixs.Count; i++)
                {
                    itmJudge = calculatedMatrixs[i];
                    foreach (Shape shape in graphWeights.Shapes)
                    {
                        if (!Equals(shape.Tag, itmJudge.UpperShapeID))
                        {
                            continue;
                        }

                        shape.Text = itmJudge.WeightinessToGoal.ToString(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(8922));
                    }
                }

                for (var i = 0; i < calculatedMatrixs.FinalResults.Count; i++)
                {
                    var item = (ResultItem) calculatedMatrixs.FinalResults[i];
                    foreach (Shape shape in graphWeights.Shapes)
                    {
                        if (!Equals(shape.Tag, item.ShapeID))
                        {
                            continue;
                        }

                        shape.Text = item.Value.ToString(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(8922));
                    }
                }

                return;
            }

            // In group mode the first enabled expert fixes which matrices and result shapes are
            // visited. The per-expert values are then combined across all enabled experts.
            Expert firstExpert = null;
            foreach (Expert expert in mainDoc.Experts)
            {
                if (!expert.Enable)
                {
                    continue;
                }

                firstExpert = expert;
                break;
            }

            // With no enabled expert the method shows an error box and returns, so the shapes keep
            // whatever text they had.
            if (firstExpert == null)
            {
                MessageBox.Show(this, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47420),
                    OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(1082), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Index i into firstMatrixs is treated as the same matrix as MatrixCalculate[i] of
            // every other enabled expert.
            var firstMatrixs = firstExpert.MatrixCalculate;
            for (var i = 0; i < firstMatrixs.Count; i++)
            {
                itmJudge = firstMatrixs[i];
                foreach (Shape shape in graphWeights.Shapes)
                {
                    if (!Equals(shape.Tag, itmJudge.UpperShapeID))
                    {
                        continue;
                    }

                    // count is at least 1 here because firstExpert is itself enabled.
                    var sum = 0d;
                    var count = 0;
                    foreach (Expert expert in mainDoc.Experts)
                    {
                        if (!expert.Enable)
                        {
                            continue;
                        }

                        count++;
                        sum += expert.MatrixCalculate[i].WeightinessToGoal;
                    }

                    // Plain mean over the enabled experts. For example, two enabled experts with
                    // 0.3 and 0.5 give 0.4.
                    var average = sum / count;
                    shape.Text = average.ToString(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(8922));
                }
            }

            // The loop bound and the displayed value come from calculatedMatrixs.FinalResults. The
            // shape is located through the first expert's ShapeID at the same index, so the
            // combined final value is written onto that shape.
            for (var i = 0; i < calculatedMatrixs.FinalResults.Count; i++)
            {
                var expertItem = (ResultItem) firstMatrixs.FinalResults[i];
                foreach (Shape shape in graphWeights.Shapes)
                {
                    if (!Equals(shape.Tag, expertItem.ShapeID))
                    {
                        continue;
                    }

                    shape.Text = ((ResultItem) calculatedMatrixs.FinalResults[i]).Value
                        .ToString(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(8922));
                }
            }
        }
    }
}

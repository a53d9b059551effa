using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AhpCtrl.CalRelative;
using AhpCtrl.Document;
using AssistantCtrl;
using DevComponents.DotNetBar;
using Netron.GraphLib;

namespace AhpCtrl.MultiThreadCalc
{
    /// <summary>
    /// The group decision over the chosen experts (those whose Expert.Enable is set):
    /// the data check before it, and the calculation on a worker thread under FormGroupProgress:
    /// each expert's matrices are calculated (Expert.MatrixCalculate), then joined by the
    /// AggregateType, each expert weighted by Expert.Weight (-1, or isAverageExpertWeight: an
    /// equal share) and the weights taken to sum to 1.
    /// </summary>
    public static class GroupCalculation
    {
        public static List<Expert> ChosenExperts(Doc doc)
        {
            return doc.Experts.Cast<Expert>().Where(e => e.Enable).ToList();
        }

        /// <summary>
        /// The check before the group calculation: the chosen experts' matrices that are full but
        /// inconsistent (to adjust), and each judgement left out (to fill), with whether the
        /// expert's own judgements lead to it through a third element and how many of the other
        /// experts gave it. emptyRiList and emptyMatrixList receive the judgements left out and
        /// their matrices.
        /// </summary>
        public static FormDataProcessBeforeGroupCalc CheckData(AhpCtrl ahpCtrl, bool checkConsistency, bool allowMatrixAdjust,
            List<RelativeImportance> emptyRiList, List<JudgementMatrix> emptyMatrixList)
        {
            List<Expert> experts = ChosenExperts(ahpCtrl.MainDoc);
            List<string> expertNames = new List<string>(), groupMatrixNames = new List<string>();
            List<JudgementMatrix> expertMatrices = new List<JudgementMatrix>();
            List<bool> importanceStates = new List<bool>();
            List<int> expertRanks = new List<int>();
            emptyRiList.Clear();
            emptyMatrixList.Clear();
            foreach (Expert expert in experts)
            {
                for (int m = 0; m < expert.Matrixs.MatrixsCount; m++)
                {
                    JudgementMatrix matrix = expert.Matrixs[m];
                    JudgeMatrix jm = (JudgeMatrix)matrix;
                    int empty = emptyRiList.Count;
                    foreach (RelativeImportance r in matrix.RelativeMatrix)
                    {
                        int i = Index(jm, r.ShapeID1), j = Index(jm, r.ShapeID2);
                        if (jm.GetMatrixValueByIndex(i, j) != -1)
                            continue;
                        matrix.StateOfMatrix = MatrixState.PartFilledNotAccepted;
                        groupMatrixNames.Add(expert.ID);
                        emptyMatrixList.Add(matrix);
                        emptyRiList.Add(r);
                        importanceStates.Add(Enumerable.Range(0, jm.LowerShapeCount).Any(k => jm.GetMatrixValueByIndex(i, k) != -1 && jm.GetMatrixValueByIndex(k, j) != -1));
                        expertRanks.Add(experts.Count(e => e != expert && Value((JudgeMatrix)e.Matrixs.GetMatrixByUpperShapeID(matrix.UpperShpaeid), r.ShapeID1, r.ShapeID2) != -1));
                    }
                    if (emptyRiList.Count == empty && jm.ConsistentState == MatrixConsistentState.NoConsistent)
                    {
                        matrix.StateOfMatrix = MatrixState.FullFilledNoConsistent;
                        expertNames.Add(expert.ID);
                        expertMatrices.Add(matrix);
                    }
                }
            }
            return new FormDataProcessBeforeGroupCalc(ahpCtrl, ahpCtrl.MainDoc, checkConsistency, allowMatrixAdjust, ahpCtrl.MatrixCalcMethod, ahpCtrl.EMPrecise,
                expertNames, expertMatrices, groupMatrixNames, emptyMatrixList, emptyRiList, importanceStates, expertRanks);
        }

        /// <summary>
        /// Calculates the group under the progress window (the upper bar: the experts, the lower:
        /// the matrices being calculated), which closes at the end, and returns the group's result
        /// (null, after a message why, where there is none). The matrices are calculated as the
        /// central control calculates them: over its tree of the model, with its settings.
        /// </summary>
        public static JudgeMatrixs Run(AhpCtrl ahpCtrl, bool isAverageExpertWeight, AggregateType aggType,
            List<RelativeImportance> emptyRiList, List<JudgementMatrix> emptyMatrixList, bool isGenLackAndAdjustMatrix)
        {
            Doc doc = ahpCtrl.MainDoc;
            FormGroupProgress progress = FormGroupProgress.GetInstance();
            JudgeMatrixs result = null;
            string error = null;
            CalcGroupParas group = new CalcGroupParas(
                delegate(int index, int count, string expertID)
                {
                    ahpCtrl.BeginInvoke((MethodInvoker)delegate
                    {
                        progress.ExpertProgressText = string.Format(Surface.Lang == LaguageViewType.Chinese ? "专家 {0}/{1}：{2}" : "Expert {0}/{1}: {2}", index, count, expertID);
                        progress.ExpertProcessValue = 100 * index / count;
                    });
                },
                delegate(JudgeMatrixs jms, string message)
                {
                    ahpCtrl.BeginInvoke((MethodInvoker)delegate
                    {
                        result = jms;
                        error = message;
                        progress.CanClose = true;
                        progress.Close();
                    });
                },
                emptyRiList, emptyMatrixList);
            CalcMatrixParas single = new CalcMatrixParas(null, doc.TopLay, doc.MiddleLay, doc.BottomLay, null, true, false,
                delegate(int index, int count, long upperShapeID)
                {
                    ahpCtrl.BeginInvoke((MethodInvoker)delegate
                    {
                        progress.MatrixProgressText = string.Format(Surface.Lang == LaguageViewType.Chinese ? "判断矩阵 {0}/{1}：{2}" : "Matrix {0}/{1}: {2}", index, count, doc.GetTextByShapeID(upperShapeID));
                        progress.MatrixProcessValue = 100 * index / count;
                    });
                },
                null, isGenLackAndAdjustMatrix);
            List<Expert> experts = ChosenExperts(doc);
            Thread worker = new Thread(delegate() { CalcGroup(ahpCtrl, experts, isAverageExpertWeight, aggType, group, single); });
            worker.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            worker.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            worker.IsBackground = true;
            progress.CanClose = false;
            progress.ExpertProcessValue = progress.MatrixProcessValue = 0;
            progress.CirProgressColor = Color.SteelBlue;
            worker.Start();
            progress.ShowDialog(ahpCtrl);
            if (result == null)
                MessageBoxEx.Show(ahpCtrl, error, MessageBoxCaption.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return result;
        }

        private static void CalcGroup(AhpCtrl ahpCtrl, List<Expert> experts, bool isAverageExpertWeight, AggregateType aggType, CalcGroupParas group, CalcMatrixParas single)
        {
            try
            {
                if (experts.Count == 0)
                {
                    group.EndInvokeDelegate(null, ExpertRelative.NoExpertEnabled);
                    return;
                }
                double[] weights = experts.Select(e => isAverageExpertWeight || e.Weight == -1 ? 1.0 / experts.Count : e.Weight).ToArray();
                double sum = weights.Sum();
                for (int k = 0; k < experts.Count; k++)
                {
                    weights[k] /= sum;
                    group.ProgressDelegate(k + 1, experts.Count, experts[k].ID);
                    single.JudgementMatrixs = experts[k].Matrixs;
                    experts[k].MatrixCalculate = CalcMatrixs(ahpCtrl, single);
                }
                group.EndInvokeDelegate(Aggregate(ahpCtrl, experts, weights, aggType, single), null);
            }
            catch (Exception e)
            {
                group.EndInvokeDelegate(null, new[] { ExpertRelative.GroupCalCannotGetFinalResult, ExpertRelative.FailedToAggregateMatrixUsingWeightedGeoMean,
                    ExpertRelative.FailedToAggregateMatrixUsingWeightedAriMean, ExpertRelative.FailedToAggregateResultUsingWeightedGeoMean,
                    ExpertRelative.FailedToAggregateResultUsingWeightedAriMean }[(int)aggType] + e.Message);
            }
        }

        /// <summary>
        /// The group's result: the calculation of the experts' matrices merged pair by pair (an
        /// expert who left a pair out is left out of its mean), or the experts' final results
        /// merged item by item and taken to sum to 1.
        /// </summary>
        private static JudgeMatrixs Aggregate(AhpCtrl ahpCtrl, List<Expert> experts, double[] weights, AggregateType aggType, CalcMatrixParas single)
        {
            bool geo = aggType == AggregateType.MatrixAggregateGeo || aggType == AggregateType.ResultAggregateGeo;
            double given, mean;
            if (aggType == AggregateType.MatrixAggregateGeo || aggType == AggregateType.MatrixAggregateAri)
            {
                JudgementMatrixs first = experts[0].Matrixs, merged = new JudgementMatrixs(first.MatrixsCount);
                for (int m = 0; m < first.MatrixsCount; m++)
                {
                    JudgementMatrix matrix = new JudgementMatrix(first[m].UpperShpaeid, first[m].LowerShapeids);
                    foreach (RelativeImportance r in matrix.RelativeMatrix)
                    {
                        given = mean = 0;
                        for (int k = 0; k < experts.Count; k++)
                        {
                            double value = Value(experts[k].MatrixCalculate.GetMatrixByShapeID(matrix.UpperShpaeid), r.ShapeID1, r.ShapeID2);
                            if (value == -1)
                                continue;
                            given += weights[k];
                            mean += weights[k] * (geo ? Math.Log(value) : value);
                        }
                        if (given == 0)
                            continue;
                        r.IsDirectValue = true;
                        r.RelativeValueDirect = (geo ? Math.Exp(mean / given) : mean / given).ToString("R");
                    }
                    merged.AddMatrix(matrix);
                }
                single.JudgementMatrixs = merged;
                return CalcMatrixs(ahpCtrl, single);
            }
            JudgeMatrixs result = new JudgeMatrixs(0, experts[0].MatrixCalculate.TopShapeID, ahpCtrl.hierarchyModelCtrl.GlacialTreeView, experts[0].MatrixCalculate.BottomItemIDs);
            double total = 0;
            foreach (ResultItem item in experts[0].MatrixCalculate.FinalResults)
            {
                mean = 0;
                for (int k = 0; k < experts.Count; k++)
                {
                    double value = experts[k].MatrixCalculate.FinalResults.Cast<ResultItem>().First(x => x.ShapeID == item.ShapeID).Value;
                    mean += weights[k] * (geo ? Math.Log(value) : value);
                }
                result.FinalResults.Add(new ResultItem(item.ShapeID, geo ? Math.Exp(mean) : mean));
                total += geo ? Math.Exp(mean) : mean;
            }
            foreach (ResultItem item in result.FinalResults)
                item.Value /= total;
            return result;
        }

        /// <summary>
        /// Calculates the matrices of p (each reported to p.ProgressDelegate) with the central
        /// control's settings, and the final result from the goal (the top item) down its tree.
        /// </summary>
        private static JudgeMatrixs CalcMatrixs(AhpCtrl ahpCtrl, CalcMatrixParas p)
        {
            return ahpCtrl.CalWeighingForSubTree(p.JudgementMatrixs, ((Shape)p.TopItems[0]).ShapeID, p.IsGenLackAndAdjustMatrix, p.IsGenLackAndAdjustMatrix,
                p.IsSpecialWeightOfMatrix, p.SpecialUpperId, p.LowerShapeIDWeightPairs, p.ProgressDelegate);
        }

        // The value of a pair in a calculated matrix (-1: not given).
        private static double Value(JudgeMatrix jm, long shapeID1, long shapeID2)
        {
            return jm.GetMatrixValueByIndex(Index(jm, shapeID1), Index(jm, shapeID2));
        }

        private static int Index(JudgeMatrix jm, long shapeID)
        {
            int i = 0;
            while (jm.GetLowerShapeIDByIndex(i) != shapeID)
                i++;
            return i;
        }
    }
}

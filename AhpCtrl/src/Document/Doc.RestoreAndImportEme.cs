/*
 * Builds a decision diagram and its list of experts from .eme XML files, and copies saved pairwise
 * judgements back into live judgement matrices. ImportEME takes the shapes and connectors from the
 * first file, resets the document fields, then reads one Expert from every file in the list, the
 * first included. RestoreMatrixAndExperts matches live and saved matrices by upper shape ID and
 * experts by ID, copies five fields per matching pair, then drops its saved sources.
 * SetMatricesLastMatricesAndExpertsNull nulls all three matrix and opinion fields, after which a
 * restore copies nothing. ImportEME nulls m_matrixs and m_elasticMatrixs and empties
 * m_OpinionsList, so a restore straight after an import changes no judgements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using DevComponents.DotNetBar;
using Netron.GraphLib;
using Netron.GraphLib.UI;
using FormulationAndSchemeCtrl;

namespace AhpCtrl.Document
{
    public partial class Doc
    {
        /// <summary>
        /// 回复历史判断矩阵和专家信息
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RestoreMatrixAndExperts()
        {
            // Two passes copy saved judgements into the live ones, first for m_matrixs against
            // m_elasticMatrixs, then for each expert in m_Experts against the expert with the same ID
            // in m_OpinionsList. Entries with no saved counterpart keep their current values.
            int mi = 0;
            // mi, lastChaNodeId and lastJM are shared by both passes; for each live matrix they
            // hold the loop index, the lookup key and the saved matrix found for that key.
            long lastChaNodeId = -1;
            JudgementMatrix lastJM = null;
            if (this.m_matrixs != null && this.m_elasticMatrixs != null)
            {
                for (mi = 0; mi < this.m_matrixs.MatrixsCount; mi++)
                {
                    // The live matrix's UpperShpaeid, converted to Int64, is the key; a live and a
                    // saved matrix correspond only when both report the same upper shape ID.
                    lastChaNodeId = Convert.ToInt64(((JudgementMatrix)(this.m_matrixs[mi])).UpperShpaeid);
                    lastJM = (JudgementMatrix)(this.m_elasticMatrixs.GetMatrixByUpperShapeID(lastChaNodeId));
                    if (lastJM == null)
                    {
                        continue;
                    }
                    // Each live entry is compared with every saved entry, so the work per matrix
                    // grows with the product of the two entry counts.
                    foreach (RelativeImportance r in ((JudgementMatrix)(this.m_matrixs[mi])).RelativeMatrix)
                    {
                        foreach (RelativeImportance ri in lastJM.RelativeMatrix)
                        {
                            // Pairs match on the ordered pair of shape IDs, so a saved (2,1) does
                            // not update a live (1,2). The inner loop has no break, so if the
                            // saved matrix held one pair twice, the later entry's values are the
                            // ones left. Example: live (1,2) and (1,3) against saved (1,2) with
                            // Relative 3 gives live (1,2) a Relative of 3.
                            if (r.ShapeID1 == ri.ShapeID1 && r.ShapeID2 == ri.ShapeID2)
                            {
                                // All five fields are copied together so a restored entry keeps
                                // its value, consistency flag, direct value, modified flag and
                                // remark as one saved state.
                                r.Relative = ri.Relative;
                                r.IsFitConsistency = ri.IsFitConsistency;
                                r.RelativeValueDirect = ri.RelativeValueDirect;
                                r.IsModified = ri.IsModified;
                                r.Remark = ri.Remark;
                            }
                        }
                    }
                }
            }

            // Expert judgements are restored only after an import has set m_IsGroupDecision.
            if (this.m_IsGroupDecision && this.m_Experts != null && this.m_OpinionsList != null)
            {
                foreach (Expert expert in this.m_Experts)
                {
                    Expert tmpLastExpert = null;
                    foreach (Expert v in this.m_OpinionsList)
                    {
                        // IDs are compared by their string forms, and the break keeps the first
                        // saved expert whose ID string is equal.
                        if (expert.ID.ToString() == v.ID.ToString())
                        {
                            tmpLastExpert = v;
                            break;
                        }
                    }

                    // An expert with no saved counterpart, or with no matrices of its own, is left
                    // untouched.
                    if (tmpLastExpert != null && expert.Matrixs != null)
                    {
                        for (mi = 0; mi < expert.Matrixs.MatrixsCount; mi++)
                        {
                            lastChaNodeId = Convert.ToInt64(((JudgementMatrix)(expert.Matrixs[mi])).UpperShpaeid);
                            // The lookup runs only against the matched saved expert's matrices, so
                            // judgements never pass from one expert to another.
                            lastJM = (JudgementMatrix)(tmpLastExpert.Matrixs.GetMatrixByUpperShapeID(lastChaNodeId));
                            if (lastJM == null)
                            {
                                continue;
                            }
                            foreach (RelativeImportance r in ((JudgementMatrix)(expert.Matrixs[mi])).RelativeMatrix)
                            {
                                foreach (RelativeImportance ri in lastJM.RelativeMatrix)
                                {
                                    // Same ordered-pair match as the first pass, with the same
                                    // later-entry-wins rule for repeated pairs.
                                    if (r.ShapeID1 == ri.ShapeID1 && r.ShapeID2 == ri.ShapeID2)
                                    {
                                        r.Relative = ri.Relative;
                                        r.IsFitConsistency = ri.IsFitConsistency;
                                        r.RelativeValueDirect = ri.RelativeValueDirect;
                                        r.IsModified = ri.IsModified;
                                        r.Remark = ri.Remark;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The saved sources are dropped after one restore, so a second call copies nothing.
            // m_matrixs is kept.
            this.m_elasticMatrixs = null;
            this.m_OpinionsList = null;
        }

        /// <summary>
        /// 导入专家评判矩阵。
        /// </summary>
        /// <param name="fileNames">要导入的专家评判文件名列表（绝对路径）。</param>
        /// <param name="graph">工作面分GraphControl控件对象。</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ImportEME(List<string> fileNames, GraphControl graph)
        {
            // Only the first file supplies the diagram; an empty list throws here before any
            // document state changes.
            string file = fileNames[0];
            XmlDocument xml = new XmlDocument();
            // With no resolver set, external references in the file, such as a DTD, are not
            // fetched during loading.
            xml.XmlResolver = null;
            // A failure to load the first file is rethrown outside the wrapping catch below, so it
            // reaches the caller without the import message and with the diagram and fields still
            // unchanged.
            try
            {
                xml.Load(file);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // From here the diagram and document fields are cleared before the file's content is
            // checked, so a later failure leaves an emptied document holding whatever was built up
            // to that point.
            graph.NewDiagram(false);
            this.m_bDirty = false;
            this.m_FilePathname = null;
            this.m_Encrypted = false;
            this.m_elasticMatrixs = null;
            this.m_matrixs = null;
            // The expert and opinion lists are emptied in place rather than replaced, so other
            // references to these lists see them empty.
            if (this.m_Experts != null)
            {
                this.m_Experts.Clear();
            }
            if (this.m_OpinionsList != null)
            {
                this.m_OpinionsList.Clear();
            }

            this.m_CurrentExpertIndex = -1;
            this.m_ContainChildDocument = false;
            this.m_TemplatePath = "";

            try
            {
                // The type name must be one of the two accepted values; any other text, or a
                // missing element, which makes the indexer return null, ends the import through
                // the outer catch.
                string rootName = xml[FormulationAndSchemeCtrl.TSSchemeFrom.RootName][FormulationAndSchemeCtrl.TSSchemeFrom.RootTypeName].InnerText.Trim();
                if (!rootName.Equals("DecisionTreeEx") && !rootName.Equals("DecisionTree"))//决策树根节点定义
                {
                    throw new Exception("文件为无效的.eme文件：根节点名称不正确！");
                }

                try
                {
                    // A missing element makes the indexer return null and InnerText throw, which
                    // the catch turns into a null m_Pwd, unlike the two boolean fields below,
                    // which must be present.
                    this.m_Pwd = xml[FormulationAndSchemeCtrl.TSSchemeFrom.RootName][FormulationAndSchemeCtrl.TSSchemeFrom.NominalScaleDecisionNodeProcess].InnerText.Trim();
                }
                catch (Exception)
                {
                    this.m_Pwd = null;
                }

                // Convert.ToBoolean accepts only "true" or "false" in any letter case; other text
                // throws a FormatException into the outer catch.
                this.m_ContainChildDocument = Convert.ToBoolean(xml[FormulationAndSchemeCtrl.TSSchemeFrom.RootName][FormulationAndSchemeCtrl.TSSchemeFrom.UseGrayEvaluation].InnerText.Trim());

                this.m_TemplatePath = xml[FormulationAndSchemeCtrl.TSSchemeFrom.RootName][FormulationAndSchemeCtrl.TSSchemeFrom.RootModelName].InnerText.Trim();
                this.m_ContainTemplateDocument = Convert.ToBoolean(xml[FormulationAndSchemeCtrl.TSSchemeFrom.RootName][FormulationAndSchemeCtrl.TSSchemeFrom.ProbabilityAndValueFunctionExist].InnerText.Trim());

                int i = 0;
                int count = 0;
                XmlNode decisionTreeCommonNodes = null;
                // The Count attribute, not the number of child nodes, sets how many shapes are
                // read; if it exceeds the children, ChildNodes[i] yields null and the first
                // attribute read on it throws.
                count = Convert.ToInt32(xml[FormulationAndSchemeCtrl.TSSchemeFrom.RootName][FormulationAndSchemeCtrl.TSSchemeFrom.ItemNodes].Attributes[FormulationAndSchemeCtrl.TSSchemeFrom.Count].Value.Trim());

                // These locals are overwritten for every node; comment is reset explicitly when
                // its attribute is absent so a previous node's comment does not carry over.
                PointF pos = new PointF(0, 0);
                float width = 0;
                float height = 0;
                string text = "";
                string comment = "";
                string shapeType = "";
                long shapeId = -1;

                for (i = 0; i < count; i++)
                {
                    decisionTreeCommonNodes = xml[FormulationAndSchemeCtrl.TSSchemeFrom.RootName][FormulationAndSchemeCtrl.TSSchemeFrom.ItemNodes].ChildNodes[i];
                    // Convert.ToSingle parses with the current culture, so a value such as 12.5 is
                    // read according to the decimal separator in effect.
                    pos.X = Convert.ToSingle(decisionTreeCommonNodes.Attributes[FormulationAndSchemeCtrl.TSSchemeFrom.Left].Value.Trim());
                    pos.Y = Convert.ToSingle(decisionTreeCommonNodes.Attributes[FormulationAndSchemeCtrl.TSSchemeFrom.Top].Value.Trim());
                    width = Convert.ToSingle(decisionTreeCommonNodes.Attributes[FormulationAndSchemeCtrl.TSSchemeFrom.Width].Value.Trim());
                    height = Convert.ToSingle(decisionTreeCommonNodes.Attributes[FormulationAndSchemeCtrl.TSSchemeFrom.Height].Value.Trim());
                    text = decisionTreeCommonNodes.Attributes[FormulationAndSchemeCtrl.TSSchemeFrom.Text].Value.Trim();
                    try
                    {
                        // A missing Comment attribute makes the indexer return null and Value
                        // throw, which the catch turns into an empty comment.
                        comment = decisionTreeCommonNodes.Attributes[FormulationAndSchemeCtrl.TSSchemeFrom.Comment].Value.Trim();
                    }
                    catch (Exception)
                    {
                        comment = "";
                    }
                    shapeType = decisionTreeCommonNodes.Attributes[FormulationAndSchemeCtrl.TSSchemeFrom.ShapeType].Value.Trim();
                    shapeId = Convert.ToInt64(decisionTreeCommonNodes.Attributes[FormulationAndSchemeCtrl.TSSchemeFrom.Id].Value.Trim());

                    // Each known type gets a fixed outline: TopText an ellipse, MiddleText a
                    // rectangle, BottomText a diamond, LabelText a label. Size and ID from the
                    // file override what AddBasicShape produced, and Tag keeps the type string. A
                    // type matching no case adds no shape.
                    switch (shapeType)
                    {
                        case FormulationAndSchemeCtrl.TSSchemeFrom.TopText:
                            {
                                Shape tmpShape = graph.AddBasicShape(BasicShapeType.Ellipse, ItemsText.TopText, pos);
                                tmpShape.ShapeColor = color0;
                                tmpShape.TextColor = color3;
                                tmpShape.Font = m_FontText;
                                tmpShape.Text = text;
                                tmpShape.ShapeComment = comment;
                                tmpShape.Width = width;
                                tmpShape.Height = height;
                                tmpShape.ShapeID = shapeId;
                                tmpShape.Tag = FormulationAndSchemeCtrl.TSSchemeFrom.TopText;
                            }
                            break;

                        case FormulationAndSchemeCtrl.TSSchemeFrom.MiddleText:
                            {
                                Shape tmpShape = graph.AddBasicShape(BasicShapeType.Rectangle, ItemsText.MiddleText, pos);
                                tmpShape.ShapeColor = color1;
                                tmpShape.TextColor = color4;
                                tmpShape.Font = m_FontText;
                                tmpShape.Text = text;
                                tmpShape.ShapeComment = comment;
                                tmpShape.Width = width;
                                tmpShape.Height = height;
                                tmpShape.ShapeID = shapeId;
                                tmpShape.Tag = FormulationAndSchemeCtrl.TSSchemeFrom.MiddleText;
                            }
                            break;

                        case FormulationAndSchemeCtrl.TSSchemeFrom.BottomText:
                            {
                                Shape tmpShape = graph.AddBasicShape(BasicShapeType.Diamond, ItemsText.BottomText, pos);
                                tmpShape.ShapeColor = color2;
                                tmpShape.TextColor = color5;
                                tmpShape.Font = m_FontText;
                                tmpShape.Text = text;
                                tmpShape.ShapeComment = comment;
                                tmpShape.Width = width;
                                tmpShape.Height = height;
                                tmpShape.ShapeID = shapeId;
                                tmpShape.Tag = FormulationAndSchemeCtrl.TSSchemeFrom.BottomText;
                            }
                            break;

                        case FormulationAndSchemeCtrl.TSSchemeFrom.LabelText:
                            {
                                // Labels get no TextColor assignment, so they keep the text color
                                // AddBasicShape gives them.
                                Shape tmpShape = graph.AddBasicShape(BasicShapeType.Label, ItemsText.LabelText, pos);
                                tmpShape.ShapeColor = color6;
                                tmpShape.Font = m_FontText;
                                tmpShape.Text = text;
                                tmpShape.ShapeComment = comment;
                                tmpShape.Width = width;
                                tmpShape.Height = height;
                                tmpShape.ShapeID = shapeId;
                                tmpShape.Tag = FormulationAndSchemeCtrl.TSSchemeFrom.LabelText;
                            }
                            break;
                    }
                }

                // Connectors name their shapes by position in graph.Shapes, not by shape ID, so
                // these indices follow the order shapes were added in the loop above.
                int connectorCount = 0;
                int from = 0;
                string fromCur = "";
                int to = 0;
                string toCur = "";

                connectorCount = Convert.ToInt32(xml[FormulationAndSchemeCtrl.TSSchemeFrom.RootName][FormulationAndSchemeCtrl.TSSchemeFrom.Connectors].Attributes[FormulationAndSchemeCtrl.TSSchemeFrom.Count].Value.Trim());

                for (i = 0; i < connectorCount; i++)
                {
                    decisionTreeCommonNodes = xml[FormulationAndSchemeCtrl.TSSchemeFrom.RootName][FormulationAndSchemeCtrl.TSSchemeFrom.Connectors].ChildNodes[i];
                    // Example: From 0 and To 2 join the first and third shapes added, at the
                    // connectors keyed by FromCur and ToCur on those shapes.
                    from = Convert.ToInt32(decisionTreeCommonNodes.Attributes[FormulationAndSchemeCtrl.TSSchemeFrom.From].Value.Trim());
                    fromCur = decisionTreeCommonNodes.Attributes[FormulationAndSchemeCtrl.TSSchemeFrom.FromCur].Value.Trim();
                    to = Convert.ToInt32(decisionTreeCommonNodes.Attributes[FormulationAndSchemeCtrl.TSSchemeFrom.To].Value.Trim());
                    toCur = decisionTreeCommonNodes.Attributes[FormulationAndSchemeCtrl.TSSchemeFrom.ToCur].Value.Trim();

                    Connection con = graph.AddConnection(graph.Shapes[from].Connectors[fromCur], graph.Shapes[to].Connectors[toCur], false);
                    con.LineEnd = ConnectionEnd.LeftEnd;
                }

                // Update and then Invalidate make the control repaint the rebuilt diagram.
                graph.Update();
                graph.Invalidate();

                // m_Experts is emptied again and filled only from the files below.
                m_Experts.Clear();
                this.m_IsGroupDecision = true;

                Expert expert = null;
                // Every file, the first included, is loaded again and read as one Expert, so N
                // files give N experts in list order; a file that fails to load shows a message
                // box, and its exception ends the import through the outer catch.
                foreach (string tmpFile in fileNames)
                {
                    XmlDocument xml1 = new XmlDocument();
                    xml1.XmlResolver = null;
                    try
                    {
                        xml1.Load(tmpFile);
                    }
                    catch (Exception ex)
                    {
                        MessageBoxEx.Show("在打开文件时产生以下异常：", "异常信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        throw ex;
                    }

                    expert = new Expert();

                    // ReadEME receives the root element; if the file has no element of that name,
                    // it receives null.
                    expert.ReadEME(xml1[FormulationAndSchemeCtrl.TSSchemeFrom.RootName]);

                    m_Experts.Add(expert);
                }
                // m_matrixs stays null after an import, so the first pass of
                // RestoreMatrixAndExperts copies nothing until it is set again.
                this.m_matrixs = null;
            }
            catch (Exception ex)
            {
                // Every failure inside the try is rethrown as a plain Exception carrying the
                // original message plus the import text; the original exception is not attached as
                // an inner exception.
                throw new Exception(ex.Message + "\r\n无法正确导入评判矩阵文件，请核实。");
            }
        }

        /// <summary>
        /// 保存历史判断矩阵备用
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetMatricesLastMatricesAndExpertsNull()
        {
            // Nulling all three makes both passes of RestoreMatrixAndExperts skip, since the first
            // pass needs m_matrixs and m_elasticMatrixs and the second needs m_OpinionsList.
            this.m_elasticMatrixs = null;
            this.m_OpinionsList = null;
            this.m_matrixs = null;
        }
    }
}

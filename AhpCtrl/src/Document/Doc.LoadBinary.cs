/*
 * Loads a diagram document from a binary file into a graph control and into the document's own
 * fields. Open first resets the control and the document state. It then reads the file strictly in
 * sequence: a version header, document flags, a run of fields that are read and dropped, the
 * shapes, the links between shapes, and finally judgement-matrix data or expert entries chosen by
 * the header. Every value is read by position, so the read order must match the order in which the
 * file was written. Read failures close both streams and are rethrown as a new exception carrying
 * the original message plus a fixed suffix.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using Netron.GraphLib;
using Netron.GraphLib.UI;

namespace AhpCtrl.Document
{
    public partial class Doc
    {
        /// <summary>
        /// Replaces the diagram and document state with the contents of strFile. Throws when
        /// strFile is null, when the file cannot be opened, or when any read fails.
        /// </summary>
        private void Open(string strFile, GraphControl graphControl)
        {
            // intNode is reused as the loop counter for shapes, then links, then experts.
            int intNode = 0;
            int intShapes = 0;
            PointF pos;
            float Width = 0;
            float Height = 0;
            string Label = "";
            string shapeType = "";
            long Number = -1;
            Shape entity;
            int intConnects = 0;
            int nodeID1 = 0;
            string first = "";
            int nodeID2 = 0;
            string last = "";
            Connection line;
            bool bMatrix1;
            bool bMatrix2;
            int intExperts;
            Expert expert;
            string[] arry;
            FileStream fs;
            BinaryReader sr;

            // The null check comes before any reset, so a null path leaves the current diagram and
            // fields untouched.
            if (strFile == null)
                throw new System.Exception("错误提示:未指定文件路径.");

            // Everything from here until the streams open clears the current document. A file that
            // then fails to open still leaves an empty diagram with edit mode off and cleared
            // expert and opinion lists.
            graphControl.NewDiagram(false);
            graphControl.EditMode = false;
            m_bDirty = false;
            m_FilePathname = strFile;
            m_Encrypted = false;
            m_elasticMatrixs = null;
            m_matrixs = null;

            if (m_Experts != null)
                m_Experts.Clear();

            if (m_OpinionsList != null)
                m_OpinionsList.Clear();

            m_CurrentExpertIndex = -1;
            m_ContainChildDocument = false;
            m_TemplatePath = "";
            fs = null;
            sr = null;

            try
            {
                // The file is opened read-only. If opening fails, only the original message
                // survives in the rethrown exception, not the original exception object.
                fs = new FileStream(strFile, FileMode.Open, FileAccess.Read);
                sr = new BinaryReader(fs);
            }
            catch (System.Exception e)
            {
                throw new System.Exception(e.Message + "文件打开失败！");
            }

            try
            {
                string version = sr.ReadString();

                // Only these three header strings are accepted (SaveFileV2 writes V10.0.0.0). Any other value throws, and the
                // catch below closes the streams and adds the read-error text to the message.
                if (version != "#VER_1.2.10#" && version != "" && version != "V10.0.0.0")
                    throw new System.Exception("");

                // The field order must match the writer exactly: a flag, the template path, a
                // flag, twelve SkipField calls, then a string and a single that are read and
                // discarded, and finally the decision-scheme flag.
                m_ContainChildDocument = sr.ReadBoolean();
                m_TemplatePath = sr.ReadString();
                m_ContainTemplateDocument = sr.ReadBoolean();
                SkipField(sr);
                SkipField(sr);
                SkipField(sr);
                SkipField(sr);
                SkipField(sr);
                SkipField(sr);
                SkipField(sr);
                SkipField(sr);
                SkipField(sr);
                SkipField(sr);
                SkipField(sr);
                SkipField(sr);
                sr.ReadString();
                sr.ReadSingle();
                m_CreateDecisionScheme = sr.ReadBoolean();

                intNode = 0;
                // The shape count is an Int32. A count of zero skips the loop, and the link count
                // is read next.
                intShapes = sr.ReadInt32();
                pos = new PointF(0f, 0f);

                for (; intNode < intShapes; intNode++)
                {
                    // Each shape record is position X and Y, width and height as singles, then
                    // label and type as strings, then the number as an Int64.
                    pos.X = sr.ReadSingle();
                    pos.Y = sr.ReadSingle();
                    Width = sr.ReadSingle();
                    Height = sr.ReadSingle();
                    Label = sr.ReadString();
                    shapeType = sr.ReadString();
                    Number = sr.ReadInt64();

                    // All seven shape fields are read before this switch, so an unrecognised type
                    // adds no shape but the stream stays aligned. A layer key and the class name
                    // SaveFileV2 writes give the same shape class.
                    switch (shapeType)
                    {
                        case "lb_TopLayer":
                        case "FuzzyComprehensiveEvaluation.Ellipse":
                            // Each branch creates the shape at pos and then sets its colours,
                            // font, text, saved size, number and key. The three node kinds differ
                            // only in basic shape, colour pair and key.
                            entity = (Shape)graphControl.AddShape(BasicShapeType.Ellipse, getBlockRectangle(), pos);
                            SetShapeColor(entity, color0);
                            SetTextColor(entity, color3);
                            SetShapeFont(entity, m_FontText);
                            SetShapeText(entity, Label);
                            SetShapeWidth(entity, Width);
                            SetShapeHeight(entity, Height);
                            SetShapeNumber(entity, Number);
                            SetShapeKey(entity, FormulationAndSchemeCtrl.TSSchemeFrom.TopText);
                            break;

                        case "lb_LayerLast":
                        case "FuzzyComprehensiveEvaluation.Rectangle":
                            entity = (Shape)graphControl.AddShape(BasicShapeType.Rectangle, getBlockRoundRect(), pos);
                            SetShapeColor(entity, color1);
                            SetTextColor(entity, color4);
                            SetShapeFont(entity, m_FontText);
                            SetShapeText(entity, Label);
                            SetShapeWidth(entity, Width);
                            SetShapeHeight(entity, Height);
                            SetShapeNumber(entity, Number);
                            SetShapeKey(entity, FormulationAndSchemeCtrl.TSSchemeFrom.MiddleText);
                            break;

                        case "lb_Layer":
                        case "FuzzyComprehensiveEvaluation.Diamond":
                            entity = (Shape)graphControl.AddShape(BasicShapeType.Diamond, getBlockEllipse(), pos);
                            SetShapeColor(entity, color2);
                            SetTextColor(entity, color5);
                            SetShapeFont(entity, m_FontText);
                            SetShapeText(entity, Label);
                            SetShapeWidth(entity, Width);
                            SetShapeHeight(entity, Height);
                            SetShapeNumber(entity, Number);
                            SetShapeKey(entity, FormulationAndSchemeCtrl.TSSchemeFrom.BottomText);
                            break;

                        case "lb_Comment":
                            // The comment shape gets a fill colour but no text colour, unlike the
                            // three node kinds.
                            entity = (Shape)graphControl.AddShape(BasicShapeType.SHAPE_TEXT, getBlockText(), pos);
                            SetShapeColor(entity, color6);
                            SetShapeFont(entity, m_FontText);
                            SetShapeText(entity, Label);
                            SetShapeWidth(entity, Width);
                            SetShapeHeight(entity, Height);
                            SetShapeNumber(entity, Number);
                            SetShapeKey(entity, FormulationAndSchemeCtrl.TSSchemeFrom.LabelText);
                            break;
                    }
                }

                intConnects = sr.ReadInt32();

                for (intNode = 0; intNode < intConnects; intNode++)
                {
                    // Each link record is a source shape index, a source connector key, a target
                    // shape index and a target connector key. The indices are positions in
                    // graphControl.Shapes, which holds only the shapes added above, in file order.
                    nodeID1 = sr.ReadInt32();
                    first = sr.ReadString();
                    nodeID2 = sr.ReadInt32();
                    last = sr.ReadString();

                    line = (Connection)graphControl.AddConnection(
                        graphControl.Shapes[nodeID1].Connectors[first],
                        graphControl.Shapes[nodeID2].Connectors[last],
                        false
                    );

                    // Every loaded link gets the same left filled-arrow end style, whatever style
                    // it had when it was saved.
                    SetLineEnd(line, ConnectionEnd.LeftFilledArrow);
                }

                // The control is redrawn once shapes and links are in place, before the matrix or
                // expert data is read.
                graphControl.Update();
                graphControl.Refresh();

                // The judgement-matrix and expert data follow the links. The second argument to
                // JudgementMatrixs.Read differs between the two header versions.
                if (version == "#VER_1.2.10#")
                {
                    // This header reads a single matrix flag and no group-decision flag, so
                    // m_IsGroupDecision keeps whatever value it had before Open.
                    bMatrix1 = sr.ReadBoolean();

                    if (bMatrix1)
                    {
                        m_matrixs = new JudgementMatrixs();
                        m_matrixs.Read(sr, 1);
                    }
                    else
                    {
                        m_matrixs = null;
                    }
                }
                else if (version == "" || version == "V10.0.0.0")
                {
                    // With an empty or V10.0.0.0 header, m_IsGroupDecision chooses between expert entries and a
                    // judgement matrix, and the two are never both loaded.
                    m_IsGroupDecision = sr.ReadBoolean();

                    if (m_IsGroupDecision)
                    {
                        intExperts = sr.ReadInt32();

                        // Only the first m_MaxExpertNumber experts are read. For example, a file with 8
                        // experts and a limit of 5 loads 5, and the remaining expert data is left
                        // unread.
                        if (intExperts > m_MaxExpertNumber)
                        {
                            // The warning text is built from the configured limit and the count
                            // stored in the file. Loading continues once the box is dismissed.
                            arry = new string[5];
                            arry[0] = "多准则评定模块（lb_EvaluationMatrix）";
                            arry[1] = m_MaxExpertNumber.ToString();
                            arry[2] = "   作者：王明    时间：2009/01/18";
                            arry[3] = intExperts.ToString();
                            arry[4] = "";

                            MessageBox.Show(string.Concat(arry), "",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Hand
                            );

                            // Clamping here keeps the loop below from reading more than
                            // m_MaxExpertNumber Expert records.
                            intExperts = m_MaxExpertNumber;
                        }

                        m_Experts.Clear();
                        expert = null;

                        for (intNode = 0; intNode < intExperts; intNode++)
                        {
                            expert = new Expert();
                            // Expert.Read consumes its own record from the shared reader, so each
                            // expert starts where the previous one ended.
                            expert.Read(sr);
                            m_Experts.Add(expert);
                        }

                        // Loading experts always clears m_matrixs.
                        m_matrixs = null;
                    }
                    else
                    {
                        bMatrix2 = sr.ReadBoolean();

                        if (bMatrix2)
                        {
                            m_matrixs = new JudgementMatrixs();
                            // This header passes 2 to JudgementMatrixs.Read, while the older
                            // header passes 1.
                            m_matrixs.Read(sr, 2);
                        }
                        else
                        {
                            m_matrixs = null;
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                // The streams are always non-null here, because opening them succeeded before this
                // try. The new exception keeps only the message, so the original stack trace is
                // lost.
                sr.Close();
                fs.Close();

                throw new System.Exception(e.Message + "读取数据文件信息时发生错误!");
            }

            try
            {
                // On success the reader is closed before the file stream. A failure while closing
                // is rethrown with the original message only.
                sr.Close();
                fs.Close();
            }
            catch (System.Exception e)
            {
                throw new System.Exception(e.Message + "");
            }
        }
    }
}

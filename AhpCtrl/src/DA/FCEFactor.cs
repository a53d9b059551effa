/*
 * Writes an AHP evaluation result to an XML file and labels model shapes with the computed
 * weights. Save fills a template document with three sections: the final weight list, the
 * middle-layer weight groups, and a base64 picture of the model graph. To take the picture, it
 * puts weight labels on the AhpCtrl's own shapes and turns their display on, then turns it off
 * again. GetFactorGraphControl configures a new GraphControl, has MainDoc copy the model shapes
 * into it, and labels them the same way. Failures are rethrown as plain Exceptions that carry only
 * the message text plus a full-width "！".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Drawing;
using System.Drawing.Drawing2D;
using Netron.GraphLib;
using Netron.GraphLib.UI;
using Netron.GraphLib.Interfaces;
using FuzzyComprehensiveEvaluation;
using AhpCtrl.DA;
using AhpCtrl.Document;

namespace AhpCtrl.DA
{
    public class FCEFactor
    {
        /// <summary>
        /// Reads both result lists from ahpctrl before it checks the path, so a null ahpctrl fails
        /// with NullReferenceException before the path check runs. The XML is built fully in memory
        /// and written only at the end, so a failure while building leaves no file.
        /// </summary>
        public static void Save(String filepathname, AhpCtrl ahpctrl)
        {
            List<TextValuePair> pairs = ahpctrl.CalcResults;
            List<List<TextValuePair>> midAHPWeightPairs = ahpctrl.MiddleLayWeightsResult;

            // Only null is rejected here. An empty or invalid path fails later in doc.Save and
            // comes out through the second catch block.
            if (filepathname == null)
            {
                throw new Exception("文件路径不能为空！");
            }
            XmlDocument doc = new XmlDocument();
            // The template header must contain the root element named by FCEFactorFileRoot.
            // Otherwise the indexer returns null and the first AppendChild inside the try throws.
            doc.LoadXml(SaveFileXmlRelate.FCEFactorFileHead);
            XmlNode node = doc[SaveFileXmlRelate.FCEFactorFileRoot];
            try
            {
                XmlElement element1 = doc.CreateElement(SaveFileXmlRelate.FCEFactorFileChild1);
                XmlAttribute attr = doc.CreateAttribute(SaveFileXmlRelate.Count);
                // Count stores how many entries follow, so a reader can check or pre-size the
                // list.
                attr.Value = pairs.Count.ToString();
                element1.Attributes.Append(attr);
                node.AppendChild(element1);
                // Moves node to the new section so that each entry below is nested inside it
                // rather than under the root.
                node = element1;
                foreach (TextValuePair tvpair in pairs)
                {
                    XmlElement element2 = doc.CreateElement(SaveFileXmlRelate.FCEFactorFileChild2);
                    attr = doc.CreateAttribute(SaveFileXmlRelate.ID);
                    attr.Value = tvpair.ShapeID.ToString();
                    element2.Attributes.Append(attr);
                    attr = doc.CreateAttribute(SaveFileXmlRelate.Text);
                    // Text is trimmed. Value is written with the default ToString, which follows
                    // the current culture's number format.
                    attr.Value = tvpair.Text.Trim();
                    element2.Attributes.Append(attr);
                    attr = doc.CreateAttribute(SaveFileXmlRelate.Value);
                    attr.Value = tvpair.Value.ToString();
                    element2.Attributes.Append(attr);

                    node.AppendChild(element2);
                }

                // Goes back to the root so that the middle-layer section is a sibling of the
                // final-result section.
                node = doc[SaveFileXmlRelate.FCEFactorFileRoot];
                XmlElement element3 = doc.CreateElement(SaveFileXmlRelate.MidAHPResultFileChild1);
                attr = doc.CreateAttribute(SaveFileXmlRelate.Count);
                attr.Value = midAHPWeightPairs.Count.ToString();
                element3.Attributes.Append(attr);
                node.AppendChild(element3);
                node = element3;
                // tmpnode keeps the section element, and the reset at the end of each group stops
                // the next group from nesting inside the previous one. Example: groups of 3 and 2
                // items give one section with Count=2 holding two group elements with Count=3 and
                // Count=2.
                XmlNode tmpnode = node;
                foreach (List<TextValuePair> ptList in midAHPWeightPairs)
                {
                    XmlElement element4 = doc.CreateElement(SaveFileXmlRelate.MidAHPResultFileChild2);
                    attr = doc.CreateAttribute(SaveFileXmlRelate.Count);
                    attr.Value = ptList.Count.ToString();
                    element4.Attributes.Append(attr);
                    node.AppendChild(element4);
                    node = element4;

                    foreach (TextValuePair tvpair in ptList)
                    {
                        XmlElement element5 = doc.CreateElement(SaveFileXmlRelate.MidAHPResultFileChild3);
                        attr = doc.CreateAttribute(SaveFileXmlRelate.ID);
                        attr.Value = tvpair.ShapeID.ToString();
                        element5.Attributes.Append(attr);
                        attr = doc.CreateAttribute(SaveFileXmlRelate.Text);
                        attr.Value = tvpair.Text.Trim();
                        element5.Attributes.Append(attr);
                        attr = doc.CreateAttribute(SaveFileXmlRelate.Value);
                        attr.Value = tvpair.Value.ToString();
                        element5.Attributes.Append(attr);

                        node.AppendChild(element5);
                    }
                    node = tmpnode;
                }

                // The picture section has two children. picChild1 gets the length reported by
                // ModelPicToBase64 and picChild2 gets the base64 text; both are filled after the
                // image is taken.
                node = doc.CreateElement(SaveFileXmlRelate.FCEFactorPicChild1);
                doc[SaveFileXmlRelate.FCEFactorFileRoot].AppendChild(node);

                XmlElement picChild1 = doc.CreateElement(SaveFileXmlRelate.FCEFactorPicChildOne1);
                node.AppendChild(picChild1);

                XmlElement picChild2 = doc.CreateElement(SaveFileXmlRelate.FCEFactorPicChildOne2);
                node.AppendChild(picChild2);

                // Each middle-layer value is matched to shapes by ShapeID and formatted with
                // ShowPointNum2. A shape with no match keeps its current WeightText.
                foreach (List<TextValuePair> ptList in midAHPWeightPairs)
                {
                    foreach (TextValuePair tvpair in ptList)
                    {
                        foreach (Shape shape in ahpctrl.ModelGraphic.Shapes)
                        {
                            if (shape.ShapeID != tvpair.ShapeID) continue;
                            shape.WeightText = tvpair.Value.ToString(global::AhpCtrl.Document.Doc.ShowPointNum2);
                        }
                    }
                }
                // Runs after the middle-layer pass, so a shape ID that appears in both lists ends
                // up with the final-result value. IsShowWeight is set on every shape in each
                // iteration, so weights are shown in the picture only if pairs is not empty.
                foreach (TextValuePair tvpair in pairs)
                {
                    foreach (Shape shape in ahpctrl.ModelGraphic.Shapes)
                    {
                        if (shape.ShapeID == tvpair.ShapeID)
                        {
                            shape.WeightText = tvpair.Value.ToString(global::AhpCtrl.Document.Doc.ShowPointNum2);
                        }
                        shape.IsShowWeight = true;
                    }
                }

                // len is an out parameter of ModelPicToBase64 and is stored as text next to the
                // picture.
                long len = 0;
                string strPic = ahpctrl.MainDoc.ModelPicToBase64(out len, ahpctrl.ModelGraphic);
                picChild1.InnerText = len.ToString();
                picChild2.InnerText = strPic;
                // Turns weight display back off after the image is taken. The WeightText values
                // set above remain on the shapes.
                foreach (Shape shape in ahpctrl.ModelGraphic.Shapes)
                {
                    shape.IsShowWeight = false;
                }
            }
            catch (Exception ex)
            {
                // The new exception keeps only the original message, not its type or stack.
                throw new Exception(ex.Message + "！");
            }

            try
            {
                // Kept in its own try block, so write errors are rewrapped separately from
                // XML-building errors.
                doc.Save(filepathname);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message + "！");
            }
        }

        /// <summary>
        /// vSAhpctrl must be an AhpCtrl. A failed cast happens inside the try block and surfaces as
        /// the fixed message below. The control lets shapes be moved but not added or deleted, and
        /// connections cannot be added. Layout is disabled even though a tree algorithm is set.
        /// </summary>
        private static GraphControl GetFactorGraphControl(object vSAhpctrl)
        {
            GraphControl graphControl = new GraphControl();
            graphControl.AddShapeType = -1;
            graphControl.AllowAddConnection = false;
            graphControl.AllowAddShape = false;
            graphControl.AllowDeleteShape = false;
            graphControl.AllowDrop = true;
            graphControl.AllowMoveShape = true;
            graphControl.AutomataPulse = 10;
            graphControl.BackgroundColor = Color.White;
            graphControl.BackgroundImagePath = null;
            graphControl.BackgroundType = CanvasBackgroundType.FlatColor;
            graphControl.ConnectionsForMultiConn = null;
            graphControl.DefaultConnectionEnd = ConnectionEnd.BothOpenArrow;
            graphControl.DefaultConnectionPath = "Default";
            graphControl.DoTrack = false;
            graphControl.EnableContextMenu = false;
            graphControl.EnableLayout = false;
            graphControl.EnableToolTip = true;
            graphControl.FileName = null;
            graphControl.ForeColor = Color.Black;
            graphControl.GradientBottom = Color.White;
            graphControl.GradientMode = LinearGradientMode.ForwardDiagonal;
            graphControl.GradientTop = Color.LightSteelBlue;
            graphControl.GraphLayoutAlgorithm = GraphLayoutAlgorithms.Tree;
            graphControl.GridSize = 35;
            graphControl.Name = "graphControl";
            graphControl.RestrictToCanvas = true;
            graphControl.ShowAutomataController = false;
            graphControl.ShowGrid = true;
            graphControl.Snap = false;
            graphControl.Zoom = 1F;
            try
            {
                ((AhpCtrl)vSAhpctrl).MainDoc.CopyGraphicShapesAndConns(((AhpCtrl)vSAhpctrl).ModelGraphic, graphControl);
                List<TextValuePair> pairs = ((AhpCtrl)vSAhpctrl).CalcResults;
                List<List<TextValuePair>> midAHPWeightPairs = ((AhpCtrl)vSAhpctrl).MiddleLayWeightsResult; 
                // Same labelling order as in Save: middle-layer weights first, then final results,
                // which override them for shared IDs. IsShowWeight is not changed here.
                foreach (List<TextValuePair> ptList in midAHPWeightPairs)
                {
                    foreach (TextValuePair tvpair in ptList)
                    {
                        foreach (Shape shape in graphControl.Shapes)
                        {
                            if (shape.ShapeID != tvpair.ShapeID) continue;
                            shape.WeightText = tvpair.Value.ToString(global::AhpCtrl.Document.Doc.ShowPointNum2);
                        }
                    }
                }
                foreach (TextValuePair tvpair in pairs)
                {
                    foreach (Shape shape in graphControl.Shapes)
                    {
                        if (shape.ShapeID != tvpair.ShapeID) continue;
                        shape.WeightText = tvpair.Value.ToString(global::AhpCtrl.Document.Doc.ShowPointNum2);
                    }
                }
                return graphControl;
            }
            catch (Exception)
            {
                // Any failure, whether the cast, the copy or the labelling, is replaced by this
                // fixed message and the original exception is dropped.
                throw new Exception("转换图形图像有Bug！");
            }
        }

        #region "构造方法"
        /// <summary>
        /// The constructors are empty, and both methods are static, so no instance is needed to
        /// call them.
        /// </summary>
        public FCEFactor()
        {
        }
        #endregion

        /// <summary>
        /// 静态构造函数
        /// </summary>
        static FCEFactor()
        {
        }
    }
}

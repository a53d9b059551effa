/*
 * Serializes the document's settings and a Netron GraphControl's shapes and connections into an
 * XML model file. SaveEMEModel starts from the SaveFileXmlRelate.FileHead template, whose root
 * "eme" must already hold the version, author, date, color and font children. It fills those
 * children from the Doc's properties, then appends the nodes, the connections as primitives, the
 * matrix and the trailing flag elements. Connections refer to shapes by their position in
 * graph.Shapes, so nodes are written in that order. Failures inside the two try blocks are
 * rethrown as new exceptions that carry the original message plus a suffix.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using System.Xml;

using Netron.GraphLib;
using Netron.GraphLib.UI;



namespace AhpCtrl.Document
{
    public partial class Doc
    {

        /// <summary>
        /// 保存为eme文件
        /// </summary>
        /// <param name="filepathname"></param>
        /// <param name="graph"></param>
        /// <param name="sendToEmail"></param>
        /// <param name="bkgndTxt"></param>
        /// <param name="isSaveMatrix"></param>
        public void SaveEMEModel(String filepathname, GraphControl graph, String sendToEmail = "", String bkgndTxt = "", bool isSaveMatrix = false)
        {
            // Only null is rejected here; an empty path string is not checked by this method.
            if (filepathname == null)
            {
                throw new Exception("指定的路径不能为空！");
            }

            // FileName and FileType change before anything is built, so they keep the new values
            // even if a later step throws.
            FileName = filepathname;
            FileType = 4;

            var xmlDoc = new XmlDocument();
            // If the template lacks root "eme" or any named child, root or root["..."] is null and
            // a NullReferenceException escapes unwrapped, since these lines sit outside the try
            // blocks.
            xmlDoc.LoadXml(SaveFileXmlRelate.FileHead);

            XmlNode root = xmlDoc.SelectSingleNode("eme");

            XmlNode ele = xmlDoc.CreateElement("docId");
            // With a null DocId this docId gets a fresh Guid while DocId stays null, so the guid
            // element near the end generates a second, different Guid.
            if (DocId != null)
            {
                ele.InnerText = DocId;
            }
            else
            {
                ele.InnerText = Guid.NewGuid().ToString();
            }
            root.AppendChild(ele);

            root["version"].InnerText = Version.ToString();
            root["author"].InnerText = Author;
            root["editDate"].InnerText = EditDate.ToString();

            // Only the R, G and B channels are written, so alpha is not stored.
            root["backColorR"].InnerText = BackColor.R.ToString();
            root["backColorG"].InnerText = BackColor.G.ToString();
            root["backColorB"].InnerText = BackColor.B.ToString();
            root["nodeColorR"].InnerText = NodeColor.R.ToString();
            root["nodeColorG"].InnerText = NodeColor.G.ToString();
            root["nodeColorB"].InnerText = NodeColor.B.ToString();
            root["lineColorR"].InnerText = LineColor.R.ToString();
            root["lineColorG"].InnerText = LineColor.G.ToString();
            root["lineColorB"].InnerText = LineColor.B.ToString();
            root["fontColorR"].InnerText = TextColor.R.ToString();
            root["fontColorG"].InnerText = TextColor.G.ToString();
            root["fontColorB"].InnerText = TextColor.B.ToString();
            root["fontName"].InnerText = FontText.Name;
            root["fontSize"].InnerText = FontText.Size.ToString();

            XmlElement newElem = null;
            XmlAttribute textAttr = null;
            // j is declared outside the loops because it is read after each search loop as the
            // index of the matching shape.
            int i = 0, j = 0;
            int hash = 0;

            try
            {
                //nodes
                ele = root;
                newElem = xmlDoc.CreateElement("nodes");
                textAttr = xmlDoc.CreateAttribute("count");
                // count equals the number of node children written below.
                textAttr.Value = graph.Shapes.Count.ToString();
                newElem.SetAttributeNode(textAttr);
                ele.AppendChild(newElem);
                ele = newElem;

                for (i = 0; i < graph.Shapes.Count; i++)
                {
                    // The element order of the node children matches the shape order in
                    // graph.Shapes, which is what start and end in the primitives index into.
                    Shape shape = graph.Shapes[i];
                    XmlElement nodeElem = xmlDoc.CreateElement("node");

                    XmlAttribute nodeAttr;
                    nodeAttr = xmlDoc.CreateAttribute("x");
                    nodeAttr.Value = shape.Location.X.ToString();
                    nodeElem.SetAttributeNode(nodeAttr);

                    nodeAttr = xmlDoc.CreateAttribute("y");
                    nodeAttr.Value = shape.Location.Y.ToString();
                    nodeElem.SetAttributeNode(nodeAttr);

                    nodeAttr = xmlDoc.CreateAttribute("width");
                    nodeAttr.Value = shape.Width.ToString();
                    nodeElem.SetAttributeNode(nodeAttr);

                    nodeAttr = xmlDoc.CreateAttribute("height");
                    nodeAttr.Value = shape.Height.ToString();
                    nodeElem.SetAttributeNode(nodeAttr);

                    nodeAttr = xmlDoc.CreateAttribute("color");
                    nodeAttr.Value = Convert.ToString(shape.ShapeColor);
                    nodeElem.SetAttributeNode(nodeAttr);

                    nodeAttr = xmlDoc.CreateAttribute("name");
                    nodeAttr.Value = Convert.ToString(shape.Text);
                    nodeElem.SetAttributeNode(nodeAttr);

                    nodeAttr = xmlDoc.CreateAttribute("content");
                    // The cast requires Tag to be a string or null; any other type throws
                    // InvalidCastException, which the catch below wraps.
                    nodeAttr.Value = (string)shape.Tag;
                    nodeElem.SetAttributeNode(nodeAttr);

                    nodeAttr = xmlDoc.CreateAttribute("id");
                    nodeAttr.Value = shape.Id.ToString();
                    nodeElem.SetAttributeNode(nodeAttr);

                    ele.AppendChild(nodeElem);
                }

                //primitives
                ele = root;
                newElem = xmlDoc.CreateElement("primitives");
                hash = 0;
                textAttr = xmlDoc.CreateAttribute("count");
                textAttr.Value = graph.Connections.Count.ToString();
                newElem.SetAttributeNode(textAttr);
                ele.AppendChild(newElem);
                ele = newElem;

                for (i = 0; i < graph.Connections.Count; i++)
                {
                    Connection connection = graph.Connections[i];
                    XmlElement primitiveElem = xmlDoc.CreateElement("primitive");
                    XmlAttribute primitiveAttr;

                    // The shape owning the From connector is found by comparing hash codes with
                    // each shape's, and the first match wins. For example, a connector on the
                    // third shape stops the loop at j = 2, giving start="2".
                    hash = connection.From.BelongsTo.GetHashCode();
                    for (j = 0; j < graph.Shapes.Count; j++)
                    {
                        if (hash == graph.Shapes[j].GetHashCode())
                        {
                            break;
                        }
                    }
                    // When nothing matches, the loop ends with j equal to Shapes.Count, which
                    // marks an endpoint not in the graph.
                    if (j >= graph.Shapes.Count)
                    {
                        throw new Exception("连线的端点不在图中！");
                    }

                    primitiveAttr = xmlDoc.CreateAttribute("start");
                    primitiveAttr.Value = j.ToString();
                    primitiveElem.SetAttributeNode(primitiveAttr);

                    primitiveAttr = xmlDoc.CreateAttribute("indexA");
                    // indexA stores the connector's Name so the exact connector on the start shape
                    // can be told apart.
                    primitiveAttr.Value = connection.From.Name;
                    primitiveElem.SetAttributeNode(primitiveAttr);

                    // The To end is located by the same hash search, and its index goes into end.
                    hash = connection.To.BelongsTo.GetHashCode();
                    for (j = 0; j < graph.Shapes.Count; j++)
                    {
                        if (hash == graph.Shapes[j].GetHashCode())
                        {
                            break;
                        }
                    }
                    if (j >= graph.Shapes.Count)
                    {
                        throw new Exception("连线的端点不在图中！");
                    }

                    primitiveAttr = xmlDoc.CreateAttribute("end");
                    primitiveAttr.Value = j.ToString();
                    primitiveElem.SetAttributeNode(primitiveAttr);

                    primitiveAttr = xmlDoc.CreateAttribute("indexB");
                    primitiveAttr.Value = connection.To.Name;
                    primitiveElem.SetAttributeNode(primitiveAttr);

                    ele.AppendChild(primitiveElem);
                }

                //matrix
                ele = root;
                newElem = xmlDoc.CreateElement("matrix");
                // The flag is "true" only when Matrixs exists and the caller passed isSaveMatrix.
                // Matrixs.WriteXml receives the whole xmlDoc, not this matrix element.
                if (Matrixs != null && isSaveMatrix)
                {
                    newElem.InnerText = "true";
                    ele.AppendChild(newElem);
                    Matrixs.WriteXml(xmlDoc, isSaveMatrix);
                }
                else
                {
                    newElem.InnerText = "false";
                    ele.AppendChild(newElem);
                }

                ele = root;
                // locked, checked and remark always get the fixed values "false", "true" and "",
                // whatever the document's state.
                newElem = xmlDoc.CreateElement("locked");
                newElem.InnerText = "false";
                ele.AppendChild(newElem);

                ele = xmlDoc.CreateElement("checked");
                ele.InnerText = "true";
                root.AppendChild(ele);

                ele = xmlDoc.CreateElement("remark");
                ele.InnerText = "";
                root.AppendChild(ele);

                ele = xmlDoc.CreateElement("sendToEmail");
                // sendToEmail and bkgndTxt default to empty strings, which produce empty elements.
                ele.InnerText = sendToEmail;
                root.AppendChild(ele);

                ele = xmlDoc.CreateElement("bkgndTxt");
                ele.InnerText = bkgndTxt;
                root.AppendChild(ele);

                ele = xmlDoc.CreateElement("guid");
                // A DocId generated here is stored on the Doc, so later saves reuse it for both
                // docId and guid.
                if (DocId == null)
                {
                    DocId = Guid.NewGuid().ToString();
                }
                ele.InnerText = DocId;
                root.AppendChild(ele);
            }
            catch (Exception ex)
            {
                // Only the message is kept: the new exception has the original text plus a suffix
                // and no inner exception.
                throw new Exception(ex.Message + "生成XML数据失败！");
            }

            try
            {
                // The file is written only after the whole XML has been built, so a build failure
                // never reaches this call.
                SaveFileXmlRelate.SaveXmlDocumentToFile(xmlDoc, filepathname);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message + "保存XML文件失败！");
            }
        }

    }
}

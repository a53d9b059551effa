/*
 * Builds an XML string describing the drawn model. It loads a template and fills its header fields
 * with the model's type, name, version, colours and font. It then appends the graph's shapes as
 * Node elements and its connections as Edge elements, which refer to shapes by their position in
 * the shape list. A fixed AhpInfo flag follows, and optionally a Base64 picture of the diagram
 * with its size. The finished document is serialized to a string; failures in the node, edge and
 * image steps are rethrown as a plain Exception that carries the original message.
 */
using DevComponents.DotNetBar.SuperGrid;
using Newtonsoft.Json;
using System;
using Netron.GraphLib.UI;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;


namespace AhpCtrl.Document
{
    public partial class Doc
    {
        
        /// <summary>
        /// 获得模型Xml
        /// </summary>
        /// <param name="graph">画图控件</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetModelXml(GraphControl graph, bool isSaveModelImg)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement element;
            XmlAttribute att;
            XmlNode parentNode;

            // The template from FileHead must already contain the root and every child filled
            // below. If one is missing, SelectSingleNode returns null and the assignment throws a
            // NullReferenceException, which is not wrapped because these lines sit outside the
            // try.
            xmlDoc.LoadXml(SaveFileXmlRelate.FileHead);
            xmlDoc.SelectSingleNode(SaveFileXmlRelate.root).SelectSingleNode("ModelType").InnerText = ModelType.ToString();
            xmlDoc.SelectSingleNode(SaveFileXmlRelate.root).SelectSingleNode("Name").InnerText = ModelName;
            xmlDoc.SelectSingleNode(SaveFileXmlRelate.root).SelectSingleNode("ModelVersion").InnerText = Version.ToString();
            // Each colour is stored as three separate decimal channels of 0 to 255, and the alpha
            // channel is not written.
            xmlDoc.SelectSingleNode(SaveFileXmlRelate.root).SelectSingleNode("BackColorR").InnerText = BackColor.R.ToString();
            xmlDoc.SelectSingleNode(SaveFileXmlRelate.root).SelectSingleNode("BackColorG").InnerText = BackColor.G.ToString();
            xmlDoc.SelectSingleNode(SaveFileXmlRelate.root).SelectSingleNode("BackColorB").InnerText = BackColor.B.ToString();
            xmlDoc.SelectSingleNode(SaveFileXmlRelate.root).SelectSingleNode("NodeColorR").InnerText = NodeColor.R.ToString();
            xmlDoc.SelectSingleNode(SaveFileXmlRelate.root).SelectSingleNode("NodeColorG").InnerText = NodeColor.G.ToString();
            xmlDoc.SelectSingleNode(SaveFileXmlRelate.root).SelectSingleNode("NodeColorB").InnerText = NodeColor.B.ToString();
            xmlDoc.SelectSingleNode(SaveFileXmlRelate.root).SelectSingleNode("LineColorR").InnerText = LineColor.R.ToString();
            xmlDoc.SelectSingleNode(SaveFileXmlRelate.root).SelectSingleNode("LineColorG").InnerText = LineColor.G.ToString();
            xmlDoc.SelectSingleNode(SaveFileXmlRelate.root).SelectSingleNode("LineColorB").InnerText = LineColor.B.ToString();
            xmlDoc.SelectSingleNode(SaveFileXmlRelate.root).SelectSingleNode("FontColorR").InnerText = TextColor.R.ToString();
            xmlDoc.SelectSingleNode(SaveFileXmlRelate.root).SelectSingleNode("FontColorG").InnerText = TextColor.G.ToString();
            xmlDoc.SelectSingleNode(SaveFileXmlRelate.root).SelectSingleNode("FontColorB").InnerText = TextColor.B.ToString();
            xmlDoc.SelectSingleNode(SaveFileXmlRelate.root).SelectSingleNode("FontName").InnerText = FontText.Name;
            // The font size is a float written with the current culture's number format.
            xmlDoc.SelectSingleNode(SaveFileXmlRelate.root).SelectSingleNode("FontSize").InnerText = FontText.Size.ToString();

            try
            {
                //保存节点数量
                parentNode = xmlDoc.SelectSingleNode(SaveFileXmlRelate.root);
                // The Count attribute lets a reader know how many Node children follow before it
                // reads them.
                element = xmlDoc.CreateElement("Nodes");
                att = xmlDoc.CreateAttribute("Count");
                att.Value = graph.Shapes.Count.ToString();
                element.Attributes.Append(att);
                parentNode.AppendChild(element);
                parentNode = element;

                //保存各节点信息
                for (int i = 0; i < graph.Shapes.Count; ++i)
                {
                    element = xmlDoc.CreateElement("Node");

                    att = xmlDoc.CreateAttribute("X"); //  x （坐标）
                    att.Value = graph.Shapes[i].Location.X.ToString();
                    element.Attributes.Append(att);

                    att = xmlDoc.CreateAttribute("Y");  //  y （坐标）
                    att.Value = graph.Shapes[i].Location.Y.ToString();
                    element.Attributes.Append(att);

                    att = xmlDoc.CreateAttribute("Width");   //宽度
                    att.Value = graph.Shapes[i].Width.ToString();
                    element.Attributes.Append(att);

                    att = xmlDoc.CreateAttribute("Height");  //高度
                    att.Value = graph.Shapes[i].Height.ToString();
                    element.Attributes.Append(att);

                    att = xmlDoc.CreateAttribute("ShapeType");
                    // This is the runtime type's full name, namespace included, so the concrete
                    // shape class can be identified when the model is read back.
                    att.Value = graph.Shapes[i].GetType().ToString();
                    element.Attributes.Append(att);

                    att = xmlDoc.CreateAttribute("ColorInt");  //颜色
                    att.Value = graph.Shapes[i].ShapeColor.ToString();
                    element.Attributes.Append(att);

                    att = xmlDoc.CreateAttribute("Guid");
                    // The shape's Tag is cast to string, so a Tag of any other type throws
                    // InvalidCastException, which ends up in the catch below.
                    att.Value = (string)graph.Shapes[i].Tag;
                    element.Attributes.Append(att);

                    att = xmlDoc.CreateAttribute("Size");  //图形模块大小
                    att.Value = graph.Shapes[i].Size.ToString();
                    element.Attributes.Append(att);

                    parentNode.AppendChild(element);
                }

                //保存边的数量
                parentNode = xmlDoc.SelectSingleNode(SaveFileXmlRelate.root);
                element = xmlDoc.CreateElement("Edges");
                att = xmlDoc.CreateAttribute("Count");
                att.Value = graph.Connections.Count.ToString();
                element.Attributes.Append(att);
                parentNode.AppendChild(element);
                parentNode = element;

                //保存各边信息
                for (int i = 0; i < graph.Connections.Count; ++i)
                {
                    element = xmlDoc.CreateElement("Edge");

                    // A connector is resolved to its shape by comparing hash codes with each shape
                    // in turn. For example, if the From connector belongs to the third shape, the
                    // loop stops at j = 2 and Source is written as "2".
                    int num = graph.Connections[i].From.BelongsTo.GetHashCode();
                    int j;
                    for (j = 0; j < graph.Shapes.Count; ++j)
                    {
                        if (num == graph.Shapes[j].GetHashCode())
                        {
                            break;
                        }
                    }
                    // If no shape matched, the loop ran to the end and left j equal to
                    // Shapes.Count, so this check is what detects an endpoint whose shape is not
                    // in the graph.
                    if (j >= graph.Shapes.Count)
                    {
                        throw new Exception("模型保存失败 - 未知XMLDOM模式");
                    }

                    att = xmlDoc.CreateAttribute("Source");  //源节点
                    att.Value = j.ToString();
                    element.Attributes.Append(att);

                    att = xmlDoc.CreateAttribute("SourceConnector");
                    // The connector name is stored beside the shape index so a reader can tell
                    // which connector on that shape the edge is attached to.
                    att.Value = graph.Connections[i].From.Name;
                    element.Attributes.Append(att);

                    // The target end is resolved the same way as the source, by the index of the
                    // first shape whose hash code matches.
                    num = graph.Connections[i].To.BelongsTo.GetHashCode();
                    for (j = 0; j < graph.Shapes.Count; ++j)
                    {
                        if (num == graph.Shapes[j].GetHashCode())
                        {
                            break;
                        }
                    }
                    if (j >= graph.Shapes.Count)
                    {
                        throw new Exception("模型保存失败 - 未知XMLDOM模式");
                    }

                    att = xmlDoc.CreateAttribute("Target");  //目标节点
                    att.Value = j.ToString();
                    element.Attributes.Append(att);

                    att = xmlDoc.CreateAttribute("TargetConnector");
                    att.Value = graph.Connections[i].To.Name;
                    element.Attributes.Append(att);

                    parentNode.AppendChild(element);
                }

                parentNode = xmlDoc.SelectSingleNode(SaveFileXmlRelate.root);
                element = xmlDoc.CreateElement("AhpInfo");
                // bool.ToString gives "True", so this element always holds that text.
                element.InnerText = true.ToString();
                parentNode.AppendChild(element);

                if (isSaveModelImg)
                {
                    //保存图片信息
                    parentNode = xmlDoc.CreateElement("images");
                    xmlDoc.SelectSingleNode(SaveFileXmlRelate.root).AppendChild(parentNode);
                    element = xmlDoc.CreateElement("size");
                    parentNode.AppendChild(element);
                    element = xmlDoc.CreateElement("image");
                    parentNode.AppendChild(element);

                    long size = 0;
                    // ModelPicToBase64 returns the Base64 text and reports a size through its out
                    // parameter, which is stored next to the image text.
                    string modelImg = ModelPicToBase64(out size, graph);
                    xmlDoc.SelectSingleNode(SaveFileXmlRelate.root).SelectSingleNode("images").SelectSingleNode("size").InnerText = size.ToString();
                    xmlDoc.SelectSingleNode(SaveFileXmlRelate.root).SelectSingleNode("images").SelectSingleNode("image").InnerText = modelImg;
                }

                StringBuilder sb = new StringBuilder();
                TextWriter tw = new StringWriter(sb);
                // If the template has an XML declaration, saving through a StringWriter writes its
                // encoding as utf-16, because that is the writer's encoding.
                xmlDoc.Save(tw);
                return sb.ToString();
            }
            catch(Exception e)
            {
                // Only the message is passed on, with a fixed marker string appended; the original
                // exception type and inner exception are not kept.
                throw new Exception(e.Message+ "XXTOP-11AE94FE");
            }
        }


    }
}

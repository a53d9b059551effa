/*
 * Holds the Doc settings, small shape helpers and the XML writer for the model. SaveFileXml builds
 * one XmlDocument in a fixed order: the root settings, one graphobject per shape, one connection
 * per link (each end named by its shape's position in the shape list), an optional base64 model
 * picture, and then either the experts or the single judgement matrix. A shape's kind travels in
 * its Tag as an entry of Kinds and is written as the XmlTypes entry at the same index. DrawGraphs
 * builds a result copy whose shapes take over the source shapes' ids by position.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Xml;
using Netron.GraphLib;
using Netron.GraphLib.UI;
using FormulationAndSchemeCtrl;
using OlVyAav8UAXyst5u8Z;

namespace AhpCtrl.Document
{
    public partial class Doc
    {
        /// <summary>
        /// The result copy of the model: source's shapes and links drawn on target, each copy keeping
        /// its shape's id, also as its Tag, for the results to be written on it.
        /// </summary>
        public void DrawGraphs(GraphControl source, GraphControl target)
        {
            CopyGraphicShapesAndConns(source, target);
            // Shapes are paired by position, so the i-th copied shape takes the i-th source
            // shape's id; the loop is bounded by the target count, so a target with more shapes
            // than the source would index past the source list.
            for (int i = 0; i < target.Shapes.Count; i++)
            {
                target.Shapes[i].ShapeID = source.Shapes[i].ShapeID;
                // Here the Tag holds the id as a boxed long, not a kind string as SetShapeKey and
                // SetShapeType put there.
                target.Shapes[i].Tag = source.Shapes[i].ShapeID;
            }
        }

        // Document settings read and written with the model (LoadPath, Open, SaveFileV2, SaveFileXml).
        private bool m_ContainChildDocument;             // ContainChildDocument
        private string m_TemplatePath = "";              // TemplatePath
        private bool m_ContainTemplateDocument;          // ContainTemplateDocument
        private bool m_CreateDecisionScheme;             // CreateDecisionScheme
        private string m_TemplateFullPath = "";          // TemplateFullpath
        private string m_OriginalDocumentFullPath = "";  // originaldocumentfullPath
        private string m_TemplateDocumentFullPath = "";  // templatedocumentfullpath
        private int m_SaveFormat;                        // format of the last save: 2 binary, 3 XML

        // The shape kinds a shape's Tag holds and the type names LoadPath reads for them, in the same order.
        private static readonly string[] Kinds = { TSSchemeFrom.TopText, TSSchemeFrom.MiddleText, TSSchemeFrom.BottomText, TSSchemeFrom.LabelText };
        /// <summary>
        /// Paired with Kinds by index: a shape tagged TSSchemeFrom.MiddleText is written as
        /// "hexagon", and SetShapeType("hexagon") sets the Tag back to Kinds[1].
        /// </summary>
        private static readonly string[] XmlTypes = { "ellipse", "hexagon", "pentagon", "diamond" };

        // The number format of a weight drawn on a shape (FCEFactor), as ResultDetailCtrl draws them.
        public static string ShowPointNum2 = "F4";

        // The model's look and the head of a questionnaire (GetModelXml, SaveEMEModel).
        public System.Drawing.Color BackColor { get; set; } = Color.White;
        public System.Drawing.Color NodeColor { get; set; } = Color.White;
        public System.Drawing.Color LineColor { get; set; } = Color.Black;
        public string ModelName { get; set; } = "";
        public int ModelType { get; set; }
        /// <summary>
        /// SaveFileXml writes this value as the root's version element.
        /// </summary>
        public string Version { get; set; } = "10.0.0";
        public string Author { get; set; } = "";
        /// <summary>
        /// Taken when the Doc is constructed, not when it is saved.
        /// </summary>
        public DateTime EditDate { get; set; } = DateTime.Now;
        public string DocId { get; set; }
        public string FileName { get; set; }
        public int FileType { get; set; }

        // The initial labels of new shapes; the readers set the shape's text right after.
        private string DefaultEllipseShape() { return ItemsText.TopText; }
        private string DefaultHexagonShape() { return ItemsText.MiddleText; }
        private string DefaultPentagonShape() { return ItemsText.BottomText; }
        private string DefaultDiamondShape() { return ItemsText.LabelText; }
        private string getBlockRectangle() { return ItemsText.TopText; }
        private string getBlockRoundRect() { return ItemsText.MiddleText; }
        private string getBlockEllipse() { return ItemsText.BottomText; }
        private string getBlockText() { return ItemsText.LabelText; }

        /// <summary>
        /// Several helpers set the same property: back colour and shape colour both set ShapeColor,
        /// fore colour and text colour both set TextColor, name and text both set Text, tag and
        /// number both set ShapeID.
        /// </summary>
        private void SetShapeBackColor(Shape shape, Color color) { shape.ShapeColor = color; }
        private void SetShapeColor(Shape shape, Color color) { shape.ShapeColor = color; }
        private void SetShapeForeColor(Shape shape, Color color) { shape.TextColor = color; }
        private void SetTextColor(Shape shape, Color color) { shape.TextColor = color; }
        private void SetShapeFont(Shape shape, Font font) { shape.Font = font; }
        private void SetShapeName(Shape shape, string text) { shape.Text = text; }
        private void SetShapeText(Shape shape, string text) { shape.Text = text; }
        private void SetShapeTooltipText(Shape shape, string text) { shape.ShapeComment = text; }
        private void SetShapeWidth(Shape shape, float width) { shape.Width = width; }
        private void SetShapeHeight(Shape shape, float height) { shape.Height = height; }
        private void SetShapeTag(Shape shape, long id) { shape.ShapeID = id; }
        private void SetShapeNumber(Shape shape, long id) { shape.ShapeID = id; }
        private void SetShapeKey(Shape shape, string kind) { shape.Tag = kind; }
        /// <summary>
        /// A type not in XmlTypes gives index -1, and Kinds[-1] throws IndexOutOfRangeException.
        /// </summary>
        private void SetShapeType(Shape shape, string type) { shape.Tag = Kinds[Array.IndexOf(XmlTypes, type)]; }
        private void SetLineEnd(Connection line, ConnectionEnd end) { line.LineEnd = end; }
        /// <summary>
        /// A null Text or ShapeComment comes back as "", so callers can concatenate or compare the
        /// result without a null check.
        /// </summary>
        private string getTextSafety(Shape shape) { return shape.Text ?? ""; }
        private string getCommentSafety(Shape shape) { return shape.ShapeComment ?? ""; }

        // One colour component of the binary header, which Open does not use.
        private void SkipField(BinaryReader sr) { sr.ReadByte(); }

        private string PathAndCreateDir(string dir, string prefix, string name, string extension)
        {
            // CreateDirectory creates every missing parent and does nothing if the folder exists.
            // The file name is a plain concatenation, so the extension must carry its dot: ("out",
            // "a_", "model", ".xml") gives out plus a_model.xml.
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, prefix + name + extension);
        }

        /// <summary>
        /// Saves the model as XML, in the layout LoadPath reads, and makes the file the document's.
        /// </summary>
        /// <param name="isSaveModelImg">also store the model picture (GetModelPic reads it back)</param>
        public void SaveFileXml(string filepathname, GraphControl graph, string expertName = "", string sendToEmail = "", string bkgndTxt = "", bool isSaveModelImg = true)
        {
            if (filepathname == null)
                throw new Exception("文件路径不能为空");
            m_FilePathname = filepathname;
            m_SaveFormat = 3;
            XmlDocument xmldoc = new XmlDocument();
            // Passing the document itself as parent makes this the single document element; every
            // other element goes under it.
            XmlElement root = AddElement(xmldoc, xmldoc, "graph", null);
            try
            {
                AddElement(xmldoc, root, "version", Version);
                // The HashValue element is written only for an encrypted document.
                if (m_Encrypted)
                    AddElement(xmldoc, root, "HashValue", m_Pwd);
                AddElement(xmldoc, root, "ContainChildDocument", m_ContainChildDocument.ToString());
                AddElement(xmldoc, root, "TemplatePath", m_TemplatePath);
                AddElement(xmldoc, root, "ContainTemplateDocument", m_ContainTemplateDocument.ToString());
                AddElement(xmldoc, root, "CreateDecisionScheme", m_CreateDecisionScheme.ToString());
                AddElement(xmldoc, root, "TemplateFullpath", m_TemplateFullPath);
                AddElement(xmldoc, root, "originaldocumentfullPath", m_OriginalDocumentFullPath);
                AddElement(xmldoc, root, "templatedocumentfullpath", m_TemplateDocumentFullPath);

                XmlElement list = AddElement(xmldoc, root, "graphobjectlist", null);
                // The attribute carries the number of shapes written below it.
                list.SetAttribute("CurrentModelRule", graph.Shapes.Count.ToString());
                foreach (Shape shape in graph.Shapes)
                {
                    XmlElement node = AddElement(xmldoc, list, "graphobject", null);
                    node.SetAttribute(R6mBuvexa2I4lPHXtU.XHubtwtPYa(1210), shape.Location.X.ToString());
                    node.SetAttribute(R6mBuvexa2I4lPHXtU.XHubtwtPYa(1232), shape.Location.Y.ToString());
                    node.SetAttribute(R6mBuvexa2I4lPHXtU.XHubtwtPYa(1254), shape.Width.ToString());
                    node.SetAttribute(R6mBuvexa2I4lPHXtU.XHubtwtPYa(1268), shape.Height.ToString());
                    node.SetAttribute("text", shape.Text);
                    node.SetAttribute("additionaltitle", shape.ShapeComment ?? "");
                    // The cast needs a string Tag; a Tag that is not in Kinds gives index -1 and
                    // throws, and the catch below turns that into the save error.
                    node.SetAttribute("type", XmlTypes[Array.IndexOf(Kinds, (string)shape.Tag)]);
                    // The attribute named fontbold stores the shape's id.
                    node.SetAttribute("fontbold", shape.ShapeID.ToString());
                }

                list = AddElement(xmldoc, root, R6mBuvexa2I4lPHXtU.XHubtwtPYa(1382), null);
                list.SetAttribute(R6mBuvexa2I4lPHXtU.XHubtwtPYa(1408), graph.Connections.Count.ToString());
                foreach (Connection con in graph.Connections)
                {
                    XmlElement link = AddElement(xmldoc, list, "connection", null);
                    // Link ends are stored as indexes into graph.Shapes, matching the order of the
                    // graphobject elements above. For example, a link from the third shape to the
                    // first writes 2 and 0. A shape missing from the list gives -1.
                    link.SetAttribute(R6mBuvexa2I4lPHXtU.XHubtwtPYa(1444), ((IList)graph.Shapes).IndexOf(con.From.BelongsTo).ToString());
                    link.SetAttribute(R6mBuvexa2I4lPHXtU.XHubtwtPYa(1494), con.From.Name);
                    link.SetAttribute(R6mBuvexa2I4lPHXtU.XHubtwtPYa(1514), ((IList)graph.Shapes).IndexOf(con.To.BelongsTo).ToString());
                    link.SetAttribute(R6mBuvexa2I4lPHXtU.XHubtwtPYa(1560), con.To.Name);
                }

                if (isSaveModelImg)
                {
                    long size;
                    // Nested as graphArea/graph0. The picture is base64 text, so it sits in the
                    // XML as an ordinary text node.
                    AddElement(xmldoc, AddElement(xmldoc, root, "graphArea", null), "graph0", ModelPicToBase64(out size, graph));
                }

                // bool.ToString writes "True" or "False". XML names are case-sensitive, so this
                // element and the JudgementMatrixs element below are two distinct elements.
                AddElement(xmldoc, root, "judgementmatrixs", m_IsGroupDecision.ToString());
                if (m_IsGroupDecision)
                {
                    list = AddElement(xmldoc, root, Names.Expert.EXPERTS, null);
                    // Each expert writes its own XML through the shared document.
                    list.SetAttribute(R6mBuvexa2I4lPHXtU.XHubtwtPYa(60526), m_Experts.Count.ToString());
                    foreach (Expert expert in m_Experts)
                        expert.WriteXml(xmldoc);
                }
                else
                {
                    // Written even when there is no matrix, so the file records whether one
                    // follows.
                    AddElement(xmldoc, root, "judgementmatrixenabled", (m_matrixs != null).ToString());
                    // AddElement with null text makes an empty element.
                    AddElement(xmldoc, root, "JudgementMatrixs", null);
                    if (m_matrixs != null)
                        m_matrixs.WriteXml(xmldoc);
                }
            }
            catch (Exception e)
            {
                // Only the inner message is carried over, with the save-error text appended.
                throw new Exception(e.Message + "数据保存出错");
            }
            // Reached only if the whole tree was built, so a failure above leaves no file written
            // by this call. Errors raised while writing the file are not wrapped.
            SaveFileXmlRelate.SaveXmlDocumentToFile(xmldoc, filepathname);
        }

        /// <summary>
        /// Creates the element, adds text only when it is non-empty, appends it as the parent's
        /// last child and returns it for nesting. For example, AddElement(doc, root, "version",
        /// "10.0.0") gives &lt;version&gt;10.0.0&lt;/version&gt;, and null text gives &lt;version
        /// /&gt;.
        /// </summary>
        private static XmlElement AddElement(XmlDocument xmldoc, XmlNode parent, string name, string text)
        {
            XmlElement element = xmldoc.CreateElement(name);
            if (!string.IsNullOrEmpty(text))
                element.InnerText = text;
            parent.AppendChild(element);
            return element;
        }
    }
}

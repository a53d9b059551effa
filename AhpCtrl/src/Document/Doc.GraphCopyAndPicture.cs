/*
 * Copies the shapes and arrow links of one graph control into another. It also turns a graph into
 * picture bytes or Base64 text by way of a temporary file, and writes a picture stored as Base64
 * in a saved XML file out to a new file. The copy runs in two passes: shapes first, recorded by
 * their source index, then links, whose ends are found by that index. The picture methods share
 * SaveModelPic, which renders the graph to a file, and CheckClearTempPic, which deletes that file
 * after the bytes are read, also on a read failure.
 */
using MatrixInputCtrls;
using Netron.GraphLib;
using Netron.GraphLib.UI;
using Netron.GraphLib.Interfaces;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using AssistantCtrl;
using AhpCtrl.Document;
using Common;
using System.Xml.Serialization;

namespace AhpCtrl.Document
{
    public partial class Doc
    {
        /// <summary>
        /// Rebuilds each source node of a known kind in target, with this document's fixed colours
        /// and font, keeping its position, width, height, size and caption. It then links the
        /// copies as the source nodes are linked. Target is not cleared first, so shapes already in
        /// it stay.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CopyGraphicShapesAndConns(Netron.GraphLib.UI.GraphControl source, Netron.GraphLib.UI.GraphControl target)
        {
            target.EnableLayout = false;
            target.Zoom = source.Zoom;
            PointF position = new PointF(0, 0);
            float x = 0, y = 0;
            string shapeTypeName = "";
            string shapeCaption = "";
            long _shapeSize = -1;
            Netron.GraphLib.Shape newShape;
            // Indexed like source.Nodes: copies[k] holds the copy of node k, or null when its kind
            // matched no case. The link pass relies on this one-to-one indexing.
            Netron.GraphLib.Shape[] copies = new Netron.GraphLib.Shape[source.Nodes.Count];
            int i, j;
            int id;
            int id1, id2;
            string fromName = "", toName = "";

            for (int k = 0; k < source.Nodes.Count; k++)
            {
                position.X = source.Nodes[k].Position.X;
                position.Y = source.Nodes[k].Position.Y;
                x = source.Nodes[k].Width;
                y = source.Nodes[k].Height;
                shapeCaption = source.Nodes[k].Text;
                // The shape's kind in its Tag (for the layers' shapes the same as their full type
                // name), else its full type name, selects the case. A node of any other kind gets
                // no copy.
                shapeTypeName = source.Nodes[k].Tag as string ?? source.Nodes[k].GetType().ToString();
                _shapeSize = source.Nodes[k].Size;
                newShape = null;
                switch (shapeTypeName)
                {
                    case "FuzzyComprehensiveEvaluation.Ellipse":
                        // Ellipses get fill color0 and border color3. The other cases pair color1
                        // with color4 and color2 with color5, while the union case sets only fill
                        // color6 and no border colour.
                        newShape = (Netron.GraphLib.Shape)target.AddNewShape(BasicShapeType.Ellipse, new ShapeTemplate(), position);
                        newShape.FillColor = color0;
                        newShape.BorderColor = color3;
                        newShape.Font = m_FontText;
                        newShape.Text = shapeCaption;
                        newShape.Width = x;
                        newShape.Height = y;
                        newShape.Size = _shapeSize;
                        // The Tag is written so that copying this copy again reads the same kind
                        // from the Tag and falls into the same case.
                        newShape.Tag = "FuzzyComprehensiveEvaluation.Ellipse";
                        break;
                    case "FuzzyComprehensiveEvaluation.Rectangle":
                        newShape = (Netron.GraphLib.Shape)target.AddNewShape(BasicShapeType.Rectangle, new ShapeTemplate(), position);
                        newShape.FillColor = color1;
                        newShape.BorderColor = color4;
                        newShape.Font = m_FontText;
                        newShape.Text = shapeCaption;
                        newShape.Width = x;
                        newShape.Height = y;
                        newShape.Size = _shapeSize;
                        // Rectangles and diamonds turn ShowLabel on; ellipses and the union leave
                        // it as created.
                        newShape.ShowLabel = true;
                        newShape.Tag = "FuzzyComprehensiveEvaluation.Rectangle";
                        break;
                    case "FuzzyComprehensiveEvaluation.Diamond":
                        newShape = (Netron.GraphLib.Shape)target.AddNewShape(BasicShapeType.Diamond, new ShapeTemplate(), position);
                        newShape.FillColor = color2;
                        newShape.BorderColor = color5;
                        newShape.Font = m_FontText;
                        newShape.Text = shapeCaption;
                        newShape.Width = x;
                        newShape.Height = y;
                        newShape.Size = _shapeSize;
                        newShape.ShowLabel = true;
                        newShape.Tag = "FuzzyComprehensiveEvaluation.Diamond";
                        break;
                    case "FuzzyComprehensiveEvaluation.Rectangle-Ellipse Union":
                        newShape = (Netron.GraphLib.Shape)target.AddNewShape(BasicShapeType.UnionOfEllipseAndRectangle, new ShapeTemplate(), position);
                        newShape.FillColor = color6;
                        newShape.Font = m_FontText;
                        newShape.Text = shapeCaption;
                        newShape.Width = x;
                        newShape.Height = y;
                        newShape.Size = _shapeSize;
                        newShape.Tag = "FuzzyComprehensiveEvaluation.Rectangle-Ellipse Union";
                        break;
                    default:
                        break;
                }
                copies[k] = newShape;
            }
            int count = source.Connections.Count;
            for (int n = 0; n < count; n++)
            {
                // The from end's owning shape is found by a linear search of source.Nodes for the
                // first node with an equal GetHashCode. The cost is nodes times links, and if two
                // nodes share a hash code, the first one is taken.
                id = source.Connections[n].From.BelongsTo.GetHashCode();
                for (i = 0; i < source.Nodes.Count; i++)
                {
                    if (id == source.Nodes[i].GetHashCode())
                    {
                        break;
                    }
                }
                // The loop ran off the end without a match, so the link's shape is not among
                // source.Nodes. The whole copy stops with an exception, and the shapes and links
                // already added to target stay there.
                if (i >= source.Nodes.Count)
                {
                    throw new Exception("出现未知节点类型");
                }
                id1 = i;
                // Connector names are kept so that the link joins same-named connectors on the
                // copies. For example, a link from connector a of node 0 to connector b of node 2
                // becomes one from copies[0].Connectors["a"] to copies[2].Connectors["b"].
                fromName = source.Connections[n].From.Name;

                id = source.Connections[n].To.BelongsTo.GetHashCode();
                for (j = 0; j < source.Nodes.Count; j++)
                {
                    if (id == source.Nodes[j].GetHashCode())
                    {
                        break;
                    }
                }
                if (j >= source.Nodes.Count)
                {
                    throw new Exception("出现未知节点类型");
                }
                id2 = j;
                toName = source.Connections[n].To.Name;

                // Endpoints are found by their index in source.Nodes and then mapped to the copy
                // made for that node. A link to a node that got no copy is not added.
                if (copies[id1] == null || copies[id2] == null)
                {
                    continue;
                }
                Connection newConn = (Netron.GraphLib.Connection)target.AddNewConnection(copies[id1].Connectors[fromName],
                    copies[id2].Connectors[toName],
                    false);

                // Every copied link ends in an arrow, whatever end cap the source link had.
                newConn.EndCap = ConnectionEnd.Arrow;
            }
            // Invalidate marks target for repainting, and Refresh paints it at once, so the copy
            // shows right away.
            target.Invalidate();
            target.Refresh();
        }

        /// <summary>
        /// Returns the graph's picture as file bytes, with their count in size. The picture goes
        /// through a temporary .png-named file in the system temp path, named with the current tick
        /// count; the file is read whole and deleted before returning.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public byte[] ModelPic(out long size, Netron.GraphLib.UI.GraphControl graph)
        {
            long shapeSize = 0;
            byte[] modelPic = null;
            string myPath = PathAndCreateDir(WinSysInfo.TempPath, "ahpmodel_", DateTime.Now.Ticks.ToString(), ".png");
            if (!SaveModelPic(myPath, graph))
            {
                // A failed save sets the path to null. The FileStream below then throws
                // ArgumentNullException, the catch finds nothing to delete, and the caller gets
                // the generic exception.
                myPath = null;
            }
            //创建文件流对象
            FileStream s;
            BinaryReader br;
            try
            {
                s = new FileStream(myPath, FileMode.Open, FileAccess.Read);
                br = new BinaryReader(s);
                shapeSize = s.Length;
                modelPic = new byte[shapeSize];
                // The length is cast to int for ReadBytes, so the file is read whole only while
                // its length fits in an int.
                modelPic = br.ReadBytes((int)shapeSize);
                br.Close();
                s.Close();
            }
            catch
            {
                // Any failure here, from a null path to a read error, is reported as one exception
                // with a fixed message, and the original exception is not passed on.
                CheckClearTempPic(myPath);
                size = -1;
                throw new Exception("文件打开失败");

            }
            // Deleting the temporary file can itself throw, in which case the bytes already read
            // are not returned.
            CheckClearTempPic(myPath);
            size = shapeSize;
            return (modelPic);
        }

        /// <summary>
        /// Takes the same steps as ModelPic but returns the file bytes as Base64 text. size still
        /// holds the byte count, not the text length: 300 bytes give size 300 and a 400-character
        /// string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string ModelPicToBase64(out long size, Netron.GraphLib.UI.GraphControl graph)
        {
            string modelPic = "";
            long shapeSize = 0;
            string myPath = PathAndCreateDir(WinSysInfo.TempPath, "ahpmodel_", DateTime.Now.Ticks.ToString(), ".png");
            if (!SaveModelPic(myPath, graph))
            {
                myPath = null;
            }
            //创建文件流对象
            FileStream s;
            BinaryReader br;
            byte[] m_modelPic;
            try
            {
                s = new FileStream(myPath, FileMode.Open, FileAccess.Read);
                br = new BinaryReader(s);
                shapeSize = s.Length;
                m_modelPic = new byte[shapeSize];
                m_modelPic = br.ReadBytes((int)shapeSize);
                modelPic = Convert.ToBase64String(m_modelPic);
                br.Close();
                s.Close();
            }
            catch
            {
                CheckClearTempPic(myPath);
                size = -1;
                throw new Exception("文件打开失败");

            }
            CheckClearTempPic(myPath);
            size = shapeSize;
            return (modelPic);
        }

        /// <summary>
        /// Renders the whole graph to the given file. Returns false for a null graph or when
        /// anything in the save throws, and true otherwise. SelectAll leaves every shape in graph
        /// selected afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool SaveModelPic(string filePathName, Netron.GraphLib.UI.GraphControl graph)
        {
            if (graph != null)
            {
                try
                {
                    graph.SelectAll();
                    graph.SaveAsBitmap(filePathName, true);
                }
                catch
                {
                    return (false);
                }
                return (true);
            }
            return (false);
        }

        /// <summary>
        /// Deletes a temporary picture, and skips a null path such as the one set after a failed
        /// save. File.Delete does not throw for a missing file, so only other delete errors, such
        /// as denied access, become the generic exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CheckClearTempPic(string filePathName)
        {
            if (filePathName != null)
            {
                try
                {
                    System.IO.File.Delete(filePathName);
                }
                catch
                {
                    throw new Exception("临时文件失败"); ;
                }
            }
        }

        /// <summary>
        /// Reads the picture stored as Base64 text in the graph0 element of the XML file at
        /// ahpFilePathName. It writes the decoded bytes to a new file under savePath and returns
        /// that file's path.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetModelPic(string ahpFilePathName, string savePath)
        {
            string bitmapAddr, graphData;
            XmlDocument myDocument = new XmlDocument();
            graphData = "";
            bitmapAddr = "";
            FileStream fs;
            BinaryWriter bw;
            try
            {
                myDocument.Load(ahpFilePathName);

                // A file without the graph/graphArea/graph0 path (SaveFileXml writes it) gives a null node here, and
                // the next SelectSingleNode throws.
                XmlNode node0 = myDocument.SelectSingleNode("graph");
                XmlNode node1 = node0.SelectSingleNode("graphArea");
                XmlNode node2 = node1.SelectSingleNode("graph0");
                // The text is trimmed before decoding. Text that is not valid Base64 makes
                // FromBase64String throw FormatException.
                graphData = node2.InnerText.Trim();

                bitmapAddr = PathAndCreateDir(savePath, "image_", DateTime.Now.Ticks.ToString(), ".png");
                // CreateNew throws IOException if a file of that name already exists, so an
                // existing file is never overwritten.
                fs = new FileStream(bitmapAddr, FileMode.CreateNew);
                bw = new BinaryWriter(fs);
                bw.Write(Convert.FromBase64String(graphData));
                bw.Close();
                fs.Close();
            }
            catch (Exception e)
            {
                // Every failure, from loading the XML to writing the file, reaches the caller as
                // the original exception object.
                throw e;
            }
            return (bitmapAddr);
        }
    }
}

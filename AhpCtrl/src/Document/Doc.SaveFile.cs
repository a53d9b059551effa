/*
 * Saves the document to the path held in m_FilePathname. SaveFile picks the format from the file
 * extension and passes the work to SaveFileV2 (binary) or SaveFileXml. SaveFileV2 writes one
 * binary stream in a fixed order: a version string, the document settings, the colours and font,
 * the shapes, the connections, and then either expert data or the judgement matrix. Because the
 * layout depends only on this write order, reordering any Write call changes the file format.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Netron.GraphLib;
using Netron.GraphLib.UI;
using DevComponents.DotNetBar;
using Netron.GraphLib.Visuals.Design;
using Netron.GraphLib.Visuals;
using System.Xml.Serialization;
using Common;
using DevComponents.AdvTree;

namespace AhpCtrl.Document
{
    /// <summary>
    /// 文档中心
    /// </summary>
    public partial class Doc
    {
        #region Public Method

        /// <summary>
        /// 保存文件的设置
        /// </summary>
        /// <param name="graph">所需要保存的图像</param>
        /// <param name="expertName">专家列表中专家的名称</param>
        /// <param name="sendToEmail">提供邮件发送</param>
        /// <param name="bkgndTxt">层次结构的模型划分中型信息</param>
        /// <param name="isSaveModelImg">是否保存模型图片</param>
        public void SaveFile(GraphControl graph, string expertName = "", string sendToEmail = "", string bkgndTxt = "", bool isSaveModelImg = true)
        {
            //1.检查文件的存放地址
            if (m_FilePathname == null)
                throw new Exception("文件路径不能为空");
            //2.根据扩展名确定保存的格式
            string strExt = m_FilePathname.Substring(m_FilePathname.LastIndexOf(".")).ToLower();
            // The extension is lower-cased first, so "Model.AHP" gives ".ahp". A path with no dot
            // makes LastIndexOf return -1, and Substring then throws before this check is reached.
            if (strExt == ".ahp")
            {
                // Format 2 selects the binary writer below, and format 3 selects the XML writer.
                m_SaveFormat = 2;
            }
            else if (strExt == ".ahpx" || strExt == ".xml")
            {
                m_SaveFormat = 3;
            }
            else
            {
                throw new Exception("不支持的文件格式");
            }
            //3.保存数据
            if (m_SaveFormat == 2)
            {
                // SaveFileV2 sets m_FilePathname and m_SaveFormat again to the same values.
                SaveFileV2(m_FilePathname, graph);
            }
            else
            {
                // Only the XML path uses the expert name, email, background text and image flag.
                SaveFileXml(m_FilePathname, graph, expertName, sendToEmail, bkgndTxt, isSaveModelImg);
            }
        }

        /// <summary>
        /// 保存内容
        /// </summary>
        /// <param name="filepathname">文件的存放位置</param>
        /// <param name="graph">所需要保存的图像</param>
        public void SaveFileV2(string filepathname, GraphControl graph)
        {
            int i;
            // j is declared outside the loops because its value after a search loop shows whether
            // a matching shape was found.
            int j;
            int hash;
            if (filepathname == null)
                throw new Exception("文件路径不能为空");
            // A direct call to SaveFileV2 also records the path and the binary format on the
            // document.
            m_FilePathname = filepathname;
            m_SaveFormat = 2;
            FileStream fs = null;
            BinaryWriter w = null;
            try
            {
                // FileMode.Create truncates any existing file at this point, so a later failure
                // leaves a partial file.
                fs = new FileStream(filepathname, FileMode.Create, FileAccess.Write);
                w = new BinaryWriter(fs);
            }
            catch (Exception se)
            {
                // An open failure is rethrown with a hint that the file may still be open
                // elsewhere.
                throw new Exception((se.Message + "无法保存文件，请检查是否关闭了该文件"));
            }
            try
            {
                //3.保存数据
                //3.1 保存软件保存时的版本
                String strVersion = "V10.0.0.0";
                // BinaryWriter writes strings with a length prefix, so a reader can take them back
                // without delimiters.
                w.Write(strVersion);                                        // 版本号

                //3.2 保存文档的设置
                w.Write(m_ContainChildDocument);
                w.Write(m_TemplatePath);
                w.Write(m_ContainTemplateDocument);

                //保存图形的三色信息
                w.Write(color0.R);
                w.Write(color0.G);
                w.Write(color0.B);
                w.Write(color1.R);
                w.Write(color1.G);
                w.Write(color1.B);
                w.Write(color2.R);
                w.Write(color2.G);
                w.Write(color2.B);
                w.Write(color6.R);
                w.Write(color6.G);
                w.Write(color6.B);
                //保存图形的文本字体
                w.Write(m_FontText.Name);                                   // 字体名称
                // Font size is a float and is written as 4 bytes.
                w.Write(m_FontText.Size);                                   // 字体大小
                w.Write(m_CreateDecisionScheme);

                //3.3 保存层次结构图的图形
                w.Write(graph.Shapes.Count);
                // Each shape record holds X, Y, width, height, text, the type's full name and
                // ShapeID, in that order.
                for (i = 0; i < graph.Shapes.Count; i++)
                {
                    Shape shape = graph.Shapes[i];
                    w.Write(shape.Location.X);                              // 图形的X轴坐标
                    w.Write(shape.Location.Y);                              // 图形的Y轴坐标
                    w.Write(shape.Width);                                   // 图形的宽度
                    w.Write(shape.Height);                                  // 图形的高度
                    w.Write(shape.Text);                                    // 图形的标题内容
                    w.Write(shape.GetType().FullName);                      // 图形的类型
                    w.Write(shape.ShapeID);
                }

                //3.4 保存连接线
                w.Write(graph.Connections.Count);
                for (i = 0; i < graph.Connections.Count; i++)
                {
                    Connection con = graph.Connections[i];

                    //起点所在图形的编号
                    hash = con.From.BelongsTo.GetHashCode();
                    // The owning shape is found by matching hash codes, and its position in Shapes
                    // is stored. For example, an endpoint on the third shape is written as index
                    // 2.
                    for (j = 0; j < graph.Shapes.Count; j++)
                    {
                        if (hash == graph.Shapes[j].GetHashCode())
                            break;
                    }
                    // If the loop ends without a match, no listed shape owns the endpoint. The
                    // exception thrown here is caught by the outer handler, which appends its own
                    // message.
                    if (j >= graph.Shapes.Count)
                    {
                        w.Close();
                        fs.Close();
                        throw new Exception("连接线所连接的图形不存在");
                    }
                    // A connection is stored as a shape index plus a connector name, not as an
                    // object reference.
                    w.Write(j);
                    w.Write(con.From.Name);

                    //终点所在图形的编号
                    hash = con.To.BelongsTo.GetHashCode();
                    for (j = 0; j < graph.Shapes.Count; j++)
                    {
                        if (hash == graph.Shapes[j].GetHashCode())
                            break;
                    }
                    if (j >= graph.Shapes.Count)
                    {
                        w.Close();
                        fs.Close();
                        throw new Exception("连接线所连接的图形不存在");
                    }
                    w.Write(j);
                    w.Write(con.To.Name);
                }

                //3.5 关于专家的信息
                w.Write(m_IsGroupDecision);
                // The group-decision flag written just above decides which block follows it in the
                // stream.
                if (m_IsGroupDecision)
                {
                    //保存专家个数
                    w.Write(ExpertNumber);
                    //保存专家矩阵
                    for (i = 0; i < m_Experts.Count; i++)
                    {
                        // A null expert aborts the save through the outer handler.
                        if (m_Experts[i] == null)
                            throw new Exception("数据保存出问题");
                        ((Expert)m_Experts[i]).WriteV2(w);
                    }
                }
                else
                {
                    //保存判断矩阵值
                    if (m_matrixs != null)
                    {
                        // A presence flag comes before the matrix data, so a missing matrix is
                        // written as a single false.
                        w.Write(true);
                        m_matrixs.WriteV2(w);
                    }
                    else
                    {
                        w.Write(false);
                    }
                }
            }
            catch (Exception e)
            {
                // Any write failure closes the writer and stream, then rethrows with a save-error
                // suffix.
                w.Close();
                fs.Close();
                throw new Exception((e.Message + "数据保存出错"));
            }
            try
            {
                // Closing the writer flushes any buffered data, so a failure at this step is
                // reported on its own.
                w.Close();
                fs.Close();
            }
            catch (Exception e)
            {
                throw new Exception((e.Message + "请检查文件是否被其他软件打开"));
            }
        }

        #endregion
    }
}

/*
 * Exports the result detail as HTML, RTF or PDF through iTextSharp. Each save method builds a
 * timestamped .htm path from DateTime.Now.Ticks and passes it to SaveGraphImage; if that returns
 * false the path becomes null. It then binds an iTextSharp Document to the writer for the chosen
 * format and calls ExportPdf with a format code: 2 for HTML, 1 for RTF, 0 for PDF. RTF and PDF put
 * that path in the temp folder and delete it afterwards. HTML puts it in a "_files" folder beside
 * the output, then reads the written page back and points its first src attribute at that folder.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;

namespace AhpCtrl
{
    /// <summary>
    /// 结果详情
    /// </summary>
    public partial class ResultDetailCtrl : SlidePanel
    {
        #region 如果是HTML格式
        /// <summary>
        /// 保存HTML文件，模拟Firefox的保存方式，将显示文件的目录也保存起来
        /// </summary>
        /// <param name="fileName"></param>
        void SaveHtml(string fileName)
        {
            // fileName must contain a dot, since the substring before the last one names the side
            // folder; for example, C:\out\r.html gives C:\out\r_files.
            int splitAt = fileName.LastIndexOf('.');
            // 保存显示文件的目录
            string filesDir = fileName.Substring(0, splitAt) + "_files";
            // 为文件名增加时间，以区分
            string tempName = "report" + DateTime.Now.Ticks.ToString() + ".htm";
            // 需要导出的文件名
            string htmlFilename = filesDir + "\\" + tempName;
            // Keeps only the folder's last segment, so the page refers to its side file
            // relatively, for example r_files\report638…htm.
            splitAt = filesDir.LastIndexOf('\\');
            // 相对路径
            string relativeName = filesDir.Substring(splitAt + 1) + "\\" + tempName;
            // The side folder is created only when chkModelPicture is checked.
            if (chkModelPicture.Checked)
                Directory.CreateDirectory(filesDir);
            // When SaveGraphImage returns false, no side file is used and the page is written without
            // the path rewrite below.
            if (!SaveGraphImage(htmlFilename))
                htmlFilename = null;
            // The HTML writer creates or overwrites fileName. ExportPdf fills the page, and the
            // page is read back below.
            iTextSharp.text.Document document = new iTextSharp.text.Document();
            iTextSharp.text.html.HtmlWriter.GetInstance(document, new FileStream(fileName, FileMode.Create));
            ExportPdf(document, htmlFilename, 2);
            if (htmlFilename == null)
                return;
            // Only reached when a side file was saved. The page is rewritten in place so it links
            // to that file.
            string html;
            try
            {
                StreamReader streamReader = new StreamReader(fileName);
                html = streamReader.ReadToEnd();
                streamReader.Close();
            }
            catch (Exception ex)
            {
                // Any read error is rethrown as a plain Exception that carries only the original
                // message.
                throw new Exception("HTML文件读取失败！原因：" + ex.Message);
            }
            // 统一用/
            relativeName = relativeName.Replace('\\', '/');
            html = txtFileBasePath(html, relativeName);
            try
            {
                StreamWriter streamWriter = new StreamWriter(fileName, false);
                streamWriter.Write(html);
                streamWriter.Close();
            }
            catch (Exception ex)
            {
                throw new Exception("HTML文件生成失败！原因：" + ex.Message);
            }
        }
        #endregion
        #region 替换路径，模拟Firefox的保存方式，将显示文件的目录也保存起来
        /// <summary>
        /// 替换路径
        /// </summary>
        /// <param name="basefileName"></param>
        /// <param name="relativeName"></param>
        /// <returns></returns>
        string txtFileBasePath(string basefileName, string relativeName)
        {
            StringBuilder sb = new StringBuilder();
            string headTag = "<head>";
            // Expects a lowercase "<head>" in the page. If it is absent, IndexOf returns −1 and
            // pos becomes 5, so the meta tag lands after the fifth character.
            int pos = basefileName.IndexOf(headTag) + headTag.Length;
            sb.Append(basefileName.Substring(0, pos));
            sb.Append("<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />");
            sb.Append(basefileName.Substring(pos));
            basefileName = sb.ToString();
            // Clears the builder so it can be reused for the second rewrite, which works on the
            // page with the meta tag already added.
            sb.Remove(0, sb.Length);
            string tagName = "src=\"";
            // Only the first src=" in the page is rewritten. Any later src attributes keep their
            // original values.
            pos = basefileName.IndexOf(tagName) + tagName.Length;
            sb.Append(basefileName.Substring(0, pos));
            sb.Append(relativeName);
            // 找下一个相等的值
            int next = basefileName.Substring(pos).IndexOf("\"");
            // Substring(next) starts at the closing quote. For example, src="C:/x/a.png" becomes
            // src="r_files/report…htm".
            sb.Append(basefileName.Substring(pos).Substring(next));
            return sb.ToString();
        }
        #endregion
        #region 如果是RTF格式
        /// <summary>
        /// 保存RTF文件
        /// </summary>
        /// <param name="fileName"></param>
        void SaveRtf(string fileName)
        {
            // 需要导出的临时文件名
            string htmlFilename = Path.GetTempPath() + "report" + DateTime.Now.Ticks.ToString() + ".htm";
            // In the temp folder, the path returned by SaveGraphImage exists only for the export
            // and is removed once ExportPdf finishes.
            if (!SaveGraphImage(htmlFilename))
                htmlFilename = null;
            iTextSharp.text.Document document = new iTextSharp.text.Document();
            iTextSharp.text.rtf.RtfWriter2.GetInstance(document, new FileStream(fileName, FileMode.Create));
            // Format code 1 selects RTF output in ExportPdf. The Document uses its default page
            // size.
            ExportPdf(document, htmlFilename, 1);
            if (htmlFilename == null)
                return;
            try
            {
                // A failed delete shows a message box instead of throwing, so the RTF or PDF
                // already written is kept.
                File.Delete(htmlFilename);
            }
            catch
            {
                MessageBox.Show(this, "临时文件删除失败！", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        #endregion
        #region 如果是PDF
        // 保存PDF
        void SavePDF(string fileName)
        {
            // 需要导出的临时文件名
            string htmlFilename = Path.GetTempPath() + "report" + DateTime.Now.Ticks.ToString() + ".htm";
            if (!SaveGraphImage(htmlFilename))
                htmlFilename = null;
            // PDF is the only format that applies the configured page size and the four margin
            // fields.
            iTextSharp.text.Rectangle rect = GetPageRectangle();
            iTextSharp.text.Document document = new iTextSharp.text.Document(rect, m_marginLeft, m_marginRight, m_marginTop, m_marginBottom);
            iTextSharp.text.pdf.PdfWriter.GetInstance(document, new FileStream(fileName, FileMode.Create));
            ExportPdf(document, htmlFilename, 0);
            if (htmlFilename == null)
                return;
            try
            {
                File.Delete(htmlFilename);
            }
            catch
            {
                MessageBox.Show(this, "临时文件删除失败！", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// 当前打印纸张的大小及方向
        /// </summary>
        /// <returns></returns>
        iTextSharp.text.Rectangle GetPageRectangle()
        {
            // Landscape takes the portrait size and applies Rotate(). Any unrecognised m_pageSize
            // falls back to A4 in both orientations.
            if (m_landscape)
            {
                // 横打
                switch (m_pageSize)
                {
                    case "A3":
                        return iTextSharp.text.PageSize.A3.Rotate();
                    case "A4":
                        return iTextSharp.text.PageSize.A4.Rotate();
                    case "A5":
                        return iTextSharp.text.PageSize.A5.Rotate();
                    case "B4":
                        return iTextSharp.text.PageSize.B4.Rotate();
                    case "B5":
                        return iTextSharp.text.PageSize.B5.Rotate();
                    default:
                        return iTextSharp.text.PageSize.A4.Rotate();
                }
            }
            // 缺省竖打
            switch (m_pageSize)
            {
                // Size names are matched exactly and case-sensitively, so "a4" falls through to
                // the default.
                case "A3":
                    return iTextSharp.text.PageSize.A3;
                case "A4":
                    return iTextSharp.text.PageSize.A4;
                case "A5":
                    return iTextSharp.text.PageSize.A5;
                case "B4":
                    return iTextSharp.text.PageSize.B4;
                case "B5":
                    return iTextSharp.text.PageSize.B5;
                default:
                    return iTextSharp.text.PageSize.A4;
            }
        }
        #endregion
    }
}

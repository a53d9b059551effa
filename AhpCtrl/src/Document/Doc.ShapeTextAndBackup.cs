/*
 * Keeps the AHP model's stored picture, shape text lookups and an undo backup of judgement
 * matrices and experts. GetModelPic reads the picture as base64 text from an XML file and decodes
 * it into a stream. The two lookups search the top layer, then the bottom layer, then each group
 * in the middle layer, and return the first shape whose ID matches. SaveMatrixAndExperts fills the
 * backup fields m_elasticMatrixs and m_OpinionsList. RestoreMatrixAndExperts_old copies values
 * from those backups into the live objects and then clears both fields, so each restore needs a
 * save before it.
 */
using System;
using System.Collections;
using Netron.GraphLib;
using System.Xml;
using System.IO;

namespace AhpCtrl.Document
{
    /// <summary>
    /// 整个系统的数据文档类
    /// </summary>
    public partial class Doc
    {
        #region 公共方法
        /// <summary>
        /// 得到模型的image
        /// </summary>
        /// <param name="ahpFilePathName">标准路径下的.axml文件名</param>
        /// <returns></returns>
        public System.IO.MemoryStream GetModelPic(string ahpFilePathName)
        {
            System.IO.MemoryStream ms = null;
            try
            {
                string std64 = "";
                System.Xml.XmlDocument xdoc = new System.Xml.XmlDocument();
                // With no resolver, the loader does not fetch external resources such as DTDs that
                // the file refers to.
                xdoc.XmlResolver = null;
                xdoc.Load(ahpFilePathName);
                // The node path runs config, then model, then pic from the document root. If any
                // node is missing, SelectSingleNode returns null and the chained call throws, and
                // the catch rethrows that exception. An invalid base64 string makes
                // FromBase64String throw a FormatException.
                std64 = xdoc.SelectSingleNode("config").SelectSingleNode("model").SelectSingleNode("pic").InnerText.Trim();
                // The stream wraps the decoded bytes and starts at position 0. The caller owns the
                // stream.
                ms = new System.IO.MemoryStream(Convert.FromBase64String(std64));
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            return ms;
        }

        /// <summary>
        /// 通过shapeID得到显示的文本
        /// </summary>
        /// <param name="shapeID">图元对象的ID</param>
        /// <returns>图元对象显示的文本</returns>
        public string GetTextByShapeID(long shapeID)
        {
            //遍历垂直层次
            for (int i = 0; i < m_TopLay.Count; i++)
            {
                // Layers are searched top, then bottom, then middle, so if an ID appears in more
                // than one layer, the top-layer shape wins.
                if (((Shape)m_TopLay[i]).ID != shapeID) continue;

                return getTextSafety((Shape)m_TopLay[i]);
            }
            //遍历水平层次
            for (int i = 0; i < m_BottomLay.Count; i++)
            {
                if (((Shape)m_BottomLay[i]).ID != shapeID) continue;

                return getTextSafety((Shape)m_BottomLay[i]);
            }
            //遍历各叉分组
            for (int i = 0; i < m_MiddleLay.Count; i++)
            {
                // Each element of m_MiddleLay is itself an ArrayList of shapes for one group, and
                // these are scanned in order.
                for (int j = 0; j < ((ArrayList)m_MiddleLay[i]).Count; j++)
                {
                    if (((Shape)((ArrayList)m_MiddleLay[i])[j]).ID != shapeID) continue;

                    return getTextSafety((Shape)((ArrayList)m_MiddleLay[i])[j]);
                }
            }

            // Null is returned only when no layer holds a shape with this ID.
            return null;
        }

        /// <summary>
        /// 通过shapeID得到图元对象的批注
        /// </summary>
        /// <param name="shapeID">图元对象的ID</param>
        /// <returns>图元对象的批注</returns>
        public string GetCommentByShapeID(long shapeID)
        {
            //遍历垂直层次
            for (int i = 0; i < m_TopLay.Count; i++)
            {
                if (((Shape)m_TopLay[i]).ID != shapeID) continue;

                // The search order and first-match rule are the same as in GetTextByShapeID.
                return getCommentSafety((Shape)m_TopLay[i]);
            }
            //遍历水平层次
            for (int i = 0; i < m_BottomLay.Count; i++)
            {
                if (((Shape)m_BottomLay[i]).ID != shapeID) continue;

                return getCommentSafety((Shape)m_BottomLay[i]);
            }
            //遍历各叉分组
            for (int i = 0; i < m_MiddleLay.Count; i++)
            {
                for (int j = 0; j < ((ArrayList)m_MiddleLay[i]).Count; j++)
                {
                    if (((Shape)((ArrayList)m_MiddleLay[i])[j]).ID != shapeID) continue;

                    return getCommentSafety((Shape)((ArrayList)m_MiddleLay[i])[j]);
                }
            }

            return null;
        }

        /// <summary>
        /// 保存判断矩阵和专家, 用于在撤消/重新...操作
        /// </summary>
        public void SaveMatrixAndExperts()
        {
            //备份判断矩阵集合
            if (m_matrixs != null)
            {
                // The backup is a Clone of the live set, so Restore can copy values back from it.
                // A null live set makes the backup null.
                m_elasticMatrixs = (JudgementMatrixs)m_matrixs.Clone();
            }
            else
            {
                m_elasticMatrixs = null;
            }

            // When m_IsGroupDecision is false, only the matrices are backed up and any earlier expert
            // backup is left unchanged.
            if (!m_IsGroupDecision) return;

            //备份专家表和专家
            if (m_Experts != null)
            {
                // The capacity equals the current expert count, and each expert is cloned one by
                // one into the list.
                m_OpinionsList = new ArrayList(m_Experts.Count);//备份专家表的长度就定为原来的长度

                foreach (Expert expert in m_Experts)
                {
                    m_OpinionsList.Add(expert.Clone());
                }
            }
            else
            {
                m_OpinionsList = null;
            }
        }

        /// <summary>
        /// 还原判断矩阵和专家, 用于在撤消/重新...操作
        /// </summary>
        public void RestoreMatrixAndExperts_old()
        {
            //约定: 撤销时恢复判断矩阵和专家

            int i = 0;
            // The value -1 is only a starting value and is overwritten before it is read.
            long shapeID1 = -1;
            JudgementMatrix leftMx = null;

            //设置判断矩阵
            if (m_matrixs != null && m_elasticMatrixs != null)
            {
                for (i = 0; i < m_elasticMatrixs.MatrixsCount; i++)
                {
                    shapeID1 = ((JudgementMatrix)m_elasticMatrixs[i]).UpperShpaeid;
                    // Backed-up matrices are matched to live ones by their upper shape ID. Backups
                    // with no live matrix are skipped.
                    leftMx = m_matrixs.GetMatrixByUpperShapeID(shapeID1);

                    if (leftMx == null) continue;

                    // Values are written into the existing RelativeImportance objects in place.
                    // Pairs that are missing from the backup keep their current values.
                    foreach (RelativeImportance tgtRelImpt in leftMx.RelativeMatrix)
                    {
                        foreach (RelativeImportance srcRelImpt in ((JudgementMatrix)m_elasticMatrixs[i]).RelativeMatrix)
                        {
                            // A pair matches only when both IDs are in the same order. For
                            // example, a target pair (5,7) takes values from a backup pair (5,7)
                            // but not from (7,5).
                            if (tgtRelImpt.ShapeID1 != srcRelImpt.ShapeID1) continue;
                            if (tgtRelImpt.ShapeID2 != srcRelImpt.ShapeID2) continue;

                            tgtRelImpt.LowerRelative = srcRelImpt.LowerRelative;
                            tgtRelImpt.UpperRelative = srcRelImpt.UpperRelative;
                            tgtRelImpt.Relative = srcRelImpt.Relative;
                        }
                    }
                }
            }

            //设置专家
            if (m_IsGroupDecision && m_Experts != null && m_OpinionsList != null)
            {
                // Each live expert is matched to the first backup expert with the same trimmed ID.
                // For example, " E1" matches "E1".
                foreach (Expert orgExpt in m_Experts)
                {
                    Expert tgtExpt = null;

                    foreach (Expert stackExpt in m_OpinionsList)
                    {
                        if (orgExpt.ID.Trim() == stackExpt.ID.Trim())
                        {
                            tgtExpt = stackExpt;
                            break;
                        }
                    }

                    // Experts that have no backup, or no live matrix set, are left unchanged.
                    if (tgtExpt == null || orgExpt.Matrixs == null) continue;

                    for (i = 0; i < tgtExpt.Matrixs.MatrixsCount; i++)
                    {
                        shapeID1 = ((JudgementMatrix)m_elasticMatrixs[i]).UpperShpaeid;
                        JudgementMatrix orgMx = orgExpt.Matrixs.GetMatrixByUpperShapeID(shapeID1);

                        if (orgMx != null)
                        {
                            foreach (RelativeImportance orgRelImpt in orgMx.RelativeMatrix)
                            {
                                foreach (RelativeImportance tgtRelImpt in ((JudgementMatrix)tgtExpt.Matrixs[i]).RelativeMatrix)
                                {
                                    if (orgRelImpt.ShapeID1 != tgtRelImpt.ShapeID1) continue;
                                    if (orgRelImpt.ShapeID2 != tgtRelImpt.ShapeID2) continue;

                                    // The lower, upper and main relative values are all copied, so
                                    // the restored pair matches the backup.
                                    orgRelImpt.LowerRelative = tgtRelImpt.LowerRelative;
                                    orgRelImpt.UpperRelative = tgtRelImpt.UpperRelative;
                                    orgRelImpt.Relative = tgtRelImpt.Relative;
                                }
                            }
                        }
                    }
                }
            }

            //清除备份
            m_elasticMatrixs = null;
            // Both backups are cleared, so calling restore again without a new save changes
            // nothing.
            m_OpinionsList = null;
        }

        #endregion
    }//class : Doc
}//namespace : AhpCtrl.Document

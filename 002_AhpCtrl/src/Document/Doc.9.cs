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
                // Resolver is cleared so Load does not fetch external DTDs or entities named in
                // the file.
                xdoc.XmlResolver = null;
                xdoc.Load(ahpFilePathName);
                // Expects the path config/model/pic. A missing node gives a null in the chain and
                // throws, which is passed on to the caller.
                std64 = (string)xdoc.SelectSingleNode("config").SelectSingleNode("model").SelectSingleNode("pic").InnerText.Trim();
                // Text that is not valid Base64 throws FormatException here.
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
            for (int i = 0; i < ScdelTwr4D.Count; i++)
            {
                // Search order is vertical layer, then horizontal layer, then each group. The
                // first shape with a matching ID wins.
                if (((Shape)ScdelTwr4D[i]).ID != shapeID) continue;

                return getTextSafety((Shape)ScdelTwr4D[i]);
            }
            //遍历水平层次
            for (int i = 0; i < weaeUYS3Rs.Count; i++)
            {
                if (((Shape)weaeUYS3Rs[i]).ID != shapeID) continue;

                return getTextSafety((Shape)weaeUYS3Rs[i]);
            }
            //遍历各叉分组
            for (int i = 0; i < TBdewawvMg.Count; i++)
            {
                for (int j = 0; j < ((ArrayList)TBdewawvMg[i]).Count; j++)
                {
                    if (((Shape)((ArrayList)TBdewawvMg[i])[j]).ID != shapeID) continue;

                    return getTextSafety((Shape)((ArrayList)TBdewawvMg[i])[j]);
                }
            }

            // Returns null when no list holds the ID.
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
            for (int i = 0; i < ScdelTwr4D.Count; i++)
            {
                if (((Shape)ScdelTwr4D[i]).ID != shapeID) continue;

                return getCommentSafety((Shape)ScdelTwr4D[i]);
            }
            //遍历水平层次
            for (int i = 0; i < weaeUYS3Rs.Count; i++)
            {
                if (((Shape)weaeUYS3Rs[i]).ID != shapeID) continue;

                return getCommentSafety((Shape)weaeUYS3Rs[i]);
            }
            //遍历各叉分组
            for (int i = 0; i < TBdewawvMg.Count; i++)
            {
                for (int j = 0; j < ((ArrayList)TBdewawvMg[i]).Count; j++)
                {
                    if (((Shape)((ArrayList)TBdewawvMg[i])[j]).ID != shapeID) continue;

                    return getCommentSafety((Shape)((ArrayList)TBdewawvMg[i])[j]);
                }
            }

            // Returns null when no list holds the ID.
            return null;
        }

        /// <summary>
        /// 保存判断矩阵和专家, 用于在撤消/重新...操作
        /// </summary>
        public void SaveMatrixAndExperts()
        {
            //备份判断矩阵集合
            if (wBUeRw4fD0 != null)
            {
                // The backup is replaced on every save. A null live set gives a null backup, so
                // restore skips the matrices.
                kjGe6iXVUK = (JudgementMatrixs)wBUeRw4fD0.Clone();
            }
            else
            {
                kjGe6iXVUK = null;
            }

            // When IdReJSC7ds is false, only the matrices are backed up and any earlier expert
            // backup is left unchanged.
            if (!IdReJSC7ds) return;

            //备份专家表和专家
            if (pb7e1TmqQS != null)
            {
                wcOeQGAPoU = new ArrayList(pb7e1TmqQS.Count);//备份专家表的长度就定为原来的长度

                foreach (Expert expert in pb7e1TmqQS)
                {
                    // Each expert is stored through its Clone rather than as the live object.
                    wcOeQGAPoU.Add(expert.Clone());
                }
            }
            else
            {
                wcOeQGAPoU = null;
            }
        }

        /// <summary>
        /// 还原判断矩阵和专家, 用于在撤消/重新...操作
        /// </summary>
        public void RestoreMatrixAndExperts_old()
        {
            //约定: 撤销时恢复判断矩阵和专家

            int i = 0;
            long shapeID1 = -1;
            JudgementMatrix leftMx = null;

            //设置判断矩阵
            if (wBUeRw4fD0 != null && kjGe6iXVUK != null)
            {
                for (i = 0; i < kjGe6iXVUK.Count; i++)
                {
                    shapeID1 = ((JudgementMatrix)kjGe6iXVUK[i]).ShapeID1;
                    // Backed-up matrices are matched to live ones by their ShapeID1 key. Backups
                    // with no live matrix are skipped.
                    leftMx = (JudgementMatrix)wBUeRw4fD0[shapeID1];

                    if (leftMx == null) continue;

                    foreach (RelativeImportance tgtRelImpt in leftMx.Values)
                    {
                        foreach (RelativeImportance srcRelImpt in ((JudgementMatrix)kjGe6iXVUK[i]).Values)
                        {
                            // Values are copied only where both shape IDs match. Pairs found on
                            // one side only keep their current values.
                            if (tgtRelImpt.ShapeID1 != srcRelImpt.ShapeID1) continue;
                            if (tgtRelImpt.ShapeID2 != srcRelImpt.ShapeID2) continue;

                            // The fields are copied into the existing live objects, so the objects
                            // keep their identity rather than being replaced.
                            tgtRelImpt.BehindToValue = srcRelImpt.BehindToValue;
                            tgtRelImpt.Tail = srcRelImpt.Tail;
                            tgtRelImpt.Value = srcRelImpt.Value;
                        }
                    }
                }
            }

            //设置专家
            if (IdReJSC7ds && pb7e1TmqQS != null && wcOeQGAPoU != null)
            {
                foreach (Expert orgExpt in pb7e1TmqQS)
                {
                    Expert tgtExpt = null;

                    foreach (Expert stackExpt in wcOeQGAPoU)
                    {
                        // Experts are matched by trimmed name, and the first backup with that name
                        // is used. Live experts with no matching backup stay unchanged.
                        if (orgExpt.Name.Trim() == stackExpt.Name.Trim())
                        {
                            tgtExpt = stackExpt;
                            break;
                        }
                    }

                    if (tgtExpt == null || orgExpt.Matrixs == null) continue;

                    for (i = 0; i < tgtExpt.Matrixs.Count; i++)
                    {
                        shapeID1 = ((JudgementMatrix)kjGe6iXVUK[i]).ShapeID1;
                        JudgementMatrix orgMx = (JudgementMatrix)orgExpt.Matrixs[shapeID1];

                        if (orgMx != null)
                        {
                            foreach (RelativeImportance orgRelImpt in orgMx.Values)
                            {
                                foreach (RelativeImportance tgtRelImpt in ((JudgementMatrix)tgtExpt.Matrixs[i]).Values)
                                {
                                    if (orgRelImpt.ShapeID1 != tgtRelImpt.ShapeID1) continue;
                                    if (orgRelImpt.ShapeID2 != tgtRelImpt.ShapeID2) continue;

                                    orgRelImpt.BehindToValue = tgtRelImpt.BehindToValue;
                                    orgRelImpt.Tail = tgtRelImpt.Tail;
                                    orgRelImpt.Value = tgtRelImpt.Value;
                                }
                            }
                        }
                    }
                }
            }

            //清除备份
            kjGe6iXVUK = null;
            wcOeQGAPoU = null;
        }

        #endregion
    }//class : Doc
}//namespace : AhpCtrl.Document

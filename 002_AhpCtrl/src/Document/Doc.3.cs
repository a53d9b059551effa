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
        private void Open(string strFile, GraphControl graphControl)
        {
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

            // A missing path throws before anything is reset, so the current document is kept.
            if (strFile == null)
                throw new System.Exception("错误提示:未指定文件路径.");

            // State is reset before any read. A failed load therefore leaves reset or partly
            // loaded values, not the previous document's.
            graphControl.EditMode = false;
            iajeG0axsU = false;
            OQueP7mQJf = strFile;
            OvCeEHAY0X = false;
            kjGe6iXVUK = null;
            wBUeRw4fD0 = null;

            if (pb7e1TmqQS != null)
                pb7e1TmqQS.Clear();

            if (wcOeQGAPoU != null)
                wcOeQGAPoU.Clear();

            pUxeoefXZA = -1;
            qoWecUuEp3 = false;
            TcYeBRXgPw = "";
            fs = null;
            sr = null;

            try
            {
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

                // Only these two header strings are accepted. Any other value throws, and the
                // catch below closes the streams and adds the read-error text to the message.
                if (version != "#VER_1.2.10#" && version != "")
                    throw new System.Exception("");

                qoWecUuEp3 = sr.ReadBoolean();
                TcYeBRXgPw = sr.ReadString();
                AEve8PsTh7 = sr.ReadBoolean();
                // The twelve skipped fields and the string and float after them are unused here,
                // but they must still be consumed so later reads stay aligned with the file
                // layout.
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
                S0Ieak4FWE = sr.ReadBoolean();

                intNode = 0;
                intShapes = sr.ReadInt32();
                pos = new PointF(0f, 0f);

                for (; intNode < intShapes; intNode++)
                {
                    pos.X = sr.ReadSingle();
                    pos.Y = sr.ReadSingle();
                    Width = sr.ReadSingle();
                    Height = sr.ReadSingle();
                    Label = sr.ReadString();
                    shapeType = sr.ReadString();
                    Number = sr.ReadInt64();

                    // All seven shape fields are read before this switch, so an unrecognised type
                    // adds no shape but the stream stays aligned.
                    switch (shapeType)
                    {
                        case "lb_TopLayer":
                            entity = (Shape)graphControl.AddShape(BasicShapeType.SHAPE_RECTANGLE, getBlockRectangle(), pos);
                            SetShapeColor(entity, JtFe3G2KxZ);
                            SetTextColor(entity, RJfekZOqHO);
                            SetShapeFont(entity, soXeb0uhfg);
                            SetShapeText(entity, Label);
                            SetShapeWidth(entity, Width);
                            SetShapeHeight(entity, Height);
                            SetShapeNumber(entity, Number);
                            SetShapeKey(entity, "lb_TopLayer");
                            break;

                        case "lb_LayerLast":
                            entity = (Shape)graphControl.AddShape(BasicShapeType.SHAPE_ROUNDRECT, getBlockRoundRect(), pos);
                            SetShapeColor(entity, V8NeuprG6o);
                            SetTextColor(entity, KTYeWCs2B1);
                            SetShapeFont(entity, soXeb0uhfg);
                            SetShapeText(entity, Label);
                            SetShapeWidth(entity, Width);
                            SetShapeHeight(entity, Height);
                            SetShapeNumber(entity, Number);
                            SetShapeKey(entity, "lb_LayerLast");
                            break;

                        case "lb_Layer":
                            entity = (Shape)graphControl.AddShape(BasicShapeType.SHAPE_ELLIPSE, getBlockEllipse(), pos);
                            SetShapeColor(entity, vuneTi79qS);
                            SetTextColor(entity, drde7sZUtO);
                            SetShapeFont(entity, soXeb0uhfg);
                            SetShapeText(entity, Label);
                            SetShapeWidth(entity, Width);
                            SetShapeHeight(entity, Height);
                            SetShapeNumber(entity, Number);
                            SetShapeKey(entity, "lb_Layer");
                            break;

                        // Comment shapes get a fill colour but no text colour.
                        case "lb_Comment":
                            entity = (Shape)graphControl.AddShape(BasicShapeType.SHAPE_TEXT, getBlockText(), pos);
                            SetShapeColor(entity, wYFeCpZ18T);
                            SetShapeFont(entity, soXeb0uhfg);
                            SetShapeText(entity, Label);
                            SetShapeWidth(entity, Width);
                            SetShapeHeight(entity, Height);
                            SetShapeNumber(entity, Number);
                            SetShapeKey(entity, "lb_Comment");
                            break;
                    }
                }

                intConnects = sr.ReadInt32();

                for (intNode = 0; intNode < intConnects; intNode++)
                {
                    nodeID1 = sr.ReadInt32();
                    first = sr.ReadString();
                    nodeID2 = sr.ReadInt32();
                    last = sr.ReadString();

                    // Node IDs are indexes into graphControl.Shapes, so links depend on shapes
                    // having been added in file order.
                    line = (Connection)graphControl.AddConnection(
                        graphControl.Shapes[nodeID1].Connectors[first],
                        graphControl.Shapes[nodeID2].Connectors[last],
                        false
                    );

                    SetLineEnd(line, ConnectionEnd.LeftFilledArrow);
                }

                UpdateGraph(graphControl);
                RefreshGraph(graphControl);

                // The judgement-matrix and expert data follow the links. The second argument to
                // LoadJudgementMatrixs differs between the two header versions.
                if (version == "#VER_1.2.10#")
                {
                    bMatrix1 = sr.ReadBoolean();

                    if (bMatrix1)
                    {
                        wBUeRw4fD0 = new JudgementMatrixs();
                        LoadJudgementMatrixs(wBUeRw4fD0, sr, 1);
                    }
                    else
                    {
                        wBUeRw4fD0 = null;
                    }
                }
                else if (version == "")
                {
                    // With an empty header, IdReJSC7ds chooses between expert entries and a
                    // judgement matrix, and the two are never both loaded.
                    IdReJSC7ds = sr.ReadBoolean();

                    if (IdReJSC7ds)
                    {
                        intExperts = sr.ReadInt32();

                        // Only the first uFSeSa6Jry experts are read. For example, a file with 8
                        // experts and a limit of 5 loads 5, and the remaining expert data is left
                        // unread.
                        if (intExperts > uFSeSa6Jry)
                        {
                            arry = new string[5];
                            arry[0] = "多准则评定模块（lb_EvaluationMatrix）";
                            arry[1] = uFSeSa6Jry.ToString();
                            arry[2] = "   作者：王明    时间：2009/01/18";
                            arry[3] = intExperts.ToString();
                            arry[4] = "";

                            MessageBox.Show(string.Concat(arry), "",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Hand
                            );

                            intExperts = uFSeSa6Jry;
                        }

                        pb7e1TmqQS.Clear();
                        expert = null;

                        for (intNode = 0; intNode < intExperts; intNode++)
                        {
                            expert = new Expert();
                            LoadExpert(expert, sr);
                            pb7e1TmqQS.Add(expert);
                        }

                        // Loading experts always clears wBUeRw4fD0.
                        wBUeRw4fD0 = null;
                    }
                    else
                    {
                        bMatrix2 = sr.ReadBoolean();

                        if (bMatrix2)
                        {
                            wBUeRw4fD0 = new JudgementMatrixs();
                            LoadJudgementMatrixs(wBUeRw4fD0, sr, 2);
                        }
                        else
                        {
                            wBUeRw4fD0 = null;
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                // fs and sr are both set here, because the open block either succeeded or threw.
                sr.Close();
                fs.Close();

                throw new System.Exception(e.Message + "读取数据文件信息时发生错误!");
            }

            try
            {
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

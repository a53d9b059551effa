/*
 * Reads one expert's pairwise judgements from the first sheet of an .xls survey workbook, using
 * NPOI's HSSF reader, into an Expert whose matrices follow the current diagram.
 * ReadExpertDataFromAhpXls first checks the header on row 6 and then finds the row that holds the
 * config marker. It then builds empty matrices with CreateJudgementMatrixs. For each distinct
 * positive node id in column 0 above the marker row, it hands that run of rows to ReadExpertCells.
 * ReadExpertCells decodes the chosen scale position from cell fill colours and stores it in that
 * node's matrix. On any failure the user sees a message box and the caller gets null instead of an
 * exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Netron.GraphLib;
using Netron.GraphLib.UI;
using Common;
using NPOI;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.HSSF.Util;
using AhpCtrl;
namespace AhpCtrl.Document
{
    public partial class Doc
    {
        public Expert ReadExpertDataFromAhpXls(String filename)
        {  
            int i, j, xl_line_start, xl_col_start, xl_col_end, xl_col_index;

            FileStream fs = null;
            try
            {
                // i and j are the header-row columns for the evaluator ID and name. The xl_col_*
                // values are the columns on each judgement row for the node id, the cell index and
                // the relative id.
                i = 4;
                j = 6;
                xl_line_start = 6;
                xl_col_start = 0;
                xl_col_end = 1;
                xl_col_index = 2;
                // The finally block closes this stream on every return path, including the early
                // returns.
                fs = new FileStream(filename, FileMode.Open, FileAccess.Read);

                Expert e;

                HSSFWorkbook workbook = new HSSFWorkbook(fs);
                HSSFSheet sheets = (HSSFSheet)workbook.GetSheetAt(0);
                // If row 6 or its first cell is absent, the next calls hit a null reference, and
                // the outer catch reports it as a general reading error.
                HSSFRow crow = (HSSFRow)sheets.GetRow(xl_line_start);
                HSSFCell ccell = (HSSFCell)crow.GetCell(xl_col_start);

                if(ccell.ToString().Trim().Equals(AhpSurvey.SIGN_MODEL_CODE))//This is a model, we need to find experts
                {
                    MessageBox.Show(AhpSurvey.MsgNotExpertFile, AhpSurvey.MsgTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }

                //Reach here, experts are found
                ccell = (HSSFCell)crow.GetCell(i);
                string evaluatorID = ccell.ToString().Trim();
                ccell = (HSSFCell)crow.GetCell(j);
                string evaluatorName = ccell.ToString().Trim();
                // The search for the config marker starts on the row below the header.
                xl_line_start++;
                if (evaluatorID.Length <= 0)//Extract from filename           
                {
                    // The file's base name: the text between the last separator and the last dot.
                    evaluatorID = Path.GetFileNameWithoutExtension(filename);
                }
                if (evaluatorName.Length > 0)
                {
                    // The ID and name are joined with an opening parenthesis only, so ID "7" and
                    // name "X" give "7(X".
                    e = new Expert(evaluatorID + "(" + evaluatorName);
                }
                else
                {
                    e = new Expert(evaluatorID);
                }

                //Check if there is a config
                int configRow = 0;
                string temp;
                // Missing rows, and rows whose first cell cannot be read (for example a null
                // cell), are skipped. Going past MaxRowNumber without finding the marker rejects
                // the file. configRow becomes the exclusive end of the judgement rows.
                while (true)
                {
                    crow = (HSSFRow)sheets.GetRow(xl_line_start);
                    if (crow == null)
                    {
                        xl_line_start++;
                        if (xl_line_start > AhpSurveyConstNumber.MaxRowNumber)
                        {
                            MessageBox.Show(AhpSurvey.MsgNotAhpFile, AhpSurvey.MsgTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return null;
                        }
                        continue;
                    }
                    ccell = (HSSFCell)crow.GetCell(xl_col_start);
                    try
                    {
                        temp = ccell.ToString().Trim();
                    }
                    catch (Exception e1)
                    {
                        xl_line_start++;
                        continue;
                    }

                    if (temp.Equals(AhpSurvey.JSON_CONFIG))//If get one. exit
                    {
                        configRow = xl_line_start;
                        break;
                    }
                    xl_line_start++;
                    if (xl_line_start>AhpSurveyConstNumber.MaxRowNumber)
                    {
                        MessageBox.Show(AhpSurvey.MsgNotAhpFile, AhpSurvey.MsgTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return null;
                    }
                }

                long id;
                List<long> nodes = new List<long>();
                // The matrices come from the diagram that is open now, so node ids in the file
                // must match shapes in that model.
                JudgementMatrixs jms = CreateJudgementMatrixs();
                // Scanning restarts at the header row. That row is treated as data only if its
                // column 0 parses as a positive integer.
                xl_line_start = 6;
                for (; xl_line_start < configRow; xl_line_start++)
                {
                    crow = (HSSFRow)sheets.GetRow(xl_line_start);
                    if (crow == null)
                    {
                        continue;
                    }
                    ccell = (HSSFCell)crow.GetCell(xl_col_start);
                    try
                    {
                        id = Convert.ToInt64(ccell.ToString().Trim());
                    }
                    catch (Exception e2)
                    {
                        continue;
                    }
                    // ReadExpertCells reads the whole run of rows for an id starting here, so
                    // later rows with the same id are skipped through nodes. Ids that are zero or
                    // negative are ignored, and so is text that is not an integer.
                    if ((id <= 0) || (nodes.IndexOf(id) >= 0))
                    {
                        continue;
                    }
                    try
                    {
                        // An exception from any group abandons the whole import, so no partly
                        // filled Expert is returned.
                        ReadExpertCells(id, jms, sheets, xl_line_start, configRow, xl_col_start, xl_col_end, xl_col_index);
                        nodes.Add(id);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(AhpSurvey.MsgReadingFileError1 + filename + AhpSurvey.MsgReadingFileError2 + Utils.ExceptionDescription(ex), AhpSurvey.MsgTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return null;
                    }
                }

                e.Matrixs = jms;
                return e;

            }
            catch (Exception e)
            {
                // This catch handles a missing or unreadable file, a workbook that is not .xls, or
                // a missing header row.
                MessageBox.Show(AhpSurvey.MsgReadingFileError + Utils.ExceptionDescription(e), AhpSurvey.MsgTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            finally
            {
                if (fs != null)
                {
                    // Errors while closing are swallowed so they cannot replace the value already
                    // being returned.
                    try
                    {
                        fs.Close();
                    }
                    catch (Exception e3)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Reads consecutive rows for one node from xl_line_start up to, but not including,
        /// xl_line_end. It returns at the first row whose column 0 does not parse as an integer (a
        /// null cell included), or at the first row with a different positive id. Absent rows and
        /// ids that are zero or negative are passed over without ending the run. An index cell that
        /// won't parse, or a missing scale cell, throws MsgParaIncorrect.
        /// </summary>
        private void ReadExpertCells(long node,JudgementMatrixs jms , ISheet sheets, int xl_line_start, int xl_line_end, int xl_col_start, int xl_col_end, int indexXlsRelative)
        {
            HSSFRow crow;
            HSSFCell ccell;
            long nodeid;
            long id, xls_cell_index;
            bool is_found, is_right_side;
            int col_value, dir, i, color_index;

            JudgementMatrix jm;
            for(i=xl_line_start; i<xl_line_end; i++)
            {
                crow = (HSSFRow)sheets.GetRow(i);
                if (crow == null)
                {
                    continue;
                }                
                ccell = (HSSFCell)crow.GetCell(xl_col_start);
                try
                {
                    nodeid = Convert.ToInt64(ccell.ToString().Trim());
                }
                catch (Exception e)
                {
                    return;
                }
                if (nodeid <= 0)
                {
                    continue;
                }
                if (nodeid != node)
                {
                    return;
                }

                //Reach here, found
                ccell = (HSSFCell)crow.GetCell(xl_col_end);
                try
                {
                    xls_cell_index = Convert.ToInt64(ccell.ToString().Trim());
                }
                catch (Exception e)
                {
                    throw new Exception(AhpSurvey.MsgParaIncorrect);
                }

                ccell = (HSSFCell)crow.GetCell(indexXlsRelative);
                try
                {
                    id = Convert.ToInt64(ccell.ToString().Trim());
                }
                catch (Exception e)
                {
                    throw new Exception(AhpSurvey.MsgParaIncorrect);
                }

                // Scale cells are scanned left to right, and the first qualifying cell sets dir.
                // If nothing qualifies, dir falls back to -1.
                is_found = false;
                dir = 0;
                is_right_side = false;
                for (col_value = AhpSurveyConstNumber.XlsScaleStartIndex; col_value <= AhpSurveyConstNumber.XlsScaleEndIndex; col_value++)
                {
                    ccell = (HSSFCell)crow.GetCell(col_value);
                    if (ccell == null)
                    {
                        throw new Exception(AhpSurvey.MsgParaIncorrect);
                    }
                    color_index = ccell.CellStyle.FillForegroundColor;

                    // An Ori-coloured cell ends the scan only after a right-side cell has been
                    // seen. It then gives dir 12 - (previous column). For example, if 14 and 15
                    // are filled and 16 is Ori, dir is 12 - 15 = -3.
                    if (color_index == AhpSurveyColorIndexNumber.Ori)
                    {
                        if (is_right_side)
                        {
                            dir = 12 - (col_value - 1);
                            is_found = true;
                            break;
                        }
                        continue;
                    }

                    // On the left, a Left-coloured column c gives 14 - c. For example, column 5
                    // gives 9 and column 12 gives 2.
                    if (col_value < 13)//This is left direction
                    {
                        if (color_index == AhpSurveyColorIndexNumber.Left)
                        {
                            dir = 14 - col_value;
                            is_found = true;
                            break;
                        }
                        continue;
                    }

                    if (col_value == 13)
                    {
                        if (color_index == AhpSurveyColorIndexNumber.Center)
                        {
                            dir = 1;
                            is_found = true;
                            break;
                        }
                        continue;
                    }

                    // Any column above 13 except 21 that is not Ori only marks the right side. The
                    // value comes from the next Ori cell or from column 21.
                    if (col_value != 21)
                    {
                        is_right_side = true;
                        continue;
                    }

                    // Column 21 gives -9 when it is Right-coloured and -8 for any other colour
                    // except Ori. An Ori cell there after a right run also gives -8 through the
                    // first branch.
                    if (color_index == AhpSurveyColorIndexNumber.Right)
                    {
                        dir = -9;
                    }
                    else
                    {
                        dir = -8;
                    }
                    is_found = true;
                    break;
                }

                if (!is_found)
                {
                    dir = -1;
                }

                // If nodeid has no matrix in the diagram, jm is null and the resulting exception
                // is reported by the caller. SetRelative is passed the cell index, the relative id
                // and the decoded dir.
                jm = jms.GetMatrixByUpperShapeID(nodeid);
                jm.SetRelative(xls_cell_index, id, dir, -1, -1);
            }
        }

        /// <summary>
        /// Creates one JudgementMatrix for each shape in TopLay and in every layer of MiddleLay.
        /// Each matrix is keyed by the shape's id and holds, in connection order, the ids of the
        /// shapes reached through its BottomConnector. Shapes in other layers get no matrix. count
        /// is the total number of shapes covered and sets the collection's size.
        /// </summary>
        internal JudgementMatrixs CreateJudgementMatrixs()
        {
            JudgementMatrixs jms;
            int i, j, k, count;
            long id;
            ArrayList children;
            ArrayList layer;
            JudgementMatrix jm;
            Shape shape;

            count = TopLay.Count;
            for (i = 0; i < MiddleLay.Count; i++)
            {
                count += ((ArrayList)MiddleLay[i]).Count;
            }
            jms = new JudgementMatrixs(count);

            for (i = 0; i < TopLay.Count; i++)
            {
                shape = (Shape)TopLay[i];
                id = shape.Id;
                children = new ArrayList(shape.Connectors[AhpSurvey.BottomConnector].Connections.Count);
                for (k = 0; k < shape.Connectors[AhpSurvey.BottomConnector].Connections.Count; k++)
                {
                    // Each child id is read from the shape that owns the connector at the To end
                    // of the connection.
                    children.Add(shape.Connectors[AhpSurvey.BottomConnector].Connections[k].To.BelongsTo.Id);
                }
                jm = new JudgementMatrix(id, children);
                jms.AddMatrix(jm);
            }

            for (j = 0; j < MiddleLay.Count; j++)
            {
                layer = (ArrayList)MiddleLay[j];
                for (i = 0; i < layer.Count; i++)
                {
                    shape = (Shape)layer[i];
                    id = shape.Id;
                    children = new ArrayList(shape.Connectors[AhpSurvey.BottomConnector].Connections.Count);
                    for (k = 0; k < shape.Connectors[AhpSurvey.BottomConnector].Connections.Count; k++)
                    {
                        children.Add(shape.Connectors[AhpSurvey.BottomConnector].Connections[k].To.BelongsTo.Id);
                    }
                    jm = new JudgementMatrix(id, children);
                    jms.AddMatrix(jm);
                }
            }

            return jms;
        }

    }//for class
}//for namespace

/*
 * Writes the results list view to a text file as comma-separated lines, and releases the form's
 * components when it is disposed. A heading line joins the goal caption, the goal, a fixed title
 * and, when shown, the group-decision label. Each list group whose row type is ticked in its
 * matching checkbox follows as a header framed by blank lines, then one line per item. Errors are
 * shown in a message box rather than thrown to the caller.
 */
using DevComponents.DotNetBar.Metro;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using AhpCtrl.CalRelative;

namespace AhpCtrl
{
    public partial class FormResultDetail : MetroForm
    {
        private void OutputToExcel(string exPath)
        {
            try
            {
                StringBuilder stringBuilder = new StringBuilder();
                // Constructing the writer from a path creates the file or overwrites an existing
                // one.
                StreamWriter streamWriter = new StreamWriter(exPath);
                stringBuilder.Append(this.labelGoalCaption.Text);
                stringBuilder.Append(this.labelGoal.Text);
                stringBuilder.Append("学生自评得分表");
                // The group-decision text joins the heading only while that label is visible.
                if (this.labelGroupDecision.Visible)
                {
                    stringBuilder.Append(this.labelGroupDecision.Text);
                }
                streamWriter.WriteLine(stringBuilder.ToString());
                for (int i = 0; i < this.listViewResults.Groups.Count; i++)
                {
                    ListViewGroup listViewGroup = this.listViewResults.Groups[i];
                    // Every group's Tag must hold a ListRowDataType; any other tag makes the cast
                    // throw, which ends in the catch below.
                    ListRowDataType listRowDataType = (ListRowDataType)listViewGroup.Tag;
                    // Bottom, middle and top groups are gated by the ranking, layer-weights and
                    // values checkboxes; a group with any other row type is always written.
                    if (listRowDataType == ListRowDataType.BottomItem && !this.checkBoxRanking.Checked)
                    {
                        continue;
                    }
                    if (listRowDataType == ListRowDataType.MiddleItem && !this.checkBoxLayerWeights.Checked)
                    {
                        continue;
                    }
                    if (listRowDataType == ListRowDataType.TopItem && !this.checkBoxValues.Checked)
                    {
                        continue;
                    }
                    // The one builder is reused, so it is emptied before each header and each item
                    // line.
                    stringBuilder.Remove(0, stringBuilder.Length);
                    stringBuilder.Append(listViewGroup.Header);
                    streamWriter.WriteLine("");
                    streamWriter.WriteLine(stringBuilder.ToString());
                    streamWriter.WriteLine("");
                    for (int num3 = 0; num3 < listViewGroup.Items.Count; num3++)
                    {
                        stringBuilder.Remove(0, stringBuilder.Length);
                        ListViewItem listViewItem = listViewGroup.Items[num3];
                        stringBuilder.Append(listViewItem.Text);
                        // Indexing starts at 1 because SubItems[0] holds the item's own Text; an
                        // item "A" with sub-items "0.3" and "2" becomes "A,0.3,2".
                        for (int j = 1; j < listViewItem.SubItems.Count; j++)
                        {
                            ListViewItem.ListViewSubItem listViewSubItem = listViewItem.SubItems[j];
                            stringBuilder.Append(string.Concat(",", listViewSubItem.Text));
                        }
                        streamWriter.WriteLine(stringBuilder.ToString());
                    }
                    streamWriter.WriteLine("");
                }
                // Closing flushes the buffered lines to the file and releases it.
                streamWriter.Close();
            }
            catch (Exception ex)
            {
                // The exception's full type name selects the message prefix, and the exception's
                // own message is appended to it.
                string text = ex.GetType().ToString();
                StringBuilder stringBuilder = new StringBuilder();
                if (text == "System.UnauthorizedAccessException")
                {
                    stringBuilder.Append("没有写入权限，请验证是否被Office占用！");
                }
                else if (text == "System.ArgumentOutOfRangeException")
                {
                    stringBuilder.Append("没有写入权限，请验证是否被Office占用！");
                }
                else
                {
                    stringBuilder.Append("没有写入权限，请验证是否被Office占用！");
                }
                MessageBox.Show(string.Concat(stringBuilder.ToString(), ex.Message), MessageBoxCaption.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose call, not from a
            // finalizer.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

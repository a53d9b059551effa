using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;

using System.Linq;
using Common;
using Common.Utility;
using AhpCtrl.Document;
using AhpCtrl.CalRelative;
using AssistantCtrl;

namespace AhpCtrl
{
    public partial class FormResultDetail : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// 输出全部结果项，按权重从大到小排序
        /// </summary>
        private void InsertSortedResultRows(ArrayList insertRowCells, ListViewGroup group)
        {
            insertRowCells.Clear();
            insertRowCells.Add(Q8VR2g6aEHyQ4fQdGcsO());
            insertRowCells.Add(krWodV6aGYkSMHefKQQp());
            InsertListRow(insertRowCells, group, true, ListRowDataType.BottomItem);
            //
            List<TextValuePair> textValuePairs = new List<TextValuePair>(KK45IFzGLGxfgb5SjiN(YGvF2T6awlQTDXkdHouL(this.l0talJHutr)));
            for (int i = 0; i < KK45IFzGLGxfgb5SjiN(YGvF2T6awlQTDXkdHouL(this.l0talJHutr)); i++)
            {
                ResultItem resultItem = (ResultItem)sKhc8KzbPTychJb4OIJ(YGvF2T6awlQTDXkdHouL(this.l0talJHutr), i);
                textValuePairs.Add(new TextValuePair(resultItem.ID, (string)eR1SQK6abmnqq6xkXELY(resultItem), YgS4UT6az5Ou8tXhN4Ad(resultItem)));
            }
            textValuePairs.Sort(new Comparison<TextValuePair>(CompareByValueDescending));
            //
            for (int i = 0; i < textValuePairs.Count; i++)
            {
                // The cell list is shared between rows, so it must be cleared or the previous
                // row's cells would carry over.
                insertRowCells.Clear();
                insertRowCells.Add(nRuh4366apIT88asgkof(textValuePairs[i]));
                // A value of -1 means "no value" and is shown as a dash instead of "-1.000".
                if (Math.Abs(BuRURe666TE7hAFDbJTA(textValuePairs[i]) + 1d) < 1e-05)
                {
                    insertRowCells.Add("—");
                }
                else
                {
                    insertRowCells.Add(BuRURe666TE7hAFDbJTA(textValuePairs[i]).ToString("0.000"));
                }
                InsertListRow(insertRowCells, group, false, ListRowDataType.BottomItem);
            }
        }
        /// <summary>
        /// 输出判断矩阵及其权重、一致性指标
        /// </summary>
        private void ShowJudgeMatrixDetail(int index)
        {
            // The capacity of 16 is only a starting size. Larger matrices grow the list.
            ArrayList insertRowCells = new ArrayList(16);
            JudgeMatrix judgeMatrix = (JudgeMatrix)this.l0talJHutr[index];
            string randomityText;
            if (this.NufaJXWv3G)
            {
                // When NufaJXWv3G is set, the header ends after the consistency value.
                randomityText = "";
            }
            else
            {
                randomityText = string.Concat("；", JDMC6Q6aQ5chaClwEEOT(), judgeMatrix.AVGRandomityIndex.ToString("0.000"));
            }
            //
            string groupName = string.Concat("判断矩阵", index.ToString());
            // The header numbers matrices from 1, while groupName keeps the zero-based index.
            string groupHeader = string.Concat(new string[]
            {
                (index + 1).ToString(),
                " w = ",
                (string)vshr3a6aACb7anvTX9pY(aLWlnW6anIFTVH7XxWXF(this.cqaaECnesY, vuoBwm6ainNfj4uBGeW4(judgeMatrix))),
                " = ",
                (string)hOTqI06a76gPhcD4OIII(),
                judgeMatrix.CalWeightiness(this.NufaJXWv3G, this.SBSa1KfguR, this.hR1aov5gSG, this.fxjaQEUsd8).ToString("0.000"),
                "；",
                (string)ifa4R26ae5v6uf7DZwKs(),
                this.jmKakcc6Nc,
                (string)zGgdLg6axoyX1669gDjK(),
                judgeMatrix.ConsistencyTest().ToString("0.000"),
                randomityText
            });
            ListViewGroup group = rjcgDsIqtR(groupName, groupHeader, ListRowDataType.Matrix);
            //
            insertRowCells.Add(vshr3a6aACb7anvTX9pY(aLWlnW6anIFTVH7XxWXF(this.cqaaECnesY, vuoBwm6ainNfj4uBGeW4(judgeMatrix))));
            // The header row has Size + 2 cells: the matrix label, one per column and "w". This
            // matches each data row: the row label, Size members and the weight.
            for (int i = 0; i < judgeMatrix.Size; i++)
            {
                insertRowCells.Add(vshr3a6aACb7anvTX9pY(aLWlnW6anIFTVH7XxWXF(this.cqaaECnesY, TaDAvD6alEm5YpZGOS9y(judgeMatrix, i))));
            }
            insertRowCells.Add("w");
            InsertListRow(insertRowCells, group, true, ListRowDataType.Matrix);
            //
            for (int i = 0; i < judgeMatrix.Size; i++)
            {
                insertRowCells.Clear();
                insertRowCells.Add(vshr3a6aACb7anvTX9pY(aLWlnW6anIFTVH7XxWXF(this.cqaaECnesY, TaDAvD6alEm5YpZGOS9y(judgeMatrix, i))));
                for (int j = 0; j < judgeMatrix.Size; j++)
                {
                    // A member of -1 marks a missing comparison and is shown as a dash. The 1e-05
                    // tolerance also catches values that are only approximately -1.
                    if (Math.Abs(judgeMatrix.GetMember(i, j) + 1d) < 1e-05)
                    {
                        insertRowCells.Add("—");
                    }
                    else
                    {
                        insertRowCells.Add(judgeMatrix.GetMember(i, j).ToString("0.000"));
                    }
                }
                // This cell falls under the "w" header column.
                insertRowCells.Add(a5f1NY6adtiuxoYosK6Z(judgeMatrix, i).ToString("0.000"));
                InsertListRow(insertRowCells, group, false, ListRowDataType.Matrix);
            }
        }
        private int CompareByValueDescending(TextValuePair textValuePair1, TextValuePair textValuePair2)
        {
            // Values within 1e-08 of each other compare as equal. List.Sort is not stable, so
            // equal values may come out in any order. A -1 entry sorts after every value greater
            // than it.
            if (Math.Abs(BuRURe666TE7hAFDbJTA(textValuePair1) - BuRURe666TE7hAFDbJTA(textValuePair2)) < 1e-08)
            {
                return 0;
            }
            else if (BuRURe666TE7hAFDbJTA(textValuePair1) > BuRURe666TE7hAFDbJTA(textValuePair2))
            {
                // Negative when the first value is larger, so the sort runs from largest to
                // smallest.
                return -1;
            }
            else if (BuRURe666TE7hAFDbJTA(textValuePair1) < BuRURe666TE7hAFDbJTA(textValuePair2))
            {
                return 1;
            }
            return 0;
        }
        /// <summary>
        /// 输出ID不为0的结果项，按权重从大到小排序
        /// </summary>
        private void InsertSortedNonEmptyResultRows(ArrayList insertRowCells, ListViewGroup group)
        {
            insertRowCells.Clear();
            insertRowCells.Add(Q8VR2g6aEHyQ4fQdGcsO());
            insertRowCells.Add(krWodV6aGYkSMHefKQQp());
            InsertListRow(insertRowCells, group, true, ListRowDataType.BottomItem);
            //
            List<TextValuePair> textValuePairs = new List<TextValuePair>(KK45IFzGLGxfgb5SjiN(YGvF2T6awlQTDXkdHouL(this.l0talJHutr)));
            for (int i = 0; i < KK45IFzGLGxfgb5SjiN(YGvF2T6awlQTDXkdHouL(this.l0talJHutr)); i++)
            {
                ResultItem resultItem = (ResultItem)sKhc8KzbPTychJb4OIJ(YGvF2T6awlQTDXkdHouL(this.l0talJHutr), i);
                // Items whose ID is 0 are left out here, but InsertSortedResultRows keeps them.
                if (0L != resultItem.ID)
                {
                    textValuePairs.Add(new TextValuePair(resultItem.ID, (string)eR1SQK6abmnqq6xkXELY(resultItem), YgS4UT6az5Ou8tXhN4Ad(resultItem)));
                }
            }
            textValuePairs.Sort(new Comparison<TextValuePair>(CompareByValueDescending));
            //
            for (int i = 0; i < textValuePairs.Count; i++)
            {
                insertRowCells.Clear();
                insertRowCells.Add(nRuh4366apIT88asgkof(textValuePairs[i]));
                // A value of -1 means "no value" and is shown as a dash, as in the unfiltered
                // list.
                if (Math.Abs(BuRURe666TE7hAFDbJTA(textValuePairs[i]) + 1d) < 1e-05)
                {
                    insertRowCells.Add("—");
                }
                else
                {
                    insertRowCells.Add(BuRURe666TE7hAFDbJTA(textValuePairs[i]).ToString("0.000"));
                }
                InsertListRow(insertRowCells, group, false, ListRowDataType.BottomItem);
            }
        }
    }
}

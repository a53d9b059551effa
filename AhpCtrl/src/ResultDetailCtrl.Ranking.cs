/*
 * Builds the ranking and judgment-matrix sections of the result list view from the judgment
 * matrices in m_judgeMatrixs and the shape texts in m_doc. The two ranking methods read the final
 * result items into TextValuePair entries, sort them by weight from highest to lowest with
 * CompareWeightsDescending, and add one row per entry under a heading row. InsertMatrixGroup makes
 * one group for the matrix at a given index, with a summary header, a column header row and one
 * row per lower shape. Each method refills the same rowData list for every row, so each row must
 * be passed to InsertListRow before the list is cleared again.
 */
#pragma warning disable CS8600, CS8618, CS8625

using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using AssistantCtrl;
using AhpCtrl.CalRelative;
using AhpCtrl.Document;
using DevComponents.DotNetBar.Controls;

namespace AhpCtrl;

/// <summary>
/// 结果详细控件
/// </summary>
public partial class ResultDetailCtrl : SlidePanel
{
    /// <summary>
    /// 排序
    /// </summary>
    private void InsertRankingRows(ArrayList rowData, ListViewGroup group)
    {
        TextValuePair item = null;
        List<TextValuePair> items;
        int i;
        int j;
        // Heading row: the two first-line texts, inserted with the header flag set to true.
        ClearArrayList(rowData);
        AddToArrayList(rowData, GetFirstLine1());
        AddToArrayList(rowData, GetFirstLine2());
        InsertListRow(rowData, group, true, ListRowDataType.BottomItem);
        // The capacity is the number of final result items, so the list does not grow while it is
        // filled.
        items = new List<TextValuePair>(GetArrayListCount(GetFinalResults(m_judgeMatrixs)));
        for (i = 0; i < GetArrayListCount(GetFinalResults(m_judgeMatrixs)); i++)
        {
            item = new TextValuePair(GetResultItemShapeID((ResultItem)GetArrayListItem(GetFinalResults(m_judgeMatrixs), i)), (string)GetResultItemText((ResultItem)GetArrayListItem(GetFinalResults(m_judgeMatrixs), i)), GetResultItemValue((ResultItem)GetArrayListItem(GetFinalResults(m_judgeMatrixs), i)));
            items.Add(item);
        }
        // List.Sort is not stable, so entries whose weights compare as equal may appear in any
        // order.
        items.Sort(CompareWeightsDescending);
        for (j = 0; j < GetPairListCount(items); j++)
        {
            ClearArrayList(rowData);
            AddToArrayList(rowData, GetPairText(items[j]));
            // A weight within 0.00001 of -1.0 is written as a fixed lookup text instead of a
            // number. For example, -0.999995 gets the text, while -0.99 is formatted.
            if (AbsoluteValue(GetPairValue(items[j]) + 1.0) < 0.00001)
            {
                AddToArrayList(rowData, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(2728));
            }
            else
            {
                // Every other weight is formatted with the shared numeric format string used for
                // all values in this file.
                AddToArrayList(rowData, GetPairValue(items[j]).ToString(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(8922)));
            }
            InsertListRow(rowData, group, false, ListRowDataType.BottomItem);
        }
    }

    /// <summary>
    /// 权重排序
    /// </summary>
    private void InsertRankingRowsWithShapes(ArrayList rowData, ListViewGroup group)
    {
        TextValuePair item = null;
        List<TextValuePair> items = null;
        int i;
        int j;
        ClearArrayList(rowData);
        AddToArrayList(rowData, GetFirstLine1());
        AddToArrayList(rowData, GetFirstLine2());
        InsertListRow(rowData, group, true, ListRowDataType.BottomItem);
        items = new List<TextValuePair>(GetArrayListCount(GetFinalResults(m_judgeMatrixs)));
        for (i = 0; i < GetArrayListCount(GetFinalResults(m_judgeMatrixs)); i++)
        {
            // Unlike InsertRankingRows, items whose shape ID is 0 are left out, so only items tied
            // to a shape are ranked.
            if (0L != GetResultItemShapeID((ResultItem)GetArrayListItem(GetFinalResults(m_judgeMatrixs), i)))
            {
                item = new TextValuePair(GetResultItemShapeID((ResultItem)GetArrayListItem(GetFinalResults(m_judgeMatrixs), i)), (string)GetResultItemText((ResultItem)GetArrayListItem(GetFinalResults(m_judgeMatrixs), i)), GetResultItemValue((ResultItem)GetArrayListItem(GetFinalResults(m_judgeMatrixs), i)));
                items.Add(item);
            }
        }
        items.Sort(CompareWeightsDescending);
        for (j = 0; j < GetPairListCount(items); j++)
        {
            ClearArrayList(rowData);
            AddToArrayList(rowData, GetPairText(items[j]));
            if (AbsoluteValue(GetPairValue(items[j]) + 1.0) < 0.00001)
            {
                AddToArrayList(rowData, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(2728));
            }
            else
            {
                AddToArrayList(rowData, GetPairValue(items[j]).ToString(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(8922)));
            }
            InsertListRow(rowData, group, false, ListRowDataType.BottomItem);
        }
    }

    /// <summary>
    /// Comparison for List.Sort that puts larger weights first. For example, 0.4 against 0.3
    /// returns -1, so 0.4 comes before 0.3.
    /// </summary>
    private int CompareWeightsDescending(TextValuePair first, TextValuePair second)
    {
        // Weights closer than 0.00000001 count as equal, so rounding noise does not decide the
        // order.
        if (AbsoluteValue(GetPairValue(first) - GetPairValue(second)) < 0.00000001)
        {
            return 0;
        }
        // These checks run only when the values differ by more than the tolerance, which keeps the
        // final return 0 for cases such as NaN, where neither comparison holds.
        if (GetPairValue(first) > GetPairValue(second))
        {
            return -1;
        }
        if (GetPairValue(first) < GetPairValue(second))
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// 判断矩阵过程
    /// </summary>
    private void InsertMatrixGroup(int index)
    {
        ArrayList rowData = null;
        JudgeMatrix matrix;
        int row;
        int col;
        ListViewGroup group;
        string extra;
        string[] header;
        rowData = new ArrayList(16);
        matrix = (JudgeMatrix)GetJudgeMatrixAt(m_judgeMatrixs, index);
        // In PSO mode the trailing part of the header is left empty. Otherwise it carries the
        // lambda max label and the matrix's formatted lambda max.
        if (m_usingPSOglobal)
        {
            extra = "";
        }
        else
        {
            extra = (string)Concat3(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47364), GetLambdaMaxText(), GetMatrixLambdaMax(matrix).ToString(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(8922)));
        }
        // The header parts are joined in this order. The displayed number is index + 1, so the
        // first matrix shows as 1. It also contains the upper shape's text, the value returned by
        // CalWeightiness for the current method and precision settings, and the weight relative to
        // the goal text.
        header = new string[]
        {
            (index + 1).ToString(),
            OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47412),
            (string)TrimString(GetTextByShapeID(m_doc, GetUpperShapeID(matrix))),
            OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47386),
            (string)GetConsistenceText(),
            matrix.CalWeightiness(m_usingPSOglobal, m_preciseLevelPSO, m_matrixCalcMethod, m_emPrecise).ToString(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(8922)),
            OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47364),
            (string)GetWeightnessToGoalPart1(),
            m_goalText,
            (string)GetWeightnessToGoalPart2(),
            GetWeightinessToGoal(matrix).ToString(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(8922)),
            extra
        };
        // The group key combines a fixed prefix with the zero-based index, while the header text
        // uses the one-based number.
        group = CreateListGroup((string)Concat2(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47372), index.ToString()), (string)ConcatArray(header), ListRowDataType.Matrix);
        // Column header row: the upper shape's text, then one column per lower shape, then one
        // closing column text.
        AddToArrayList(rowData, TrimString(GetTextByShapeID(m_doc, GetUpperShapeID(matrix))));
        for (row = 0; row < GetLowerShapeCount(matrix); row++)
        {
            AddToArrayList(rowData, TrimString(GetTextByShapeID(m_doc, GetLowerShapeIDByIndex(matrix, row))));
        }
        AddToArrayList(rowData, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47396));
        InsertListRow(rowData, group, true, ListRowDataType.Matrix);
        // With n lower shapes, each data row has n + 2 cells: the shape name, n matrix values and
        // the weight scale. This matches the header row's width.
        for (row = 0; row < GetLowerShapeCount(matrix); row++)
        {
            ClearArrayList(rowData);
            AddToArrayList(rowData, TrimString(GetTextByShapeID(m_doc, GetLowerShapeIDByIndex(matrix, row))));
            for (col = 0; col < GetLowerShapeCount(matrix); col++)
            {
                // Matrix entries use the same -1.0 check as the rankings and are shown as the
                // fixed text.
                if (AbsoluteValue(GetMatrixValueByIndex(matrix, row, col) + 1.0) < 0.00001)
                {
                    AddToArrayList(rowData, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(2728));
                }
                else
                {
                    AddToArrayList(rowData, GetMatrixValueByIndex(matrix, row, col).ToString(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(8922)));
                }
            }
            // The last cell is that row's shape weight scale, in the same numeric format.
            AddToArrayList(rowData, GetWeightinessScaleByIndex(matrix, row).ToString(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(8922)));
            InsertListRow(rowData, group, false, ListRowDataType.Matrix);
        }
    }
}

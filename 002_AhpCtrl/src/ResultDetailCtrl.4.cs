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
    private void hjNwWWWWj9(ArrayList rowData, ListViewGroup group)
    {
        TextValuePair item = null;
        List<TextValuePair> items;
        int i;
        Comparison<TextValuePair> comparison;
        int j;
        TEeOsKAUHPlkOkTHlbq(rowData);
        dEc1LCAj7IsvWZU73nb(rowData, HoB94gAhxU2HLHfCHiP());
        dEc1LCAj7IsvWZU73nb(rowData, FD3KK5ALw72LDSnBSGn());
        // The title row goes in with true; every item row below it goes in with false.
        InsertListRow(rowData, group, true, ListRowDataType.BottomItem);
        items = new List<TextValuePair>(fFaNHInL8wXZmQM2XUk(hly43YAy5AfRPgD5nUP(AJFwzmYxrC)));
        for (i = 0; i < fFaNHInL8wXZmQM2XUk(hly43YAy5AfRPgD5nUP(AJFwzmYxrC)); i++)
        {
            item = new TextValuePair(hd8wLWAVLDZHDjhJ5md((ResultItem)Q6H9KcnskMDaREd6jEy(hly43YAy5AfRPgD5nUP(AJFwzmYxrC), i)), (string)kF7IgiAsUe8Z8R7hv0m((ResultItem)Q6H9KcnskMDaREd6jEy(hly43YAy5AfRPgD5nUP(AJFwzmYxrC), i)), SBZebRAtLBWK5KdYjEE((ResultItem)Q6H9KcnskMDaREd6jEy(hly43YAy5AfRPgD5nUP(AJFwzmYxrC), i)));
            items.Add(item);
        }
        comparison = new Comparison<TextValuePair>(neRwb2CdNj);
        items.Sort(comparison);
        for (j = 0; j < s14uNQADu8EEhQerZMN(items); j++)
        {
            // The same rowData list is reused, so it is reset before each row's cells are added.
            TEeOsKAUHPlkOkTHlbq(rowData);
            dEc1LCAj7IsvWZU73nb(rowData, D7sJb2AuW1vf7laMtE5(items[j]));
            // Values within 0.00001 of -1 are shown as a fixed text rather than a number, so such
            // an item still gets a row.
            if (m2BU6NA2jxJl79YOLnv(dZn5bwAXST1iHw5NRNd(items[j]) + 1.0) < 0.00001)
            {
                dEc1LCAj7IsvWZU73nb(rowData, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(2728));
            }
            else
            {
                dEc1LCAj7IsvWZU73nb(rowData, dZn5bwAXST1iHw5NRNd(items[j]).ToString(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(8922)));
            }
            InsertListRow(rowData, group, false, ListRowDataType.BottomItem);
        }
    }

    /// <summary>
    /// 权重排序
    /// </summary>
    private void rBqwSdm0KK(ArrayList rowData, ListViewGroup group)
    {
        TextValuePair item = null;
        List<TextValuePair> items = null;
        int i;
        Comparison<TextValuePair> comparison;
        int j;
        TEeOsKAUHPlkOkTHlbq(rowData);
        dEc1LCAj7IsvWZU73nb(rowData, HoB94gAhxU2HLHfCHiP());
        dEc1LCAj7IsvWZU73nb(rowData, FD3KK5ALw72LDSnBSGn());
        InsertListRow(rowData, group, true, ListRowDataType.BottomItem);
        items = new List<TextValuePair>(fFaNHInL8wXZmQM2XUk(hly43YAy5AfRPgD5nUP(AJFwzmYxrC)));
        for (i = 0; i < fFaNHInL8wXZmQM2XUk(hly43YAy5AfRPgD5nUP(AJFwzmYxrC)); i++)
        {
            // Unlike the unfiltered ranking, items whose first value is 0 are left out of this
            // list.
            if (0L != hd8wLWAVLDZHDjhJ5md((ResultItem)Q6H9KcnskMDaREd6jEy(hly43YAy5AfRPgD5nUP(AJFwzmYxrC), i)))
            {
                item = new TextValuePair(hd8wLWAVLDZHDjhJ5md((ResultItem)Q6H9KcnskMDaREd6jEy(hly43YAy5AfRPgD5nUP(AJFwzmYxrC), i)), (string)kF7IgiAsUe8Z8R7hv0m((ResultItem)Q6H9KcnskMDaREd6jEy(hly43YAy5AfRPgD5nUP(AJFwzmYxrC), i)), SBZebRAtLBWK5KdYjEE((ResultItem)Q6H9KcnskMDaREd6jEy(hly43YAy5AfRPgD5nUP(AJFwzmYxrC), i)));
                items.Add(item);
            }
        }
        items.Sort(comparison = new Comparison<TextValuePair>(neRwb2CdNj));
        for (j = 0; j < s14uNQADu8EEhQerZMN(items); j++)
        {
            TEeOsKAUHPlkOkTHlbq(rowData);
            dEc1LCAj7IsvWZU73nb(rowData, D7sJb2AuW1vf7laMtE5(items[j]));
            // Same -1 check and display text as the unfiltered ranking.
            if (m2BU6NA2jxJl79YOLnv(dZn5bwAXST1iHw5NRNd(items[j]) + 1.0) < 0.00001)
            {
                dEc1LCAj7IsvWZU73nb(rowData, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(2728));
            }
            else
            {
                dEc1LCAj7IsvWZU73nb(rowData, dZn5bwAXST1iHw5NRNd(items[j]).ToString(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(8922)));
            }
            InsertListRow(rowData, group, false, ListRowDataType.BottomItem);
        }
    }

    /// <summary>
    /// Orders by weight, largest first. Weights closer than 0.00000001 count as equal, and
    /// List.Sort does not keep their original order.
    /// </summary>
    private int neRwb2CdNj(TextValuePair first, TextValuePair second)
    {
        if (m2BU6NA2jxJl79YOLnv(dZn5bwAXST1iHw5NRNd(first) - dZn5bwAXST1iHw5NRNd(second)) < 0.00000001)
        {
            return 0;
        }
        if (dZn5bwAXST1iHw5NRNd(first) > dZn5bwAXST1iHw5NRNd(second))
        {
            return -1;
        }
        if (dZn5bwAXST1iHw5NRNd(first) < dZn5bwAXST1iHw5NRNd(second))
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// 判断矩阵过程
    /// </summary>
    private void YMHw7v1Axu(int index)
    {
        ArrayList rowData = null;
        JudgeMatrix matrix;
        int row;
        int col;
        ListViewGroup group;
        string extra;
        string[] header;
        rowData = new ArrayList(16);
        matrix = (JudgeMatrix)dit8KunCVGxMnRr92yX(AJFwzmYxrC, index);
        // When this flag is set, the last header field stays empty. The same flag is also passed
        // to CalWeightiness.
        if (oIwR8OTTx4)
        {
            extra = "";
        }
        else
        {
            extra = (string)sx16IjnFQX6r4aDh44a(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47364), DPIsmCAPOgx5aqBYKOO(), cgU4uxAK3FfjyxtmYad(matrix).ToString(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(8922)));
        }
        // The header shows index + 1, while the group key below uses the zero-based index.
        header = new string[]
        {
            (index + 1).ToString(),
            OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47412),
            (string)RVPiRNAZRGK9M77tm8p(gAjouAArcAF7T39uhcE(WY4wMALaeK, nhAxuIAven9JxnVhmqM(matrix))),
            OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47386),
            (string)UkgCLZA9HVNSiVVAwBl(),
            matrix.CalWeightiness(oIwR8OTTx4, x7SRcoVYYp, VeaRBYANfw, oU9RPxxpMF).ToString(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(8922)),
            OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47364),
            (string)vFJA7iACKGmAovre4OF(),
            SqGR1tXH5g,
            (string)AMnowdA4uoirvnqu6Lt(),
            e4SsbqAJMNZWeD2iFLh(matrix).ToString(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(8922)),
            extra
        };
        group = G9Swd7yxqh((string)LCHbKjnkCMi5JyHoQWw(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47372), index.ToString()), (string)UDtCNYARkhqDPkWCo8C(header), ListRowDataType.Matrix);
        // The title row has one column per matrix row, between a leading label and a trailing
        // label. This keeps it aligned with the data rows built below.
        dEc1LCAj7IsvWZU73nb(rowData, RVPiRNAZRGK9M77tm8p(gAjouAArcAF7T39uhcE(WY4wMALaeK, nhAxuIAven9JxnVhmqM(matrix))));
        // The matrix is square: the same count limits rows here and both loops below.
        for (row = 0; row < sGDxkUABhigDVJY3XUV(matrix); row++)
        {
            dEc1LCAj7IsvWZU73nb(rowData, RVPiRNAZRGK9M77tm8p(gAjouAArcAF7T39uhcE(WY4wMALaeK, mw69GhAIUMTnO8M5M1g(matrix, row))));
        }
        dEc1LCAj7IsvWZU73nb(rowData, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47396));
        InsertListRow(rowData, group, true, ListRowDataType.Matrix);
        for (row = 0; row < sGDxkUABhigDVJY3XUV(matrix); row++)
        {
            TEeOsKAUHPlkOkTHlbq(rowData);
            dEc1LCAj7IsvWZU73nb(rowData, RVPiRNAZRGK9M77tm8p(gAjouAArcAF7T39uhcE(WY4wMALaeK, mw69GhAIUMTnO8M5M1g(matrix, row))));
            // Each data row has a row label, one cell per column, then the row's own value, which
            // makes n + 2 cells for an n-by-n matrix.
            for (col = 0; col < sGDxkUABhigDVJY3XUV(matrix); col++)
            {
                // Cells within 0.00001 of -1 get the same fixed text used for item rows, not a
                // formatted number.
                if (m2BU6NA2jxJl79YOLnv(sfqeL9AkhSgXrpbQYBG(matrix, row, col) + 1.0) < 0.00001)
                {
                    dEc1LCAj7IsvWZU73nb(rowData, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(2728));
                }
                else
                {
                    dEc1LCAj7IsvWZU73nb(rowData, sfqeL9AkhSgXrpbQYBG(matrix, row, col).ToString(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(8922)));
                }
            }
            dEc1LCAj7IsvWZU73nb(rowData, TF3daPAYpPlxCHHqHkc(matrix, row).ToString(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(8922)));
            InsertListRow(rowData, group, false, ListRowDataType.Matrix);
        }
    }
}

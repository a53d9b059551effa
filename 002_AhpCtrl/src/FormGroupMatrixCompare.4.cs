using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Collections.Generic;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using AssistantCtrl;
using Common;
using AhpCtrl.Document;

namespace AhpCtrl
{
    // 群组判断矩阵信息
    public partial class FormGroupMatrixCompare : MetroForm
    {

        #region 方法 Method


        private ExceptDataOfMatrixItem CheckMatrixItem(long objectId, RelativeImportance relation)
        {
            // The threshold value is truncated to a whole number before comparison.
            double threshold = (int)this.IpTwHn22G1.Value;
            ExceptDataOfMatrixItem result = null;
            double value;
            double otherValue;
            double diff;
            double maxDiff = 0;
            double sum;
            int validCount;
            double average;
            double deviation;
            bool hasNA = false;
            bool incompatible = false;
            bool firstPositive = false;
            List<MatrixItemData> items;
            StringBuilder reasons;

            // The first expert's sign is the reference: any valid answer on the other side of zero
            // marks the item incompatible. Zero counts as positive.
            value = this.GetExpertValue(objectId, relation, (Expert)this.X1jUaGFFrn[0]);
            if (value >= 0)
            {
                firstPositive = true;
            }

            for (int i = 0; i < this.X1jUaGFFrn.Count; i++)
            {
                value = this.GetExpertValue(objectId, relation, (Expert)this.X1jUaGFFrn[i]);
                if (Math.Abs(value - GroupMatrixItemValue.InvalidateDoubleValue) < GroupMatrixItemValue.DoubleMinToIgnore)
                {
                    hasNA = true;
                    continue;
                }

                if ((value >= 0) != firstPositive)
                {
                    incompatible = true;
                }

                // Each pair is compared once, skipping missing answers, so maxDiff is the widest
                // gap between any two valid answers, e.g. answers 3 and -2 give 5.
                for (int j = i + 1; j < this.X1jUaGFFrn.Count; j++)
                {
                    otherValue = this.GetExpertValue(objectId, relation, (Expert)this.X1jUaGFFrn[j]);
                    if (Math.Abs(otherValue - GroupMatrixItemValue.InvalidateDoubleValue) < GroupMatrixItemValue.DoubleMinToIgnore)
                    {
                        continue;
                    }
                    diff = Math.Abs(value - otherValue);
                    if (diff > maxDiff)
                    {
                        maxDiff = diff;
                    }
                }
            }

            sum = 0;
            validCount = 0;
            items = new List<MatrixItemData>();

            for (int i = 0; i < this.X1jUaGFFrn.Count; i++)
            {
                value = this.GetExpertValue(objectId, relation, (Expert)this.X1jUaGFFrn[i]);
                if (Math.Abs(value - GroupMatrixItemValue.InvalidateDoubleValue) < GroupMatrixItemValue.DoubleMinToIgnore)
                {
                    continue;
                }
                sum += value;
                validCount++;
            }

            average = (double)sum / validCount;

            sum = 0;
            for (int i = 0; i < this.X1jUaGFFrn.Count; i++)
            {
                value = this.GetExpertValue(objectId, relation, (Expert)this.X1jUaGFFrn[i]);
                if (Math.Abs(value - GroupMatrixItemValue.InvalidateDoubleValue) < GroupMatrixItemValue.DoubleMinToIgnore)
                {
                    continue;
                }
                // Population form, divided by the valid count rather than count minus one: answers
                // 1 and 3 give mean 2, squares summing to 2, and 1 passed on.
                sum += (value - average) * (value - average);
            }

            deviation = MFyuBwNIGMtpAu2deyJ((double)sum / validCount);
            average = SivWdxNBLOV0fS64WUT(average);
            deviation = SivWdxNBLOV0fS64WUT(deviation);

            // Returns null unless at least one enabled check fires; an unticked box disables its
            // check even when the condition holds. The statistics above are computed first either
            // way.
            if (!((maxDiff >= threshold && this.pCvw2s4MEs.Checked)
                || (hasNA && this.dNUwcrcG1h.Checked)
                || (incompatible && this.J1Iw83KeM0.Checked)))
            {
                return result;
            }

            // Every expert gets a detail entry, including those with a missing answer, so this
            // list can be longer than validCount.
            for (int i = 0; i < this.X1jUaGFFrn.Count; i++)
            {
                Expert expert = (Expert)this.X1jUaGFFrn[i];
                string expertName = (string)IUT9YhNUbZY7nqv5IOS(expert);
                double itemValue;

                if (sBvGlxNkwNhifYQhume(HypeU2Q0IqUd7un0MWC(ORWR1EQl5vAGpoq9EbM(expert), objectId), relation.ShapeID1, relation.ShapeID2))
                {
                    // When this check passes, the value is read directly. Otherwise an index is
                    // looked up, and -1 yields the invalid marker.
                    itemValue = xkXaEgNYJr6cBLkd87G(QSbekHN2pOihKC5jMnR(HypeU2Q0IqUd7un0MWC(ORWR1EQl5vAGpoq9EbM(expert), objectId), relation.ShapeID1, relation.ShapeID2));
                }
                else
                {
                    int index = tr2f4TNFYllyht0OXJu(HypeU2Q0IqUd7un0MWC(ORWR1EQl5vAGpoq9EbM(expert), objectId), relation.ShapeID1, relation.ShapeID2);
                    if (index != -1)
                    {
                        itemValue = G1539tNhMLwHHtQY5q0(index);
                    }
                    else
                    {
                        itemValue = GroupMatrixItemValue.InvalidateDoubleValue;
                    }
                }

                AssistantCtrlConsts consts = new AssistantCtrlConsts();
                // Colours wrap around by index when there are more experts than colours.
                Color color = consts.ColorList[i % consts.ColorList.Length];
                items.Add(new MatrixItemData(expertName, itemValue, color));
            }

            reasons = new StringBuilder(8);

            if (maxDiff >= threshold && this.pCvw2s4MEs.Checked)
            {
                reasons.Append(rhkGUHO6TK27x4k7RiT(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(606), GroupMatrixItemExceptReason.BigDiff));
                // Counters rise once per reason, so one item flagged for two reasons counts under
                // both.
                this.f9SUuHrNWD++;
            }

            if (hasNA && this.dNUwcrcG1h.Checked)
            {
                reasons.Append(rhkGUHO6TK27x4k7RiT(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(606), GroupMatrixItemExceptReason.NA));
                this.T83UTeJjnI++;
            }

            if (incompatible && this.J1Iw83KeM0.Checked)
            {
                reasons.Append(rhkGUHO6TK27x4k7RiT(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(606), GroupMatrixItemExceptReason.InCompatible));
                this.BqdUCN6qhs++;
            }

            // Drops the first character, taking each appended piece to start with a one-character
            // separator. At least one reason is always appended by this point, because the return
            // above rules out the case where none applies.
            reasons.Remove(0, 1);

            result = new ExceptDataOfMatrixItem(reasons.ToString(), objectId, relation.ShapeID1, relation.ShapeID2,
                maxDiff, average, deviation, items);

            return result;
        }

        private GridRow CreateExceptRow(ExceptDataOfMatrixItem data)
        {
            GridPanel primaryPanel = (GridPanel)this.unAUK2c5g4.PrimaryGrid;
            GridCell cell;
            List<GridCell> cells;
            GridRow row;
            GridPanel expertPanel;
            double maxDiff, average, deviation;

            cells = new List<GridCell>();

            cell = new GridCell(dI9EXFNVXiRtMS1Kgkl(data));
            cells.Add(cell);

            cell = new GridCell(this.kLKUgsLZag.GetObject<ShapeItem>(data.ShapeID1).Name
                + OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(44658)
                + this.kLKUgsLZag.GetObject<ShapeItem>(data.ShapeID2).Name);
            cells.Add(cell);

            cell = new GridCell(this.kLKUgsLZag.GetObject<ShapeItem>(data.ObjectID).Name);
            cells.Add(cell);

            maxDiff = Yc3RkFNslM9qxDNRuLC(data);
            // The maximum gap uses the default number format, while the mean and spread share a
            // fixed format string.
            cell = new GridCell(maxDiff.ToString());
            cell.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            cells.Add(cell);

            average = EFbPb8NXC5yPf2AD4Ay(data);
            cell = new GridCell(average.ToString(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(8922)));
            cell.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            cells.Add(cell);

            deviation = LaA7Q1NDFnf7HaT97aA(data);
            cell = new GridCell(deviation.ToString(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(8922)));
            cell.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            cells.Add(cell);

            row = new GridRow(cells);
            // The summary row is added before its expert panel is built and attached below.
            primaryPanel.Rows.Add(row);

            expertPanel = new GridPanel();
            hXsXuqNgHXaZp2uLeDC(expertPanel, false);
            Ob4gcgNOOYMEAvoOar2(ainScqNQiDhFDrxjqVV(expertPanel), 29);
            expertPanel.SelectionGranularity = SelectionGranularity.Row;
            n9EOENNotpEjtnPJqcv(expertPanel, false);
            expertPanel.GridLines = GridLines.Both;
            t0QRrXNi1UxfF2TcC0C(expertPanel, false);
            U6bxunNn0Xb45ZmpLL5(expertPanel, true);
            SkFOc9NAVsXnctW1t7P(expertPanel, 21);
            expertPanel.Caption = new GridCaption();
            OWL9BVNxmTGXThUFuhH(lnMcuHNeNvYRQsEmiEB(expertPanel), OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(44672));
            ((VisualStyles<TextRowVisualStyle>)TIGr1QNWELSSe5F051t(SdC5VRN1v9UWJy18Oqc(expertPanel))).Default.Alignment =
                DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            KAgiAxNfPDqBO6yOgDZ(expertPanel, true);
            MbtwBNNlxY6EC9T2y9Y(expertPanel);

            // Reset for each row so the counter covers only experts added to this panel.
            this.No7UWUjRxL = 0;
            for (int i = 0; i < this.X1jUaGFFrn.Count; i++)
            {
                this.AssignData(expertPanel, (Expert)this.X1jUaGFFrn[i], data.ObjectID, data.ShapeID1, data.ShapeID2, i);
                this.No7UWUjRxL++;
            }

            // The expert panel becomes a nested child of the summary row.
            row.Rows.Add(expertPanel);
            aoHvonN05rnIRdXpSLe(row, data);
            return row;
        }

        #endregion
    }
}

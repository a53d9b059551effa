/*
 * Handles clicks, slider changes and in-place edits on the cells of glacialList, where each cell's
 * Tag holds a ShapeInfoPair with its range, range labels and the two IDs it links. OnListClick
 * records the clicked cell in currentSubItem and loads it into compareScale, or into
 * fuzzyScaleCtrl when isFuzzy is set. The slider handlers then write the slider's value back into
 * that cell's text and report it through RaiseValueChanged with upperShapeID. They return false at
 * once when currentSubItem is null, so they depend on a prior click. The in-place edit handlers
 * disable compareScale while a cell is edited, check that the typed text is a number, and report
 * it through RaiseInplaceEditValueChanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using AssistantCtrl;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GlacialComponents.Controls;

namespace MatrixInputCtrls
{ 
    public partial class MatrixInput : UserControl
    {
        private void OnListClick(object sender, ClickEventArgs e)
        {
            int itemIndex = e.ItemIndex;
            int columnIndex = e.ColumnIndex;
            ShapeInfoPair shapeInfo;

            // A checked cell only shows its range and labels, with compareScale disabled;
            // currentSubItem is nulled, then reassigned, so it still ends up pointing at this
            // cell.
            currentSubItem = glacialList.Items[e.ItemIndex].SubItems[e.ColumnIndex];
            if (currentSubItem.Checked)
            {
                currentSubItem = null;
                SetControlEnabled(compareScale, false);

                currentSubItem = glacialList.Items[e.ItemIndex].SubItems[e.ColumnIndex];
                shapeInfo = (ShapeInfoPair)currentSubItem.Tag;
                compareScale.Minimum = shapeInfo.MinValue;
                compareScale.Maximum = shapeInfo.MaxValue;
                compareScale.MinimumText = shapeInfo.MinText;
                compareScale.MaximumText = shapeInfo.MaxText;

                fuzzyTextBox.Text = shapeInfo.MinValue + Messages.StringTable.Get(3064) + shapeInfo.MinText;
                endTextBox.Text = shapeInfo.MaxValue + Messages.StringTable.Get(3064) + shapeInfo.MaxText;
                return;
            }

            // Only cells whose row is below the column index minus one get a slider. For example,
            // row 0 in column 2 passes (0 < 1), but row 1 in column 2 does not (1 >= 1); columns 0
            // and 1 never pass.
            if (columnIndex <= 1 || itemIndex >= columnIndex - 1)
            {
                currentSubItem = null;
                SetControlEnabled(compareScale, false);
                return;
            }

            // Fuzzy mode sets three positions (lower, middle, upper) on fuzzyScaleCtrl, where the
            // other mode sets a single compareScale value.
            if (isFuzzy)
            {
                int lower;
                int middle;
                int upper;
                int segmentResult;

                currentSubItem = glacialList.Items[e.ItemIndex].SubItems[e.ColumnIndex];
                shapeInfo = (ShapeInfoPair)currentSubItem.Tag;
                fuzzyScaleCtrl.Minimum = shapeInfo.MinValue;
                fuzzyScaleCtrl.Maximum = shapeInfo.MaxValue;

                try
                {
                    // If the cell text cannot be split into segments, the error is shown and the
                    // slider keeps its old positions, although its range and currentSubItem have
                    // already been changed.
                    segmentResult = ParseSegments(currentSubItem.Text.Trim(), out lower, out middle, out upper);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message,
                                    "Error",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error
                                   );
                    return;
                }

                fuzzyScaleCtrl.Value = fuzzyScaleCtrl.Normalize(middle);
                // When ParseSegments returns -1, the bounds come from
                // GetDefaultLower/GetDefaultUpper instead of normalizing the parsed lower and
                // upper values.
                if (segmentResult != -1)
                {
                    fuzzyScaleCtrl.LowerValue = fuzzyScaleCtrl.Normalize(lower);
                    fuzzyScaleCtrl.UpperValue = fuzzyScaleCtrl.Normalize(upper);
                }
                else
                {
                    fuzzyScaleCtrl.LowerValue = fuzzyScaleCtrl.GetDefaultLower(lower);
                    fuzzyScaleCtrl.UpperValue = fuzzyScaleCtrl.GetDefaultUpper(upper);
                }

                if (currentSubItem.Checked)
                    SetControlEnabled(fuzzyScaleCtrl, false);
                else
                    SetControlEnabled(fuzzyScaleCtrl, true);

                ShowDirectValueNotice(shapeInfo.IsDirectValue);
                return;
            }

            currentSubItem = glacialList.Items[e.ItemIndex].SubItems[e.ColumnIndex];
            shapeInfo = (ShapeInfoPair)currentSubItem.Tag;
            compareScale.Minimum = shapeInfo.MinValue;
            compareScale.Maximum = shapeInfo.MaxValue;
            compareScale.MinimumText = shapeInfo.MinText;
            compareScale.MaximumText = shapeInfo.MaxText;

            fuzzyTextBox.Text = compareScale.Minimum + Messages.StringTable.Get(3064) + compareScale.MinimumText;
            endTextBox.Text = compareScale.Maximum + Messages.StringTable.Get(3064) + compareScale.MaximumText;
            // The cell text is turned back into a slider position with ParseStatusCode, the
            // inverse of the GetStatusText call in HandleValueChanged.
            compareScale.Value = ParseStatusCode(currentSubItem.Text.Trim());

            if (currentSubItem.Checked)
                SetControlEnabled(compareScale, false);
            else
                SetControlEnabled(compareScale, true);

            ShowDirectValueNotice(shapeInfo.IsDirectValue);
        }

        /// <summary>
        /// Returns true when the slider already matches the cell text, and false both when nothing
        /// is selected and after writing a new value.
        /// </summary>
        private bool HandleValueChanged(object sender, CompareScaleCtrl.ValueChangedEventArgs e)//矩阵
        {
            int v;

            if (currentSubItem == null)
                return false;

            // Comparing with the current text keeps a slider update that changes nothing from
            // raising a value change.
            v = ParseStatusCode(currentSubItem.Text.Trim());
            if (v == compareScale.Value)
                return true;

            currentSubItem.Text = GetStatusText(compareScale.Value);
            ShapeInfoPair shapeInfo = (ShapeInfoPair)currentSubItem.Tag;
            // Once the slider sets the value, the cell is no longer flagged as directly entered;
            // OnInplaceEditEnd sets the flag back to true.
            shapeInfo.IsDirectValue = false;
            // The -1 bounds mark a plain comparison, unlike the fuzzy handler, which passes real
            // lower and upper values.
            RaiseValueChanged(upperShapeID, shapeInfo.FormerID, shapeInfo.LatterID, compareScale.Value, -1, -1);

            return false;
        }

        private bool ValidateFuzzyChange(object sender, CompareScaleFuzzyCtrl.ValueChangedEventArgs e)//模糊层级
        {
            string fromValue = null;
            string toValue = null;
            string v = null;
            bool retBool = false;
            int value = 0;
            int lower = 0;
            int upper = 0;

            if (currentSubItem == null)
                return false;

            // Text with exactly one ';' makes TryParseTriple throw, because its second IndexOf
            // returns -1. That lands in this catch, which rejects the change.
            try
            {
                retBool = TryParseTriple(currentSubItem.Text.Trim(), out fromValue, out v, out toValue);
            }
            catch (Exception)
            {
                MessageBox.Show(this,
                                "错误的用户级设置(或精度)!",
                                "Error",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error
                               );

                return false;
            }

            // A three-part text is unchanged only if all three slider positions match; a
            // single-value text is compared on the middle value alone.
            if (retBool)
            {
                value = ParseStatusCode(v);
                lower = ParseStatusCode(fromValue);
                upper = ParseStatusCode(toValue);

                if (value == fuzzyScaleCtrl.Value
                    && lower == fuzzyScaleCtrl.LowerValue
                    && upper == fuzzyScaleCtrl.UpperValue)
                {
                    return true;
                }
            }
            else
            {
                value = ParseStatusCode(v);

                if (value == fuzzyScaleCtrl.Value)
                {
                    return true;
                }
            }

            // The cell text is rebuilt as lower, value, upper, in the same order that
            // TryParseTriple reads as first, second and third.
            currentSubItem.Text = GetStatusText(fuzzyScaleCtrl.LowerValue) + Messages.StringTable.Get(3058)
                                + GetStatusText(fuzzyScaleCtrl.Value) + Messages.StringTable.Get(3058)
                                + GetStatusText(fuzzyScaleCtrl.UpperValue);

            ShapeInfoPair shapeInfo = (ShapeInfoPair)currentSubItem.Tag;
            shapeInfo.IsDirectValue = false;
            RaiseValueChanged(upperShapeID, shapeInfo.FormerID, shapeInfo.LatterID,
                              fuzzyScaleCtrl.Value, fuzzyScaleCtrl.LowerValue, fuzzyScaleCtrl.UpperValue);

            return false;
        }

        /// <summary>
        /// Splits text on ';'. For example, "a;b;c" gives first "a", second "b", third "c" and
        /// returns true. With no ';', the whole text goes to second, first and third are null, and
        /// it returns false.
        /// </summary>
        private bool TryParseTriple(string text, out string first, out string second, out string third)
        {
            int start = 0;
            int end = text.IndexOf(';');

            if (end == -1)
            {
                first = null;
                second = text;
                third = null;
                return false;
            }

            first = text.Substring(start, end - start);
            start = end + 1;

            end = text.IndexOf(';', start);
            second = text.Substring(start, end - start);
            start = end + 1;

            // Everything after the second ';' goes into third, including any further semicolons.
            third = text.Substring(start);
            return true;
        }

        /// <summary>
        /// compareScale stays disabled while a cell is being typed into, so the slider and the
        /// editor cannot change the same value at the same time.
        /// </summary>
        private bool OnInplaceEditBegin(object sender, GlacialList.InplaceEditBeginEventArgs e)
        {
            SetControlEnabled(compareScale, false);
            return false;
        }

        private bool OnInplaceEditCancel(object sender, GlacialList.InplaceEditCancelEventArgs e)
        {
            SetControlEnabled(compareScale, true);
            return false;
        }

        /// <summary>
        /// Every path returns false. The text is checked as a double, but what gets reported is the
        /// trimmed text, not the parsed number.
        /// </summary>
        private bool OnInplaceEditEnd(object sender, GlacialList.InplaceEditEndEventArgs e)//设定值为固定地址
        {
            double v;
            string returnStr;

            // Blank input returns here, before compareScale is enabled again.
            if (e.Text.Trim().Length <= 0)
                return false;

            try
            {
                v = double.Parse(e.Text.Trim());

                // Any parsed value below 0.000001, negatives included, takes this branch: the cell
                // is reset to string 3042 and that text is reported.
                if (v - 0.0 < 0.000001)
                {
                    ToastNotification.Show(this, "固定地址值不能为0", null, 6666, eToastGlowColor.Red, eToastPosition.TopCenter);

                    glacialList.Items[e.ItemIndex].SubItems[e.SubItemIndex].Text = Messages.StringTable.Get(3042);
                    // The IDs come from currentSubItem, the cell of the last click, while the text
                    // is reset on the cell at e's indexes.
                    RaiseInplaceEditValueChanged(upperShapeID, ((ShapeInfoPair)currentSubItem.Tag).FormerID, ((ShapeInfoPair)currentSubItem.Tag).LatterID, Messages.StringTable.Get(3042));
                    SetControlEnabled(compareScale, true);

                    return false;
                }

                // The inner catch deals only with a failed cast of the edited cell's Tag. It shows
                // message 3194 and returns without raising a change.
                try
                {
                    ((ShapeInfoPair)glacialList.Items[e.ItemIndex].SubItems[e.SubItemIndex].Tag).IsDirectValue = true;
                }
                catch (Exception)
                {
                    MessageBox.Show(this,
                                    Messages.StringTable.Get(3194),
                                    "错误",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);

                    SetControlEnabled(compareScale, true);

                    return false;
                }

                returnStr = e.Text.Trim();
            }
            catch (Exception)
            {
                ToastNotification.Show(this, "输入的不是一个合法数字 \"" + e.Text + "\"", null, 6666, eToastGlowColor.Red, eToastPosition.TopCenter);

                glacialList.Items[e.ItemIndex].SubItems[e.SubItemIndex].Text = Messages.StringTable.Get(3042);
                RaiseInplaceEditValueChanged(upperShapeID, ((ShapeInfoPair)currentSubItem.Tag).FormerID, ((ShapeInfoPair)currentSubItem.Tag).LatterID, Messages.StringTable.Get(3042));
                SetControlEnabled(compareScale, true);

                return false;
            }

            // Reached only for a number of at least 0.000001 whose cell Tag has been flagged as a
            // direct value.
            RaiseInplaceEditValueChanged(upperShapeID, ((ShapeInfoPair)currentSubItem.Tag).FormerID, ((ShapeInfoPair)currentSubItem.Tag).LatterID, returnStr);
            SetControlEnabled(compareScale, true);

            return false;
        }
    }
}

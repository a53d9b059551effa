/*
 * Static helpers that take loosely typed arguments, cast them to a concrete grid, bar, button,
 * document or string type, and pass the call on to one member, operator or library method of that
 * type. Callers elsewhere in the form can hand controls, matrices and expert records around as
 * object and still reach their properties, because the type check happens at the cast inside each
 * helper rather than at the call site. The helpers keep no state and can be called in any order,
 * so each call has exactly the effect of the member it forwards to. A wrong argument type shows up
 * as InvalidCastException inside the helper, and a null target object as NullReferenceException
 * once the member is reached.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AhpCtrl
{
    public partial class FormGroupMatrixCompare : DevComponents.DotNetBar.Metro.MetroForm
    {
        #region 辅助访问方法
        /// <summary>
        /// The argument must be a List of ExceptDataOfMatrixItem. Clear empties that same list in
        /// place, so any other holder of the reference sees it empty too.
        /// </summary>
        internal static void ClearExceptItems(object list)
        {
            ((List<global::AhpCtrl.Document.ExceptDataOfMatrixItem>)list).Clear();
        }

        internal static object GetMatrixAt(object matrixs, int index)
        {
            // The index goes straight to the JudgementMatrixs indexer, and the matrix comes back
            // as object, so callers cast it again or pass it to the matrix helpers below. What an
            // out-of-range index does is decided by that indexer.
            return ((global::AhpCtrl.Document.JudgementMatrixs)matrixs)[index];
        }

        internal static long GetUpperShapeId(object matrix)
        {
            return ((global::AhpCtrl.Document.JudgementMatrix)matrix).UpperShpaeid;
        }

        internal static bool IsCheckBoxChecked(object checkBox)
        {
            return ((DevComponents.DotNetBar.Controls.CheckBoxX)checkBox).Checked;
        }

        /// <summary>
        /// The cast to string does not call ToString: a null text is assigned as null, and any
        /// non-string object throws InvalidCastException before the Text property is touched.
        /// </summary>
        internal static void SetControlText(object control, object text)
        {
            ((Control)control).Text = (string)text;
        }

        internal static void CollapseAllGrid(object container)
        {
            ((DevComponents.DotNetBar.SuperGrid.GridContainer)container).CollapseAll();
        }

        internal static object GetDefaultCursor()
        {
            // The cursor is returned as object, so it must be cast back to Cursor before it is
            // assigned to a control.
            return Cursors.Default;
        }

        internal static bool IsButtonChecked(object button)
        {
            return ((DevComponents.DotNetBar.ButtonItem)button).Checked;
        }

        internal static double GetDoubleInputValue(object input)
        {
            return ((DevComponents.Editors.DoubleInput)input).Value;
        }

        internal static double AbsValue(double value)
        {
            // Math.Abs on a double never throws. NaN stays NaN, and negative infinity becomes
            // positive infinity.
            return Math.Abs(value);
        }

        internal static double SqrtValue(double value)
        {
            // A negative input gives NaN rather than an exception, so any later comparison against
            // the result is false.
            return Math.Sqrt(value);
        }

        internal static double Get129FromEvenValue(double doubleEven)
        {
            // This overload passes a numeric value to the converter. Get129FromEvenText further
            // down reaches the string overload of the same converter method.
            return global::AhpCtrl.CalRelative.EvenAnd129Converter.Get129FromEven(doubleEven);
        }

        internal static object GetExpertId(object expert)
        {
            return ((global::AhpCtrl.Document.Expert)expert).ID;
        }

        internal static bool GetIsDirectValue(object matrix, long shapeID1, long shapeID2)
        {
            // The two shape ids go to the matrix in the order received. Nothing here sorts or
            // swaps them, so the order chosen at the call site is the pair the matrix is asked
            // about.
            return ((global::AhpCtrl.Document.JudgementMatrix)matrix).GetIsDirectValue(shapeID1, shapeID2);
        }

        internal static object GetRelativeValueDirect(object matrix, long shapeID1, long shapeID2)
        {
            // The matrix's result comes back as object, so a value-type result is boxed and the
            // caller must cast it to the matching type.
            return ((global::AhpCtrl.Document.JudgementMatrix)matrix).GetRelativeValueDirect(shapeID1, shapeID2);
        }

        internal static double StrToDouble(object text)
        {
            // A null or non-string argument fails here only if it is not a string. How unparsable
            // text turns into a number is decided by Str2Double.
            return Common.CommonStaticCalc.Str2Double((string)text);
        }

        internal static int GetRelative(object matrix, long shapeID1, long shapeID2)
        {
            // Uses the same shape-pair order rule as GetIsDirectValue, but this call returns the
            // int form of the relation. GetDoubleByIntValue below is the shared helper that
            // converts an int into a double.
            return ((global::AhpCtrl.Document.JudgementMatrix)matrix).GetRelative(shapeID1, shapeID2);
        }

        internal static double GetDoubleByIntValue(int value)
        {
            return Common.CommonStaticCalc.GetDoubleByIntValue(value);
        }

        internal static int GetColorCount(object colorList)
        {
            // Returns the Count of a List of Color. An array of colors would fail the cast even
            // though it has a length.
            return ((List<Color>)colorList).Count;
        }

        internal static object RemoveFromBuilder(object builder, int startIndex, int length)
        {
            // StringBuilder.Remove changes the builder in place and returns the same instance. For
            // example, with "a,b," (length 4), Remove(3, 1) leaves "a,b". If startIndex plus
            // length runs past the builder's Length, it throws ArgumentOutOfRangeException.
            return ((System.Text.StringBuilder)builder).Remove(startIndex, length);
        }

        internal static object GetExceptReason(object item)
        {
            // This and the next three helpers read single fields of one ExceptDataOfMatrixItem:
            // the reason object, MaxDiff, Avg and Std. Every one of them casts the same way.
            return ((global::AhpCtrl.Document.ExceptDataOfMatrixItem)item).ExceptReason;
        }

        internal static double GetExceptMaxDiff(object item)
        {
            return ((global::AhpCtrl.Document.ExceptDataOfMatrixItem)item).MaxDiff;
        }

        internal static object GetCellStyles(object cell)
        {
            // The style collection comes back as object. SetCellAlignment and
            // SetVisualStyleBackground then cast the style object they are given to
            // CellVisualStyle or VisualStyle.
            return ((DevComponents.DotNetBar.SuperGrid.GridCell)cell).CellStyles;
        }

        internal static void SetCellAlignment(object style, DevComponents.DotNetBar.SuperGrid.Style.Alignment alignment)
        {
            ((DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle)style).Alignment = alignment;
        }

        internal static double GetExceptAvg(object item)
        {
            return ((global::AhpCtrl.Document.ExceptDataOfMatrixItem)item).Avg;
        }

        internal static double GetExceptStd(object item)
        {
            return ((global::AhpCtrl.Document.ExceptDataOfMatrixItem)item).Std;
        }

        internal static void SetPanelAllowEdit(object panel, bool allowEdit)
        {
            ((DevComponents.DotNetBar.SuperGrid.GridPanel)panel).AllowEdit = allowEdit;
        }

        internal static object GetColumnHeader(object panel)
        {
            // Returns the panel's header object so that SetColumnHeaderRowHeight can cast it to
            // GridColumnHeader and set its height.
            return ((DevComponents.DotNetBar.SuperGrid.GridPanel)panel).ColumnHeader;
        }

        internal static void SetColumnHeaderRowHeight(object header, int height)
        {
            ((DevComponents.DotNetBar.SuperGrid.GridColumnHeader)header).RowHeight = height;
        }

        internal static void SetSelectionGranularity(object panel, DevComponents.DotNetBar.SuperGrid.SelectionGranularity granularity)
        {
            ((DevComponents.DotNetBar.SuperGrid.GridPanel)panel).SelectionGranularity = granularity;
        }

        internal static void SetShowRowHeaders(object panel, bool show)
        {
            ((DevComponents.DotNetBar.SuperGrid.GridPanel)panel).ShowRowHeaders = show;
        }

        internal static void SetGridLines(object panel, DevComponents.DotNetBar.SuperGrid.GridLines gridLines)
        {
            ((DevComponents.DotNetBar.SuperGrid.GridPanel)panel).GridLines = gridLines;
        }

        internal static void SetMultiSelect(object panel, bool multiSelect)
        {
            ((DevComponents.DotNetBar.SuperGrid.GridPanel)panel).MultiSelect = multiSelect;
        }

        internal static void SetContainerReadOnly(object container, bool readOnly)
        {
            ((DevComponents.DotNetBar.SuperGrid.GridContainer)container).ReadOnly = readOnly;
        }

        internal static void SetRowHeaderWidth(object panel, int width)
        {
            ((DevComponents.DotNetBar.SuperGrid.GridPanel)panel).RowHeaderWidth = width;
        }

        /// <summary>
        /// A null caption is a valid reference cast and is assigned as null. Any object that is not
        /// a GridCaption throws.
        /// </summary>
        internal static void SetCaption(object panel, object caption)
        {
            ((DevComponents.DotNetBar.SuperGrid.GridPanel)panel).Caption = (DevComponents.DotNetBar.SuperGrid.GridCaption)caption;
        }

        internal static object GetCaption(object panel)
        {
            return ((DevComponents.DotNetBar.SuperGrid.GridPanel)panel).Caption;
        }

        internal static void SetTextRowText(object row, object text)
        {
            ((DevComponents.DotNetBar.SuperGrid.GridTextRow)row).Text = (string)text;
        }

        internal static object GetDefaultVisualStyles(object panel)
        {
            return ((DevComponents.DotNetBar.SuperGrid.GridPanel)panel).DefaultVisualStyles;
        }

        internal static object GetCaptionStyles(object styles)
        {
            // Takes the DefaultVisualStyles object that GetDefaultVisualStyles returns and reaches
            // down one level to its caption styles.
            return ((DevComponents.DotNetBar.SuperGrid.Style.DefaultVisualStyles)styles).CaptionStyles;
        }

        internal static void SetUseAlternateRowStyle(object panel, bool use)
        {
            ((DevComponents.DotNetBar.SuperGrid.GridPanel)panel).UseAlternateRowStyle = use;
        }

        internal static void InvokeGridSetup(object grid)
        {
            // Hands the panel to the form's InitCompareColumns. A whole grid control, or any
            // object that is not a GridPanel, fails at the cast before any column is set up.
            InitCompareColumns((DevComponents.DotNetBar.SuperGrid.GridPanel)grid);
        }

        internal static void SetElementTag(object element, object tag)
        {
            ((DevComponents.DotNetBar.SuperGrid.GridElement)element).Tag = tag;
        }

        internal static object ConcatFour(object first, object second, object third, object fourth)
        {
            // string.Concat treats null pieces as empty strings. For example, "A", "-", "B" and
            // null give "A-B". A non-string argument throws at its cast.
            return string.Concat((string)first, (string)second, (string)third, (string)fourth);
        }

        internal static void SetVisualStyleBackground(object style, object background)
        {
            ((DevComponents.DotNetBar.SuperGrid.Style.VisualStyle)style).Background = (DevComponents.DotNetBar.SuperGrid.Style.Background)background;
        }

        internal static void SetColumnAllowEdit(object column, bool allowEdit)
        {
            ((DevComponents.DotNetBar.SuperGrid.GridColumn)column).AllowEdit = allowEdit;
        }

        internal static void SetColumnFillWeight(object column, int fillWeight)
        {
            ((DevComponents.DotNetBar.SuperGrid.GridColumn)column).FillWeight = fillWeight;
        }

        internal static void SetColumnHeaderText(object column, object headerText)
        {
            ((DevComponents.DotNetBar.SuperGrid.GridColumn)column).HeaderText = (string)headerText;
        }

        internal static void SetColumnMinimumWidth(object column, int minimumWidth)
        {
            ((DevComponents.DotNetBar.SuperGrid.GridColumn)column).MinimumWidth = minimumWidth;
        }

        internal static void SetColumnName(object column, object name)
        {
            ((DevComponents.DotNetBar.SuperGrid.GridColumn)column).Name = (string)name;
        }

        internal static void SetColumnReadOnly(object column, bool readOnly)
        {
            ((DevComponents.DotNetBar.SuperGrid.GridColumn)column).ReadOnly = readOnly;
        }

        internal static void SetColumnToolTip(object column, object toolTip)
        {
            ((DevComponents.DotNetBar.SuperGrid.GridColumn)column).ToolTip = (string)toolTip;
        }

        internal static void SetColumnWidth(object column, int width)
        {
            ((DevComponents.DotNetBar.SuperGrid.GridColumn)column).Width = width;
        }

        internal static void SetColumnHighlightMode(object column, DevComponents.DotNetBar.SuperGrid.Style.CellHighlightMode mode)
        {
            ((DevComponents.DotNetBar.SuperGrid.GridColumn)column).CellHighlightMode = mode;
        }

        internal static int AddColumn(object columns, object column)
        {
            // Add returns the index at which the column now sits in the collection. Callers can
            // use it to reach the column again by position.
            return ((DevComponents.DotNetBar.SuperGrid.GridColumnCollection)columns).Add((DevComponents.DotNetBar.SuperGrid.GridColumn)column);
        }

        internal static double Get129FromEvenText(object text)
        {
            // Reaches the string overload of the converter, unlike Get129FromEvenValue, which
            // passes a double.
            return global::AhpCtrl.CalRelative.EvenAnd129Converter.Get129FromEven((string)text);
        }

        internal static void SetButtonStyle(object button, DevComponents.DotNetBar.eButtonStyle style)
        {
            ((DevComponents.DotNetBar.ButtonItem)button).ButtonStyle = style;
        }

        internal static void AddItemClick(object item, object handler)
        {
            ((DevComponents.DotNetBar.BaseItem)item).Click += (EventHandler)handler;
        }

        internal static void SetAutoCheckOnClick(object button, bool autoCheck)
        {
            ((DevComponents.DotNetBar.ButtonItem)button).AutoCheckOnClick = autoCheck;
        }

        internal static void SetOptionGroup(object button, object group)
        {
            ((DevComponents.DotNetBar.ButtonItem)button).OptionGroup = (string)group;
        }

        internal static void SetButtonColorTable(object button, DevComponents.DotNetBar.eButtonColor color)
        {
            ((DevComponents.DotNetBar.ButtonItem)button).ColorTable = color;
        }

        internal static void SetButtonSymbol(object button, object symbol)
        {
            ((DevComponents.DotNetBar.ButtonItem)button).Symbol = (string)symbol;
        }

        internal static void SetLabelBorderType(object label, DevComponents.DotNetBar.eBorderType borderType)
        {
            ((DevComponents.DotNetBar.LabelItem)label).BorderType = borderType;
        }

        internal static void SetLabelPaddingTop(object label, int padding)
        {
            ((DevComponents.DotNetBar.LabelItem)label).PaddingTop = padding;
        }

        internal static void AddItemMouseEnter(object item, object handler)
        {
            ((DevComponents.DotNetBar.BaseItem)item).MouseEnter += (EventHandler)handler;
        }

        internal static void AddItemMouseLeave(object item, object handler)
        {
            ((DevComponents.DotNetBar.BaseItem)item).MouseLeave += (EventHandler)handler;
        }

        internal static void SetLabelSymbolColor(object label, Color color)
        {
            ((DevComponents.DotNetBar.LabelItem)label).SymbolColor = color;
        }

        internal static object GetSelectedTab(object tabControl)
        {
            return ((DevComponents.DotNetBar.SuperTabControl)tabControl).SelectedTab;
        }

        internal static bool StringsDiffer(object first, object second)
        {
            // String inequality compares contents, not references. Two nulls count as equal, while
            // null and "" count as different.
            return (string)first != (string)second;
        }

        internal static double GetEvenFrom129Value(double double129)
        {
            // Passes a double to the converter's GetEvenFrom129. The result is returned unchanged.
            return global::AhpCtrl.CalRelative.EvenAnd129Converter.GetEvenFrom129(double129);
        }

        internal static Color GetLabelSymbolColor(object label)
        {
            return ((DevComponents.DotNetBar.LabelItem)label).SymbolColor;
        }

        internal static void DisposeForm(object form, bool disposing)
        {
            ((FormGroupMatrixCompare)form).Dispose(disposing);
        }

        internal static void BeginInitComponent(object component)
        {
            ((System.ComponentModel.ISupportInitialize)component).BeginInit();
        }

        internal static void SuspendControlLayout(object control)
        {
            ((Control)control).SuspendLayout();
        }

        internal static void SetBarAntiAlias(object bar, bool antiAlias)
        {
            ((DevComponents.DotNetBar.Bar)bar).AntiAlias = antiAlias;
        }

        internal static void SetControlFont(object control, object font)
        {
            ((Control)control).Font = (Font)font;
        }

        internal static object GetBarItems(object bar)
        {
            // The bar's item collection comes back as object, so it can be handed to
            // AddItemsRange.
            return ((DevComponents.DotNetBar.Bar)bar).Items;
        }

        internal static void AddItemsRange(object items, object range)
        {
            ((DevComponents.DotNetBar.SubItemsCollection)items).AddRange((DevComponents.DotNetBar.BaseItem[])range);
        }

        internal static void SetBarLocation(object bar, Point location)
        {
            ((DevComponents.DotNetBar.Bar)bar).Location = location;
        }

        internal static void SetControlMargin(object control, Padding margin)
        {
            ((Control)control).Margin = margin;
        }

        internal static void SetBarName(object bar, object name)
        {
            ((DevComponents.DotNetBar.Bar)bar).Name = (string)name;
        }

        internal static void SetBarSize(object bar, Size size)
        {
            ((DevComponents.DotNetBar.Bar)bar).Size = size;
        }

        internal static void SetBarStretch(object bar, bool stretch)
        {
            ((DevComponents.DotNetBar.Bar)bar).Stretch = stretch;
        }

        internal static void SetBarStyle(object bar, DevComponents.DotNetBar.eDotNetBarStyle style)
        {
            ((DevComponents.DotNetBar.Bar)bar).Style = style;
        }

        internal static void SetBarTabIndex(object bar, int tabIndex)
        {
            ((DevComponents.DotNetBar.Bar)bar).TabIndex = tabIndex;
        }

        internal static void SetBarTabStop(object bar, bool tabStop)
        {
            ((DevComponents.DotNetBar.Bar)bar).TabStop = tabStop;
        }

        internal static void SetSwitchButtonWidth(object switchButton, int width)
        {
            ((DevComponents.DotNetBar.SwitchButtonItem)switchButton).ButtonWidth = width;
        }

        internal static void SetSwitchOffText(object switchButton, object text)
        {
            ((DevComponents.DotNetBar.SwitchButtonItem)switchButton).OffText = (string)text;
        }

        internal static void SetSwitchOnText(object switchButton, object text)
        {
            ((DevComponents.DotNetBar.SwitchButtonItem)switchButton).OnText = (string)text;
        }

        internal static void SetItemStretch(object item, bool stretch)
        {
            ((DevComponents.DotNetBar.BaseItem)item).Stretch = stretch;
        }

        internal static void SetItemTooltip(object item, object tooltip)
        {
            ((DevComponents.DotNetBar.BaseItem)item).Tooltip = (string)tooltip;
        }

        internal static void SetSwitchValue(object switchButton, bool value)
        {
            ((DevComponents.DotNetBar.SwitchButtonItem)switchButton).Value = value;
        }

        internal static void AddSwitchValueChanged(object switchButton, object handler)
        {
            ((DevComponents.DotNetBar.SwitchButtonItem)switchButton).ValueChanged += (EventHandler)handler;
        }

        internal static void SetItemAlignment(object item, DevComponents.DotNetBar.eItemAlignment alignment)
        {
            ((DevComponents.DotNetBar.BaseItem)item).ItemAlignment = alignment;
        }

        internal static object GetResourceObject(object resourceManager, object name)
        {
            // ResourceManager.GetObject returns null when no resource has the given name. That
            // null can go on to SetButtonImage, where a cast of null to Image is allowed and
            // simply clears the image.
            return ((System.Resources.ResourceManager)resourceManager).GetObject((string)name);
        }

        internal static void SetButtonImage(object button, object image)
        {
            ((DevComponents.DotNetBar.ButtonItem)button).Image = (Image)image;
        }

        internal static void SetPanelAutoScroll(object panel, bool autoScroll)
        {
            ((DevComponents.DotNetBar.ItemPanelBase)panel).AutoScroll = autoScroll;
        }

        internal static object GetBackgroundStyle(object control)
        {
            // Returns the control's background ElementStyle as object. The three style setters
            // that follow cast it back to ElementStyle.
            return ((DevComponents.DotNetBar.ItemControl)control).BackgroundStyle;
        }

        internal static Color GetTransparentColor()
        {
            // Color is a struct, so the returned value is a copy and changing it cannot affect
            // Color.Transparent.
            return Color.Transparent;
        }

        internal static void SetStyleBackColor(object style, Color color)
        {
            ((DevComponents.DotNetBar.ElementStyle)style).BackColor = color;
        }

        internal static void SetStyleBackColor2SchemePart(object style, DevComponents.DotNetBar.eColorSchemePart part)
        {
            ((DevComponents.DotNetBar.ElementStyle)style).BackColor2SchemePart = part;
        }

        /// <summary>
        /// The angle goes straight into BackColorGradientAngle. Nothing here checks its range or
        /// bounds it.
        /// </summary>
        internal static void SetStyleBackColorGradientAngle(object style, int angle)
        {
            ((DevComponents.DotNetBar.ElementStyle)style).BackColorGradientAngle = angle;
        }
        #endregion
    }
}

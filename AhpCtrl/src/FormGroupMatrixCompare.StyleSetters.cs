/*
 * Wraps single property writes, property reads, collection adds and event subscriptions on
 * WinForms and DotNetBar objects in static helpers. Each helper that takes a target receives it as
 * object and casts it to the concrete control, style or collection type before touching the
 * member. Getters return sub-objects typed as object: collections, style and color objects, and
 * control boxes. Those results can be passed straight back in as the target of the helper whose
 * cast expects that type, for example GetTableColumnStyles into AddColumnStyle or
 * GetGridFilterExprColors into SetExpressionColorsSysFunction. No fields are kept, so calls share
 * no state. A target of the wrong runtime type throws InvalidCastException, and a null target
 * passes the cast but throws NullReferenceException on the member access.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using FuzzyComprehensiveEvaluation;
using DevComponents.DotNetBar.SuperGrid;

using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.Editors;



namespace AhpCtrl
{
    public partial class FormGroupMatrixCompare : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Sets the line type of the bottom border on a DotNetBar ElementStyle. The NoInlining
        /// attribute here and on every other helper keeps the JIT from inlining it, so each call
        /// stays a separate method call with its own stack frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetElementStyleBorderBottom(object target, DevComponents.DotNetBar.eStyleBorderType value)
        {
            ((DevComponents.DotNetBar.ElementStyle)target).BorderBottom = value;
        }

        /// <summary>
        /// The bottom border width is a separate property from the line type set by
        /// SetElementStyleBorderBottom. The int is passed through with no range check here, so any
        /// validation is left to ElementStyle.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetElementStyleBorderBottomWidth(object target, int value)
        {
            ((DevComponents.DotNetBar.ElementStyle)target).BorderBottomWidth = value;
        }

        /// <summary>
        /// Chooses the border color by naming a part of the DotNetBar color scheme rather than by
        /// supplying an explicit Color value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetElementStyleBorderColorSchemePart(object target, DevComponents.DotNetBar.eColorSchemePart value)
        {
            ((DevComponents.DotNetBar.ElementStyle)target).BorderColorSchemePart = value;
        }

        /// <summary>
        /// Left-side counterpart of SetElementStyleBorderBottom. The enum value goes through
        /// unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetElementStyleBorderLeft(object target, DevComponents.DotNetBar.eStyleBorderType value)
        {
            ((DevComponents.DotNetBar.ElementStyle)target).BorderLeft = value;
        }

        /// <summary>
        /// Width for the left border. It is independent of the line type set by
        /// SetElementStyleBorderLeft, and no range check is made here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetElementStyleBorderLeftWidth(object target, int value)
        {
            ((DevComponents.DotNetBar.ElementStyle)target).BorderLeftWidth = value;
        }

        /// <summary>
        /// Right-side line type on the same kind of ElementStyle target.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetElementStyleBorderRight(object target, DevComponents.DotNetBar.eStyleBorderType value)
        {
            ((DevComponents.DotNetBar.ElementStyle)target).BorderRight = value;
        }

        /// <summary>
        /// Width for the right border. Like the other width helpers, it passes the int through
        /// unchecked.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetElementStyleBorderRightWidth(object target, int value)
        {
            ((DevComponents.DotNetBar.ElementStyle)target).BorderRightWidth = value;
        }

        /// <summary>
        /// Top-side line type. Together with the left, right and bottom helpers, each side of a
        /// style is set by its own call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetElementStyleBorderTop(object target, DevComponents.DotNetBar.eStyleBorderType value)
        {
            ((DevComponents.DotNetBar.ElementStyle)target).BorderTop = value;
        }

        /// <summary>
        /// Width for the top border, stored apart from its line type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetElementStyleBorderTopWidth(object target, int value)
        {
            ((DevComponents.DotNetBar.ElementStyle)target).BorderTopWidth = value;
        }

        /// <summary>
        /// Sets how the corners of the ElementStyle are drawn, using a DotNetBar eCornerType value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetElementStyleCornerType(object target, DevComponents.DotNetBar.eCornerType value)
        {
            ((DevComponents.DotNetBar.ElementStyle)target).CornerType = value;
        }

        /// <summary>
        /// Casts to ItemControl, so any control of that type or a type derived from it is accepted.
        /// It sets whether the container control processes dialog keys.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemControlContainerControlProcessDialogKey(object target, bool value)
        {
            ((DevComponents.DotNetBar.ItemControl)target).ContainerControlProcessDialogKey = value;
        }

        /// <summary>
        /// Turns drag-and-drop support on or off on an ItemControl target.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemControlDragDropSupport(object target, bool value)
        {
            ((DevComponents.DotNetBar.ItemControl)target).DragDropSupport = value;
        }

        /// <summary>
        /// Casts to ItemPanel. The two helpers that follow cast only to ItemPanelBase, so they
        /// accept a wider set of targets than this one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemPanelLayoutOrientation(object target, DevComponents.DotNetBar.eOrientation value)
        {
            ((DevComponents.DotNetBar.ItemPanel)target).LayoutOrientation = value;
        }

        /// <summary>
        /// The value arrives as object and is cast to string. A non-string value throws
        /// InvalidCastException, while null passes the cast and is assigned as a null string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemPanelLicenseKey(object target, object value)
        {
            ((DevComponents.DotNetBar.ItemPanelBase)target).LicenseKey = (string)value;
        }

        /// <summary>
        /// Sets the DotNetBar visual style on any ItemPanelBase target.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemPanelStyle(object target, DevComponents.DotNetBar.eDotNetBarStyle value)
        {
            ((DevComponents.DotNetBar.ItemPanelBase)target).Style = value;
        }

        /// <summary>
        /// Sets Anchor on any WinForms Control. AnchorStyles is a flags enum, so values combine.
        /// For example, Top | Left | Right keeps the control's distance to those three edges of its
        /// parent, which makes it stretch horizontally when the parent resizes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlAnchor(object target, System.Windows.Forms.AnchorStyles value)
        {
            ((System.Windows.Forms.Control)target).Anchor = value;
        }

        /// <summary>
        /// Sets the number of columns in the TableLayoutPanel grid. Columns are indexed from zero,
        /// which matters for the column argument later passed to AddTableControl.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTableColumnCount(object target, int value)
        {
            ((System.Windows.Forms.TableLayoutPanel)target).ColumnCount = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTableColumnStyles(object target)
        {
            // ColumnStyles is returned as object. Its runtime type is the
            // TableLayoutColumnStyleCollection that AddColumnStyle casts its target to, so the two
            // helpers are used one after the other.
            return ((System.Windows.Forms.TableLayoutPanel)target).ColumnStyles;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int AddColumnStyle(object target, object value)
        {
            // Adds one ColumnStyle and returns the index the collection assigns to it. Styles
            // apply to columns by position: the first style added to an empty collection gets
            // index 0 and sizes column 0. A value that is not a ColumnStyle, such as a RowStyle,
            // fails the cast.
            return ((System.Windows.Forms.TableLayoutColumnStyleCollection)target).Add((System.Windows.Forms.ColumnStyle)value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTableControls(object target)
        {
            // Returns the panel's Controls collection as object. On a TableLayoutPanel this is a
            // TableLayoutControlCollection, which is the type AddTableControl expects as its first
            // argument.
            return ((System.Windows.Forms.TableLayoutPanel)target).Controls;
        }

        /// <summary>
        /// Two casts must succeed here: the collection and the control. The control is then placed
        /// in a cell of the panel that owns the collection. For example, column 1 and row 0 put the
        /// control in the second column of the first row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddTableControl(object collection, object control, int column, int row)
        {
            ((System.Windows.Forms.TableLayoutControlCollection)collection).Add((System.Windows.Forms.Control)control, column, row);
        }

        /// <summary>
        /// Row counterpart of SetTableColumnCount. Rows are also indexed from zero.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTableRowCount(object target, int value)
        {
            ((System.Windows.Forms.TableLayoutPanel)target).RowCount = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTableRowStyles(object target)
        {
            // RowStyles is returned as object. Its runtime type is the
            // TableLayoutRowStyleCollection that AddRowStyle casts its target to.
            return ((System.Windows.Forms.TableLayoutPanel)target).RowStyles;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int AddRowStyle(object target, object value)
        {
            // Adds a RowStyle and returns its index. As with columns, the style at index n applies
            // to row n.
            return ((System.Windows.Forms.TableLayoutRowStyleCollection)target).Add((System.Windows.Forms.RowStyle)value);
        }

        /// <summary>
        /// Sets the role that accessibility clients report for any Control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlAccessibleRole(object target, System.Windows.Forms.AccessibleRole value)
        {
            ((System.Windows.Forms.Control)target).AccessibleRole = value;
        }

        /// <summary>
        /// Selects one of the predefined ButtonX color tables through an eButtonColor value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonXColorTable(object target, DevComponents.DotNetBar.eButtonColor value)
        {
            ((DevComponents.DotNetBar.ButtonX)target).ColorTable = value;
        }

        /// <summary>
        /// Sets the DotNetBar style through a cast to PopupItemControl rather than to a more
        /// specific type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPopupItemControlStyle(object target, DevComponents.DotNetBar.eDotNetBarStyle value)
        {
            ((DevComponents.DotNetBar.PopupItemControl)target).Style = value;
        }

        /// <summary>
        /// The handler is passed as object and must be an EventHandler delegate, or the cast
        /// throws. Each call adds one more subscription to Click, so subscribing the same handler
        /// twice makes it run twice per click.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddControlClick(object target, object handler)
        {
            ((System.Windows.Forms.Control)target).Click += (System.EventHandler)handler;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetSystemControlColor()
        {
            // SystemColors.Control is a system color that follows the user's Windows color
            // settings instead of a fixed RGB value.
            return System.Drawing.SystemColors.Control;
        }

        /// <summary>
        /// Sets the canvas color of a PanelEx target.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPanelCanvasColor(object target, System.Drawing.Color value)
        {
            ((DevComponents.DotNetBar.PanelEx)target).CanvasColor = value;
        }

        /// <summary>
        /// Selects which DotNetBar style the PanelEx's color scheme follows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPanelColorSchemeStyle(object target, DevComponents.DotNetBar.eDotNetBarStyle value)
        {
            ((DevComponents.DotNetBar.PanelEx)target).ColorSchemeStyle = value;
        }

        /// <summary>
        /// Sets the background color that a PanelEx uses while it is disabled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPanelDisabledBackColor(object target, System.Drawing.Color value)
        {
            ((DevComponents.DotNetBar.PanelEx)target).DisabledBackColor = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetPanelStyle(object target)
        {
            // PanelEx.Style is returned as object. The ItemStyle helpers below cast their target
            // to ItemStyle, so this result can be passed to them when it is of that type.
            return ((DevComponents.DotNetBar.PanelEx)target).Style;
        }

        /// <summary>
        /// StringAlignment has three values: Near, Center and Far. In a left-to-right layout, Near
        /// aligns to the left and Far to the right.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemStyleAlignment(object target, System.Drawing.StringAlignment value)
        {
            ((DevComponents.DotNetBar.ItemStyle)target).Alignment = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetItemStyleBackColor1(object target)
        {
            // Returns BackColor1 of an ItemStyle as object. SetColorExColor and
            // SetColorExColorSchemePart cast their target to ColorEx, so this result can be handed
            // to them.
            return ((DevComponents.DotNetBar.ItemStyle)target).BackColor1;
        }

        /// <summary>
        /// Assigns an explicit Color to a ColorEx target, such as the values returned by the
        /// ItemStyle color getters in this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetColorExColor(object target, System.Drawing.Color value)
        {
            ((DevComponents.DotNetBar.ColorEx)target).Color = value;
        }

        /// <summary>
        /// Sets the border kind of an ItemStyle. It uses eBorderType, a different enum from the
        /// eStyleBorderType used by the ElementStyle border helpers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemStyleBorder(object target, DevComponents.DotNetBar.eBorderType value)
        {
            ((DevComponents.DotNetBar.ItemStyle)target).Border = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetItemStyleBorderColor(object target)
        {
            // Returns BorderColor of an ItemStyle as object, for use as the target of the ColorEx
            // helpers.
            return ((DevComponents.DotNetBar.ItemStyle)target).BorderColor;
        }

        /// <summary>
        /// Sets a ColorEx by color-scheme part instead of an explicit Color. It works on the same
        /// targets as SetColorExColor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetColorExColorSchemePart(object target, DevComponents.DotNetBar.eColorSchemePart value)
        {
            ((DevComponents.DotNetBar.ColorEx)target).ColorSchemePart = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetItemStyleForeColor(object target)
        {
            // Returns ForeColor of an ItemStyle as object. Like BackColor1 and BorderColor, it can
            // then be passed to the ColorEx setters.
            return ((DevComponents.DotNetBar.ItemStyle)target).ForeColor;
        }

        /// <summary>
        /// Sets the gradient angle of an ItemStyle. The int is passed through without a range
        /// check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemStyleGradientAngle(object target, int value)
        {
            ((DevComponents.DotNetBar.ItemStyle)target).GradientAngle = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBaseItemControlBackgroundStyle(object target)
        {
            // Returns the BackgroundStyle of a BaseItemControl as object. It can serve as the
            // target of the ElementStyle helpers at the top of this class when its runtime type is
            // ElementStyle.
            return ((DevComponents.DotNetBar.BaseItemControl)target).BackgroundStyle;
        }

        /// <summary>
        /// Sets the two-state Checked flag of a CheckBoxX.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCheckBoxChecked(object target, bool value)
        {
            ((DevComponents.DotNetBar.Controls.CheckBoxX)target).Checked = value;
        }

        /// <summary>
        /// CheckState has three values: Unchecked, Checked and Indeterminate. The third cannot be
        /// expressed through SetCheckBoxChecked.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCheckBoxCheckState(object target, System.Windows.Forms.CheckState value)
        {
            ((DevComponents.DotNetBar.Controls.CheckBoxX)target).CheckState = value;
        }

        /// <summary>
        /// CheckValue takes any object and is assigned as given, with no conversion here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCheckBoxCheckValue(object target, object value)
        {
            ((DevComponents.DotNetBar.Controls.CheckBoxX)target).CheckValue = value;
        }

        /// <summary>
        /// Sets the DotNetBar style through a cast to BaseItemControl, so any control of that type
        /// or derived from it is accepted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetBaseItemControlStyle(object target, DevComponents.DotNetBar.eDotNetBarStyle value)
        {
            ((DevComponents.DotNetBar.BaseItemControl)target).Style = value;
        }

        /// <summary>
        /// Subscribes to CheckedChanged with the same rules as AddControlClick: the handler must be
        /// an EventHandler, and repeated calls add repeated subscriptions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddCheckBoxCheckedChanged(object target, object handler)
        {
            ((DevComponents.DotNetBar.Controls.CheckBoxX)target).CheckedChanged += (System.EventHandler)handler;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetVisualControlBackgroundStyle(object target)
        {
            // Returns the BackgroundStyle of an editor control deriving from VisualControlBase,
            // typed as object, for the style helpers to work on.
            return ((DevComponents.Editors.VisualControlBase)target).BackgroundStyle;
        }

        /// <summary>
        /// The class name is cast from object to string. A non-string throws InvalidCastException,
        /// and null is assigned as is.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetElementStyleClass(object target, object value)
        {
            ((DevComponents.DotNetBar.ElementStyle)target).Class = (string)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetNumericInputButtonFreeText(object target)
        {
            // Returns the free-text button settings of a numeric input as object.
            // SetInputButtonShortcut casts its target to InputButtonSettings, so this result can
            // be passed to it.
            return ((DevComponents.Editors.NumericInputBase)target).ButtonFreeText;
        }

        /// <summary>
        /// Assigns a keyboard shortcut to an InputButtonSettings object, such as the one returned
        /// by GetNumericInputButtonFreeText.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetInputButtonShortcut(object target, DevComponents.DotNetBar.eShortcut value)
        {
            ((DevComponents.Editors.InputButtonSettings)target).Shortcut = value;
        }

        /// <summary>
        /// The format arrives as object and must be a string or null, otherwise the cast throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetNumericInputDisplayFormat(object target, object value)
        {
            ((DevComponents.Editors.NumericInputBase)target).DisplayFormat = (string)value;
        }

        /// <summary>
        /// Sets the step used when the DoubleInput value is stepped up or down, for example through
        /// the up-down buttons enabled by SetNumericInputShowUpDown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDoubleInputIncrement(object target, double value)
        {
            ((DevComponents.Editors.DoubleInput)target).Increment = value;
        }

        /// <summary>
        /// Makes the text of a numeric input read-only or editable, through the NumericInputBase
        /// type that the DoubleInput helpers share.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetNumericInputIsInputReadOnly(object target, bool value)
        {
            ((DevComponents.Editors.NumericInputBase)target).IsInputReadOnly = value;
        }

        /// <summary>
        /// Neither this helper nor SetDoubleInputMinValue checks the bounds against each other, so
        /// keeping MinValue at or below MaxValue is up to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDoubleInputMaxValue(object target, double value)
        {
            ((DevComponents.Editors.DoubleInput)target).MaxValue = value;
        }

        /// <summary>
        /// Lower bound of the DoubleInput, set independently of the upper bound.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDoubleInputMinValue(object target, double value)
        {
            ((DevComponents.Editors.DoubleInput)target).MinValue = value;
        }

        /// <summary>
        /// Shows or hides the up-down buttons on a numeric input.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetNumericInputShowUpDown(object target, bool value)
        {
            ((DevComponents.Editors.NumericInputBase)target).ShowUpDown = value;
        }

        /// <summary>
        /// Writes Value directly. If AddNumericInputValueChanged has already attached a handler to
        /// the same control, a change made here can run that handler.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDoubleInputValue(object target, double value)
        {
            ((DevComponents.Editors.DoubleInput)target).Value = value;
        }

        /// <summary>
        /// Subscribes to ValueChanged. The handler must be an EventHandler, and each call adds
        /// another subscription.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddNumericInputValueChanged(object target, object handler)
        {
            ((DevComponents.Editors.NumericInputBase)target).ValueChanged += (System.EventHandler)handler;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetWhiteColor()
        {
            // Returns the fixed named color White, opaque with all three channels at 255.
            return System.Drawing.Color.White;
        }

        /// <summary>
        /// Sets BackColor on any WinForms Control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlBackColor(object target, System.Drawing.Color value)
        {
            ((System.Windows.Forms.Control)target).BackColor = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetGridFilterExprColors(object target)
        {
            // Returns the SuperGrid's FilterExprColors as object. SetExpressionColorsSysFunction
            // casts its target to ExpressionColors, so this result can be passed to it.
            return ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)target).FilterExprColors;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetDarkRedColor()
        {
            // Returns the fixed named color DarkRed, which SetExpressionColorsSysFunction can take
            // as its value.
            return System.Drawing.Color.DarkRed;
        }

        /// <summary>
        /// Sets the color used for system functions in the grid's filter-expression coloring.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetExpressionColorsSysFunction(object target, System.Drawing.Color value)
        {
            ((DevComponents.DotNetBar.SuperGrid.ExpressionColors)target).SysFunction = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetBlackColor()
        {
            // Returns the fixed named color Black.
            return System.Drawing.Color.Black;
        }

        /// <summary>
        /// Sets ForeColor on any WinForms Control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlForeColor(object target, System.Drawing.Color value)
        {
            ((System.Windows.Forms.Control)target).ForeColor = value;
        }

        /// <summary>
        /// The key arrives as object and is cast to string, so a non-string throws
        /// InvalidCastException before the grid is touched.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetGridLicenseKey(object target, object value)
        {
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)target).LicenseKey = (string)value;
        }

        /// <summary>
        /// Casts to GridPanel rather than SuperGridControl, so the target must be a grid panel
        /// object and not the grid control itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetGridPanelDefaultRowHeight(object target, int value)
        {
            ((DevComponents.DotNetBar.SuperGrid.GridPanel)target).DefaultRowHeight = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetSystemControlLightColor()
        {
            // ControlLight is a system color that follows the user's Windows color settings.
            return System.Drawing.SystemColors.ControlLight;
        }

        /// <summary>
        /// Sets the first background color of the splitter. SetSplitterBackColor2 sets the second
        /// one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSplitterBackColor(object target, System.Drawing.Color value)
        {
            ((DevComponents.DotNetBar.ExpandableSplitter)target).BackColor = value;
        }

        /// <summary>
        /// Sets the second background color of the splitter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSplitterBackColor2(object target, System.Drawing.Color value)
        {
            ((DevComponents.DotNetBar.ExpandableSplitter)target).BackColor2 = value;
        }

        /// <summary>
        /// Sets the second background color by color-scheme part. This is a separate property from
        /// the explicit color set by SetSplitterBackColor2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSplitterBackColor2SchemePart(object target, DevComponents.DotNetBar.eColorSchemePart value)
        {
            ((DevComponents.DotNetBar.ExpandableSplitter)target).BackColor2SchemePart = value;
        }

        /// <summary>
        /// Sets the first background color by color-scheme part.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSplitterBackColorSchemePart(object target, DevComponents.DotNetBar.eColorSchemePart value)
        {
            ((DevComponents.DotNetBar.ExpandableSplitter)target).BackColorSchemePart = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color ColorFromRgb(int red, int green, int blue)
        {
            // Builds an opaque color with alpha fixed at 255. Each component must be between 0 and
            // 255, or FromArgb throws ArgumentException. For example, (0, 128, 255) gives an
            // opaque color with those red, green and blue values, while 256 in any slot throws.
            return System.Drawing.Color.FromArgb(red, green, blue);
        }

        /// <summary>
        /// Sets the explicit expand fill color of the splitter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSplitterExpandFillColor(object target, System.Drawing.Color value)
        {
            ((DevComponents.DotNetBar.ExpandableSplitter)target).ExpandFillColor = value;
        }

        /// <summary>
        /// Sets the expand fill color by color-scheme part.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSplitterExpandFillColorSchemePart(object target, DevComponents.DotNetBar.eColorSchemePart value)
        {
            ((DevComponents.DotNetBar.ExpandableSplitter)target).ExpandFillColorSchemePart = value;
        }

        /// <summary>
        /// Sets the explicit expand line color.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSplitterExpandLineColor(object target, System.Drawing.Color value)
        {
            ((DevComponents.DotNetBar.ExpandableSplitter)target).ExpandLineColor = value;
        }

        /// <summary>
        /// Sets the expand line color by color-scheme part.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSplitterExpandLineColorSchemePart(object target, DevComponents.DotNetBar.eColorSchemePart value)
        {
            ((DevComponents.DotNetBar.ExpandableSplitter)target).ExpandLineColorSchemePart = value;
        }

        /// <summary>
        /// Sets the explicit dark color of the grip.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSplitterGripDarkColor(object target, System.Drawing.Color value)
        {
            ((DevComponents.DotNetBar.ExpandableSplitter)target).GripDarkColor = value;
        }

        /// <summary>
        /// Sets the dark grip color by color-scheme part.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSplitterGripDarkColorSchemePart(object target, DevComponents.DotNetBar.eColorSchemePart value)
        {
            ((DevComponents.DotNetBar.ExpandableSplitter)target).GripDarkColorSchemePart = value;
        }

        /// <summary>
        /// Sets the explicit light color of the grip.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSplitterGripLightColor(object target, System.Drawing.Color value)
        {
            ((DevComponents.DotNetBar.ExpandableSplitter)target).GripLightColor = value;
        }

        /// <summary>
        /// Sets the light grip color by color-scheme part.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSplitterGripLightColorSchemePart(object target, DevComponents.DotNetBar.eColorSchemePart value)
        {
            ((DevComponents.DotNetBar.ExpandableSplitter)target).GripLightColorSchemePart = value;
        }

        /// <summary>
        /// First of the Hot* setters. Each mirrors a normal-state helper above, here the first
        /// background color, for the splitter's hot state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSplitterHotBackColor(object target, System.Drawing.Color value)
        {
            ((DevComponents.DotNetBar.ExpandableSplitter)target).HotBackColor = value;
        }

        /// <summary>
        /// Second background color in the hot state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSplitterHotBackColor2(object target, System.Drawing.Color value)
        {
            ((DevComponents.DotNetBar.ExpandableSplitter)target).HotBackColor2 = value;
        }

        /// <summary>
        /// Hot second background color by color-scheme part.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSplitterHotBackColor2SchemePart(object target, DevComponents.DotNetBar.eColorSchemePart value)
        {
            ((DevComponents.DotNetBar.ExpandableSplitter)target).HotBackColor2SchemePart = value;
        }

        /// <summary>
        /// Hot first background color by color-scheme part.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSplitterHotBackColorSchemePart(object target, DevComponents.DotNetBar.eColorSchemePart value)
        {
            ((DevComponents.DotNetBar.ExpandableSplitter)target).HotBackColorSchemePart = value;
        }

        /// <summary>
        /// Expand fill color in the hot state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSplitterHotExpandFillColor(object target, System.Drawing.Color value)
        {
            ((DevComponents.DotNetBar.ExpandableSplitter)target).HotExpandFillColor = value;
        }

        /// <summary>
        /// Hot expand fill color by color-scheme part.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSplitterHotExpandFillColorSchemePart(object target, DevComponents.DotNetBar.eColorSchemePart value)
        {
            ((DevComponents.DotNetBar.ExpandableSplitter)target).HotExpandFillColorSchemePart = value;
        }

        /// <summary>
        /// Expand line color in the hot state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSplitterHotExpandLineColor(object target, System.Drawing.Color value)
        {
            ((DevComponents.DotNetBar.ExpandableSplitter)target).HotExpandLineColor = value;
        }

        /// <summary>
        /// Hot expand line color by color-scheme part.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSplitterHotExpandLineColorSchemePart(object target, DevComponents.DotNetBar.eColorSchemePart value)
        {
            ((DevComponents.DotNetBar.ExpandableSplitter)target).HotExpandLineColorSchemePart = value;
        }

        /// <summary>
        /// Dark grip color in the hot state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSplitterHotGripDarkColor(object target, System.Drawing.Color value)
        {
            ((DevComponents.DotNetBar.ExpandableSplitter)target).HotGripDarkColor = value;
        }

        /// <summary>
        /// Hot dark grip color by color-scheme part.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSplitterHotGripDarkColorSchemePart(object target, DevComponents.DotNetBar.eColorSchemePart value)
        {
            ((DevComponents.DotNetBar.ExpandableSplitter)target).HotGripDarkColorSchemePart = value;
        }

        /// <summary>
        /// Light grip color in the hot state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSplitterHotGripLightColor(object target, System.Drawing.Color value)
        {
            ((DevComponents.DotNetBar.ExpandableSplitter)target).HotGripLightColor = value;
        }

        /// <summary>
        /// Hot light grip color by color-scheme part.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSplitterHotGripLightColorSchemePart(object target, DevComponents.DotNetBar.eColorSchemePart value)
        {
            ((DevComponents.DotNetBar.ExpandableSplitter)target).HotGripLightColorSchemePart = value;
        }

        /// <summary>
        /// Sets the overall splitter style through an eSplitterStyle value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSplitterStyle(object target, DevComponents.DotNetBar.eSplitterStyle value)
        {
            ((DevComponents.DotNetBar.ExpandableSplitter)target).Style = value;
        }

        /// <summary>
        /// Unlike the neighbouring helpers, this one casts to the base
        /// System.Windows.Forms.Splitter type rather than ExpandableSplitter, so it accepts any
        /// Splitter instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSplitterTabStop(object target, bool value)
        {
            ((System.Windows.Forms.Splitter)target).TabStop = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTabControlBox(object target)
        {
            // Returns the ControlBox of a SuperTabControl as object. GetTabCloseBox and
            // GetTabMenuBox cast their target to SuperTabControlBox, so this result can be passed
            // to either of them.
            return ((DevComponents.DotNetBar.SuperTabControl)target).ControlBox;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTabCloseBox(object target)
        {
            // Returns the CloseBox of a SuperTabControlBox, such as the one returned by
            // GetTabControlBox, typed as object.
            return ((DevComponents.DotNetBar.SuperTabControlBox)target).CloseBox;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTabMenuBox(object target)
        {
            // Returns the MenuBox from the same kind of SuperTabControlBox target as
            // GetTabCloseBox.
            return ((DevComponents.DotNetBar.SuperTabControlBox)target).MenuBox;
        }
    }
}

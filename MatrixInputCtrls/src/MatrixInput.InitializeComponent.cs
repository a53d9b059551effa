/*
 * Builds the MatrixInput control's children and wires their events, then supplies small static
 * helpers that set properties, combine or remove delegates and invoke typed handlers through
 * object parameters. InitializeComponent creates every child first and suspends layout on the
 * outer panel, the table layout and the control itself. It then configures each child and adds the
 * panel, fuzzy scale, list and compare scale to the control, resuming layout last. The static
 * constructor runs InitializeDependencies before any instance exists.
 */
using AssistantCtrl;
using DevComponents.DotNetBar;
using GlacialComponents.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace MatrixInputCtrls
{
    public partial class MatrixInput : UserControl
    {
        /// <summary>
        /// Returns before creating any child when Messages.StringTable.CheckFlag(48) is true,
        /// leaving every child field unassigned. Layout stays suspended until all children are
        /// configured and added, so the table places the end box, fuzzy box and goal label at cells
        /// (2,0), (0,0) and (1,0) in a single pass.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            if (Messages.StringTable.CheckFlag(48))
            {
                return;
            }

            ComponentResourceManager resources = new ComponentResourceManager(typeof(MatrixInput));
            mainPanel = new PanelEx();
            layoutPanel = new TableLayoutPanel();
            endTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            fuzzyTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            actionButton = new ButtonX();
            titleLabel = new System.Windows.Forms.Label();
            fuzzyScaleCtrl = new CompareScaleFuzzyCtrl();
            glacialList = new GlacialComponents.Controls.GlacialList();
            compareScale = new CompareScaleCtrl();
            goalLabel = new CompareLabel();
            SuspendControlLayout(mainPanel);
            SuspendControlLayout(layoutPanel);
            SuspendPanelLayout(this);

            ApplyControlResources(resources, mainPanel, Messages.StringTable.GetString(3632));
            SetPanelColorSchemeStyle(mainPanel, eDotNetBarStyle.StyleManagerControlled);
            AddControlToCollection(GetControlControls(mainPanel), layoutPanel);
            AddControlToCollection(GetControlControls(mainPanel), actionButton);
            AddControlToCollection(GetControlControls(mainPanel), titleLabel);
            SetPanelDisabledBackColor(mainPanel, Color.Empty);
            SetControlName(mainPanel, Messages.StringTable.GetString(3632));

            ApplyControlResources(resources, layoutPanel, Messages.StringTable.GetString(3660));
            AddTableLayoutControl(GetTableLayoutControls(layoutPanel), endTextBox, 2, 0);
            AddTableLayoutControl(GetTableLayoutControls(layoutPanel), fuzzyTextBox, 0, 0);
            AddTableLayoutControl(GetTableLayoutControls(layoutPanel), goalLabel, 1, 0);
            SetControlName(layoutPanel, Messages.StringTable.GetString(3660));

            ApplyControlResources(resources, endTextBox, Messages.StringTable.GetString(3698));
            SetElementStyleClass(GetTextBoxXBorder(endTextBox), Messages.StringTable.GetString(3730));
            SetElementStyleCornerType(GetTextBoxXBorder(endTextBox), eCornerType.Square);
            SetControlName(endTextBox, Messages.StringTable.GetString(3698));
            SetTextBoxBaseReadOnly(endTextBox, true);

            ApplyControlResources(resources, fuzzyTextBox, Messages.StringTable.GetString(3752));
            SetElementStyleClass(GetTextBoxXBorder(fuzzyTextBox), Messages.StringTable.GetString(3730));
            SetElementStyleCornerType(GetTextBoxXBorder(fuzzyTextBox), eCornerType.Square);
            SetControlName(fuzzyTextBox, Messages.StringTable.GetString(3752));
            SetTextBoxBaseReadOnly(fuzzyTextBox, true);

            SetControlAccessibleRole(actionButton, AccessibleRole.PushButton);
            ApplyControlResources(resources, actionButton, Messages.StringTable.GetString(3784));
            SetButtonColorTable(actionButton, eButtonColor.OrangeWithBackground);
            SetControlName(actionButton, Messages.StringTable.GetString(3784));
            SetPopupItemStyle(actionButton, eDotNetBarStyle.StyleManagerControlled);
            AddControlClickHandler(actionButton, new EventHandler(OnInputStateChanged));

            ApplyControlResources(resources, titleLabel, Messages.StringTable.GetString(3822));
            SetControlForeColor(titleLabel, GetDefaultRed());
            SetControlName(titleLabel, Messages.StringTable.GetString(3822));

            SetControlBackColor(fuzzyScaleCtrl, GetWhiteColor());
            SetUserControlBorderStyle(fuzzyScaleCtrl, System.Windows.Forms.BorderStyle.FixedSingle);
            ApplyControlResources(resources, fuzzyScaleCtrl, Messages.StringTable.GetString(3864));
            SetFuzzyLowerValue(fuzzyScaleCtrl, -9);
            SetControlName(fuzzyScaleCtrl, Messages.StringTable.GetString(3864));
            SetFuzzyUpperValue(fuzzyScaleCtrl, 2);
            SetFuzzyValue(fuzzyScaleCtrl, 1);
            AddCompareValueChangedHandler(fuzzyScaleCtrl, new CompareScaleFuzzyCtrl.ValueChanged(ValidateFuzzyChange));

            SetListAllowColumnResize(glacialList, true);
            SetAllowMultiselect(glacialList, false);
            SetAlternateBackground(glacialList, GetDarkGreenColor());
            SetAlternatingColors(glacialList, false);
            ApplyControlResources(resources, glacialList, Messages.StringTable.GetString(3896));
            SetAutoHeight(glacialList, true);
            SetControlBackColor(glacialList, GetControlLightLightColor());
            SetBackgroundStretchToFit(glacialList, true);
            SetControlStyle(glacialList, GLControlStyles.XP);
            SetFullRowSelect(glacialList, false);
            SetGridColor(glacialList, GetLightGrayColor());
            SetGridLines(glacialList, GLGridLines.gridBoth);
            SetGridLineStyle(glacialList, GLGridLineStyles.gridSolid);
            SetGridTypes(glacialList, GLGridTypes.gridOnExists);
            SetHeaderHeight(glacialList, 19);
            SetHeaderVisible(glacialList, true);
            SetHeaderWordWrap(glacialList, false);
            SetHotColumnTracking(glacialList, false);
            SetHotItemTracking(glacialList, false);
            SetHotTrackingColor(glacialList, GetLightGrayColor());
            SetHoverEvents(glacialList, false);
            SetHoverTime(glacialList, 1);
            SetImageList(glacialList, null);
            SetInplaceEditType(glacialList, 0);
            SetListFuzzy(glacialList, false);
            SetItemHeight(glacialList, 19);
            SetItemWordWrap(glacialList, false);
            SetControlName(glacialList, Messages.StringTable.GetString(3896));
            SetSelectable(glacialList, true);
            SetSelectedTextColor(glacialList, GetWhiteColor());
            SetSelectionColor(glacialList, GetDodgerBlueColor());
            SetShowBorder(glacialList, true);
            SetShowFocusRect(glacialList, false);
            SetSortType(glacialList, SortTypes.None);
            SetSuperFlatHeaderColor(glacialList, GetWhiteColor());
            AddInplaceEditEndHandler(glacialList, new GlacialComponents.Controls.GlacialList.InplaceEditEnd(OnInplaceEditEnd));
            AddInplaceEditBeginHandler(glacialList, new GlacialComponents.Controls.GlacialList.InplaceEditBegin(OnInplaceEditBegin));
            AddInplaceEditCancelHandler(glacialList, new GlacialComponents.Controls.GlacialList.InplaceEditCancel(OnInplaceEditCancel));
            AddSelectedIndexChangedHandler(glacialList, new GlacialComponents.Controls.GlacialList.ClickedEventHandler(OnListClick));

            ApplyControlResources(resources, compareScale, Messages.StringTable.GetString(3916));
            SetControlBackColor(compareScale, GetWhiteColor());
            SetUserControlBorderStyle(compareScale, System.Windows.Forms.BorderStyle.FixedSingle);
            SetControlName(compareScale, Messages.StringTable.GetString(3916));
            SetCompareValue(compareScale, 1);
            AddItemLabelClickedHandler(compareScale, new CompareScaleCtrl.ItemLabelClicked(HandleItemLabelClicked));
            AddValueChangedHandler(compareScale, new CompareScaleCtrl.ValueChanged(HandleValueChanged));

            ApplyControlResources(resources, goalLabel, Messages.StringTable.GetString(3938));
            SetGoalText(goalLabel, Messages.StringTable.GetString(0));
            SetControlName(goalLabel, Messages.StringTable.GetString(3938));

            ApplyControlResources(resources, this, Messages.StringTable.GetString(70));
            SetAutoScaleMode(this, AutoScaleMode.Font);
            SetControlBackColor(this, GetTransparentColor());
            AddControlToCollection(GetControls(this), fuzzyScaleCtrl);
            AddControlToCollection(GetControls(this), glacialList);
            AddControlToCollection(GetControls(this), mainPanel);
            AddControlToCollection(GetControls(this), compareScale);
            SetName(this, Messages.StringTable.GetString(3974));
            ResumeControlLayout(mainPanel, false);
            PerformControlLayout(mainPanel);
            ResumeControlLayout(layoutPanel, false);
            ResumeSubLayout(this, false);
        }

        /// <summary>
        /// Constant result: always true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsReady()
        {
            return true;
        }

        /// <summary>
        /// Constant result: always false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsDisabled()
        {
            return false;
        }

        /// <summary>
        /// The argument is cast to Control, so any other object throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlVisible(object control, bool value)
        {
            ((System.Windows.Forms.Control)control).Visible = value;
        }

        /// <summary>
        /// Sets the list's IsFuzzy flag; InitializeComponent uses it to clear that flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetListFuzzy(object list, bool value)
        {
            ((GlacialComponents.Controls.GlacialList)list).IsFuzzy = value;
        }

        /// <summary>
        /// Delegates to Bootstrap.ModuleInitializer.WarmUp and touches no state of this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
            Bootstrap.ModuleInitializer.WarmUp();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetYellowColor()
        {
            return System.Drawing.Color.Yellow;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetWhiteColor()
        {
            return System.Drawing.Color.White;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetDarkGrayColor()
        {
            return System.Drawing.Color.DarkGray;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetBlackColor()
        {
            return System.Drawing.Color.Black;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetBlueColor()
        {
            return System.Drawing.Color.Blue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetDodgerBlueColor()
        {
            return System.Drawing.Color.DodgerBlue;
        }

        /// <summary>
        /// With three components, FromArgb gives alpha 255; each value must lie in 0 to 255 or
        /// ArgumentException is thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color FromRgb(int red, int green, int blue)
        {
            return System.Drawing.Color.FromArgb(red, green, blue);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlEnabled(object control, bool value)
        {
            ((System.Windows.Forms.Control)control).Enabled = value;
        }

        /// <summary>
        /// InitializeComponent passes dodger blue here as the list's selected-row color.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSelectionColor(object list, System.Drawing.Color value)
        {
            ((GlacialComponents.Controls.GlacialList)list).SelectionColor = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RefreshControl(object control)
        {
            ((System.Windows.Forms.Control)control).Refresh();
        }

        /// <summary>
        /// Either delegate may be null; Delegate.Combine then returns the other one unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CombineHandlers(object first, object second)
        {
            return System.Delegate.Combine((System.Delegate)first, (System.Delegate)second);
        }

        /// <summary>
        /// Delegates are immutable, so the returned chain must be stored back; Delegate.Remove
        /// drops the last matching occurrence and returns null when nothing remains.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object RemoveHandler(object source, object value)
        {
            return System.Delegate.Remove((System.Delegate)source, (System.Delegate)value);
        }

        /// <summary>
        /// Casts handler and args to their exact types, so a mismatch throws InvalidCastException;
        /// the handler's bool result is returned unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool InvokeValueChanged(object handler, object sender, object args)
        {
            return ((MatrixInput.ValueChanged)handler).Invoke(sender, (MatrixInput.MatrixInputValueChangedEventArgs)args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool InvokeInplaceEditValueChanged(object handler, object sender, object args)
        {
            return ((MatrixInput.InplaceEditValueChanged)handler).Invoke(sender, (MatrixInput.MatrixInputInplaceEditValueChangedEventArgs)args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGoalText(object label)
        {
            return ((CompareLabel)label).GoalText;
        }

        /// <summary>
        /// The value is cast to string, so null passes through and a non-string throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGoalText(object label, object value)
        {
            ((CompareLabel)label).GoalText = (string)value;
        }

        /// <summary>
        /// Runs once, before the first instance or static member is used, so InitializeDependencies
        /// always precedes InitializeComponent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static MatrixInput()
        {
            InitializeDependencies();
        }
    }
}

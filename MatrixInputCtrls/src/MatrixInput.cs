/*
 * Hosts a judgment-matrix grid (a GlacialList) next to a comparison scale panel, and a second,
 * fuzzy scale panel that IsFuzzy or the bool constructor shows in place of the crisp one. Cell
 * colors, the selected cell and the upper shape ID live in fields. Only SelectedBkgnd pushes its
 * color to the list at once; the other color setters just store the value. Changes reach
 * subscribers through two events whose handler fields are updated lock-free and fired by the
 * internal Raise methods. SyncListSelection empties the grid and then drops the current cell, and
 * ClearMaxInfluencedItem resets the upper triangle of a square grid.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using GlacialComponents.Controls;
using AssistantCtrl;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;


namespace MatrixInputCtrls
{
    public partial class MatrixInput : UserControl
    {
        /// <summary>
        /// Shape ID of the upper-level element, stored and returned by UpperShapeID with no checks.
        /// </summary>
        private long upperShapeID;
        private ArrayList items;
        private Color headerBkgnd;
        private Color valueBkgnd;
        private Color valueNoInputBkgnd;
        private Color influencedColor;
        private Color headerTextColor;
        private Color valueTextColor;
        private Color selectedBkgnd;
        private Color invalidBkgnd;
        /// <summary>
        /// The cell the scale panel works on. SelectedItem reads and writes it directly,
        /// SyncListState replaces it, and null means no cell.
        /// </summary>
        private GLSubItem currentSubItem;
        private bool scaleCtrlEnable;
        private bool inplaceEdit;
        private bool isFuzzy;
        /// <summary>
        /// Handler chain behind OnValueChanged. It is null while nobody subscribes, and only the
        /// event accessors swap it, atomically.
        /// </summary>
        private ValueChanged valueChanged;
        /// <summary>
        /// Handler chain behind OnInplaceEditValueChanged, kept the same way as valueChanged.
        /// </summary>
        private InplaceEditValueChanged inplaceEditValueChanged;
        private bool isCommentShown;
        private IContainer components;
        private CompareScaleCtrl compareScale;
        private PanelEx mainPanel;
        private CompareLabel goalLabel;
        private GlacialList glacialList;
        private Label titleLabel;
        private CompareScaleFuzzyCtrl fuzzyScaleCtrl;
        private ButtonX actionButton;
        private TableLayoutPanel layoutPanel;
        private TextBoxX endTextBox;
        private TextBoxX fuzzyTextBox;

        /// <summary>
        /// 获取或设置选中的GLSubItem
        /// </summary>
        public GLSubItem SelectedItem
        {
            get { return currentSubItem; }
            set { currentSubItem = value; }
        }
        
        /// <summary>
        /// 获取或设置标度是否模糊 (默认:false).
        /// </summary>
        public bool IsFuzzy
        {
            get { return isFuzzy; }
            set
            {
                isFuzzy = value;
                // Either branch leaves exactly one of the two scale panels visible, and
                // SetListFuzzy gets the same flag so the list mode matches the panel.
                if (isFuzzy)
                {
                    fuzzyScaleCtrl.Visible = true;
                    compareScale.Visible = false;
                    SetListFuzzy(glacialList, true);
                }
                else
                {
                    fuzzyScaleCtrl.Visible = false;
                    compareScale.Visible = true;
                    SetListFuzzy(glacialList, false);
                }
            }
        }

        /// <summary>
        /// 构造函数_1.
        /// </summary>      
        public MatrixInput()
        {
            // These defaults are repeated line for line in the second constructor, so a change
            // here must be made there too. They are set before InitializeComponent runs.
            headerBkgnd = Color.Yellow;
            valueBkgnd = Color.White;
            valueNoInputBkgnd = Color.DarkGray;
            influencedColor = Color.DarkGray;
            headerTextColor = Color.Black;
            valueTextColor = Color.Blue;
            selectedBkgnd = Color.DodgerBlue;
            // The three-argument FromArgb takes red, green and blue with alpha fixed at 255, so
            // this is an opaque color.
            invalidBkgnd = Color.FromArgb(255, 166, 166);
            InitializeComponent();
            items = new ArrayList();

            // 指定初始显示为非模糊标度
            fuzzyScaleCtrl.Visible = false;
            compareScale.Visible = true;
        }
        
        /// <summary>
        /// 构造函数_2.
        /// </summary>
        /// <param name="isFuzzy">标度是否是模糊数值.</param>
        public MatrixInput(bool isFuzzy = false)
        {
            // A call with no arguments binds to the parameterless constructor, so this one runs
            // only when a bool is passed explicitly.
            headerBkgnd = Color.Yellow;
            valueBkgnd = Color.White;
            valueNoInputBkgnd = Color.DarkGray;
            influencedColor = Color.DarkGray;
            headerTextColor = Color.Black;
            valueTextColor = Color.Blue;
            selectedBkgnd = Color.DodgerBlue;
            invalidBkgnd = Color.FromArgb(255, 166, 166);
            InitializeComponent();
            items = new ArrayList();

            // The panel visibility and the list mode follow isFuzzy here, as in the IsFuzzy setter.
            this.isFuzzy = isFuzzy;
            if (isFuzzy)
            {
                fuzzyScaleCtrl.Visible = true;
                compareScale.Visible = false;
                SetListFuzzy(glacialList, true);
            }
            else
            {
                fuzzyScaleCtrl.Visible = false;
                compareScale.Visible = true;
                SetListFuzzy(glacialList, false);
            }
        }

        /// <summary>
        /// 获取或设置标度面板是否可以使用.
        /// </summary>
        public bool ScaleCtrlEnable
        {
            get { return scaleCtrlEnable; }
            set
            {
                scaleCtrlEnable = value;
                // Only compareScale follows the flag; fuzzyScaleCtrl's Enabled is left as it is.
                compareScale.Enabled = value;
            }
        }

        /// <summary>
        /// 能否就地编辑.
        /// </summary>        
        [Description("能否就地编辑.")]
        [Category("Behavior")]
        public bool IsInplaceEdit
        {
            get { return inplaceEdit; }
            set
            {
                // The flag is only stored; the setter does nothing to the list.
                inplaceEdit = value;
            }
        }
        
        /// <summary>
        /// 选中元素单元格背景颜色.
        /// </summary>
        [Category("SelectedItemColors")]
        [Description("选中元素单元格背景颜色.")]
        public Color SelectedBkgnd
        {
            get { return selectedBkgnd; }
            set
            {
                selectedBkgnd = value;
                // Unlike the other color setters, this one hands the color to the list and
                // repaints it with Refresh straight away.
                SetSelectionColor(glacialList, selectedBkgnd);
                glacialList.Refresh();
            }
        }
        
        /// <summary>
        /// 行头要素说明单元格背景颜色.
        /// </summary>
        [Category("ItemColors")]
        [Description("行头要素说明单元格背景颜色.")]
        public Color HeaderBkgnd
        {
            get { return headerBkgnd; }
            // Stored only; nothing here recolors cells that already exist.
            set { headerBkgnd = value; }
        }

        /// <summary>
        /// 判断矩阵值单元格背景颜色.
        /// </summary>
        [Category("ItemColors")]
        [Description("判断矩阵值单元格背景颜色.")]
        public Color ValueBkgnd
        {
            get { return valueBkgnd; }
            set { valueBkgnd = value; }
        }

        /// <summary>
        /// 禁止输入值的判断矩阵值单元格背景颜色.
        /// </summary>
        [Category("ItemColors")]
        [Description("禁止输入值的判断矩阵值单元格背景颜色.")]
        public Color ValueNoInputBkgnd
        {
            get { return valueNoInputBkgnd; }
            set { valueNoInputBkgnd = value; }
        }

        /// <summary>
        /// 行头要素文字颜色.
        /// </summary>
        [Category("ItemColors")]
        [Description("行头要素文字颜色.")]
        public Color HeaderTextColor
        {
            get { return headerTextColor; }
            set { headerTextColor = value; }
        }

        /// <summary>
        /// 判断矩阵值单元文字颜色.
        /// </summary>
        [Category("ItemColors")]
        [Description("判断矩阵值单元文字颜色.")]
        public Color ValueTextColor
        {
            get { return valueTextColor; }
            set { valueTextColor = value; }
        }

        /// <summary>
        /// 判断矩阵数值改变回调函数.
        /// </summary>
        [Category("Values")]
        [Browsable(true)]
        [Description("Occurs when any relative value is changed.")]
        public event ValueChanged OnValueChanged
        {
            add
            {
                // Lock-free add: combine the handler with a snapshot, and let CompareExchange
                // install the result only if the field still holds that snapshot. Otherwise it
                // returns the newer chain and the loop retries. For example, if A and B subscribe
                // at once and both read null, A's swap wins and B's returns A's chain, so B
                // recombines and keeps both handlers.
                ValueChanged oldHandler;
                ValueChanged newHandler = valueChanged;
                do
                {
                    oldHandler = newHandler;
                    ValueChanged combinedHandler = (ValueChanged)System.Delegate.Combine(oldHandler, value);
                    newHandler =
                        System.Threading.Interlocked.CompareExchange<ValueChanged>(
                            ref valueChanged, combinedHandler, oldHandler);
                } while (newHandler != oldHandler);
            }
            remove
            {
                ValueChanged oldHandler;
                ValueChanged newHandler = valueChanged;
                do
                {
                    oldHandler = newHandler;
                    // Same retry loop for removal. Removing a handler that is not in the chain
                    // yields the chain unchanged, and the swap then simply reinstalls it.
                    ValueChanged combinedHandler = (ValueChanged)System.Delegate.Remove(oldHandler, value);
                    newHandler =
                        System.Threading.Interlocked.CompareExchange<ValueChanged>(
                            ref valueChanged, combinedHandler, oldHandler);
                } while (newHandler != oldHandler);
            }
        }

        /// <summary>
        /// 判断矩阵指定的单元格改变值函数.
        /// </summary>
        /// <param name="idRow">判断矩阵值行ID.</param>
        /// <param name="idColumn">判断矩阵值列ID.</param>
        /// <param name="currentShapeID">当前行头要素ID.</param>
        /// <param name="actionType">操作类型.</param>
        internal void RaiseValueChanged(long idRow, long idColumn, long currentShapeID, int actionType, int colIndex = -1, int rowIndex = -1)
        {
            // With no subscribers nothing is raised. colIndex and rowIndex default to -1 when
            // callers omit them and are put into the event args unchanged.
            if (valueChanged != null)
            {
                valueChanged(this, new MatrixInputValueChangedEventArgs(idRow, idColumn, currentShapeID, actionType, colIndex , rowIndex));
            }
        }

        /// <summary>
        /// 判断矩阵值就地编辑改变回调函数.
        /// </summary>
        [Category("Values")]
        [Browsable(true)]
        [Description("Occurs when inplace edit relative value is changed.")]
        public event InplaceEditValueChanged OnInplaceEditValueChanged
        {
            add
            {
                InplaceEditValueChanged oldHandler;
                InplaceEditValueChanged newHandler = inplaceEditValueChanged;
                do
                {
                    oldHandler = newHandler;
                    InplaceEditValueChanged combinedHandler = (InplaceEditValueChanged)System.Delegate.Combine(oldHandler, value);
                    newHandler =
                        System.Threading.Interlocked.CompareExchange<InplaceEditValueChanged>(
                            ref inplaceEditValueChanged, combinedHandler, oldHandler);
                } while (newHandler != oldHandler);
            }
            remove
            {
                InplaceEditValueChanged oldHandler;
                InplaceEditValueChanged newHandler = inplaceEditValueChanged;
                do
                {
                    oldHandler = newHandler;
                    InplaceEditValueChanged combinedHandler = (InplaceEditValueChanged)System.Delegate.Remove(oldHandler, value);
                    newHandler =
                        System.Threading.Interlocked.CompareExchange<InplaceEditValueChanged>(
                            ref inplaceEditValueChanged, combinedHandler, oldHandler);
                } while (newHandler != oldHandler);
            }
        }

        /// <summary>
        /// 判断矩阵就地编辑相关值改变回调事件.
        /// </summary>
        internal void RaiseInplaceEditValueChanged(long nIDRow, long nIDColumn, long currentShapeID, string sChangedValue)
        {
            // Same null check as RaiseValueChanged. sChangedValue is handed on as given, with no
            // parsing.
            if (inplaceEditValueChanged != null)
            {
                inplaceEditValueChanged(this, new MatrixInputInplaceEditValueChangedEventArgs(nIDRow, nIDColumn, currentShapeID, sChangedValue));
            }
        }

        /// <summary>
        /// 目标属性文本.
        /// </summary>
        public String GoalText
        {
            // GoalText keeps no field of its own; it reads and writes goalLabel's text directly.
            get { return goalLabel.Text; }
            set { goalLabel.Text = value; }
        }

        /// <summary>
        /// 上层要素ID.
        /// </summary>
        public long UpperShapeID
        {
            get { return upperShapeID; }
            set { upperShapeID = value; }
        }

        private void SyncListSelection()
        {
            // The order matters: the state is read after the clear, so if the clear leaves no rows
            // GetListState yields null, the stored cell is dropped and the scale is disabled.
            SyncItems(glacialList.Items);
            SyncListState(GetListState(glacialList));
        }

        // The grid is drawn anew, so its rows and columns go.
        private void SyncItems(GLItemCollection listItems)
        {
            ClearCollectionBase(listItems);
            ClearColumnCollection(GetListColumns(glacialList));
        }

        // The cell the scale acts on, as the list holds it: none once the list has no rows.
        private GLSubItem GetListState(GlacialList list)
        {
            return list.Items.Count > 0 ? currentSubItem : null;
        }

        // Without a cell the scale is disabled until a cell of the grid is clicked (OnListClick).
        private void SyncListState(GLSubItem subItem)
        {
            currentSubItem = subItem;
            // Only compareScale is switched here; the fuzzy panel keeps its current state.
            SetControlEnabled(compareScale, subItem != null);
        }

        /// <summary>
        /// 置指定行区间的影响要素为指定值.
        /// </summary>
        public void ClearMaxInfluencedItem(int len)
        {
            // Guard: the grid must have exactly len rows, otherwise the method returns without
            // changing anything. This also stops the Items[0] access below when len is 0 and the
            // list is empty.
            if (glacialList.Items.Count != len)
                return;
            // Only row 0's subitem count is checked; the other rows are assumed to be at least as
            // wide.
            if (glacialList.Items[0].SubItems.Count < len)
                return;
            // This walks the strict upper triangle, so the diagonal and the lower half are left
            // alone. With len = 3 the pairs (i, j) are (0,1), (0,2) and (1,2).
            for (int i = 0; i < len; i++)
                for (int j = i + 1; j < len; j++)
                {
                    // The subitem index is j + 1, one past the matrix column, so with len = 3 the
                    // cells reset are row 0 subitems 2 and 3 and row 1 subitem 3.
                    GLSubItem subItem = glacialList.Items[i].SubItems[j + 1];
                    subItem.Checked = false;
                    // Read-only cells go back to influencedColor and editable cells to valueBkgnd;
                    // by default influencedColor is the same DarkGray as valueNoInputBkgnd.
                    if (subItem.ReadOnly)
                        subItem.BackColor = influencedColor;
                    else
                        subItem.BackColor = valueBkgnd;
                }
        }
    }
}

/*
 * Shows pairwise comparison rows in a two-column list and lets the user edit each row's relative
 * value in a pop-up scale editor. The second column holds a text description of a value in -9..-2
 * or 1..9, or an undetermined marker, and that text is the only place the value is kept. Selecting
 * a tagged row places one of two embedded editors, fuzzy or plain depending on isFuzzy, just below
 * or above the cell. When the editor commits a value, the row text is rewritten and OnValueChanged
 * is raised with the stored upper shape ID, the pair's IDs and the value. Column clicks, column
 * resizing and mouse-down hide the editors, and GetDescriptionByValue and GetValueByDescription
 * convert between integers and texts.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace MatrixInputCtrls
{
    public partial class DetailInput : UserControl
    {
        #region Fields
        /// <summary>
        /// Set by the UpperShapeID property and overwritten by every call to the tagged
        /// InsertListRow overload, so the last call wins; it is the first argument of every raised
        /// event.
        /// </summary>
        private long m_upperShapeID;
        /// <summary>
        /// The most recently selected tagged row; the editor callbacks write the new text back into
        /// it and read its Tag, and CleanListView resets it to null.
        /// </summary>
        private ListViewItem lastClickedItem;
        /// <summary>
        /// Set when an editor is shown, so the next mouse-down on the list hides both editors once
        /// and clears the flag.
        /// </summary>
        private bool m_hasLastSelectedIndex;
        /// <summary>
        /// Alternation flag toggled by each InsertListRow call: true gives the next row RowColor1,
        /// false gives RowColor2. It starts true, so the first row added uses RowColor1.
        /// </summary>
        private bool m_isModifiedByHandle = true;
        /// <summary>
        /// Holds no images; once assigned as SmallImageList, its 19-pixel image height sets the
        /// list's row height.
        /// </summary>
        private ImageList listView1_ImageList;
        private Color m_rowColor1 = Color.FromArgb(245, 245, 255);
        private Color m_rowColor2 = Color.FromArgb(255, 255, 255);
        /// <summary>
        /// Read on every selection change to pick the fuzzy editor (true) or the plain one (false).
        /// </summary>
        private bool isFuzzy;
        #endregion

        #region Constructors/Disposers Methods
        /// <summary>
        /// Because the other constructor's only parameter is optional, a call with no arguments
        /// binds to this overload; both leave isFuzzy false in that case.
        /// </summary>
        public DetailInput()
        {
            InitializeComponent();
            listView1_ImageList = new ImageList();
            listView1_ImageList.ImageSize = new Size(1, 19);
            this.isFuzzy = false;
        }
        public DetailInput(bool isFuzzy = false)
        {
            InitializeComponent();
            listView1_ImageList = new ImageList();
            listView1_ImageList.ImageSize = new Size(1, 19);
            this.isFuzzy = isFuzzy;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Can be changed after construction; the new mode takes effect at the next row selection.
        /// </summary>
        public bool IsFuzzy
        {
            get { return isFuzzy; }
            set { isFuzzy = value; }
        }

        /// <summary>
        /// Applied to the 1st, 3rd, 5th… row inserted; CleanListView does not reset the
        /// alternation, so after clearing, colors continue from the previous sequence.
        /// </summary>
        [Description("第一种行颜色.")]
        [Category("RowColor")]
        public Color RowColor1
        {
            get { return m_rowColor1; }
            set { m_rowColor1 = value; }
        }
        [Description("第二种行颜色.")]
        [Category("RowColor")]
        public Color RowColor2
        {
            get { return m_rowColor2; }
            set { m_rowColor2 = value; }
        }

        /// <summary>
        /// Raised only after a committed editor change; the bool returned by handlers is ignored.
        /// </summary>
        [Category("Values")]
        [Browsable(true), Description("Occurs when any relative value is changed.")]
        public event ValueChanged OnValueChanged;
        /// <summary>
        /// Does nothing when there are no subscribers; the plain editor path leaves lowerValue and
        /// upperValue at -1.
        /// </summary>
        internal void RaiseValueChanged(long upperID, long id1, long id2, int relative, int lowerValue = -1, int upperValue = -1)
        {
            if (OnValueChanged != null)
            {
                OnValueChanged(this, new DetailInputValueChangedEventArgs(upperID, id1, id2, relative, lowerValue, upperValue));
            }
        }

        #region PartialMethod
        public long UpperShapeID
        {
            get 
            {
                return this.m_upperShapeID;
            }
            set
            {
                this.m_upperShapeID = value;
            }
        }
        /// <summary>
        /// Hides only the fuzzy editor; selecting a row in fuzzy mode shows it again.
        /// </summary>
        public void HideScaleCtrl()
        {
            this.CompareScaleFuzzyCtrl1.Visible = false;
        }
        /// <summary>
        /// Returns null instead of the group when Groups.Add reports index -1.
        /// </summary>
        public ListViewGroup InsertGroup(string name, string header)
        {
            ListViewGroup group;
            group = new ListViewGroup(name, header);
            if (-1 != this.listView1.Groups.Add(group))
            {
                return group;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Adds a row with the undetermined text and no Tag; the selection handler skips untagged
        /// rows, so this row never opens an editor.
        /// </summary>
        public void InsertListRow(string text, ListViewGroup group, bool isReadonly = false)
        {
            ListViewItem item1 = this.listView1.Items.Add(text);
            item1.SubItems.Add(MatrixScalarDetail.CannotConfirm);
            item1.Group = group;
            if (!m_isModifiedByHandle)
            {
                item1.BackColor = m_rowColor2;
                this.m_isModifiedByHandle = true;
            }
            else
            {
                item1.BackColor = m_rowColor1;
                this.m_isModifiedByHandle = false;
            }
            // Reassigned on every insert so the fixed row height is in place however rows were
            // added.
            this.listView1.SmallImageList = listView1_ImageList;
        }
        /// <summary>
        /// Adds an editable row and converts the numeric relative to its description. Only exact
        /// values in -9..-2 or 1..9 match; anything else, including 0, -1 and fractions, is shown
        /// as undetermined. For example, 3.0 becomes Left3Right and 2.5 becomes CannotConfirm.
        /// </summary>
        public void InsertListRow(string text,long upperShapeID, long shape1ID, long shape2ID, string shape1Text, string shape2Text, double relative,
                                ListViewGroup group, bool isReadonly = false)
        {
            ListViewItem item1 = null;
            StringBuilder sb = new StringBuilder();
            if (relative == 1)
            {
                sb.Append(MatrixScalarDetail.LeftSamesRight);
            }
            else if (relative == 2)
            {
                sb.Append(MatrixScalarDetail.Left2Right);
            }
            else if (relative == 3)
            {
                sb.Append(MatrixScalarDetail.Left3Right);
            }
            else if (relative == 4)
            {
                sb.Append(MatrixScalarDetail.Left4Right);
            }
            else if (relative == 5)
            {
                sb.Append(MatrixScalarDetail.Left5Right);
            }
            else if (relative == 6)
            {
                sb.Append(MatrixScalarDetail.Left6Right);
            }
            else if (relative == 7)
            {
                sb.Append(MatrixScalarDetail.Left7Right);
            }
            else if (relative == 8)
            {
                sb.Append(MatrixScalarDetail.Left8Right);
            }
            else if (relative == 9)
            {
                sb.Append(MatrixScalarDetail.Left9Right);
            }

            else if (relative == -2)
            {
                sb.Append(MatrixScalarDetail.Right2Left);
            }
            else if (relative == -3)
            {
                sb.Append(MatrixScalarDetail.Right3Left);
            }
            else if (relative == -4)
            {
                sb.Append(MatrixScalarDetail.Right4Left);
            }
            else if (relative == -5)
            {
                sb.Append(MatrixScalarDetail.Right5Left);
            }
            else if (relative == -6)
            {
                sb.Append(MatrixScalarDetail.Right6Left);
            }
            else if (relative == -7)
            {
                sb.Append(MatrixScalarDetail.Right7Left);
            }
            else if (relative == -8)
            {
                sb.Append(MatrixScalarDetail.Right8Left);
            }
            else if (relative == -9)
            {
                sb.Append(MatrixScalarDetail.Right9Left);
            }
            else
                sb.Append(MatrixScalarDetail.CannotConfirm);


            // Overwrites the control-wide upper ID with this row's, so every row in one list
            // should share it.
            this.m_upperShapeID = upperShapeID;
            item1 = this.listView1.Items.Add(text);

            // The Tag is cast back to ShapeInfoPair on selection, to read FormerText/LatterText,
            // and on commit, to read FormerID/LatterID.
            ShapeInfoPair info = new ShapeInfoPair(shape1ID, shape2ID, shape1Text, shape2Text, false, "", "");
            item1.Tag = info;

            // This text is later parsed back by GetValueByDescription, so it must be one of the
            // MatrixScalarDetail descriptions.
            item1.SubItems.Add(sb.ToString());
            item1.Group = group;

            if (!m_isModifiedByHandle)
            {
                item1.BackColor = m_rowColor2;
                this.m_isModifiedByHandle = true;
            }
            else
            {
                item1.BackColor = m_rowColor1;
                this.m_isModifiedByHandle = false;
            }
            this.listView1.SmallImageList = listView1_ImageList;
        }

        /// <summary>
        /// Clears items but not groups, forgets the clicked row and hides both editors so none is
        /// left over a removed row.
        /// </summary>
        public void CleanListView()
        {
            this.listView1.Items.Clear();
            this.lastClickedItem = null;
            this.CompareScaleFuzzyCtrl1.Visible = false;
            this.CompareScaleCtrl1.Visible = false;
        }
        #endregion

        #region Form ControlEvents
        /// <summary>
        /// Handles selection by positioning the active editor over the chosen row and loading it
        /// with the pair's texts and current value.
        /// </summary>
        void listView1_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            Rectangle itemRect;
            Point itemLocation;
            Rectangle ctrlParentRect;
            Point ctrlParentLocation;
            Rectangle ctrlRect;
            if (this.isFuzzy)
            {
                // ItemSelectionChanged also fires for the row being deselected; only a newly
                // selected, tagged row opens the editor.
                if (!e.IsSelected || e.Item.Tag == null)
                    return;
                this.lastClickedItem = e.Item;
                this.CompareScaleFuzzyCtrl1.Visible = false;

                // Uses the second-column cell's bounds, so the editor appears under the value text
                // rather than the row label.
                itemRect = e.Item.SubItems[1].Bounds;
                ctrlParentLocation = this.Location;
                ctrlParentRect = this.Parent.Bounds;
                ctrlRect = this.CompareScaleFuzzyCtrl1.Bounds;
                // Places the editor below the cell (21 px down) unless its bottom would pass the
                // parent's height minus this control's Y; otherwise it goes above. Example: cell Y
                // 300, editor height 120, parent height 400, control Y 50: 300+21+120=441 > 350,
                // so Y = 302−120 = 182.
                if (itemRect.Y + 21 + this.CompareScaleFuzzyCtrl1.Bounds.Height > ctrlParentRect.Height - ctrlParentLocation.Y)
                {
                    itemLocation = new Point(itemRect.X + 2, itemRect.Y + 2 - ctrlRect.Height);
                }
                else
                {
                    itemLocation = new Point(itemRect.X + 2, itemRect.Y + 21);
                }
                this.CompareScaleFuzzyCtrl1.Location = itemLocation;

                this.CompareScaleFuzzyCtrl1.Item1Text = ((ShapeInfoPair)e.Item.Tag).FormerText;
                this.CompareScaleFuzzyCtrl1.Item2Text = ((ShapeInfoPair)e.Item.Tag).LatterText;
                // Undetermined or unknown text parses to 1, so such rows open at the same value as
                // LeftSamesRight.
                this.CompareScaleFuzzyCtrl1.Value = GetValueByDescription(e.Item.SubItems[1].Text);

                int lowerValue = 0;
                int upperValue = 0;
                // When the editor holds a value other than -1, the bounds are taken one level
                // below and above it; otherwise both are set to 0.
                if (this.CompareScaleFuzzyCtrl1.Value != -1)
                {
                    lowerValue = this.CompareScaleFuzzyCtrl1.GetLower1Level(this.CompareScaleFuzzyCtrl1.Value);
                    upperValue = this.CompareScaleFuzzyCtrl1.GetUpper1Level(this.CompareScaleFuzzyCtrl1.Value);
                }
                this.CompareScaleFuzzyCtrl1.LowerValue = lowerValue;
                this.CompareScaleFuzzyCtrl1.UpperValue = upperValue;

                this.CompareScaleFuzzyCtrl1.Visible = true;
                this.m_hasLastSelectedIndex = true;
            }
            else
            {
                // Same flow as the fuzzy branch, but the plain editor has no lower or upper
                // bounds.
                if (!e.IsSelected || e.Item.Tag == null)
                    return;
                this.lastClickedItem = e.Item;
                this.CompareScaleCtrl1.Visible = false;

                itemRect = e.Item.SubItems[1].Bounds;
                ctrlParentLocation = this.Location;
                ctrlParentRect = this.Parent.Bounds;
                ctrlRect = this.CompareScaleCtrl1.Bounds;
                // Same placement rule as above, measured with the plain editor's height.
                if (itemRect.Y + 21 + this.CompareScaleCtrl1.Bounds.Height > ctrlParentRect.Height - ctrlParentLocation.Y)
                {
                    itemLocation = new Point(itemRect.X + 2, itemRect.Y + 2 - ctrlRect.Height);
                }
                else
                {
                    itemLocation = new Point(itemRect.X + 2, itemRect.Y + 21);
                }
                this.CompareScaleCtrl1.Location = itemLocation;

                this.CompareScaleCtrl1.Item1Text = ((ShapeInfoPair)e.Item.Tag).FormerText;
                this.CompareScaleCtrl1.Item2Text = ((ShapeInfoPair)e.Item.Tag).LatterText;
                this.CompareScaleCtrl1.Value = GetValueByDescription(e.Item.SubItems[1].Text);

                this.CompareScaleCtrl1.Visible = true;
                this.m_hasLastSelectedIndex = true;
            }
        }

        /// <summary>
        /// Hides any open editor because sorting or reordering would leave it over the wrong row.
        /// </summary>
        void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (this.CompareScaleFuzzyCtrl1.Visible == true)
                this.CompareScaleFuzzyCtrl1.Visible = false;
            if (this.CompareScaleCtrl1.Visible == true)
                this.CompareScaleCtrl1.Visible = false;
        }
        /// <summary>
        /// Resizing columns moves the cell the editor was aligned to, so the editor is hidden.
        /// </summary>
        void listView1_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            if (this.CompareScaleFuzzyCtrl1.Visible == true)
                this.CompareScaleFuzzyCtrl1.Visible = false;
            if (this.CompareScaleCtrl1.Visible == true)
                this.CompareScaleCtrl1.Visible = false;
        }

        /// <summary>
        /// The flag lets a mouse-down close an editor shown earlier without re-hiding on every
        /// click.
        /// </summary>
        void listView1_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.m_hasLastSelectedIndex == true)
            {
                this.CompareScaleFuzzyCtrl1.Visible = false;
                this.CompareScaleCtrl1.Visible = false;
                this.m_hasLastSelectedIndex = false;
            }
        }
        /// <summary>
        /// CompareScaleFuzzyCtrl1.ValueChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        bool CompareScaleFuzzyCtrl1_OnValueChanged(object sender, AssistantCtrl.CompareScaleFuzzyCtrl.ValueChangedEventArgs e)
        {
            // Glide notifications are ignored; only a change arriving with isGlide false updates
            // the row and raises the event.
            if (e.isGlide)
                return false;
            // Writing the description back makes the row text the stored value that the next
            // selection parses again.
            this.lastClickedItem.SubItems[1].Text = this.GetDescriptionByValue(this.CompareScaleFuzzyCtrl1.Value);
            this.CompareScaleFuzzyCtrl1.Visible = false;
            // Sends the fuzzy editor's value together with its lower and upper bounds.
            this.RaiseValueChanged(this.m_upperShapeID, ((ShapeInfoPair)this.lastClickedItem.Tag).FormerID,
                                ((ShapeInfoPair)this.lastClickedItem.Tag).LatterID, 
                                this.CompareScaleFuzzyCtrl1.Value, this.CompareScaleFuzzyCtrl1.LowerValue,
                                this.CompareScaleFuzzyCtrl1.UpperValue
                                );
            return false;
        }
        /// <summary>
        /// Same commit flow as the fuzzy handler, but bounds are sent as -1.
        /// </summary>
        bool CompareScaleCtrl1_OnValueChanged(object sender, AssistantCtrl.CompareScaleCtrl.ValueChangedEventArgs e)
        {
            if (e.isGlide)
                return false;
            this.lastClickedItem.SubItems[1].Text = this.GetDescriptionByValue(this.CompareScaleCtrl1.Value);
            this.CompareScaleCtrl1.Visible = false;
            this.RaiseValueChanged(this.m_upperShapeID, ((ShapeInfoPair)this.lastClickedItem.Tag).FormerID,
                                ((ShapeInfoPair)this.lastClickedItem.Tag).LatterID,
                                this.CompareScaleCtrl1.Value, -1, -1
                                );
            return false;
        }
        /// <summary>
        /// Inverse of GetValueByDescription. Values 0, -1 and anything outside ±9 return
        /// CannotConfirm; for example, 5 gives Left5Right, which parses back to 5.
        /// </summary>
        private string GetDescriptionByValue(int relative)
        {
            switch (relative)
            {
                case -9:
                    return MatrixScalarDetail.Right9Left;
                case -8:
                    return MatrixScalarDetail.Right8Left;
                case -7:
                    return MatrixScalarDetail.Right7Left;
                case -6:
                    return MatrixScalarDetail.Right6Left;
                case -5:
                    return MatrixScalarDetail.Right5Left;
                case -4:
                    return MatrixScalarDetail.Right4Left;
                case -3:
                    return MatrixScalarDetail.Right3Left;
                case -2:
                    return MatrixScalarDetail.Right2Left;
                case 1:
                    return MatrixScalarDetail.LeftSamesRight;
                case 2:
                    return MatrixScalarDetail.Left2Right;
                case 3:
                    return MatrixScalarDetail.Left3Right;
                case 4:
                    return MatrixScalarDetail.Left4Right;
                case 5:
                    return MatrixScalarDetail.Left5Right;
                case 6:
                    return MatrixScalarDetail.Left6Right;
                case 7:
                    return MatrixScalarDetail.Left7Right;
                case 8:
                    return MatrixScalarDetail.Left8Right;
                case 9:
                    return MatrixScalarDetail.Left9Right;
            }
            return MatrixScalarDetail.CannotConfirm;
        }
        /// <summary>
        /// Compares by exact string equality, checking negative descriptions first. Any unmatched
        /// text, including CannotConfirm, returns 1, so 0 → CannotConfirm → 1 does not round-trip.
        /// </summary>
        private int GetValueByDescription(string text)
        {
            if (text == MatrixScalarDetail.Right9Left)
            {
                return -9;
            }
            if (text == MatrixScalarDetail.Right8Left)
            {
                return -8;
            }
            if (text == MatrixScalarDetail.Right7Left)
            {
                return -7;
            }
            if (text == MatrixScalarDetail.Right6Left)
            {
                return -6;
            }
            if (text == MatrixScalarDetail.Right5Left)
            {
                return -5;
            }
            if (text == MatrixScalarDetail.Right4Left)
            {
                return -4;
            }
            if (text == MatrixScalarDetail.Right3Left)
            {
                return -3;
            }
            if (text == MatrixScalarDetail.Right2Left)
            {
                return -2;
            }

            if (text == MatrixScalarDetail.LeftSamesRight)
            {
                return 1;
            }
            if (text == MatrixScalarDetail.Left2Right)
            {
                return 2;
            }
            if (text == MatrixScalarDetail.Left3Right)
            {
                return 3;
            }
            if (text == MatrixScalarDetail.Left4Right)
            {
                return 4;
            }
            if (text == MatrixScalarDetail.Left5Right)
            {
                return 5;
            }
            if (text == MatrixScalarDetail.Left6Right)
            {
                return 6;
            }
            if (text == MatrixScalarDetail.Left7Right)
            {
                return 7;
            }
            if (text == MatrixScalarDetail.Left8Right)
            {
                return 8;
            }
            if (text == MatrixScalarDetail.Left9Right)
            {
                return 9;
            }
            return 1;
        }
        #endregion
        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer-created components only when called from Dispose, not from a
            // finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DetailInput));
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader0 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.CompareScaleFuzzyCtrl1 = new AssistantCtrl.CompareScaleFuzzyCtrl();
            this.CompareScaleCtrl1 = new AssistantCtrl.CompareScaleCtrl();
            this.SuspendLayout();
            // 
            // listView1
            // 
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader0,
            this.columnHeader1});
            this.listView1.FullRowSelect = true;
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.ShowItemToolTips = true;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView1_ColumnClick);
            this.listView1.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.listView1_ColumnWidthChanging);
            this.listView1.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView1_ItemSelectionChanged);
            this.listView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseDown);
            // 
            // columnHeader0
            // 
            resources.ApplyResources(this.columnHeader0, "columnHeader0");
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // CompareScaleFuzzyCtrl1
            // 
            this.CompareScaleFuzzyCtrl1.BackColor = System.Drawing.Color.White;
            this.CompareScaleFuzzyCtrl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.CompareScaleFuzzyCtrl1, "CompareScaleFuzzyCtrl1");
            this.CompareScaleFuzzyCtrl1.LowerValue = -2;
            this.CompareScaleFuzzyCtrl1.Name = "CompareScaleFuzzyCtrl1";
            this.CompareScaleFuzzyCtrl1.UpperValue = 9;
            this.CompareScaleFuzzyCtrl1.Value = 1;
            this.CompareScaleFuzzyCtrl1.OnValueChanged += new AssistantCtrl.CompareScaleFuzzyCtrl.ValueChanged(this.CompareScaleFuzzyCtrl1_OnValueChanged);
            // 
            // CompareScaleCtrl1
            // 
            this.CompareScaleCtrl1.BackColor = System.Drawing.Color.White;
            this.CompareScaleCtrl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.CompareScaleCtrl1, "CompareScaleCtrl1");
            this.CompareScaleCtrl1.Name = "CompareScaleCtrl1";
            this.CompareScaleCtrl1.Value = 1;
            this.CompareScaleCtrl1.OnValueChanged += new AssistantCtrl.CompareScaleCtrl.ValueChanged(this.CompareScaleCtrl1_OnValueChanged);
            // 
            // DetailInput
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CompareScaleCtrl1);
            this.Controls.Add(this.CompareScaleFuzzyCtrl1);
            this.Controls.Add(this.listView1);
            this.Name = "DetailInput";
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader0;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        /// <summary>
        /// The designer's initial LowerValue -2, UpperValue 9 and Value 1 are overwritten on each
        /// fuzzy-mode selection.
        /// </summary>
        private AssistantCtrl.CompareScaleFuzzyCtrl CompareScaleFuzzyCtrl1;
        private AssistantCtrl.CompareScaleCtrl CompareScaleCtrl1;
        #endregion 

        #region  Other ControlEvents
        /// <summary>
        /// Handlers return bool, but RaiseValueChanged discards the result.
        /// </summary>
        public delegate bool ValueChanged(object sender, DetailInputValueChangedEventArgs e);
        /// <summary>
        /// Carries one committed edit: the upper shape ID, the pair's two IDs, the relative value
        /// and, in fuzzy mode, its bounds.
        /// </summary>
        public class DetailInputValueChangedEventArgs : EventArgs
        {
            public long upperShapeID;
            public long shape1ID;
            public long shape2ID;
            public int relative;
            /// <summary>
            /// The -1 initializers are always overwritten by the constructor, whose own defaults
            /// are also -1.
            /// </summary>
            public int lowerValue = -1;
            public int upperValue = -1;

            public DetailInputValueChangedEventArgs(long upperID, long id1, long id2, int relative, int lowerValue = -1, int upperValue = -1)
            {
                this.upperShapeID = upperID;
                this.shape1ID = id1;
                this.shape2ID = id2;
                this.relative = relative;
                this.lowerValue = lowerValue;
                this.upperValue = upperValue;
            }
        }
        #endregion
        #endregion
    }
}

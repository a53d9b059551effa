/*
 * Shows expert judgement matrices and group comparison data in two read-only grids, then turns the
 * user's checkbox choices into a GroupCalcPreProcessResult. The constructor only stores the
 * caller's data. On Load, ShowExpertMatrices fills gridSummary and ShowGroupMatrices fills
 * gridData, and each sets one of the two condition fields that decide which checkboxes and
 * messages appear. Those two fields are the state shared with CanContinue, which every checkbox
 * handler calls to enable or disable Enter. Enter maps the ticked boxes to result and closes the
 * form, while the designer's CancelButton closes it without assigning result.
 */
namespace AhpCtrl
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Dialog that lists each expert's judgement matrices and the group comparison data, then
    /// records how they should be processed before the group calculation. The caller reads the
    /// choice from Result and GlobalFillMethod after the dialog closes.
    /// </summary>
    public class FormDataProcessBeforeGroupCalc : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Supplies localized text by numeric ID and the per-matrix consistency check that
        /// ShowExpertMatrices uses to colour its rows.
        /// </summary>
        private AhpCtrl ahpCtrl;
        /// <summary>
        /// Resolves the shape IDs on matrices and comparison pairs into the display text shown in
        /// both grids.
        /// </summary>
        private global::AhpCtrl.Document.Doc document;
        /// <summary>
        /// Together with allowMatrixAdjust, this selects one of the four branches at the end of
        /// ShowExpertMatrices.
        /// </summary>
        private bool checkConsistency;
        private bool allowMatrixAdjust;
        /// <summary>
        /// Passed unchanged, with weightCalcParameter, to CalWeightiness for every expert row.
        /// </summary>
        private int weightCalcMethod;
        private double weightCalcParameter;
        /// <summary>
        /// Its Count sets how many rows gridSummary gets, and expertMatrices is read at the same
        /// index.
        /// </summary>
        private List<string> expertNames;
        private List<global::AhpCtrl.Document.JudgementMatrix> expertMatrices;
        /// <summary>
        /// Its Count sets how many rows gridData gets, while groupMatrices.Count alone decides
        /// groupDataCondition.
        /// </summary>
        private List<string> groupMatrixNames;
        private List<global::AhpCtrl.Document.JudgementMatrix> groupMatrices;
        /// <summary>
        /// One comparison pair per group row. ShapeID1 and ShapeID2 are turned into the text of the
        /// pair column.
        /// </summary>
        private List<global::AhpCtrl.Document.RelativeImportance> relativeImportances;
        /// <summary>
        /// Any false entry clears allImportanceValid in ShowGroupMatrices, and the self-fill
        /// checkbox is then never offered.
        /// </summary>
        private List<bool> importanceStates;
        /// <summary>
        /// Any value below 1 clears allRanked in ShowGroupMatrices, and the global-fill checkbox is
        /// then never offered.
        /// </summary>
        private List<int> expertRanks;
        /// <summary>
        /// Set by ShowExpertMatrices and ShowGroupMatrices during Load. Continue needs no user
        /// action, ToCheck needs a checkbox ticked, and Failed blocks the Enter button.
        /// </summary>
        private GroupCalcPreProcessCondition expertDataCondition;
        private GroupCalcPreProcessCondition groupDataCondition;
        /// <summary>
        /// Only buttonEnter_Click assigns this, so it keeps its default value when the dialog is
        /// cancelled.
        /// </summary>
        private GroupCalcPreProcessResult result;
        /// <summary>
        /// InitializeComponent never assigns this field, so it stays null and the null check in
        /// Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxAdjustMatrix;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxSelfFill;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxGlobalFill;
        /// <summary>
        /// Lower grid, with one row per group entry, filled by ShowGroupMatrices.
        /// </summary>
        private DevComponents.DotNetBar.SuperGrid.SuperGridControl gridData;
        private DevComponents.DotNetBar.ButtonX buttonEnter;
        private DevComponents.DotNetBar.ButtonX buttonCancel;
        private DevComponents.DotNetBar.ButtonX buttonHelp;
        /// <summary>
        /// Upper grid, with one row per expert matrix, filled by ShowExpertMatrices.
        /// </summary>
        private DevComponents.DotNetBar.SuperGrid.SuperGridControl gridSummary;
        /// <summary>
        /// Shown in place of checkBoxAdjustMatrix whenever ShowExpertMatrices hides that checkbox.
        /// </summary>
        private DevComponents.DotNetBar.LabelX labelSummaryMessage;
        /// <summary>
        /// Shown in place of the fill controls whenever ShowGroupMatrices offers neither fill
        /// option.
        /// </summary>
        private DevComponents.DotNetBar.LabelX labelGlobalFillSelect;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxGlobalFillMethod;
        private DevComponents.Editors.ComboItem comboItemReverse;
        private DevComponents.Editors.ComboItem comboItemForward;

        public GroupCalcPreProcessResult Result { get { return result; } }
        /// <summary>
        /// Returns -1 when nothing is selected. Index 0 is comboItemReverse and index 1 is
        /// comboItemForward, following the order they are added to Items.
        /// </summary>
        public int GlobalFillMethod { get { return comboBoxGlobalFillMethod.SelectedIndex; } }

        /// <summary>
        /// Only stores the arguments. The lists are kept as references, so their contents are read
        /// when Load runs and not at construction. InitializeComponent runs last and reads none of
        /// these fields.
        /// </summary>
        public FormDataProcessBeforeGroupCalc(AhpCtrl ahpCtrl, global::AhpCtrl.Document.Doc document, bool checkConsistency, bool allowMatrixAdjust,
            int weightCalcMethod, double weightCalcParameter, List<string> expertNames, List<global::AhpCtrl.Document.JudgementMatrix> expertMatrices,
            List<string> groupMatrixNames, List<global::AhpCtrl.Document.JudgementMatrix> groupMatrices,
            List<global::AhpCtrl.Document.RelativeImportance> relativeImportances, List<bool> importanceStates, List<int> expertRanks)
        {
            this.ahpCtrl = ahpCtrl;
            this.document = document;
            this.checkConsistency = checkConsistency;
            this.allowMatrixAdjust = allowMatrixAdjust;
            this.weightCalcMethod = weightCalcMethod;
            this.weightCalcParameter = weightCalcParameter;
            this.expertNames = expertNames;
            this.expertMatrices = expertMatrices;
            this.groupMatrixNames = groupMatrixNames;
            this.groupMatrices = groupMatrices;
            this.relativeImportances = relativeImportances;
            this.importanceStates = importanceStates;
            this.expertRanks = expertRanks;
            InitializeComponent();
        }

        /// <summary>
        /// Runs when the form loads, before it is first shown, so both grids and the first Enter
        /// state are ready before the user sees the dialog.
        /// </summary>
        private void FormDataProcessBeforeGroupCalc_Load(object sender, System.EventArgs args)
        {
            // Both calls must run before the check below, because they are what set
            // expertDataCondition and groupDataCondition.
            this.ShowExpertMatrices();
            this.ShowGroupMatrices();

            // Any ToCheck state leaves Enter disabled until the checkbox handlers recompute
            // CanContinue.
            if (expertDataCondition == GroupCalcPreProcessCondition.Continue && groupDataCondition == GroupCalcPreProcessCondition.Continue)
            {
                buttonEnter.Enabled = true;
            }
            else
            {
                buttonEnter.Enabled = false;
            }
        }

        /// <summary>
        /// Fills gridSummary with one row per expert matrix and sets expertDataCondition from
        /// checkConsistency, allowMatrixAdjust and the consistency results. expertNames and
        /// expertMatrices are read by the same index, so expertMatrices must have at least
        /// expertNames.Count items.
        /// </summary>
        private void ShowExpertMatrices()
        {
            List<DevComponents.DotNetBar.SuperGrid.GridCell> cells;
            DevComponents.DotNetBar.SuperGrid.GridCell cell;
            DevComponents.DotNetBar.SuperGrid.GridRow row;
            global::AhpCtrl.CalRelative.JudgeMatrix judgeMatrix;
            double weight;

            // This stays true when there are no expert rows, so an empty list is treated as
            // consistent.
            bool allConsistent = true;

            // One list is reused for every row. It is cleared at the top of each pass before that
            // row's five cells are added.
            cells = new List<DevComponents.DotNetBar.SuperGrid.GridCell>();

            for (int i = 0; i < expertNames.Count; i++)
            {
                cells.Clear();

                cell = new DevComponents.DotNetBar.SuperGrid.GridCell(expertNames[i]);
                cell.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
                cell.AllowSelection = false;
                cells.Add(cell);

                // The matrix column shows the text of the shape that this matrix's UpperShpaeid
                // refers to.
                cell = new DevComponents.DotNetBar.SuperGrid.GridCell(this.document.GetTextByShapeID(expertMatrices[i].UpperShpaeid));
                cell.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
                cell.AllowSelection = false;
                cells.Add(cell);

                // A fresh JudgeMatrix is built for each row and feeds only the value column. The
                // consistency column below asks ahpCtrl about the document matrix itself.
                judgeMatrix = new global::AhpCtrl.CalRelative.JudgeMatrix(expertMatrices[i].UpperShpaeid, expertMatrices[i], ScaleType.Normal19, false, false);
                weight = judgeMatrix.CalWeightiness(false, 2, weightCalcMethod, weightCalcParameter);

                // The number format comes from localized text, so the displayed precision follows
                // the language resources.
                cell = new DevComponents.DotNetBar.SuperGrid.GridCell(weight.ToString(ahpCtrl.GetAHPLocalText(8922)));
                cell.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
                cell.AllowSelection = false;
                cells.Add(cell);

                // One inconsistent matrix clears allConsistent, and that decides the Failed
                // outcomes below.
                if (ahpCtrl.CheckMatrixOrderConsistency(expertMatrices[i]))
                {
                    // For a consistent matrix the cell is blue, and allConsistent keeps its
                    // current value.
                    cell = new DevComponents.DotNetBar.SuperGrid.GridCell(weight.ToString(ahpCtrl.GetAHPLocalText(40582)));
                    cell.CellStyles.Default.TextColor = Color.Blue;
                }
                else
                {
                    cell = new DevComponents.DotNetBar.SuperGrid.GridCell(weight.ToString(ahpCtrl.GetAHPLocalText(40590)));
                    cell.CellStyles.Default.TextColor = Color.Red;
                    allConsistent = false;
                }
                cell.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
                cell.AllowSelection = false;
                cells.Add(cell);

                // Expert matrices use state values 2 and 1 here, while group matrices use 4 and 3
                // for the same two labels.
                if (expertMatrices[i].StateOfMatrix == 2)
                {
                    cell = new DevComponents.DotNetBar.SuperGrid.GridCell(ahpCtrl.GetAHPLocalText(40600));
                    cell.CellStyles.Default.TextColor = Color.Blue;
                }
                else if (expertMatrices[i].StateOfMatrix == 1)
                {
                    cell = new DevComponents.DotNetBar.SuperGrid.GridCell(ahpCtrl.GetAHPLocalText(40610));
                    cell.CellStyles.Default.TextColor = Color.Red;
                }
                cell.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
                cell.AllowSelection = false;
                cells.Add(cell);

                // The row takes the five cells in the order of gridSummary's five columns: expert,
                // matrix, value, consistency and state.
                row = new DevComponents.DotNetBar.SuperGrid.GridRow(cells);
                gridSummary.PrimaryGrid.Rows.Add(row);
            }

            // With neither consistency checking nor adjustment, the inconsistent rows are only
            // displayed and the flow continues anyway.
            if (false == allowMatrixAdjust && false == checkConsistency)
            {
                // Example: with both flags false and two inconsistent matrices, the red cells are
                // still listed and the stage still ends as Continue.
                checkBoxAdjustMatrix.Visible = false;
                labelSummaryMessage.Text = ahpCtrl.GetAHPLocalText(40620);
                // The message label takes the hidden checkbox's place, so the layout has no gap.
                labelSummaryMessage.Location = checkBoxAdjustMatrix.Location;
                labelSummaryMessage.Visible = true;

                expertDataCondition = GroupCalcPreProcessCondition.Continue;
                return;
            }

            // In check-only mode, any inconsistent matrix fails the whole expert stage, and no
            // adjustment is offered.
            if (checkConsistency && false == allowMatrixAdjust)
            {
                // Example: three consistent matrices give Continue and a message. If even one is
                // inconsistent the result is Failed, and Enter stays disabled whatever is ticked.
                if (allConsistent)
                {
                    checkBoxAdjustMatrix.Visible = false;
                    labelSummaryMessage.Text = ahpCtrl.GetAHPLocalText(40710);
                    labelSummaryMessage.Location = checkBoxAdjustMatrix.Location;
                    labelSummaryMessage.Visible = true;

                    expertDataCondition = GroupCalcPreProcessCondition.Continue;
                }
                else
                {
                    checkBoxAdjustMatrix.Visible = false;
                    labelSummaryMessage.Text = ahpCtrl.GetAHPLocalText(40660);
                    labelSummaryMessage.Location = checkBoxAdjustMatrix.Location;
                    labelSummaryMessage.Visible = true;

                    expertDataCondition = GroupCalcPreProcessCondition.Failed;
                }
                return;
            }

            // In adjust-only mode, consistency is ignored. Adjustment is offered whenever at least
            // one matrix exists.
            if (allowMatrixAdjust && false == checkConsistency)
            {
                // Example: one or more matrices give ToCheck, so Enter waits until
                // checkBoxAdjustMatrix is ticked. An empty list gives Continue and a message
                // instead of the checkbox.
                if (expertMatrices.Count > 0)
                {
                    checkBoxAdjustMatrix.Visible = true;
                    checkBoxAdjustMatrix.Text = ahpCtrl.GetAHPLocalText(40774);
                    labelSummaryMessage.Visible = false;

                    expertDataCondition = GroupCalcPreProcessCondition.ToCheck;
                }
                else
                {
                    checkBoxAdjustMatrix.Visible = false;
                    labelSummaryMessage.Text = ahpCtrl.GetAHPLocalText(40818);
                    labelSummaryMessage.Location = checkBoxAdjustMatrix.Location;
                    labelSummaryMessage.Visible = true;

                    expertDataCondition = GroupCalcPreProcessCondition.Continue;
                }
                return;
            }

            // Both checking and adjustment are on here. Adjustment is offered only when every
            // matrix is consistent, and otherwise the stage fails.
            if (allConsistent)
            {
                // This uses the same split as the adjust-only branch. Because allConsistent starts
                // true, an empty list also reaches here and gets the Continue message.
                if (expertMatrices.Count > 0)
                {
                    checkBoxAdjustMatrix.Visible = true;
                    checkBoxAdjustMatrix.Text = ahpCtrl.GetAHPLocalText(40774);
                    labelSummaryMessage.Visible = false;

                    expertDataCondition = GroupCalcPreProcessCondition.ToCheck;
                }
                else
                {
                    checkBoxAdjustMatrix.Visible = false;
                    labelSummaryMessage.Text = ahpCtrl.GetAHPLocalText(40882);
                    labelSummaryMessage.Location = checkBoxAdjustMatrix.Location;
                    labelSummaryMessage.Visible = true;

                    expertDataCondition = GroupCalcPreProcessCondition.Continue;
                }
            }
            else
            {
                // Reached only when some matrix failed the consistency check, which requires a
                // non-empty list.
                checkBoxAdjustMatrix.Visible = false;
                labelSummaryMessage.Text = ahpCtrl.GetAHPLocalText(40660);
                labelSummaryMessage.Location = checkBoxAdjustMatrix.Location;
                labelSummaryMessage.Visible = true;

                expertDataCondition = GroupCalcPreProcessCondition.Failed;
            }
        }

        /// <summary>
        /// Fills gridData and sets groupDataCondition. groupMatrices, relativeImportances,
        /// expertRanks and importanceStates are indexed in parallel with groupMatrixNames and must
        /// be at least that long.
        /// </summary>
        private void ShowGroupMatrices()
        {
            List<DevComponents.DotNetBar.SuperGrid.GridCell> cells;
            DevComponents.DotNetBar.SuperGrid.GridCell cell;
            DevComponents.DotNetBar.SuperGrid.GridRow row;

            // Both flags start true, and any failing row clears them, so each flag describes all
            // rows together. With no rows they stay true.
            bool allImportanceValid = true;
            bool allRanked = true;

            cells = new List<DevComponents.DotNetBar.SuperGrid.GridCell>();

            for (int i = 0; i < groupMatrixNames.Count; i++)
            {
                cells.Clear();

                cell = new DevComponents.DotNetBar.SuperGrid.GridCell(groupMatrixNames[i]);
                cell.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
                cell.AllowSelection = false;
                cells.Add(cell);

                // The matrix column shows the text of the shape named by this group matrix's
                // UpperShpaeid.
                cell = new DevComponents.DotNetBar.SuperGrid.GridCell(this.document.GetTextByShapeID(groupMatrices[i].UpperShpaeid));
                cell.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
                cell.AllowSelection = false;
                cells.Add(cell);

                // Shows the compared pair as the first element's text, then a localized separator,
                // then the second element's text.
                cell = new DevComponents.DotNetBar.SuperGrid.GridCell(string.Concat(this.document.GetTextByShapeID(relativeImportances[i].ShapeID1), ahpCtrl.GetAHPLocalText(40924), this.document.GetTextByShapeID(relativeImportances[i].ShapeID2)));
                cell.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
                cell.AllowSelection = false;
                cells.Add(cell);

                if (groupMatrices[i].StateOfMatrix == 4)
                {
                    cell = new DevComponents.DotNetBar.SuperGrid.GridCell(ahpCtrl.GetAHPLocalText(40600));
                    cell.CellStyles.Default.TextColor = Color.Blue;
                }
                else if (groupMatrices[i].StateOfMatrix == 3)
                {
                    cell = new DevComponents.DotNetBar.SuperGrid.GridCell(ahpCtrl.GetAHPLocalText(40610));
                    cell.CellStyles.Default.TextColor = Color.Red;
                }
                cell.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
                cell.AllowSelection = false;
                cells.Add(cell);

                // The rank column shows the raw number, including values below 1 that the
                // rank-state column marks as incomplete.
                cell = new DevComponents.DotNetBar.SuperGrid.GridCell(expertRanks[i].ToString());
                cell.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
                cell.AllowSelection = false;
                cells.Add(cell);

                if (importanceStates[i])
                {
                    cell = new DevComponents.DotNetBar.SuperGrid.GridCell(ExpertRelative.CompleteStatusOfExpertMatrix);
                    cell.CellStyles.Default.TextColor = Color.Blue;
                }
                else
                {
                    cell = new DevComponents.DotNetBar.SuperGrid.GridCell(ExpertRelative.InCompleteStatusOfExpertMatrix);
                    cell.CellStyles.Default.TextColor = Color.Red;
                    allImportanceValid = false;
                }
                cell.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
                cell.AllowSelection = false;
                cells.Add(cell);

                // 专家排名
                if (expertRanks[i] < 1)
                {
                    // A rank below 1, such as 0, counts as missing. It marks the row incomplete
                    // and clears allRanked.
                    cell = new DevComponents.DotNetBar.SuperGrid.GridCell(ExpertRelative.InCompleteStatusOfExpertMatrix);
                    cell.CellStyles.Default.TextColor = Color.Red;
                    allRanked = false;
                }
                else
                {
                    cell = new DevComponents.DotNetBar.SuperGrid.GridCell(ExpertRelative.CompleteStatusOfExpertMatrix);
                    cell.CellStyles.Default.TextColor = Color.Blue;
                }
                cell.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
                cell.AllowSelection = false;
                cells.Add(cell);

                // The row takes seven cells, matching gridData's seven columns: expert, matrix,
                // pair, matrix state, rank, importance and rank state.
                row = new DevComponents.DotNetBar.SuperGrid.GridRow(cells);
                gridData.PrimaryGrid.Rows.Add(row);
            }

            // The outcome depends only on groupMatrices.Count, while the rows above follow
            // groupMatrixNames.Count.
            if (groupMatrices.Count > 0)
            {
                // Missing ranks together with invalid importance cannot be filled, so only an
                // explanatory label is shown.
                if (false == allRanked && false == allImportanceValid)
                {
                    // Example: one row with rank 0 and another with importance false end up here,
                    // and CanContinue then always returns false.
                    groupDataCondition = GroupCalcPreProcessCondition.Failed;

                    checkBoxSelfFill.Visible = false;
                    checkBoxGlobalFill.Visible = false;
                    comboBoxGlobalFillMethod.Visible = false;
                    labelGlobalFillSelect.Text = ahpCtrl.GetAHPLocalText(40936);
                    // The label moves to the self-fill checkbox's designer place at (18, 545), so
                    // it starts at the left edge where the hidden checkboxes would be.
                    labelGlobalFillSelect.Location = checkBoxSelfFill.Location;
                    labelGlobalFillSelect.Visible = true;
                }
                else if (allRanked && false == allImportanceValid)
                {
                    // Every rank is present but some importance entry is not, so only the
                    // global-fill checkbox and its method list are offered.
                    groupDataCondition = GroupCalcPreProcessCondition.ToCheck;

                    checkBoxGlobalFill.Text = ahpCtrl.GetAHPLocalText(40978);
                    checkBoxGlobalFill.Visible = true;
                    comboBoxGlobalFillMethod.Visible = true;
                    // Aligns the combo box vertically with checkBoxGlobalFill so the two sit on
                    // one row.
                    this.comboBoxGlobalFillMethod.Location = new Point(this.comboBoxGlobalFillMethod.Location.X, this.checkBoxGlobalFill.Location.Y);
                    checkBoxSelfFill.Visible = false;
                    labelGlobalFillSelect.Visible = false;
                }
                else if (false == allRanked && allImportanceValid)
                {
                    // Every importance entry is complete but some rank is missing, so only the
                    // self-fill checkbox is offered.
                    groupDataCondition = GroupCalcPreProcessCondition.ToCheck;

                    checkBoxSelfFill.Text = ahpCtrl.GetAHPLocalText(41012);
                    checkBoxSelfFill.Visible = true;
                    checkBoxGlobalFill.Visible = false;
                    comboBoxGlobalFillMethod.Visible = false;
                    labelGlobalFillSelect.Visible = false;
                }
                else
                {
                    // Example: three rows ranked 1, 2 and 3 with all importance entries true land
                    // here. Both options are offered, and the stage stays ToCheck until one of
                    // them is ticked.
                    groupDataCondition = GroupCalcPreProcessCondition.ToCheck;

                    checkBoxSelfFill.Text = ahpCtrl.GetAHPLocalText(41012);
                    checkBoxSelfFill.Visible = true;
                    checkBoxGlobalFill.Text = ahpCtrl.GetAHPLocalText(40978);
                    checkBoxGlobalFill.Visible = true;
                    this.comboBoxGlobalFillMethod.Location = new Point(this.comboBoxGlobalFillMethod.Location.X, this.checkBoxGlobalFill.Location.Y);
                    comboBoxGlobalFillMethod.Visible = true;
                    labelGlobalFillSelect.Visible = false;
                }
            }
            else
            {
                // With no group matrices there is nothing to fill, so this stage never blocks
                // Enter.
                groupDataCondition = GroupCalcPreProcessCondition.Continue;

                checkBoxSelfFill.Visible = false;
                checkBoxGlobalFill.Visible = false;
                comboBoxGlobalFillMethod.Visible = false;
                labelGlobalFillSelect.Text = ahpCtrl.GetAHPLocalText(41052);
                labelGlobalFillSelect.Location = checkBoxSelfFill.Location;
                labelGlobalFillSelect.Visible = true;
            }
        }

        /// <summary>
        /// Decides whether Enter may be enabled. A ToCheck expert stage requires
        /// checkBoxAdjustMatrix. A ToCheck group stage requires one of the two fill checkboxes. Any
        /// Failed stage returns false.
        /// </summary>
        private bool CanContinue()
        {
            if (expertDataCondition == GroupCalcPreProcessCondition.Failed)
            {
                return false;
            }

            // Example: an expert ToCheck with the adjust box ticked and a group ToCheck with self
            // fill ticked gives true. Unticking only the adjust box turns the result into false.
            if (expertDataCondition == GroupCalcPreProcessCondition.ToCheck)
            {
                if (false == checkBoxAdjustMatrix.Checked)
                {
                    return false;
                }

                if (groupDataCondition == GroupCalcPreProcessCondition.Continue)
                {
                    return true;
                }
                else if (groupDataCondition == GroupCalcPreProcessCondition.Failed)
                {
                    return false;
                }
                else if (groupDataCondition == GroupCalcPreProcessCondition.ToCheck)
                {
                    // Only the checkbox is tested. No item has to be selected in
                    // comboBoxGlobalFillMethod, so GlobalFillMethod can still be -1 after Enter.
                    if (checkBoxGlobalFill.Checked)
                    {
                        return true;
                    }
                    return checkBoxSelfFill.Checked;
                }
                // Reached only for a groupDataCondition outside the three values handled above.
                return false;
            }

            // When the expert stage needs nothing, the answer depends only on the group stage and
            // its fill checkboxes.
            if (expertDataCondition == GroupCalcPreProcessCondition.Continue)
            {
                if (groupDataCondition == GroupCalcPreProcessCondition.Continue)
                {
                    return true;
                }
                else if (groupDataCondition == GroupCalcPreProcessCondition.Failed)
                {
                    return false;
                }
                else if (groupDataCondition == GroupCalcPreProcessCondition.ToCheck)
                {
                    if (checkBoxGlobalFill.Checked)
                    {
                        return true;
                    }
                    return checkBoxSelfFill.Checked;
                }
            }

            // Reached for an expertDataCondition outside the three handled values, or for an
            // unhandled groupDataCondition while the expert stage is Continue.
            return false;
        }

        private void checkBoxGlobalFill_CheckedChanged(object sender, System.EventArgs args)
        {
            // The two fill options exclude each other. Unchecking the other box raises its own
            // CheckedChanged, which also recomputes the Enter state.
            if (checkBoxGlobalFill.Checked)
            {
                // When self fill was ticked, this assignment raises
                // checkBoxSelfFill_CheckedChanged. That handler runs CanContinue before this
                // handler runs its own check.
                this.checkBoxSelfFill.Checked = false;
            }

            bool canContinue = this.CanContinue();
            if (canContinue)
            {
                buttonEnter.Enabled = true;
                return;
            }

            buttonEnter.Enabled = false;
            return;
        }

        /// <summary>
        /// Mirrors checkBoxGlobalFill_CheckedChanged with the two fill boxes swapped, so at most
        /// one fill option stays ticked.
        /// </summary>
        private void checkBoxSelfFill_CheckedChanged(object sender, System.EventArgs args)
        {
            if (checkBoxSelfFill.Checked)
            {
                this.checkBoxGlobalFill.Checked = false;
            }

            bool canContinue = this.CanContinue();
            if (canContinue)
            {
                buttonEnter.Enabled = true;
                return;
            }

            buttonEnter.Enabled = false;
            return;
        }

        private void checkBoxAdjustMatrix_CheckedChanged(object sender, System.EventArgs args)
        {
            // The adjust box has no partner box to clear. It only recomputes Enter, for example
            // disabling it again when the box is unticked during an expert ToCheck stage.
            bool canContinue = this.CanContinue();
            if (canContinue)
            {
                buttonEnter.Enabled = true;
                return;
            }

            buttonEnter.Enabled = false;
        }

        /// <summary>
        /// Turns the checkboxes into one GroupCalcPreProcessResult. The adjust flag combines with
        /// whichever fill option is checked, and the self fill is tested first.
        /// </summary>
        private void buttonEnter_Click(object sender, System.EventArgs args)
        {
            // Example: adjust and global fill ticked give GlobalFillAndAdjustMatrix, and adjust
            // ticked on its own gives AdjustMatrixOnly.
            if (checkBoxAdjustMatrix.Checked)
            {
                if (checkBoxSelfFill.Checked)
                {
                    result = GroupCalcPreProcessResult.SelfFillAndAdjustMatrix;
                }
                else if (checkBoxGlobalFill.Checked)
                {
                    result = GroupCalcPreProcessResult.GlobalFillAndAdjustMatrix;
                }
                else
                {
                    result = GroupCalcPreProcessResult.AdjustMatrixOnly;
                }
            }
            else
            {
                if (checkBoxSelfFill.Checked)
                {
                    result = GroupCalcPreProcessResult.SelfFillOnly;
                }
                else if (checkBoxGlobalFill.Checked)
                {
                    result = GroupCalcPreProcessResult.GlobalFillOnly;
                }
                else
                {
                    // Reached when no option is checked. This happens when both conditions were
                    // Continue, since Enter is then enabled with every box unchecked.
                    result = GroupCalcPreProcessResult.Failed;
                }
            }

            // Every branch above has assigned result before this Close runs.
            this.Close();
        }

        /// <summary>
        /// Chooses a PDF under the application's Data folder by UI culture. Only zh-cn gets
        /// FlowChart.pdf, and every other culture, en-us included, gets FlowChart.EN.pdf.
        /// </summary>
        private void buttonHelp_Click(object sender, System.EventArgs args)
        {
            // The culture name is lowercased so that the comparisons below do not depend on case.
            string cultureName = System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower();

            StringBuilder helpPath;
            // Example: a UI culture of zh-CN becomes zh-cn and matches here, while zh-TW does not
            // match and falls through to the English file.
            if (cultureName == "zh-cn")
            {
                helpPath = new StringBuilder();
                helpPath.Append(System.AppDomain.CurrentDomain.BaseDirectory + "\\Data\\FlowChart.pdf");
            }
            else if (cultureName == "en-us")
            {
                helpPath = new StringBuilder();
                helpPath.Append(System.AppDomain.CurrentDomain.BaseDirectory + "\\Data\\FlowChart.EN.pdf");
            }
            else
            {
                helpPath = new StringBuilder();
                helpPath.Append(System.AppDomain.CurrentDomain.BaseDirectory + "\\Data\\FlowChart.EN.pdf");
            }

            // Any exception thrown by ShowHelp is caught and shown as a localized error box, and
            // the dialog stays open.
            try
            {
                System.Windows.Forms.Help.ShowHelp(null, helpPath.ToString(), System.Windows.Forms.HelpNavigator.Topic, "FormDataProcessBeforeGroupCalc.htm");
            }
            catch
            {
                DevComponents.DotNetBar.MessageBoxEx.Show(this, ahpCtrl.GetAHPLocalText(41244), ahpCtrl.GetAHPLocalText(846), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Disposes the designer container when there is one, then lets the base form dispose its
        /// own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a fixed layout. gridSummary is at the top, checkBoxAdjustMatrix and
        /// labelSummaryMessage sit at y 269, gridData starts at y 298, the fill controls are at y
        /// 545 and 574, and the buttons are on y 615. The designer texts on the checkboxes and
        /// labels are replaced with localized text whenever ShowExpertMatrices or ShowGroupMatrices
        /// makes those controls visible. Enter starts disabled until the Load handler sets its real
        /// state. buttonCancel is the CancelButton, so Escape closes the dialog without calling
        /// buttonEnter_Click. The help button is created hidden.
        /// </summary>
        private void InitializeComponent()
        {
            DevComponents.DotNetBar.SuperGrid.GridColumn columnExpert;
            DevComponents.DotNetBar.SuperGrid.GridColumn columnMatrix;
            DevComponents.DotNetBar.SuperGrid.GridColumn columnValue;
            DevComponents.DotNetBar.SuperGrid.GridColumn columnConsistency;
            DevComponents.DotNetBar.SuperGrid.GridColumn columnState;
            DevComponents.DotNetBar.SuperGrid.GridColumn columnGroupExpert;
            DevComponents.DotNetBar.SuperGrid.GridColumn columnGroupMatrix;
            DevComponents.DotNetBar.SuperGrid.GridColumn columnPair;
            DevComponents.DotNetBar.SuperGrid.GridColumn columnGroupState;
            DevComponents.DotNetBar.SuperGrid.GridColumn columnRank;
            DevComponents.DotNetBar.SuperGrid.GridColumn columnImportance;
            DevComponents.DotNetBar.SuperGrid.GridColumn columnRankState;
            columnExpert = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            columnMatrix = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            columnValue = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            columnConsistency = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            columnState = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            columnGroupExpert = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            columnGroupMatrix = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            columnPair = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            columnGroupState = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            columnRank = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            columnImportance = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            columnRankState = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.checkBoxAdjustMatrix = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxSelfFill = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxGlobalFill = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gridSummary = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            this.gridData = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            this.buttonEnter = new DevComponents.DotNetBar.ButtonX();
            this.buttonCancel = new DevComponents.DotNetBar.ButtonX();
            this.buttonHelp = new DevComponents.DotNetBar.ButtonX();
            this.comboBoxGlobalFillMethod = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItemReverse = new DevComponents.Editors.ComboItem();
            this.comboItemForward = new DevComponents.Editors.ComboItem();
            this.labelGlobalFillSelect = new DevComponents.DotNetBar.LabelX();
            this.labelSummaryMessage = new DevComponents.DotNetBar.LabelX();
            this.SuspendLayout();
            this.checkBoxAdjustMatrix.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxAdjustMatrix.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxAdjustMatrix.ForeColor = System.Drawing.Color.Black;
            this.checkBoxAdjustMatrix.Location = new System.Drawing.Point(18, 269);
            this.checkBoxAdjustMatrix.Name = "cbx_or_override";
            this.checkBoxAdjustMatrix.Size = new System.Drawing.Size(718, 23);
            this.checkBoxAdjustMatrix.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxAdjustMatrix.TabIndex = 1;
            this.checkBoxAdjustMatrix.Text = "<b>单一模糊化处理</b>";
            this.checkBoxAdjustMatrix.CheckedChanged += new System.EventHandler(this.checkBoxAdjustMatrix_CheckedChanged);
            this.checkBoxSelfFill.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxSelfFill.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxSelfFill.ForeColor = System.Drawing.Color.Black;
            this.checkBoxSelfFill.Location = new System.Drawing.Point(18, 545);
            this.checkBoxSelfFill.Name = "checkbox_fz";
            this.checkBoxSelfFill.Size = new System.Drawing.Size(718, 23);
            this.checkBoxSelfFill.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxSelfFill.TabIndex = 2;
            this.checkBoxSelfFill.Text = "<b>全局模糊化处理</b>（将对全局判断矩阵进行矩阵元素值的模糊化处理）";
            this.checkBoxSelfFill.CheckedChanged += new System.EventHandler(this.checkBoxSelfFill_CheckedChanged);
            this.checkBoxGlobalFill.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxGlobalFill.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxGlobalFill.ForeColor = System.Drawing.Color.Black;
            this.checkBoxGlobalFill.Location = new System.Drawing.Point(18, 574);
            this.checkBoxGlobalFill.Name = "checkbox_fs";
            this.checkBoxGlobalFill.Size = new System.Drawing.Size(449, 20);
            this.checkBoxGlobalFill.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxGlobalFill.TabIndex = 3;
            this.checkBoxGlobalFill.Text = "<b>独立模糊化处理</b>（将对全局判断中的异常矩阵进行矩阵元素值的模糊化处理）";
            this.checkBoxGlobalFill.CheckedChanged += new System.EventHandler(this.checkBoxGlobalFill_CheckedChanged);
            this.gridSummary.BackColor = System.Drawing.Color.White;
            this.gridSummary.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.gridSummary.ForeColor = System.Drawing.Color.Black;
            this.gridSummary.LicenseKey = "SUPERGRID-LICENSE-KEY-PLACEHOLDER";
            this.gridSummary.Location = new System.Drawing.Point(12, 12);
            this.gridSummary.Name = "grid_summary_message";
            this.gridSummary.PrimaryGrid.AllowEdit = false;
            this.gridSummary.PrimaryGrid.ColumnHeader.RowHeight = 29;
            columnExpert.AllowEdit = false;
            columnExpert.CellHighlightMode = DevComponents.DotNetBar.SuperGrid.Style.CellHighlightMode.None;
            columnExpert.FillWeight = 99;
            columnExpert.HeaderText = "专家";
            columnExpert.Name = "column_expert";
            columnExpert.ReadOnly = true;
            columnExpert.ToolTip = "专家名称";
            columnExpert.Width = 99;
            columnMatrix.AllowEdit = false;
            columnMatrix.CellHighlightMode = DevComponents.DotNetBar.SuperGrid.Style.CellHighlightMode.None;
            columnMatrix.FillWeight = 316;
            columnMatrix.HeaderText = "判断矩阵";
            columnMatrix.Name = "column_matrix";
            columnMatrix.ReadOnly = true;
            columnMatrix.ToolTip = "判断矩阵";
            columnMatrix.Width = 316;
            columnValue.AllowEdit = false;
            columnValue.CellHighlightMode = DevComponents.DotNetBar.SuperGrid.Style.CellHighlightMode.None;
            columnValue.FillWeight = 86;
            columnValue.HeaderText = "数值";
            columnValue.Name = "column_value";
            columnValue.ReadOnly = true;
            columnValue.ToolTip = "计算数值";
            columnValue.Width = 86;
            columnConsistency.AllowEdit = false;
            columnConsistency.CellHighlightMode = DevComponents.DotNetBar.SuperGrid.Style.CellHighlightMode.None;
            columnConsistency.FillWeight = 99;
            columnConsistency.HeaderText = "一致性";
            columnConsistency.Name = "column_consistency";
            columnConsistency.ReadOnly = true;
            columnConsistency.Width = 99;
            columnState.AllowEdit = false;
            columnState.CellHighlightMode = DevComponents.DotNetBar.SuperGrid.Style.CellHighlightMode.None;
            columnState.HeaderText = "状态";
            columnState.Name = "column_state";
            columnState.ReadOnly = true;
            columnState.ToolTip = "一致性检验状态";
            this.gridSummary.PrimaryGrid.Columns.Add(columnExpert);
            this.gridSummary.PrimaryGrid.Columns.Add(columnMatrix);
            this.gridSummary.PrimaryGrid.Columns.Add(columnValue);
            this.gridSummary.PrimaryGrid.Columns.Add(columnConsistency);
            this.gridSummary.PrimaryGrid.Columns.Add(columnState);
            this.gridSummary.PrimaryGrid.DefaultRowHeight = 21;
            this.gridSummary.PrimaryGrid.SelectionGranularity = DevComponents.DotNetBar.SuperGrid.SelectionGranularity.Row;
            this.gridSummary.PrimaryGrid.ShowRowHeaders = false;
            this.gridSummary.PrimaryGrid.UseAlternateRowStyle = true;
            this.gridSummary.Size = new System.Drawing.Size(732, 251);
            this.gridSummary.TabIndex = 9;
            this.gridSummary.Text = "判断矩阵";
            this.gridData.BackColor = System.Drawing.Color.White;
            this.gridData.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.gridData.ForeColor = System.Drawing.Color.Black;
            this.gridData.LicenseKey = "SUPERGRID-LICENSE-KEY-PLACEHOLDER";
            this.gridData.Location = new System.Drawing.Point(12, 298);
            this.gridData.Name = "grid_data";
            this.gridData.PrimaryGrid.AllowEdit = false;
            this.gridData.PrimaryGrid.ColumnHeader.RowHeight = 29;
            columnGroupExpert.AllowEdit = false;
            columnGroupExpert.CellHighlightMode = DevComponents.DotNetBar.SuperGrid.Style.CellHighlightMode.None;
            columnGroupExpert.FillWeight = 99;
            columnGroupExpert.HeaderText = "专家";
            columnGroupExpert.Name = "column_expert";
            columnGroupExpert.ReadOnly = true;
            columnGroupExpert.ToolTip = "专家名称";
            columnGroupExpert.Width = 99;
            columnGroupMatrix.AllowEdit = false;
            columnGroupMatrix.CellHighlightMode = DevComponents.DotNetBar.SuperGrid.Style.CellHighlightMode.None;
            columnGroupMatrix.FillWeight = 143;
            columnGroupMatrix.HeaderText = "判断矩阵";
            columnGroupMatrix.Name = "column_matrix";
            columnGroupMatrix.ReadOnly = true;
            columnGroupMatrix.ToolTip = "判断矩阵所属节点";
            columnGroupMatrix.Width = 143;
            columnPair.AllowEdit = false;
            columnPair.CellHighlightMode = DevComponents.DotNetBar.SuperGrid.Style.CellHighlightMode.None;
            columnPair.FillWeight = 226;
            columnPair.HeaderText = "比较元素";
            columnPair.Name = "column_pair";
            columnPair.ReadOnly = true;
            columnPair.ToolTip = "比较的两个元素";
            columnPair.Width = 226;
            columnGroupState.AllowEdit = false;
            columnGroupState.CellHighlightMode = DevComponents.DotNetBar.SuperGrid.Style.CellHighlightMode.None;
            columnGroupState.FillWeight = 65;
            columnGroupState.HeaderText = "矩阵状态";
            columnGroupState.Name = "column_state";
            columnGroupState.ReadOnly = true;
            columnGroupState.ToolTip = "判断矩阵状态";
            columnGroupState.Width = 65;
            columnRank.AllowEdit = false;
            columnRank.CellHighlightMode = DevComponents.DotNetBar.SuperGrid.Style.CellHighlightMode.None;
            columnRank.FillWeight = 65;
            columnRank.HeaderText = "排名";
            columnRank.Name = "column_rank";
            columnRank.ReadOnly = true;
            columnRank.ToolTip = "专家排名";
            columnRank.Width = 65;
            columnImportance.AllowEdit = false;
            columnImportance.CellHighlightMode = DevComponents.DotNetBar.SuperGrid.Style.CellHighlightMode.None;
            columnImportance.FillWeight = 50;
            columnImportance.HeaderText = "重要性";
            columnImportance.Name = "column_importance";
            columnImportance.ReadOnly = true;
            columnImportance.ToolTip = "相对重要性状态";
            columnImportance.Width = 50;
            columnRankState.AllowEdit = false;
            columnRankState.CellHighlightMode = DevComponents.DotNetBar.SuperGrid.Style.CellHighlightMode.None;
            columnRankState.FillWeight = 65;
            columnRankState.HeaderText = "排名状态";
            columnRankState.Name = "column_rank_state";
            columnRankState.ReadOnly = true;
            columnRankState.ToolTip = "专家排名状态";
            columnRankState.Width = 65;
            this.gridData.PrimaryGrid.Columns.Add(columnGroupExpert);
            this.gridData.PrimaryGrid.Columns.Add(columnGroupMatrix);
            this.gridData.PrimaryGrid.Columns.Add(columnPair);
            this.gridData.PrimaryGrid.Columns.Add(columnGroupState);
            this.gridData.PrimaryGrid.Columns.Add(columnRank);
            this.gridData.PrimaryGrid.Columns.Add(columnImportance);
            this.gridData.PrimaryGrid.Columns.Add(columnRankState);
            this.gridData.PrimaryGrid.DefaultRowHeight = 21;
            this.gridData.PrimaryGrid.GridLines = DevComponents.DotNetBar.SuperGrid.GridLines.Horizontal;
            this.gridData.PrimaryGrid.SelectionGranularity = DevComponents.DotNetBar.SuperGrid.SelectionGranularity.Row;
            this.gridData.PrimaryGrid.ShowRowHeaders = false;
            this.gridData.PrimaryGrid.UseAlternateRowStyle = true;
            this.gridData.Size = new System.Drawing.Size(732, 241);
            this.gridData.TabIndex = 0;
            this.gridData.Text = "判断矩阵";
            this.buttonEnter.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonEnter.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonEnter.Enabled = false;
            this.buttonEnter.Location = new System.Drawing.Point(589, 615);
            this.buttonEnter.Name = "button_enter";
            this.buttonEnter.Size = new System.Drawing.Size(75, 23);
            this.buttonEnter.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonEnter.TabIndex = 6;
            this.buttonEnter.Text = "开始";
            this.buttonEnter.Click += new System.EventHandler(this.buttonEnter_Click);
            this.buttonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(669, 615);
            this.buttonCancel.Name = "button_cancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "取消";
            this.buttonHelp.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonHelp.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonHelp.Location = new System.Drawing.Point(18, 615);
            this.buttonHelp.Name = "button_help";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonHelp.TabIndex = 8;
            this.buttonHelp.Text = "帮助";
            this.buttonHelp.Visible = false;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            this.comboBoxGlobalFillMethod.DisplayMember = "Text";
            this.comboBoxGlobalFillMethod.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxGlobalFillMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGlobalFillMethod.ForeColor = System.Drawing.Color.Black;
            this.comboBoxGlobalFillMethod.FormattingEnabled = true;
            this.comboBoxGlobalFillMethod.ItemHeight = 15;
            this.comboBoxGlobalFillMethod.Items.AddRange(new object[] {
            this.comboItemReverse,
            this.comboItemForward});
            this.comboBoxGlobalFillMethod.Location = new System.Drawing.Point(589, 574);
            this.comboBoxGlobalFillMethod.Name = "comboBoxEx_gc_select";
            this.comboBoxGlobalFillMethod.Size = new System.Drawing.Size(155, 21);
            this.comboBoxGlobalFillMethod.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxGlobalFillMethod.TabIndex = 12;
            this.comboItemReverse.Text = "逆向逻辑运算法";
            this.comboItemForward.Text = "正向逻辑运算法";
            this.labelGlobalFillSelect.BackColor = System.Drawing.Color.White;
            this.labelGlobalFillSelect.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelGlobalFillSelect.ForeColor = System.Drawing.Color.Black;
            this.labelGlobalFillSelect.Location = new System.Drawing.Point(319, 545);
            this.labelGlobalFillSelect.Name = "label_gc_select";
            this.labelGlobalFillSelect.Size = new System.Drawing.Size(425, 23);
            this.labelGlobalFillSelect.TabIndex = 11;
            this.labelGlobalFillSelect.Text = "labelX1";
            this.labelSummaryMessage.BackColor = System.Drawing.Color.White;
            this.labelSummaryMessage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelSummaryMessage.ForeColor = System.Drawing.Color.Black;
            this.labelSummaryMessage.Location = new System.Drawing.Point(319, 269);
            this.labelSummaryMessage.Name = "label_summary_message";
            this.labelSummaryMessage.Size = new System.Drawing.Size(425, 23);
            this.labelSummaryMessage.TabIndex = 10;
            this.labelSummaryMessage.Text = "labelX1";
            this.AcceptButton = this.buttonEnter;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(756, 650);
            this.Controls.Add(this.comboBoxGlobalFillMethod);
            this.Controls.Add(this.labelGlobalFillSelect);
            this.Controls.Add(this.gridSummary);
            this.Controls.Add(this.labelSummaryMessage);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.gridData);
            this.Controls.Add(this.buttonEnter);
            this.Controls.Add(this.checkBoxSelfFill);
            this.Controls.Add(this.checkBoxGlobalFill);
            this.Controls.Add(this.checkBoxAdjustMatrix);
            this.Controls.Add(this.buttonHelp);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDataProcessBeforeGroupCalc";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "群组判断前的FAHP数据处理 ";
            this.Load += new System.EventHandler(this.FormDataProcessBeforeGroupCalc_Load);
            this.ResumeLayout(false);
        }
    }
}

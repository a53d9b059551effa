/*
 * Hosts the model control under a menu bar whose items call into it, and keeps the state that
 * links the group commands to the result windows. The Group menu's check items set the group
 * settings. CheckGroupData stores the data check's decision. CalculateGroup then stores the
 * aggregation and the group result. ShowResultDetail and ShowResultPanel show that stored result
 * while the document is a group decision, and otherwise calculate the model afresh. ChooseExperts
 * drops the stored result, so a new choice of experts needs a new group calculation. Every label
 * is picked once, at construction, from the UI culture.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace AhpApp
{
    /// <summary>
    /// The main window: the model's central control and a menu whose items call the program's classes.
    /// </summary>
    public class MainForm : Form
    {
        private int licenseType;
        /// <summary>
        /// The model control that fills the window; every menu item either calls it or passes its
        /// document, canvas and calculation settings to a result or grade window.
        /// </summary>
        private AhpCtrl.AhpCtrl ahpCtrl;
        /// <summary>
        /// Created on the first opening of the result panel and kept; each later opening disposes
        /// only its detail child and adds a new one.
        /// </summary>
        private AhpCtrl.ResultControl resultControl;
        /// <summary>
        /// Non-null exactly while the grade panel is docked; the Grade panel item closes it when
        /// set and opens it when null.
        /// </summary>
        private AhpCtrl.GradeAndCalCtrl gradePanel;
        // The group decision, as the result windows take it: group mode, equal expert weights, the
        // aggregation, and the last group result (the chosen experts are those Expert.Enable marks).
        private bool isShowGroupDecision;
        private bool isAverageExpertWeight;
        /// <summary>
        /// Overwritten by each group calculation, even one that returns no result, so it always
        /// names the last aggregation asked for.
        /// </summary>
        private AhpCtrl.AggregateType aggType = AhpCtrl.AggregateType.MatrixAggregateGeo;
        /// <summary>
        /// Cleared when the experts are chosen again, so the result windows never show a group
        /// result for an older choice.
        /// </summary>
        private AhpCtrl.CalRelative.JudgeMatrixs groupJms;
        // The data check before the group calculation: its settings and its decision.
        private bool checkConsistency = true;
        private bool allowMatrixAdjust;
        private AhpCtrl.GroupCalcPreProcessResult preProcessResult;
        /// <summary>
        /// The same two empty list instances go to both CheckData and Run for the whole life of the
        /// form.
        /// </summary>
        private List<AhpCtrl.Document.RelativeImportance> emptyRiList = new List<AhpCtrl.Document.RelativeImportance>();
        private List<AhpCtrl.Document.JudgementMatrix> emptyMatrixList = new List<AhpCtrl.Document.JudgementMatrix>();
        // The options of the last confirmed FCE survey dialog; what reads them (loading the FCE summary
        // from the .xls) is not in the tree.
        private AhpCtrl.FormFceXlsSurveyOptions fceSurveyOptions;

        /// <summary>
        /// Builds the whole menu here; each item is a delegate over the model control or one of the
        /// methods below.
        /// </summary>
        public MainForm(int licenseType)
        {
            this.licenseType = licenseType;
            // Program sets zh-CN unless another culture follows --lang; any other name, such as
            // zh-TW or en-US, gives the English labels.
            bool zh = Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn";
            Text = zh ? "层次分析法决策工具" : "AHP Decision Tool";
            Width = 1024;
            Height = 720;
            ahpCtrl = new AhpCtrl.AhpCtrl(licenseType);
            ahpCtrl.Dock = DockStyle.Fill;
            // The fill control is added before the menu: WinForms docks the last-added children
            // first, so the menu takes its top strip and the model fills what remains.
            Controls.Add(ahpCtrl);
            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem file = new ToolStripMenuItem(zh ? "文件(&F)" : "&File");
            file.DropDownItems.Add(zh ? "新建(&N)" : "&New", null, delegate { ahpCtrl.NewFile(); });
            file.DropDownItems.Add(zh ? "打开(&O)..." : "&Open...", null, delegate { ahpCtrl.OpenFile(); });
            file.DropDownItems.Add(zh ? "保存(&S)" : "&Save", null, delegate { ahpCtrl.SaveFile(); });
            file.DropDownItems.Add(zh ? "另存为(&A)..." : "Save &As...", null, delegate { ahpCtrl.SaveFileAs(); });
            file.DropDownItems.Add(zh ? "密码(&P)..." : "&Password...", null, delegate { ahpCtrl.ModifyPassword(); });
            file.DropDownItems.Add(zh ? "导出JSON(&J)..." : "Export &JSON...", null, delegate { ahpCtrl.ExportJson(); });
            file.DropDownItems.Add(zh ? "保存专家问卷(&Q)..." : "Save &questionnaire...", null, delegate { ahpCtrl.SaveQuestionnaire(); });
            file.DropDownItems.Add(zh ? "导入专家问卷(&E)..." : "Import &experts' questionnaires...", null, delegate { ahpCtrl.ImportExperts(); });
            file.DropDownItems.Add(zh ? "导入AHP调查表(&U)..." : "Import s&urvey .xls...", null, delegate { ahpCtrl.ImportSurveyXls(); });
            file.DropDownItems.Add(zh ? "保存模型图片(&I)..." : "Save model p&icture...", null, delegate { ahpCtrl.SaveModelPicture(); });
            file.DropDownItems.Add(zh ? "退出(&X)" : "E&xit", null, delegate { Close(); });
            menu.Items.Add(file);
            ToolStripMenuItem edit = new ToolStripMenuItem(zh ? "编辑(&E)" : "&Edit");
            // Created with empty text because the text depends on the undo stack at the moment the
            // menu opens.
            ToolStripItem undo = edit.DropDownItems.Add("", null, delegate { ahpCtrl.Undo(); });
            ToolStripItem redo = edit.DropDownItems.Add("", null, delegate { ahpCtrl.Redo(); });
            // Undo and Redo name the step they act on.
            edit.DropDownOpening += delegate
            {
                // With no step to undo, the null kind adds nothing to the text, and the next lines
                // disable the item.
                undo.Text = (zh ? "撤销(&U) " : "&Undo ") + ahpCtrl.UndoOperateType;
                redo.Text = (zh ? "重做(&O) " : "Red&o ") + ahpCtrl.RedoOperateType;
                undo.Enabled = ahpCtrl.UndoOperateType != null;
                redo.Enabled = ahpCtrl.RedoOperateType != null;
            };
            edit.DropDownItems.Add(zh ? "添加元素(&A)..." : "&Add element...", null, delegate { ahpCtrl.AddItem(); });
            edit.DropDownItems.Add(zh ? "连接(&C)" : "&Connect", null, delegate { ahpCtrl.ConnectSelectedItems(); });
            edit.DropDownItems.Add(zh ? "重命名(&R)..." : "&Rename...", null, delegate { ahpCtrl.RenameSelectedItem(); });
            edit.DropDownItems.Add(zh ? "注释(&M)..." : "Com&ment...", null, delegate { ahpCtrl.CommentSelectedItem(); });
            edit.DropDownItems.Add(zh ? "删除(&D)" : "&Delete", null, delegate { ahpCtrl.DeleteSelectedItems(); });
            edit.DropDownItems.Add(zh ? "粘贴(&P)" : "&Paste", null, delegate { ahpCtrl.Paste(); });
            edit.DropDownItems.Add(zh ? "工具面板(&T)" : "&Tool panel", null, delegate { ahpCtrl.ShowToolsPanel(); });
            menu.Items.Add(edit);
            ToolStripMenuItem matrix = new ToolStripMenuItem(zh ? "矩阵(&M)" : "&Matrix");
            matrix.DropDownItems.Add(zh ? "判断矩阵(&J)" : "&Judgement matrix", null, delegate { ahpCtrl.ShowMatrixPanel(); });
            matrix.DropDownItems.Add(zh ? "补全缺失判断(&F)" : "&Fill missing judgements", null, delegate { ahpCtrl.FillLackMatrix(); });
            matrix.DropDownItems.Add(zh ? "调整一致性(&A)" : "&Adjust consistency", null, delegate { ahpCtrl.AdjustMatrix(); });
            menu.Items.Add(matrix);
            ToolStripMenuItem calc = new ToolStripMenuItem(zh ? "计算(&C)" : "&Calculate");
            // Calculate shows its own message when the check or the consistency test fails, so the
            // results appear only after a successful run.
            calc.DropDownItems.Add(zh ? "计算(&C)" : "&Calculate", null, delegate { if (ahpCtrl.Calculate()) ahpCtrl.ShowCalcResults(); });
            calc.DropDownItems.Add(zh ? "结果详细(&D)..." : "Result &details...", null, delegate { ShowResultDetail(); });
            // Calculate clears and then refreshes the last calculation first, so the factor file
            // carries the weights of the model as it is now.
            calc.DropDownItems.Add(zh ? "保存模糊评价因素(&F)..." : "Save &FCE factors...", null, delegate { if (ahpCtrl.Calculate()) ahpCtrl.SaveFceFactors(); });
            calc.DropDownItems.Add(zh ? "模糊评价调查表选项(&O)..." : "FCE survey &options...", null, delegate { FceSurveyOptions(); });
            calc.DropDownItems.Add(zh ? "灵敏度分析(&S)..." : "&Sensitivity analysis...", null, delegate { if (ahpCtrl.Calculate()) new AhpCtrl.FormSensitivityAnalyse(ahpCtrl).ShowDialog(this); });
            calc.DropDownItems.Add(zh ? "结果面板(&R)" : "&Result panel", null, delegate { ShowResultPanel(); });
            calc.DropDownItems.Add(zh ? "评分计算(&G)..." : "&Grade and calculate...", null, delegate { GradeAndCalculate(); });
            calc.DropDownItems.Add(zh ? "评分面板(&P)" : "Grade &panel", null, delegate { ShowGradePanel(); });
            menu.Items.Add(calc);
            ToolStripMenuItem group = new ToolStripMenuItem(zh ? "群组(&G)" : "&Group");
            group.DropDownItems.Add(zh ? "比较专家判断(&C)..." : "&Compare experts...", null, delegate { CompareExperts(); });
            group.DropDownItems.Add(zh ? "选择专家(&E)..." : "Choose &experts...", null, delegate { ChooseExperts(); });
            // CheckOnClick flips the check before Click is raised, so the handler stores the new
            // state.
            group.DropDownItems.Add(new ToolStripMenuItem(zh ? "专家权重相等(&W)" : "Equal expert &weights", null, delegate(object s, EventArgs e) { isAverageExpertWeight = ((ToolStripMenuItem)s).Checked; }) { CheckOnClick = true });
            // Starts checked to match the field's initial true, so the menu never shows the
            // opposite of the setting in use.
            group.DropDownItems.Add(new ToolStripMenuItem(zh ? "检验一致性(&I)" : "Check cons&istency", null, delegate(object s, EventArgs e) { checkConsistency = ((ToolStripMenuItem)s).Checked; }) { CheckOnClick = true, Checked = true });
            group.DropDownItems.Add(new ToolStripMenuItem(zh ? "允许调整矩阵(&J)" : "Allow ad&justing matrices", null, delegate(object s, EventArgs e) { allowMatrixAdjust = ((ToolStripMenuItem)s).Checked; }) { CheckOnClick = true });
            group.DropDownItems.Add(zh ? "检查专家数据(&D)..." : "Check the &data...", null, delegate { CheckGroupData(); });
            ToolStripMenuItem calculate = new ToolStripMenuItem(zh ? "群组计算(&G)" : "Calculate the &group");
            // Each of the four entries stores its aggregation in aggType and runs the group
            // calculation with the current expert weighting.
            calculate.DropDownItems.Add(zh ? "判断矩阵的加权几何平均" : "Weighted geometric mean of the matrices", null, delegate { CalculateGroup(AhpCtrl.AggregateType.MatrixAggregateGeo); });
            calculate.DropDownItems.Add(zh ? "判断矩阵的加权算术平均" : "Weighted arithmetic mean of the matrices", null, delegate { CalculateGroup(AhpCtrl.AggregateType.MatrixAggregateAri); });
            calculate.DropDownItems.Add(zh ? "结果的加权几何平均" : "Weighted geometric mean of the results", null, delegate { CalculateGroup(AhpCtrl.AggregateType.ResultAggregateGeo); });
            calculate.DropDownItems.Add(zh ? "结果的加权算术平均" : "Weighted arithmetic mean of the results", null, delegate { CalculateGroup(AhpCtrl.AggregateType.ResultAggregateAri); });
            group.DropDownItems.Add(calculate);
            menu.Items.Add(group);
            MainMenuStrip = menu;
            Controls.Add(menu);
        }

        // The details of the last group calculation, else of a calculation of the model as it is now,
        // with the calculation's settings.
        private void ShowResultDetail()
        {
            // For example, a group result computed while the document was a group decision is
            // shown again here; once ChooseExperts clears groupJms, the model is calculated
            // instead.
            bool group = isShowGroupDecision && groupJms != null;
            if (!group && !ahpCtrl.Calculate())
                return;
            // Outside group mode the aggregation passed is None, whatever the last group
            // calculation used.
            new AhpCtrl.FormResultDetail(ahpCtrl.ModelGraphic, ahpCtrl.MainDoc, group ? groupJms : ahpCtrl.CalcJudgeMatrixs, group, isAverageExpertWeight,
                ChosenExpertIDs(), group ? aggType : AhpCtrl.AggregateType.None,
                ahpCtrl.UsingPSO, ahpCtrl.PreciseLevelPSO, ahpCtrl.MatrixCalcMethod, ahpCtrl.EMPrecise, false, -1).Show(this);
        }

        // The IDs of the experts the result windows show: the enabled ones.
        private ArrayList ChosenExpertIDs()
        {
            // The IDs are wrapped in an ArrayList because that is the list type the result
            // windows' constructors take.
            return new ArrayList(AhpCtrl.MultiThreadCalc.GroupCalculation.ChosenExperts(ahpCtrl.MainDoc).Select(e => e.ID).ToArray());
        }

        // Opens the FCE survey options, with the sheet name of the last confirmed ones; kept on OK.
        private void FceSurveyOptions()
        {
            // A new dialog is built each time, seeded only with the last confirmed sheet name; a
            // cancelled dialog leaves the stored options as they were.
            AhpCtrl.FormFceXlsSurveyOptions options = fceSurveyOptions == null ? new AhpCtrl.FormFceXlsSurveyOptions() : new AhpCtrl.FormFceXlsSurveyOptions(fceSurveyOptions.SheetName);
            if (options.ShowDialog(this) == DialogResult.OK)
                fceSurveyOptions = options;
        }

        // The last group calculation (with the experts it chose), else a calculation of the model as it is
        // now, in the result panel, which slides over the model; its Return button closes it.
        private void ShowResultPanel()
        {
            bool group = isShowGroupDecision && groupJms != null;
            if (!group && !ahpCtrl.Calculate())
                return;
            AhpCtrl.CalRelative.JudgeMatrixs jms = group ? groupJms : ahpCtrl.CalcJudgeMatrixs;
            if (resultControl == null)
            {
                resultControl = new AhpCtrl.ResultControl();
                resultControl.Dock = DockStyle.Fill;
                Controls.Add(resultControl);
            }
            // Copied to an array first, because disposing a child removes it from the Controls
            // collection that is being enumerated.
            foreach (AhpCtrl.ResultDetailCtrl old in resultControl.Controls.OfType<AhpCtrl.ResultDetailCtrl>().ToArray())
                old.Dispose();
            // The detail takes as its title the text of the element at the top of the matrices it
            // shows.
            AhpCtrl.ResultDetailCtrl detail = new AhpCtrl.ResultDetailCtrl(ahpCtrl.ModelGraphic, ahpCtrl.MainDoc, jms, group, isAverageExpertWeight,
                ChosenExpertIDs(), group ? aggType : AhpCtrl.AggregateType.None,
                ahpCtrl.UsingPSO, ahpCtrl.PreciseLevelPSO, ahpCtrl.MatrixCalcMethod, ahpCtrl.EMPrecise, false, -1, ahpCtrl.MainDoc.GetTextByShapeID(jms.TopShapeID));
            detail.Dock = DockStyle.Fill;
            resultControl.Controls.Add(detail);
            resultControl.IsOpen = true;
            resultControl.BringToFront();
        }

        // Grading takes the weights of the model as it is now, so it calculates first. The matrix input's
        // selection colour is MatrixInput's own default, which AhpCtrl leaves as it is.
        private void GradeAndCalculate()
        {
            if (!ahpCtrl.Calculate())
                return;
            // Grading reads CalcJudgeMatrixs, which the successful Calculate above has just set.
            AhpCtrl.FormGradeAndCal grade = new AhpCtrl.FormGradeAndCal(ahpCtrl.ModelGraphic, ahpCtrl.MainDoc, ahpCtrl.CalcJudgeMatrixs, ahpCtrl.MainDoc.IsGroupDecision, Color.DodgerBlue);
            grade.LicenseType = ahpCtrl.LicenseType;
            grade.Show(this);
        }

        // The grade panel slides in at the right of the main window, under the menu; the item again closes it.
        private void ShowGradePanel()
        {
            // A second click disposes the open panel and returns without calculating.
            if (gradePanel != null)
            {
                Controls.Remove(gradePanel);
                gradePanel.Dispose();
                gradePanel = null;
                return;
            }
            // The panel is built only after a successful calculation, so it never holds a null
            // CalcJudgeMatrixs.
            if (!ahpCtrl.Calculate())
                return;
            gradePanel = new AhpCtrl.GradeAndCalCtrl(ahpCtrl.ModelGraphic, ahpCtrl.MainDoc, ahpCtrl.CalcJudgeMatrixs, ahpCtrl.MainDoc.IsGroupDecision, Color.DodgerBlue);
            gradePanel.LicenseType = ahpCtrl.LicenseType;
            gradePanel.Dock = DockStyle.Right;
            Controls.Add(gradePanel);
            // Moved down from the end of the collection, because WinForms docks the highest index
            // first; the menu therefore takes the top before the panel takes the right edge.
            Controls.SetChildIndex(gradePanel, 1);
        }

        private void CompareExperts()
        {
            AhpCtrl.FormGroupMatrixCompare compare = new AhpCtrl.FormGroupMatrixCompare(ahpCtrl.MainDoc);
            // The comparison window is modeless, so each row picked there updates the matrix panel
            // through ShowExpertMatrix while the window stays open.
            compare.OnExpertGridRowSelectChanged += ShowExpertMatrix;
            compare.Show(this);
        }

        // The chosen experts are enabled, the others disabled ("all experts" enables all); the last
        // group result, calculated over the former choice, no longer stands.
        private void ChooseExperts()
        {
            // The dialog is given every expert's ID, and SelectedExpertIDs holds the ones the user
            // kept.
            using (AhpCtrl.FormGroupDetailSetting form = new AhpCtrl.FormGroupDetailSetting(new ArrayList(ahpCtrl.MainDoc.Experts.Cast<AhpCtrl.Document.Expert>().Select(e => e.ID).ToArray())))
            {
                if (form.ShowDialog(this) != DialogResult.OK)
                    return;
                foreach (AhpCtrl.Document.Expert expert in ahpCtrl.MainDoc.Experts)
                    expert.Enable = form.SelectedExpertIDs.Contains(expert.ID);
                groupJms = null;
            }
        }

        private void CheckGroupData()
        {
            // CheckData builds the dialog from the current check settings; the dialog is shown
            // modally and disposed after its decision is read.
            using (AhpCtrl.FormDataProcessBeforeGroupCalc form = AhpCtrl.MultiThreadCalc.GroupCalculation.CheckData(ahpCtrl, checkConsistency, allowMatrixAdjust,
                emptyRiList, emptyMatrixList))
            {
                form.ShowDialog(this);
                // Stored whatever the dialog returned; only CalculateGroup reads it.
                preProcessResult = form.Result;
            }
        }

        private void CalculateGroup(AhpCtrl.AggregateType type)
        {
            aggType = type;
            // The result windows use group mode only when the document itself is a group decision,
            // whatever aggregation ran.
            isShowGroupDecision = ahpCtrl.MainDoc.IsGroupDecision;
            // The last argument is true unless the last data check decided Failed.
            groupJms = AhpCtrl.MultiThreadCalc.GroupCalculation.Run(ahpCtrl, isAverageExpertWeight, aggType, emptyRiList, emptyMatrixList,
                preProcessResult != AhpCtrl.GroupCalcPreProcessResult.Failed);
            // A null result shows nothing here. Otherwise the alternatives are listed from the
            // highest weight down, each to at most four decimals: 0.41237 shows as 0.4124 and 0.5
            // as 0.5.
            if (groupJms != null)
                DevComponents.DotNetBar.MessageBoxEx.Show(this, string.Join("\n", groupJms.FinalResults.Cast<AssistantCtrl.ResultItem>().OrderByDescending(r => r.Value)
                    .Select(r => ahpCtrl.MainDoc.GetTextByShapeID(r.ShapeID) + ": " + r.Value.ToString("0.####"))), AhpCtrl.ExpertRelative.AggregatedText, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        // An expert's row picked in the comparison: that expert becomes the document's current one
        // and the matrix panel shows the expert's matrix of e.UpperID.
        private void ShowExpertMatrix(object sender, AhpCtrl.FormGroupMatrixCompare.ExpertGridRowSelectChangedEventArgs e)
        {
            // FindIndex gives -1 when no expert has the ID; AhpCtrl then falls back to the
            // document's own matrices, because it shows an expert's matrices only for an index
            // within the expert list.
            ahpCtrl.MainDoc.CurrentExpertIndex = ahpCtrl.MainDoc.Experts.Cast<AhpCtrl.Document.Expert>().ToList().FindIndex(x => x.ID == e.ExpertID);
            // This overload checks the model and brings the matrices up to date before it shows
            // the matrix under e.UpperID.
            ahpCtrl.ShowMatrixPanel(e.UpperID);
        }
    }
}

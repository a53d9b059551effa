using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using Netron.GraphLib.UI;
using Netron.GraphLib;
using System.Linq;
using System.Collections;
using Common;
using PmSystem5.plugin;

namespace AhpCtrl
{
    public partial class FormResultDetail : MetroForm
    {
        /// <summary>
        /// Can be null: initDefaultGraph checks for that, but firstInitGraph and subitemPluginClick
        /// read its dictionary and arguments directly, so it must be assigned before either of them
        /// runs.
        /// </summary>
        public AhpComputionCtrl control;

        /// <summary>
        /// InitializeComponent has to run first: initCustomComp adds a scroll bar into
        /// tableLayoutPanel_forResultControl, and initView sets the designer's ribbon items and
        /// help panels.
        /// </summary>
        public FormResultDetail()
        {
            this.InitializeComponent();

            this.initCustomComp();

            this.initView();
        }

        private bool _graphHelp { set; get; }
        private bool _tableHelp { set; get; }
        private bool _isHierarchicalOrFlat { set; get; }

        /// <summary>
        /// Setting scheme stores the value and then reruns initView, which resets the view,
        /// rebuilds the plugin buttons and redraws the default graph.
        /// </summary>
        public string scheme
        {
            set
            {
                this._scheme = value;
                this.initView();
            }
            get
            {
                return this._scheme;
            }
        }
        
        /// <summary>
        /// Each help panel is shown only while its ini close flag is false. This method only ever
        /// makes the panels visible, so a panel shown on an earlier run stays visible on later
        /// runs.
        /// </summary>
        private void initView()
        {
            this._recoverGraphActionItem.Checked = true;
            this.setButtonGraphDesignStatus(this._recoverGraphActionItem.Checked);
            this.ribbonBarView.SelectedRibbonTabItem = this._tabIndexResultShow;

            if (!DirIniClass.getStatus(_fileName_CloseHelpTable))
            {
                this._helpTableForResult.Visible = true;
            }

            if (!DirIniClass.getStatus(_fileName_CloseHelpGraph))
            {
                this._helpGraphForResult.Visible = true;
            }

            this.initPlugins();

            this.initDefaultGraph();
        }

        /// <summary>
        /// Both graph views are emptied first, so every run redraws from scratch. The frame is
        /// hierarchical or flat depending on the stored ini flag. Plan index values are highlighted
        /// only when control is set; the graph switches to showing plan indexes in either case.
        /// </summary>
        private void initDefaultGraph()
        {
            this._graphPlanIndexLayout.Clear();

            this._graphControlResult.Clear();
            
            GraphCtrlDictionary graphCtrl = GraphCtrlDictionary.getInstance(this._graphControlResult);
            graphCtrl.createBasicFrame(DirIniClass.getStatus(AhpProjectToFrameForm.fileName_isHierarchicalOrFlat));
            if (control != null)
            {
                graphCtrl.userAdoptIndexWithValue(control.ahpMatrixControlDictionary.OriginalValuedMatrixPlanIndex);// highlight alternatives planindex
            }
            graphCtrl.userAdoptStateChange(true);// set to show planindex
        }

        /// <summary>
        /// Builds the same frame as initDefaultGraph, but clears only the result graph, not the
        /// plan index layout. It then seeds the design graph from checkGraph, with explanations
        /// built from control's plan names.
        /// </summary>
        private void firstInitGraph(GraphControl checkGraph)
        {
            this._graphControlResult.Clear();

            GraphCtrlDictionary graphCtrl = GraphCtrlDictionary.getInstance(_graphControlResult);
            graphCtrl.createBasicFrame(DirIniClass.getStatus(AhpProjectToFrameForm.fileName_isHierarchicalOrFlat));
            graphCtrl.firstInitDesignGraph(checkGraph, this.initExplainAndTip(control.ahpMatrixControlDictionary.MatrixPlanNames));
        }
        #region Custom Task

        private MetroScrollBar _medtroScrollBarForBudgetResult;

        /// <summary>
        /// The scroll bar covers 0 to 100, starts at 20, and sits in column 1, row 1 of the result
        /// layout table.
        /// </summary>
        private void initCustomComp()
        {
            this._medtroScrollBarForBudgetResult = new MetroScrollBar();
            this._medtroScrollBarForBudgetResult.Width = 54;
            this._medtroScrollBarForBudgetResult.Height = 22;

            this._medtroScrollBarForBudgetResult.AutoSize = false;
            this.tableLayoutPanel_forResultControl.Controls.Add(this._medtroScrollBarForBudgetResult, 1, 1);

            this._medtroScrollBarForBudgetResult.Maximum = 100;
            this._medtroScrollBarForBudgetResult.Minimum = 0;
            this._medtroScrollBarForBudgetResult.Orientation = eOrientation.Horizontal;
            this._medtroScrollBarForBudgetResult.ScrollBarType = eScrollBarType.Scroll;
            this._medtroScrollBarForBudgetResult.Value = 20;
            // Both budget boxes are parsed again on every scroll event. A blank or non-numeric box
            // reaches adjustBudget as NaN.
            this._medtroScrollBarForBudgetResult.Scroll += delegate(object sender, ScrollEventArgs e)
            {
                AhpComputionCtrl.adjustBudget(getDoubleInput(this.txtBox_minBudget), getDoubleInput(this.txtBox_maxBudget), ((MetroScrollBar)sender).Value, AhpCommonClass.namesOfAlternative);
            };
        }

        /// <summary>
        /// Parses with the current culture. For example, "12.5" gives 12.5, while "" or "abc" gives
        /// NaN.
        /// </summary>
        public static double getDoubleInput(TextBox txtContainer)
        {
            double doubleInput = double.NaN;

            if (double.TryParse(txtContainer.Text, out doubleInput))
            {
                return doubleInput;
            }
            else
            {
                return double.NaN;
            }
        }

        #endregion

        #region add external exe plugin

        public ArrayList _plugins;

        public ArrayList _plugins2;

        /// <summary>
        /// Holds the buttons added by the previous initPlugins call, so that the next call can
        /// remove exactly those.
        /// </summary>
        private List<ButtonItem> _pluginItems;

        private void initPlugins()
        {
            // The plugin list is searched for only on the first call and reused afterwards; its
            // buttons are built anew on every call, in place of the last call's.
            if (this._plugins == null)// initialize only once
            {
                this._plugins = (new PluginsForResultAnalysis(this.PACKAGE_DIR)).find();
            }

            #region item works
            // Removing the old buttons before adding the new ones stops the buttons from piling up
            // each time scheme is reassigned.
            if (this._pluginItems != null)
            {
                foreach (ButtonItem oldItem in this._pluginItems)
                {
                    this._itemContainerToolPackage.SubItems.Remove(oldItem);
                }
            }

            List<ButtonItem> itemsPlugins = this.creatButtonItemPlugins(this._plugins, this._itemContainerToolPackage);
            this._pluginItems = itemsPlugins;

            this._itemContainerToolPackage.SubItems.AddRange(itemsPlugins.ToArray());
            #endregion
        }

        /// <summary>
        /// Each plugin button's Tag holds its UnitPlugins entry. The entry's execution command runs
        /// with control's result analysis arguments through runAndWait.
        /// </summary>
        private void subitemPluginClick(object sender, EventArgs e)
        {
            string param = control.argsForResultAnalysis;

            UnitPlugins unitPlugins = (UnitPlugins)((ButtonItem)sender).Tag;

            new ProcessStarterExt(unitPlugins.unitPluginParamters.executionCommand, param).runAndWait();
        }

        #endregion
    }
}

/*
 * Sets up a sliding panel that shows result analysis. The constructor first fills in default
 * colours, page layout, header and footer, and calculation settings. It then runs designer
 * initialization and overwrites the calculation and export settings with the caller's values. It
 * also stores the graph control, the document and the judgment matrices. Finally it rebuilds the
 * view under a wait cursor, so the panel is filled as soon as it is constructed.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using AhpCtrl.CalRelative;
using DevComponents.DotNetBar.Controls;
using Netron.GraphLib.UI;

namespace AhpCtrl
{
    //结果分析对象类
    public partial class ResultDetailCtrl : SlidePanel
    {
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public ResultDetailCtrl(
            GraphControl graphMain, Document.Doc doc, JudgeMatrixs jms,
            bool isShowGroupDecision, bool isAverageExpertWeight, ArrayList eids,
            AggregateType aggType, bool usingPSOglobal, int preciseLevelPSO,
            int matrixCalcMethod, double emPrecise, bool directExport, int exportType, string goalText
        )
        {
            //背景
            m_headingTextColor = Color.FromArgb(245, 245, 255);
            m_valueTextColor = Color.FromArgb(255, 255, 255);

            // These defaults are replaced after InitializeComponent by the preciseLevelPSO,
            // emPrecise, aggType and isAverageExpertWeight arguments, so the caller's values are
            // the ones that remain.
            m_preciseLevelPSO = 2;
            m_emPrecise = 0.00001;
            m_aggregateType = AggregateType.MatrixAggregateAri;
            m_isAverageExpertWeight = true;
            kqaRUlWlP9 = -1;

            m_marginTop = 89.86f;
            m_marginBottom = 89.86f;
            m_marginLeft = 72f;
            m_marginRight = 72f;

            m_pageSize = "";
            m_author = "";
            m_subject = "";

            //摘要部分
            m_tableFitsPage = true;

            m_headingShade = Color.FromArgb(236, 236, 255);

            m_footerPos = 1;
            m_headerPos = 1;

            m_title = "";
            m_headerText = "";

            m_printHeader = true;
            m_printFooter = true;

            // The -1 default is replaced by the exportType argument before RefreshView runs.
            m_exportType = -1;

            // Runs after the defaults are set but before the caller's arguments are stored.
            InitializeComponent();

            m_usingPSOglobal = usingPSOglobal;
            m_preciseLevelPSO = preciseLevelPSO;
            m_matrixCalcMethod = matrixCalcMethod;
            m_emPrecise = emPrecise;

            m_graphMain = graphMain;
            m_doc = doc;
            m_judgeMatrixs = jms;

            m_isShowGroupDecision = isShowGroupDecision;

            m_isAverageExpertWeight = isAverageExpertWeight;

            m_expertIds = eids;  //指标参与群组专家号的标识
            m_aggregateType = aggType;

            m_rowHeightImages = new ImageList();
            m_rowHeightImages.ImageSize = new Size(1, 19);

            //特殊状态
            m_directExport = directExport;

            //导出工作报告!!
            m_exportType = exportType;
            m_goalText = goalText;  //指定特殊指标图片导出

            Cursor = Cursors.WaitCursor;
            // Called last, so it sees every stored argument and setting.
            RefreshView();
            Cursor = Cursors.Default;
        }
    }
}

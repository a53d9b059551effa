/*
 * Builds a result-detail form by copying every constructor argument into its fields: the graph,
 * document and judge matrices, the group-decision, expert-weighting and aggregation choices, the
 * PSO and matrix-calculation settings, and the export flags. It also creates an empty row image
 * list.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using AhpCtrl.Document;
using Netron.GraphLib.UI;
using AhpCtrl.CalRelative;

namespace AhpCtrl
{
    public partial class FormResultDetail : DevComponents.DotNetBar.Metro.MetroForm
    {
        public FormResultDetail(GraphControl graphMain, Doc doc, JudgeMatrixs jms, bool isShowGroupDecision,
            bool isAverageExpertWeight, ArrayList eids, AggregateType aggType,bool usingPSOglobal,int preciseLevelPSO,
            int matrixCalcMethod, double emPrecise, bool directExport, int exportType)
        {
            InitializeComponent();
            usingPso = usingPSOglobal;
            psoPrecision = preciseLevelPSO;
            calcMethod = matrixCalcMethod;
            emPrecision = emPrecise;
            mainGraph = graphMain;
            mainDoc = doc;
            calculatedMatrixs = jms;

            showGroupDecision = isShowGroupDecision;

            averageExpertWeight = isAverageExpertWeight;

            // Only the reference is stored, so the form and the caller share the same expert-id
            // list.
            expertIds = eids;

            aggregateType = aggType;

            rowImageList = new ImageList();
            // Each image is 1 pixel wide and 19 pixels high, so it takes almost no horizontal
            // space; no image is added here.
            rowImageList.ImageSize = new System.Drawing.Size(1, 19);

            isDirectExport = directExport;
            fixedExportType = exportType;
        }
    }
}

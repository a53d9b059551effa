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
        /// <summary>
        /// NoInlining stops the JIT from inlining this constructor.
        /// </summary>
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
            w20R2mqHcR = Color.FromArgb(245, 245, 255);
            trjRxFwmJx = Color.FromArgb(255, 255, 255);

            x7SRcoVYYp = 2;
            oU9RPxxpMF = 0.00001;
            E12RE4U22b = AggregateType.MatrixAggregateAri;
            cWORlMQKQE = true;
            kqaRUlWlP9 = -1;

            YcVRwM0qNR = 89.86f;
            y4VRR8CLTM = 89.86f;
            piSR6TVP2k = 72f;
            pcMRJnmcD1 = 72f;

            E4RRQrY5ZT = "";
            SspRe4RNsh = "";
            p39RfYaM3O = "";

            //摘要部分
            kcNRnfMAHy = true;

            DuLRgNW2tZ = Color.FromArgb(236, 236, 255);

            DjrRa8kh85 = 1;
            d3gR3arcHE = 1;

            GC8RuGnZSN = "";
            ewSRTQiREI = "";

            P5lRCWUdKa = true;
            sIdRk85HBn = true;

            // Holds -1 only until exportType is stored below.
            aA3R722Haq = -1;

            // Runs after the defaults above and before any constructor argument is stored, so none
            // of the arguments are available to it yet.
            InitializeComponent();

            oIwR8OTTx4 = usingPSOglobal;
            // From here on the arguments replace the earlier defaults of 2, 0.00001,
            // MatrixAggregateAri and true.
            x7SRcoVYYp = preciseLevelPSO;
            VeaRBYANfw = matrixCalcMethod;
            oU9RPxxpMF = emPrecise;

            PZTRORN3R8 = graphMain;
            WY4wMALaeK = doc;
            AJFwzmYxrC = jms;

            ONXRyuLg0X = isShowGroupDecision;

            cWORlMQKQE = isAverageExpertWeight;

            lapRGkYQW7 = eids;  //指标参与群组专家号的标识
            E12RE4U22b = aggType;

            wNtRHu22mi = new ImageList();
            wNtRHu22mi.ImageSize = new Size(1, 19);

            //特殊状态
            Q8mRWu4wWX = directExport;

            //导出工作报告!!
            aA3R722Haq = exportType;
            SqGR1tXH5g = goalText;  //指定特殊指标图片导出

            Cursor = Cursors.WaitCursor;
            // Builds the display last, once every field has been assigned; the wait cursor spans
            // only this call.
            RefreshView();
            Cursor = Cursors.Default;
        }
    }
}

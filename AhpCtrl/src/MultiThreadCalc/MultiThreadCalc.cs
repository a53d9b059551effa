/*
 * Bundles the inputs and callbacks for weight calculations into parameter objects: CalcGroupParas
 * for a group run and CalcMatrixParas for a single judgement-matrix run. Each constructor only
 * copies its arguments into public settable properties. The list and delegate references it is
 * given are stored without validation or copying, so callers can still replace any value
 * afterwards.
 */
using System.Collections;
using System.Collections.Generic;
using AhpCtrl.CalRelative;
using AhpCtrl.Document;

namespace AhpCtrl.MultiThreadCalc
{
    /// <summary>
    /// Holds a progress callback, a completion callback and the two lists handed to the group
    /// calculation; the lists are stored as given, so the calculation sees the caller's own list
    /// objects.
    /// </summary>
    public class CalcGroupParas
    {
        /// <summary>
        /// 由另一启动线程方法的形参传结果
        /// </summary>
        public GroupCalcMatrixProgressDelegate ProgressDelegate { get; set; }
        /// <summary>
        /// 由另一启动线程方法的形参传结果
        /// </summary>
        public GroupEndInvokeDelegate EndInvokeDelegate { get; set; }
        /// <summary>
        /// 组计算形参
        /// </summary>
        public List<RelativeImportance> EmptyRiList { get; set; }
        /// <summary>
        /// 组计算形参
        /// </summary>
        public List<JudgementMatrix> EmptyMatrixList { get; set; }

        public CalcGroupParas(GroupCalcMatrixProgressDelegate progressDelegate, GroupEndInvokeDelegate endInvokeDelegate, List<RelativeImportance> emptyRiList, List<JudgementMatrix> emptyMatrixList)
        {
            // All four values are kept exactly as passed, including null callbacks or null lists.
            ProgressDelegate = progressDelegate;
            EndInvokeDelegate = endInvokeDelegate;
            EmptyRiList = emptyRiList;
            EmptyMatrixList = emptyMatrixList;
        }
    }
    /// <summary>
    /// 单个计算特有参数
    /// </summary>
    public class CalcMatrixParas
    {
        /// <summary>
        /// 服务器准备的单个判断矩阵集合
        /// </summary>
        public JudgementMatrixs JudgementMatrixs { get; set; }
        /// <summary>
        /// The top, middle and bottom item lists are untyped ArrayLists, so their element type is
        /// not enforced here.
        /// </summary>
        public ArrayList TopItems { get; set; }
        public ArrayList MiddleItems { get; set; }
        public ArrayList BottomItems { get; set; }
        /// <summary>
        /// 所选目标（总目标）的文本
        /// </summary>
        public string GoalText { get; set; }
        /// <summary>
        /// 是否在结果对话框显示计算结果
        /// </summary>
        public bool IsShowInResultDlg { get; set; }
        /// <summary>
        /// 是否生成动态的缺项矩阵和调整矩阵
        /// </summary>
        public bool IsGenLackAndAdjustMatrix { get; set; }
        /// <summary>
        /// 计算指定上级G下的各待选方案G的权重；转向计算G和各待选方案G以下的各下级权重
        /// </summary>
        public bool IsSpecialWeightOfMatrix { get; set; }
        /// <summary>
        /// 计算整个层级的权重； 与 IsSpecialWeightOfMatrix 有bool型逻辑运算
        /// </summary>
        public long SpecialUpperId { get; set; }
        /// <summary>
        /// 指定层的最高优目标和其下各方案或者目标的权重
        /// </summary>
        public List<ShapeIDWeightPair> LowerShapeIDWeightPairs { get; set; }
        /// <summary>
        /// 单个计算进度回调
        /// </summary>
        public SingleCalcMatrixProgressDelegate ProgressDelegate { get; set; }
        /// <summary>
        /// 单个判断矩阵计算完成之后的调用
        /// </summary>
        public SingleEndInvokeDelegate EndInvokeDelegate { get; set; }
        /// <summary>
        /// 是否切换其他Tab页
        /// </summary>
        public bool IsChangeTab { get; set; }

        /// <summary>
        /// Only the first nine arguments are required; by default, lack and adjust matrices are
        /// generated, special-weight mode is off, SpecialUpperId is -1 and LowerShapeIDWeightPairs
        /// is null.
        /// </summary>
        public CalcMatrixParas(JudgementMatrixs judgementMatrixs,
            ArrayList tl, ArrayList ml, ArrayList bl,
            string goalText, bool isShowInResultDlg, bool isChangeTab, SingleCalcMatrixProgressDelegate progressDelegate,
            SingleEndInvokeDelegate singleEndInvokeDelegate, bool isGenLackAndAdjustMatrix = true, bool isSpecialWeightOfMatrix = false,
            long specialUpperId = -1, List<ShapeIDWeightPair> lowerShapeIDWeightPairs = null)
        {
            JudgementMatrixs = judgementMatrixs;
            TopItems = tl;
            MiddleItems = ml;
            BottomItems = bl;
            GoalText = goalText;
            IsShowInResultDlg = isShowInResultDlg;
            IsChangeTab = isChangeTab;
            ProgressDelegate = progressDelegate;
            // The singleEndInvokeDelegate argument becomes EndInvokeDelegate, the callback for
            // when a single judgement matrix finishes.
            EndInvokeDelegate = singleEndInvokeDelegate;
            IsGenLackAndAdjustMatrix = isGenLackAndAdjustMatrix;
            IsSpecialWeightOfMatrix = isSpecialWeightOfMatrix;
            SpecialUpperId = specialUpperId;
            LowerShapeIDWeightPairs = lowerShapeIDWeightPairs;
        }
    }
}

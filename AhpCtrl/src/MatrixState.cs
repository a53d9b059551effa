namespace AhpCtrl
{
    /// <summary>
    /// 矩阵状态
    /// </summary>
    public class MatrixState
    {
        /// <summary>
        /// 矩阵为空
        /// </summary>
        public const int Empty = 5;

        /// <summary>
        /// 部分填写(尚未接受)
        /// </summary>
        public const int PartFilledNotAccepted = 3;

        /// <summary>
        /// 部分填写(已接受一致)
        /// </summary>
        public const int PartFilledAcceptedConsistent = 7;

        /// <summary>
        /// 部分填写(已接受不一致)
        /// </summary>
        public const int PartFilledAcceptedNoConsistent = 8;

        /// <summary>
        /// 1.完全填写但不一致
        /// </summary>
        public const int FullFilledNoConsistent = 1;

        /// <summary>
        /// 0.完全填写并完全一致
        /// </summary>
        public const int FullFilledAndConsistent = 0;

        /// <summary>
        /// 4.未完全填写，自动修改设置为可连续设置状态
        /// </summary>
        public const int PartFilledSetToAutoFill = 4;

        /// <summary>
        /// 2.完全填写不一致，自动修改后设置为状态1
        /// </summary>
        public const int FullFilledNoConsistentSetToAutoAdjust = 2;

        /// <summary>
        /// 6.树节点层次关系
        /// </summary>
        public const int TreeNode = 6;
    }
}

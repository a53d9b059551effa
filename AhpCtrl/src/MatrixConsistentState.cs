namespace AhpCtrl
{
    /// <summary>
    /// 一致性状态
    /// </summary>
    public class MatrixConsistentState
    {
        /// <summary>
        /// -1：没有一致性
        /// </summary>
        public const int NoConsistent = -1;

        /// <summary>
        /// 1：具有一致性
        /// </summary>
        public const int Consistent = 1;

        /// <summary>
        /// 0：不适用
        /// </summary>
        public const int NA = 0;

        /// <summary>
        /// 2：不具有一致性但可以接受
        /// </summary>
        public const int AcceptableNoConsistent = 2;

        /// <summary>
        /// 3：具有一致性并已接受
        /// </summary>
        public const int AcceptableConsistent = 3;
    }
}

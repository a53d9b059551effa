namespace AhpCtrl
{
    /// <summary>
    /// 数量限制
    /// </summary>
    public class AmountRestrict
    {
        /// <summary>
        /// 单独层级，最大项目数量
        /// </summary>
        public const int MaxItemsNumberOfMidLay = 255;

        /// <summary>
        /// 单独层级，试用版最大项目数量
        /// </summary>
        public const int FreeMaxItemsNumberOfMidLay = 20;

        /// <summary>
        /// 单独层级，个人版最大项目数量
        /// </summary>
        public const int PersonalMaxItemsNumberOfMidLay = 65535;

        /// <summary>
        /// 单独层级，标准版最大项目数量
        /// </summary>
        public const int StandardMaxItemsNumberOfMidLay = 65535;

        /// <summary>
        /// 单独层级，专业版最大项目数量
        /// </summary>
        public const int ProfessionalMaxItemsNumberOfMidLay = 65535;

        /// <summary>
        /// 试用版最大中间层数量(达到4层)
        /// </summary>
        public const int FreeMaxNumberOfMidLay = 3;

        /// <summary>
        /// 个人版最大中间层数量
        /// </summary>
        public const int PersonalMaxNumberOfMidLay = 99;

        /// <summary>
        /// 标准版最大中间层数量
        /// </summary>
        public const int StandardMaxNumberOfMidLay = 99;

        /// <summary>
        /// 专业版最大中间层数量
        /// </summary>
        public const int ProfessionalMaxNumberOfMidLay = 99;

        /// <summary>
        /// 子项数量警告数量
        /// </summary>
        public const int WarningNumberOfChildItem = 9;


        /// <summary>
        /// 试用版最大子项数量
        /// </summary>
        public const int FreeMaxNumberOfChild = 100;

        /// <summary>
        /// 个人版最大子项数量
        /// </summary>
        public const int PersonalMaxNumberOfChild = 100;


        /// <summary>
        /// 标准版最大子项数量
        /// </summary>
        public const int StandardMaxNumberOfChild = 100;

        /// <summary>
        /// 专业版最大子项数量
        /// </summary>
        public const int ProfessionalMaxNumberOfChild = 100;
    }
}

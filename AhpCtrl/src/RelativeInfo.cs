/*
 * Holds a fixed pairing of two items, each given by a numeric ID and a text. The constructor sets
 * all four values and only getters are exposed, so a pair cannot change after it is created.
 */
namespace AhpCtrl
{
    /// <summary>
    /// 组合的关系
    /// </summary>
    public class RelativeInfo
    {
        /// <summary>
        /// Arguments are stored as given, and null texts are not rejected.
        /// </summary>
        public RelativeInfo(
            long leftId, long rightId, 
            string leftText, string rightText)
        {
            this._leftId = leftId;
            this._rightId = rightId;
            this._leftText = leftText;
            this._rightText = rightText;
        }

        #region "边界编号ID"
        private long _leftId;
        private long _rightId;

        public long LeftId
        {
            get { return _leftId; }
        }
        public long RightId
        {
            get { return _rightId; }
        }
        #endregion

        #region "边界的文本描述"
        private string _leftText;
        private string _rightText;

        public string LeftText
        {
            get { return _leftText; }
        }
        public string RightText
        {
            get { return _rightText; }
        }
        #endregion
    }
}

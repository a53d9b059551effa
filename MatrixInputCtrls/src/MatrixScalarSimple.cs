/*
 * Defines a comparison scale as strings: whole numbers 1 to 9, their reciprocals 1/2 to 1/9, and
 * N/A. Every value is text, so arithmetic needs parsing, and an integer parse fails on the
 * fractional forms.
 */
namespace MatrixInputCtrls
{
    public class MatrixScalarSimple
    {
        /// <summary>
        /// This value lies outside the numeric scale.
        /// </summary>
        public const string CannotConfirm = "N/A";
        public const string LeftSamesRight = "1";
        public const string Left2Right = "2";
        public const string Left3Right = "3";
        public const string Left4Right = "4";
        public const string Left5Right = "5";
        public const string Left6Right = "6";
        public const string Left7Right = "7";
        public const string Left8Right = "8";
        public const string Left9Right = "9";
        /// <summary>
        /// Each RightNLeft value is the reciprocal of LeftNRight; for example, "3" pairs with
        /// "1/3".
        /// </summary>
        public const string Right2Left = "1/2";
        public const string Right3Left = "1/3";
        public const string Right4Left = "1/4";
        public const string Right5Left = "1/5";
        public const string Right6Left = "1/6";
        public const string Right7Left = "1/7";
        public const string Right8Left = "1/8";
        public const string Right9Left = "1/9";

        public MatrixScalarSimple()
        {
        }

    }
}

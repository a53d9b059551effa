/*
 * Holds two integer constants: Width 66 and FuzzyWidth 99.
 */
namespace MatrixInputCtrls
{
    public class ListControlValues
    {
        public ListControlValues()
        {
        }

        public const int Width = 66;
        public const int FuzzyWidth = 99;
    }
}

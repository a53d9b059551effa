/*
 * Integer codes for four export document formats, plus one float constant.
 */
namespace AhpCtrl
{
    public class ExportDocType
    {
        public const int PDF=0;
        public const int RTF=1;
        public const int HTML=2;
        public const int TXT = 3;

        public const float SpaceOverImage = 96;
    }
}

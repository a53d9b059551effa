// Temporary: Document/Doc.cs, Document/Doc.8.cs, AhpComSurveyMetaData.cs and
// CalRelative/ShapeIDWeightPair.cs import the namespace MatrixInputCtrls (003_MatrixInputCtrls) but
// take no type from it. Until this part references 003, this empty declaration lets those using
// lines compile; it goes when the reference comes.
namespace MatrixInputCtrls
{
}

using Netron.GraphLib;

namespace FuzzyComprehensiveEvaluation
{
    /// <summary>
    /// The model's shape for the alternatives (bottom layer), created by the canvas for BasicShapeType.Diamond.
    /// Model files store its full type name, and Doc.CopyGraphicShapesAndConns switches on it.
    /// </summary>
    public class Diamond : Shape
    {
    }
}

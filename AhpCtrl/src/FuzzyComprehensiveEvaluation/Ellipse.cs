using Netron.GraphLib;

namespace FuzzyComprehensiveEvaluation
{
    /// <summary>
    /// The model's shape for the goal (top layer), created by the canvas for BasicShapeType.Ellipse.
    /// Model files store its full type name, and Doc.CopyGraphicShapesAndConns switches on it.
    /// </summary>
    public class Ellipse : Shape
    {
    }
}

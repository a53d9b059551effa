using Netron.GraphLib;

namespace FuzzyComprehensiveEvaluation
{
    /// <summary>
    /// The model's shape for the criteria (middle layers), created by the canvas for BasicShapeType.Rectangle.
    /// Model files store its full type name, and Doc.CopyGraphicShapesAndConns switches on it.
    /// </summary>
    public class Rectangle : Shape
    {
    }
}

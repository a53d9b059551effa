namespace FormulationAndSchemeCtrl
{
    /// <summary>
    /// Names in a questionnaire (.eme) as Doc.SaveEMEModel writes them (root, nodes, primitives) and
    /// Doc.ImportEME reads them back, and the shape kinds a shape's Tag holds: the full type names
    /// Doc.CopyGraphicShapesAndConns tags its shapes with.
    /// </summary>
    public static class TSSchemeFrom
    {
        public const string RootName = "eme";
        public const string RootTypeName = "type";
        public const string NominalScaleDecisionNodeProcess = "HashValue";
        public const string UseGrayEvaluation = "locked";
        public const string RootModelName = "remark";
        public const string ProbabilityAndValueFunctionExist = "checked";

        public const string ItemNodes = "nodes";
        public const string Count = "count";
        public const string Left = "x";
        public const string Top = "y";
        public const string Width = "width";
        public const string Height = "height";
        public const string Text = "name";
        public const string Comment = "comment";
        public const string ShapeType = "content";
        public const string Id = "id";

        public const string Connectors = "primitives";
        public const string From = "start";
        public const string FromCur = "indexA";
        public const string To = "end";
        public const string ToCur = "indexB";

        public const string TopText = "FuzzyComprehensiveEvaluation.Ellipse";
        public const string MiddleText = "FuzzyComprehensiveEvaluation.Rectangle";
        public const string BottomText = "FuzzyComprehensiveEvaluation.Diamond";
        public const string LabelText = "FuzzyComprehensiveEvaluation.Rectangle-Ellipse Union";
    }
}

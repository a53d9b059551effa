using OlVyAav8UAXyst5u8Z;

namespace AhpCtrl.Document
{
    /// <summary>
    /// XML names of the expert data: the expert list of a model file (Doc.SaveFileXml writes it,
    /// Doc.LoadPath reads it, each expert through Expert.WriteXml/ReadXml) and one expert's answers
    /// in a returned questionnaire (Expert.ReadEME).
    /// </summary>
    public static class Names
    {
        public const string ROOT = "graph";

        public static class Expert
        {
            public static readonly string EXPERTS = R6mBuvexa2I4lPHXtU.XHubtwtPYa(10162);
            public const string EXPERT = "expert";
            public const string ID = "id";
            public const string ENABLE = "enable";
            public const string WEIGHT = "weight";
            public const string LASTCHANGE = "lastchange";
            public const string M = "m";
        }

        public static class EME
        {
            public const string NAME = "name";
            public const string SHEETS = "sheets";
        }
    }
}

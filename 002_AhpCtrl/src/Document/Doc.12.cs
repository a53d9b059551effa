namespace AhpCtrl.Document
{
    public partial class Doc
    {
    }
}

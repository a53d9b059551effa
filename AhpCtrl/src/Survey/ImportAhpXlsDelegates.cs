namespace AhpCtrl.Survey
{
    /// <summary>
    /// Progress of importing survey workbooks (ImportXlsParas): the file being read and the count.
    /// </summary>
    public delegate void ImportAhpXlsProgressDelegate(int index, int count);

    /// <summary>
    /// The end of importing survey workbooks (ImportXlsParas).
    /// </summary>
    public delegate void ImportAhpXlsEndInvokeDelegate();
}

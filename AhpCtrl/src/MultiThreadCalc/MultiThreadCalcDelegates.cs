using AhpCtrl.CalRelative;

namespace AhpCtrl.MultiThreadCalc
{
    /// <summary>
    /// Progress of a group calculation (CalcGroupParas): the expert being calculated (1-based), the
    /// number of experts and the expert's ID.
    /// </summary>
    public delegate void GroupCalcMatrixProgressDelegate(int index, int count, string expertID);

    /// <summary>
    /// The end of a group calculation: the group's result, or null and the reason.
    /// </summary>
    public delegate void GroupEndInvokeDelegate(JudgeMatrixs result, string error);

    /// <summary>
    /// Progress of calculating one set of matrices (CalcMatrixParas): the matrix (1-based), the
    /// number of matrices and the matrix's upper shape.
    /// </summary>
    public delegate void SingleCalcMatrixProgressDelegate(int index, int count, long upperShapeID);

    /// <summary>
    /// The end of calculating one set of matrices, with its result.
    /// </summary>
    public delegate void SingleEndInvokeDelegate(JudgeMatrixs result);
}

using System.Runtime.InteropServices; 

/// <summary>
/// Native entry points must be exported with the cdecl convention, and the DLL must be found at run
/// time or the first call throws DllNotFoundException. Matrices are flattened row by row, so they
/// need dimense*dimense entries, and weights should hold dimense entries. Double arrays are
/// blittable and pinned during the call, so values the native side writes into weights land in the
/// caller's array.
/// </summary>
public class psoahp
{
    /// <summary>
    /// 使用算术平均法求权重
    /// </summary>
    /// <param name="dimense">矩阵行数；权重数</param>
    /// <param name="matrix">矩阵，一维数组从左到右，从上到下</param>
    /// <param name="weights">权重</param>
    /// <returns>CI</returns>
    [DllImport("AhpCalculatingPro.dll", CallingConvention = CallingConvention.Cdecl)]
    extern public static double ahp_calc_em(int dimense, double[] matrix, double[] weights);

    /// <summary>
    /// 计算CI
    /// </summary>
    /// <param name="dimense">矩阵行数；权重数</param>
    /// <param name="matrix">矩阵，一维数组从左到右，从上到下</param>
    /// <param name="weights">权重</param>
    /// <param name="precision">精度，等于迭代次数</param>
    /// <param name="pso_c1">libpso c1参数</param>
    /// <param name="pso_c2">libpso c2参数</param>
    /// <returns>CI</returns>
    [DllImport("AhpCalculatingPro.dll", CallingConvention = CallingConvention.Cdecl)]
    extern public static double ahp_ci(int dimense, double[] matrix, double[] weights, int precision, double pso_c1, double pso_c2);

    /// <summary>
    /// 近似度度量法
    /// </summary>
    /// <param name="dimense">矩阵行数；权重数</param>
    /// <param name="matrix_in">矩阵，一维数组从左到右，从上到下</param>
    /// <param name="val_max">偏移量上限</param>
    /// <param name="val_min">偏移量下限</param>
    /// <param name="weights">权重</param>
    /// <param name="precision">精度，等于迭代次数</param>
    /// <param name="scale_type">量化方法，取值1、2或3，即1-9标度法、9-1/9标度法或0.9-1.1标度法</param>
    /// <param name="is_optim_min_change">是否为最小变化方案，0表示否，1表示是</param>
    /// <param name="pso_c1">libpso参数c1</param>
    /// <param name="pso_c2">libpso参数c2</param>
    /// <param name="break_condition">破解域</param>
    /// <param name="using_pso_calc_ci">是否在计算近似度度量法的中间过程使用pso法计算CI指，0表示否，1表示是</param>
    /// <returns></returns>
    [DllImport("AhpCalculatingPro.dll", CallingConvention = CallingConvention.Cdecl)]
    extern public static double ahp_adjust(int dimense, double[] matrix_in, double val_max, double val_min, double[] weights, int precision, int scale_type, int is_optim_min_change, double pso_c1, double pso_c2, double break_condition, int using_pso_calc_ci);

    /// <summary>
    /// 弥补度量法
    /// </summary>
    /// <param name="dimense">矩阵行数；权重数</param>
    /// <param name="matrix_in">矩阵，一维数组从左到右，从上到下</param>
    /// <param name="val_max">偏移量上限</param>
    /// <param name="val_min">偏移量下限</param>
    /// <param name="weights">权重</param>
    /// <param name="precision">精度，等于迭代次数</param>
    /// <param name="pso_c1">libpso参数c1</param>
    /// <param name="pso_c2">libpso参数c2</param>
    /// <param name="break_condition">破解域</param>
    /// <param name="using_pso_calc_ci">是否在计算弥补度量法的中间过程使用pso法计算CI指，0表示否，1表示是</param>
    /// <returns></returns>
    [DllImport("AhpCalculatingPro.dll", CallingConvention = CallingConvention.Cdecl)]
    extern public static double ahp_fill(int dimense, double[] matrix_in, double val_max, double val_min, double[] weights, int precision, double pso_c1, double pso_c2, double break_condition, int using_pso_calc_ci);
}

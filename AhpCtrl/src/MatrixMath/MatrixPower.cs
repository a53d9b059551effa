/*
 * Raises an integer square matrix to a whole power by repeated multiplication: Power clones the
 * input and calls Multi once per extra power, and Multi fills each cell through Multiply's
 * row-by-column sum.
 */
using System;

namespace AhpCtrl.MatrixMath
{
    public class MatrixPower
    {
        /// <summary>
        /// 矩阵幂乘
        /// </summary>
        /// <param name="matrix">方阵</param>
        /// <param name="power">乘幂</param>
        /// <returns>矩阵的乘幂</returns>
        public static int[][] Power(int[][] matrix, int power)
        {
            var r = matrix.GetLength(0);
            // Array.Clone copies only the outer array, so the rows stay shared with the input; a
            // power of 1 or less returns this copy.
            int[][] rMatric = (int[][])matrix.Clone();

            // For power 3, i runs 1 and 2, giving M·M and then M·M·M.
            for (var i = 1; i < power; i ++)
            {
                rMatric = (int[][])Multi(rMatric, matrix);
            }

            return rMatric;
        }

        /// <summary>
        /// 矩阵乘
        /// </summary>
        /// <param name="matrix1">矩阵1</param>
        /// <param name="matrix2">矩阵2</param>
        /// <returns>矩阵1和矩阵2的乘积</returns>
        public static int[][] Multi(int[][] matrix1, int[][] matrix2)
        {
            // The order comes from matrix1's row count, so both inputs must be square matrices of
            // that order.
            var order = matrix1.GetLength(0);
            var newMatrix = new int[order][];

            for (var i = 0; i < order; i++)
            {
                newMatrix[i] = new int[order];
                for (var j = 0; j < order; j++)
                {
                    newMatrix[i][j] = Multiply(matrix1, matrix2, i, j);
                }
            }

            return newMatrix;
        }

        private static int Multiply(object matrix1, object matrix2, int row, int col)
        {
            int r = ((Array)matrix1).GetLength(0);
            var reValue = 0;
            for (var i = 0; i < r; i++)
            {
                reValue += ((int[])((object[])matrix1)[row])[i]*((int[])((object[])matrix2)[i])[col];
            }
            return reValue;
        }
    }
}

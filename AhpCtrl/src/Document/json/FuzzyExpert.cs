/*
 * Keeps one expert's matrices, identified by expert_id, in a private list that the methods below
 * add to and remove from. The matrixes property exposes that list as an array copy and replaces it
 * wholesale when set.
 */
using System.Collections.Generic;

namespace AhpCtrl.Document.json;

public class FuzzyExpert
{
    public long expert_id { get; set; }
    public FuzzyMatrix[] matrixes
    {
        // Each read builds a new array, so replacing slots in it leaves the stored list unchanged;
        // use the add and remove methods instead.
        get => _matrixes.ToArray();
        set => _matrixes = new List<FuzzyMatrix>(value);
    }

    private List<FuzzyMatrix> _matrixes;

    public FuzzyExpert(long expert_id, int matrix_number)
    {
        this.expert_id = expert_id;
        // matrix_number only sets the list's initial capacity, so the expert starts with no
        // matrices.
        _matrixes = new List<FuzzyMatrix>(matrix_number);
    }

    /// <summary>
    /// 向量表中追加一个矩阵
    /// </summary>
    /// <param name="matrix">矩阵</param>
    public void AddMatrix(FuzzyMatrix matrix)
    {
        _matrixes.Add(matrix);
    }

    /// <summary>
    /// 在向量表中删除一个矩阵，根据矩阵的Index
    /// </summary>
    /// <param name="index">矩阵的Index</param>
    public void RemoveMatrixByIndex(int index)
    {
        _matrixes.RemoveAt(index);
    }

    /// <summary>
    /// 在向量表中删除一个矩阵，根据矩阵的ID
    /// </summary>
    /// <param name="id">矩阵对应的强制行id</param>
    public void RemoveMatrixByID(long id)
    {
        // Only the first matrix whose upper_id matches is removed; with no match the list stays as
        // it was.
        for (int i = 0; i < _matrixes.Count; i++)
        {
            if (_matrixes[i].upper_id == id)
            {
                _matrixes.RemoveAt(i);
                break;
            }
        }
    }
}

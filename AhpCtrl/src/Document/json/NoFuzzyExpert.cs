/*
 * Holds one expert's id and the NoFuzzyMatrix objects appended by AddValue, which JSON
 * serialization writes as expert_id and matrixes.
 */
using System.Collections.Generic;

namespace AhpCtrl.Document.json;

/// <summary>
/// The crisp counterpart of FuzzyExpert: one expert's judgement matrices.
/// </summary>
public class NoFuzzyExpert
{
    public long expert_id { get; set; }
    public NoFuzzyMatrix[] matrixes
    {
        get => _matrixes.ToArray();
        set => _matrixes = new List<NoFuzzyMatrix>(value);
    }

    private List<NoFuzzyMatrix> _matrixes;

    /// <summary>
    /// matrix_number is only the starting capacity, not a limit.
    /// </summary>
    public NoFuzzyExpert(long expert_id, int matrix_number)
    {
        this.expert_id = expert_id;
        _matrixes = new List<NoFuzzyMatrix>(matrix_number);
    }

    public void AddValue(NoFuzzyMatrix matrix)
    {
        _matrixes.Add(matrix);
    }
}

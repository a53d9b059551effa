/*
 * Gathers FuzzyExpert objects appended by AddExpert; GetJson writes them as one JSON object with
 * an experts array.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace AhpCtrl.Document.json;

/// <summary>
/// The judgement data file (Doc.SaveJson): every expert's matrices.
/// </summary>
public class AhpDataFuzzy
{
    public FuzzyExpert[] experts
    {
        // Reads return a new array, so changing it leaves the list untouched.
        get => _experts.ToArray();
        set => _experts = new List<FuzzyExpert>(value);
    }

    private List<FuzzyExpert> _experts;

    public AhpDataFuzzy(int expert_number)
    {
        _experts = new List<FuzzyExpert>(expert_number);
    }

    public void AddExpert(FuzzyExpert expert)
    {
        _experts.Add(expert);
    }

    public string GetJson()
    {
        return JsonConvert.SerializeObject(this);
    }
}

namespace AhpCtrl.Document.json;

/// <summary>
/// A triangular fuzzy judgement: lower, middle and upper value.
/// </summary>
public class FuzzyValue
{
    public double l { get; set; }
    public double m { get; set; }
    public double u { get; set; }

    public FuzzyValue(double l, double m, double u)
    {
        this.l = l;
        this.m = m;
        this.u = u;
    }
}

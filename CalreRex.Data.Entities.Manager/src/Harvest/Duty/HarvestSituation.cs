/*
 * Carries three quantities: duty, delivered and external. Accumulate adds another situation's
 * values into this one field by field, and the parameterless constructor starts all three at zero,
 * ready for summing.
 */
namespace CalreRex.Data.Entities.Manager.Harvest.Duty;

public class HarvestSituation
{
    public double Duty { get; set; }
    public double Delivered { get; set; }
    public double External { get; set; }

    public HarvestSituation() : this(0.0, 0.0, 0.0)
    {
    }

    public HarvestSituation(double duty, double delivered, double external = 0.0)
    {
        Duty = duty;
        Delivered = delivered;
        External = external;
    }
    public void Accumulate(HarvestSituation other)
    {
        Duty += other.Duty;
        Delivered += other.Delivered;
        External += other.External;
    }
}

/*
 * Key type that always passes the fixed code "SECTAF" to AbstractTabficPk.
 */
namespace CalreRex.Data.Solrinex.Manager;

public class SectorAssignmentPk : AbstractTabficPk
{
    public SectorAssignmentPk() : base("SECTAF")
    { }
}

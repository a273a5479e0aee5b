/*
 * Key type that always passes the fixed code "PART10" to AbstractTabficPk.
 */
namespace CalreRex.Data.Solrinex.Manager;

public class ThirdCustomData10Pk : AbstractTabficPk
{
    public ThirdCustomData10Pk() : base("PART10")
    { }
}

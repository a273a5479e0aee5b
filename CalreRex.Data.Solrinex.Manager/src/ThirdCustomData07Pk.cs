/*
 * Key type that always passes the fixed code "PART07" to AbstractTabficPk.
 */
namespace CalreRex.Data.Solrinex.Manager;

public class ThirdCustomData07Pk : AbstractTabficPk
{
    public ThirdCustomData07Pk() : base("PART07")
    { }
}

/*
 * Key type that always passes the fixed code "PART06" to AbstractTabficPk.
 */
namespace CalreRex.Data.Solrinex.Manager;

public class ThirdCustomData06Pk : AbstractTabficPk
{
    public ThirdCustomData06Pk() : base("PART06")
    { }
}

/*
 * Key type that always passes the fixed code "PART01" to AbstractTabficPk.
 */
namespace CalreRex.Data.Solrinex.Manager;

public class ThirdCustomData01Pk : AbstractTabficPk
{
    public ThirdCustomData01Pk() : base("PART01")
    { }
}

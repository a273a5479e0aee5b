/*
 * Key type that always passes the fixed code "PART03" to AbstractTabficPk.
 */
namespace CalreRex.Data.Solrinex.Manager;

public class ThirdCustomData03Pk : AbstractTabficPk
{
    public ThirdCustomData03Pk() : base("PART03")
    { }
}

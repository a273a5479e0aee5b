/*
 * Key type that always passes the fixed code "PART04" to AbstractTabficPk.
 */
namespace CalreRex.Data.Solrinex.Manager;

public class ThirdCustomData04Pk : AbstractTabficPk
{
    public ThirdCustomData04Pk() : base("PART04")
    { }
}

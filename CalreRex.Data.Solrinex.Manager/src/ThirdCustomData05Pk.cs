/*
 * Key type that always passes the fixed code "PART05" to AbstractTabficPk.
 */
namespace CalreRex.Data.Solrinex.Manager;

public class ThirdCustomData05Pk : AbstractTabficPk
{
    public ThirdCustomData05Pk() : base("PART05")
    { }
}

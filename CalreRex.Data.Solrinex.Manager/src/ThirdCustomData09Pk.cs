/*
 * Key type that always passes the fixed code "PART09" to AbstractTabficPk.
 */
namespace CalreRex.Data.Solrinex.Manager;

public class ThirdCustomData09Pk : AbstractTabficPk
{
    public ThirdCustomData09Pk() : base("PART09")
    { }
}

/*
 * Key type that always passes the fixed code "PART08" to AbstractTabficPk.
 */
namespace CalreRex.Data.Solrinex.Manager;

public class ThirdCustomData08Pk : AbstractTabficPk
{
    public ThirdCustomData08Pk() : base("PART08")
    { }
}

/*
 * Key type that always passes the fixed code "PART02" to AbstractTabficPk.
 */
namespace CalreRex.Data.Solrinex.Manager;

public class ThirdCustomData02Pk : AbstractTabficPk
{
    public ThirdCustomData02Pk() : base("PART02")
    { }
}

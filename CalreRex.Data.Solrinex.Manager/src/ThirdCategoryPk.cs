/*
 * Key type that always passes the fixed code "CATEGO" to AbstractTabficPk.
 */
namespace CalreRex.Data.Solrinex.Manager;

public class ThirdCategoryPk : AbstractTabficPk
{
    public ThirdCategoryPk() : base("CATEGO")
    { }
}

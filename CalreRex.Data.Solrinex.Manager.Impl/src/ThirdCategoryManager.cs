/*
 * Manages gtabfic rows whose CODTAB_GT equals the code CATEGO.
 */
namespace CalreRex.Data.Solrinex.Manager.Impl
{
    public class ThirdCategoryManager : AbstractTabficManager, IThirdCategoryManager
    {
        public ThirdCategoryManager() : base("CATEGO")
        {
        }
    }
}

/*
 * Manages gtabfic rows whose CODTAB_GT equals PART08, keyed by NUMENR_XX.
 */
namespace CalreRex.Data.Solrinex.Manager.Impl
{
    public class ThirdCustomData08Manager : AbstractTabficManager, IThirdCustomData08Manager
    {
        public ThirdCustomData08Manager() : base("PART08")
        {
        }
    }
}

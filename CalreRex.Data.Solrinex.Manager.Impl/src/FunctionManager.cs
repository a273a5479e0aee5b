/*
 * Manages gtabfic rows whose CODTAB_GT equals the code FONCTI.
 */
namespace CalreRex.Data.Solrinex.Manager.Impl
{
    public class FunctionManager : AbstractTabficManager, IFunctionManager
    {
        public FunctionManager() : base("FONCTI")
        {
        }
    }
}

/*
 * Manages gtabfic rows whose CODTAB_GT equals the code TYPADR.
 */
namespace CalreRex.Data.Solrinex.Manager.Impl
{
    public class AddressTypeManager : AbstractTabficManager, IAddressTypeManager
    {
        public AddressTypeManager() : base("TYPADR")
        {
        }
    }
}

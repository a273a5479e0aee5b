/*
 * Key type that always passes the fixed code "TYPADR" to AbstractTabficPk.
 */
namespace CalreRex.Data.Solrinex.Manager;

public class AddressTypePk : AbstractTabficPk
{
    public AddressTypePk() : base("TYPADR")
    { }
}

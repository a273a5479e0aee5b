/*
 * Key type that always passes the fixed code "FONCTI" to AbstractTabficPk.
 */
namespace CalreRex.Data.Solrinex.Manager;

public class FunctionPk : AbstractTabficPk
{
    public FunctionPk() : base("FONCTI")
    { }
}

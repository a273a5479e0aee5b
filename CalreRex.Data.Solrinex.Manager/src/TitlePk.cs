/*
 * Key type that always passes the fixed code "CIVILE" to AbstractTabficPk.
 */
namespace CalreRex.Data.Solrinex.Manager;

public class TitlePk : AbstractTabficPk
{
    public TitlePk() : base("CIVILE")
    { }
}

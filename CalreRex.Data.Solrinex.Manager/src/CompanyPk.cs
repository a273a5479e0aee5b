/*
 * Key type that always passes the fixed code "SOCIET" to AbstractTabficPk.
 */
namespace CalreRex.Data.Solrinex.Manager;

public class CompanyPk : AbstractTabficPk
{
    public CompanyPk() : base("SOCIET")
    { }
}

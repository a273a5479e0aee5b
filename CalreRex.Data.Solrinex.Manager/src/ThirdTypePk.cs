/*
 * Key type that always passes the fixed code "TYPTIE" to AbstractTabficPk.
 */
namespace CalreRex.Data.Solrinex.Manager;

public class ThirdTypePk : AbstractTabficPk
{
    public ThirdTypePk() : base("TYPTIE")
    { }
}

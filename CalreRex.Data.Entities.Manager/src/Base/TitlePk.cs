/*
 * Key type that passes the fixed string "CIVILE" to its base constructor.
 */
namespace CalreRex.Data.Entities.Manager.Base;

public class TitlePk(): AbstractTabficPk("CIVILE")
{

}

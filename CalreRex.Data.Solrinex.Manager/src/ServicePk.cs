/*
 * Key type that always passes the fixed code "SERVIC" to AbstractTabficPk.
 */
namespace CalreRex.Data.Solrinex.Manager;

public class ServicePk : AbstractTabficPk
{
    public ServicePk() : base("SERVIC")
    { }
}

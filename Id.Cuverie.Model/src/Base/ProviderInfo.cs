/*
 * Provider entry with only the members inherited from the tabled-info base.
 */
namespace Id.Cuverie.Model.Base
{
    public class ProviderInfo  : AbstractTabledInfo
    {


    }
}

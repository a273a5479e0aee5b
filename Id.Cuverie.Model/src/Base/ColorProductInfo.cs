/*
 * Product color entry that adds nothing to the tabled-info base.
 */
namespace Id.Cuverie.Model.Base
{
    public class ColorProductInfo : AbstractTabledInfo
    {
    }
}

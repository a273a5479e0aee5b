/*
 * Business key that maps its Code onto a ColorProductPk addressing a tabled row.
 */
using Id.Cuverie.Data.Entities.Manager.Base;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Base;

public class ColorProductKey : AbstractTabledKey
{
    public override IPrimaryKey<tabled> ToPrimaryKey()
    {
        return new ColorProductPk() { Code = Code };
    }
}

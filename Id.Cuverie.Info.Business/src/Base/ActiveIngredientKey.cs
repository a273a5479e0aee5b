/*
 * Business key that maps its Code onto an ActiveIngredientPk addressing a tabled row.
 */
using Id.Cuverie.Data.Entities.Manager.Base;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Base;

public class ActiveIngredientKey : AbstractTabledKey
{
    public override IPrimaryKey<tabled> ToPrimaryKey()
    {
        return new ActiveIngredientPk() { Code = Code };
    }
}

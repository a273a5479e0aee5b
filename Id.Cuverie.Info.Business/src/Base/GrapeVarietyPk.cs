/*
 * Business key that maps its Code onto a GrapePk, the primary key of a cepage row.
 */
using Id.Cuverie.Data.Entities.Manager.Base;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using Id.Service.Base;

namespace Id.Cuverie.Info.Business.Base;

public class GrapeVarietyPk : AbstractCodeBusinessKey<cepage>
{
    public override IPrimaryKey<cepage> ToPrimaryKey()
    {
        return new GrapePk() { Code = Code };
    }
}

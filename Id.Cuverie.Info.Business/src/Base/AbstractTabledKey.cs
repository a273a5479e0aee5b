/*
 * Shared base for business keys whose primary key addresses a tabled row.
 */
using Id.Cuverie.Data.Entities.Manager.Base;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using Id.Service.Base;

namespace Id.Cuverie.Info.Business.Base;

public abstract class AbstractTabledKey : AbstractCodeBusinessKey<tabled>
{
    
}

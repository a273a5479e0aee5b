using Id.Cuverie.Data.Entities.Manager.Driver;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using Id.Service.Base;

namespace Id.Cuverie.Info.Business.Driver;

/// <summary>
/// Maps the business code to the driver primary key.
/// </summary>
public class DriverKey : AbstractCodeBusinessKey<chauff>
{
    public override IPrimaryKey<chauff> ToPrimaryKey()
    {
        return new DriverPk() { Code = Code };
    }
}

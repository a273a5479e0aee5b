/*
 * Base for API parameter sets that also load their values through an IDalApports data access
 * object.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Parameters;
using Id.Service.Caller;

namespace CalreRex.Info.Business.Parameters;

public abstract class BasicApiApportsParameters : BasicApiParameters, ILoadableParameters
{
    public abstract Task LoadParameters(IDalApports dal);
}

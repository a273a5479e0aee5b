/*
 * Reads paramcat parameter rows keyed by NUMENR_XX and looks them up by parameter code and index.
 * It also builds the counter handler, which uses this manager for its reads and inserts.
 */
using Id.Cuverie.Data.Entities.Manager.Parameter;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Parameter;

public class ParamcatManager : AbstractManager<paramcat, uint>, IParamcatManager
{
    public override uint GetKey(paramcat obj)
    {
        return obj?.NUMENR_XX ?? 0u;
    }

    /// <summary>
    /// Looks a row up by its composite code and returns the result of the query's GetObjectAsync;
    /// the index defaults to "01", the index the counters use.
    /// </summary>
    public async Task<paramcat> GetParam(ILanteNiaDal dal, string param, string index = "01")
    {
        var query = GetByCode(dal, new ParamcatPk { Param = param, Index = index });
        return await query.GetObjectAsync(CancellationToken.None);
    }

    /// <summary>
    /// Each call returns a new handler bound to this manager.
    /// </summary>
    public ICounterHandler GetCounterHandler()
    {
        return new CounterHandler(this);
    }
}

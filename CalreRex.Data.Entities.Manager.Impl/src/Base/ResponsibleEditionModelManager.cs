/*
 * Manages links between a responsible and report models (prspmbc), and adds a lookup that returns
 * the model codes linked to one responsible code.
 */
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Manager.Impl.Base;

/// <summary>
/// Manager for <see cref="prspmbc">Responsible Edition Models</see>.
/// </summary>
public class ResponsibleEditionModelManager : AbstractManager<prspmbc, uint>, IResponsibleEditionModelManager
{
    /// <see cref="IResponsibleEditionModelManager"/>
    public async Task<IList<string>> GetModels(ILanteNiaDal dal, string code)
    {
        // Returns only the CODETA_EE of rows whose CODRSP_RP equals the code, and an empty list
        // when none match. The cast throws if dal is not an IEfDal.
        return await ((IEfDal)dal).Context.Set<prspmbc>().Where(mod=>mod.CODRSP_RP.Equals(code)).Select(mod=>mod.CODETA_EE).ToListAsync();
    }

    #region AbstractManager<,> implementation

    /// <see cref="AbstractManager{TObject,TKey}.GetKey(TObject?)"/>
    public override uint GetKey(prspmbc? obj)
    {
        return obj?.NUMENR_XX ?? 0;
    }

    #endregion ...
}

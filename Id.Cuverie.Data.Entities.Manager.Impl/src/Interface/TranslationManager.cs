/*
 * Manages interf rows keyed by a uint and adds two lookups that match a value in either direction.
 * Both lookups query the Entity Framework context behind the data access layer.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Id.Cuverie.Data.Entities.Manager.Interface;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Interface;

/// <summary>
/// Implementation du manager <see cref="ITranslationManager"/>.
/// </summary>
public class TranslationManager
    : AbstractManager<interf, uint>
    , ITranslationManager
{
    /// <inheritdoc />
    public async Task<interf> GetCorrespC(ILanteNiaDal dal, string type, string code, string value)
    {
        // The dal must be an IEfDal, or the cast throws. The method matches value against
        // CORR01_IT for the given type and code, and skips rows whose CODE02_IT is empty. It
        // returns the first match or null.
        return await ((IEfDal)dal).Context.Set<interf>().Where(data => data.CODINT_IT.Equals(type) == true && data.CODE01_IT.Equals(code) == true && data.CORR01_IT.Equals(value) == true && data.CODE02_IT.Equals("") == false).FirstOrDefaultAsync();
    }

    /// <inheritdoc />
    public async Task<interf> GetCorrespE(ILanteNiaDal dal, string type, string code, string value)
    {
        // This is the reverse lookup. It matches value against CODE02_IT instead, and requires a
        // non-empty CODE01_IT.
        return await ((IEfDal)dal).Context.Set<interf>().Where(data => data.CODINT_IT.Equals(type) == true && data.CODE01_IT.Equals(code) == true && data.CODE02_IT.Equals(value) == true && data.CODE01_IT.Equals("") == false).FirstOrDefaultAsync();
    }

    /// <inheritdoc />
    public override uint GetKey(interf obj)
    {
        // Reads NUMENR_XX as the key; a null entity yields key 0.
        return (obj?.NUMENR_XX).GetValueOrDefault();
    }
}

/*
 * Manager contract for gtiersd rows that returns each gdonpar definition paired with a third's
 * value.
 */
using System.Linq.Expressions;

using CalreRex.Data.Solrinex.Model;
using Id.Common.Query;
using BriroDor.Base;

namespace CalreRex.Data.Solrinex.Manager;

public class DonneeTiers
{
    public required gdonpar Donnee { get; set; }
    /// <summary>
    /// Both members must be set in the initializer, but Valeur may be set to null.
    /// </summary>
    public required gtiersd? Valeur { get; set; }
}

public interface IThirdDataManager : IManager<gtiersd, uint>
{
    Task<IList<DonneeTiers>> GetDonneesTiers(ILanteNiaDal dal, string third);
}

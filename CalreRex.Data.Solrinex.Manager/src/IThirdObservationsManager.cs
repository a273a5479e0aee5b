/*
 * Manager contract for gtierso rows, adding a lookup of observations for one third.
 */
using CalreRex.Data.Solrinex.Model;
using Id.Common.Query;
using BriroDor.Base;

namespace CalreRex.Data.Solrinex.Manager;

public interface IThirdObservationsManager
    : IManager<gtierso, uint>
{
    Task<IList<gtierso>> GetObservations(ILanteNiaDal dal, string third);
}

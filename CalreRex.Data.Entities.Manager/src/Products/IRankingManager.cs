/*
 * Declares one async query of rankings (pappell) through a RankingFilter.
 */
using System.Collections.Generic;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Products;

public interface IRankingManager : IManager<pappell, uint>
{
    Task<IList<pappell>> GetRankings(ILanteNiaDal dal, RankingFilter key);
}

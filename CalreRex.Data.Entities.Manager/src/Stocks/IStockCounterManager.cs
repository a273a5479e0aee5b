using CalreRex.Data.Entities.Model;
using Id.Common.Query;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Stocks;

public interface IStockCounterManager : IManager<pcptstk, uint>
{
    /// <summary>
    /// Incrémente le compteur pour l'année et le code fournis en argument.
    /// </summary>
    /// <param name="dal">DAL de connection à la base de données</param>
    /// <param name="options">Arguments des critères de filtrage</param>
    Task IncrementCounter(ILanteNiaDal dal, FindOptions options);
}

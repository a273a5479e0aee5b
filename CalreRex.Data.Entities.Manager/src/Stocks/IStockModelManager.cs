using CalreRex.Data.Entities.Model;
using Id.Common.Query;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Stocks;

public interface IStockModelManager : IManager<pmodstk, uint>
{
    /// <summary>
    /// Retrouve un modèle de pièce selon son code et ses informations propres.
    /// </summary>
    /// <param name="dal">DAL de connexion à la base de données</param>
    /// <param name="stockModelPk">Le code et les informations du modèle de pièce à retrouver</param>
    /// <returns>Données associées à un modèle de pièce</returns>
    Task<ModelData?> GetByCodeWithInfos(ILanteNiaDal dal, StockModelPk stockModelPk);
}

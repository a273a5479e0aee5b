using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Stocks;

public interface IStockCounterTypeManager : IManager<ptypcsk, uint>
{
    /// <summary>
    /// Détermine le type de compteur pour un type de mouvement associé à un modèle.
    /// </summary>
    /// <param name="dal">DAL de connexion à la base de données</param>
    /// <param name="nature">Code de la nature du mouvement</param>
    /// <param name="model">Identifiant du modèle de pièce</param>
    /// <returns>Le type de compteur correspondant si existant</returns>
    Task<ptypcsk?> DetermineType(ILanteNiaDal dal, string nature, string model);
}

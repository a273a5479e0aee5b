using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using System.Threading.Tasks;

namespace CalreRex.Data.Entities.Manager.Articles
{
    /// <summary>
    /// Interface pour lire et modifier des lignes de conversion des unités <see cref="punicnv"/>
    /// </summary>
    public interface IUnitConversionManager : IManager<punicnv, uint>
    {
        /// <summary>
        /// Charge les paramètres de conversion des unités
        /// </summary>
        /// <param name="dal">source de données</param>
        /// <param name="src">code unité source</param>
        /// <param name="dst">code unité destination</param>
        /// <returns>Les paramètres de conversion des unités</returns>
        Task<UnitConversionParameter> GetConversionParameters(ILanteNiaDal dal, string src, string dst);

    }
}

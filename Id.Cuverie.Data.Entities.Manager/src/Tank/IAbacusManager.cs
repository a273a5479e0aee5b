using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Tank
{
    /// <summary>
    /// Contrat applicatif pour les abaques de cuves ("cuvabaq").
    /// </summary>
    public interface IAbacusManager : IManager<cuvabaq, uint>
    {
        /// <summary>
        /// Despite the method name, the key passed is abacusCode; several gauging rows may come
        /// back.
        /// </summary>
        Task<IList<cuvabaq>> GetByTank(ILanteNiaDal dal, string abacusCode);
    }
}

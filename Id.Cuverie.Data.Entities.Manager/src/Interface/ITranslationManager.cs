/*
 * Manager contract for interf records that adds two asynchronous lookups. Each takes a type, a
 * code and a value and returns one record.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

namespace Id.Cuverie.Data.Entities.Manager.Interface
{
    public interface ITranslationManager : IManager<interf, uint>
    {
        Task<interf> GetCorrespC(ILanteNiaDal dal, string type, string code, string value);
        Task<interf> GetCorrespE(ILanteNiaDal dal, string type, string code, string value);
    }
}

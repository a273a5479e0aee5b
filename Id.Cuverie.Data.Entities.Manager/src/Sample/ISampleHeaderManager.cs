/*
 * Manager contract for anaeche sample headers. It adds lookups by lot, date and tank; SampleForm
 * results for a tank with an optional time limit; lists by product or by tank and product; and a
 * single header by tank, product and analysis code.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

namespace Id.Cuverie.Data.Entities.Manager.Sample
{
    public interface ISampleHeaderManager : IManager<anaeche, uint>
    {

        Task<anaeche> GetbyNumlotDateCuve(ILanteNiaDal dal, string numlot, string date, string codecuve);

        Task<IList<SampleForm>> GetSampleFormsByTankCode(ILanteNiaDal dal, string tankCode, string dateAndTimeLimit = "");
        Task<IList<anaeche>> GetAllByProduct(ILanteNiaDal dal, string codeProduct, bool noCodLab = false);
        Task<IList<anaeche>> GetAllByTankAndProduct(ILanteNiaDal dal, string codeTank, string codeProduct, bool noCodLab = false);
        Task<anaeche> GetByTankProductAnalysis(ILanteNiaDal dal, string codeTank, string codeProduct, string codeAna);
    }
}

/*
 * Declares submit and delete operations for belons and for marcs. Both submits take the same
 * MarcSubmitModel, and each kind can be deleted in bulk from a list of identifiers or singly by
 * annee, tiers and numero.
 */
using Id.Service.Base;
using Id.Cuverie.Model.Marc;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Id.Cuverie.Services.Marc
{
    public interface IMarcServices : IService
    {
        Task SubmitBelon(Model.Marc.MarcSubmitModel marcSubmitModel);
        Task DeleteSomeBelons(IList<MarcIdentifierInfo> identifiers);
        Task DeleteBelon(string annee, string tiers, string numero);
        Task SubmitMarc(Model.Marc.MarcSubmitModel marcSubmitModel);
        Task DeleteSomeMarcs(IList<MarcIdentifierInfo> identifiers);
        Task DeleteMarc(string annee, string tiers, string numero);
    }
}

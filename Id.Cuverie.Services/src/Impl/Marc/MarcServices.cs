using Id.Cuverie.Data.Entities;
using Id.Cuverie.Info.Business.Common;
using Id.Cuverie.Info.Business.Marc;
using Id.Cuverie.Model.Marc;
using Id.Cuverie.Services.Marc;
using Id.Service.WebApiCore.Tools;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Id.Cuverie.Services.Impl.Marc
{
    /// <summary>
    /// Controller for pomace batches; each action checks a right and throws 403 on refusal before
    /// opening a transaction.
    /// </summary>
    [ApiController]
    [Route("MarcServices")]
    [ApiExplorerSettings(GroupName = "Marc")]
    public class MarcServices : ControllerBase, IMarcServices
    {
        private IDalCuverie dal;

        /// <summary>
        /// constructeur
        /// </summary>
        /// <param name="dal">dal de l'application</param>
        public MarcServices(IDalCuverie dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// Reads a header as a boolean flag; a missing, empty or non-boolean value gives false.
        /// </summary>
        private bool CheckHeader(string headerCode)
        {
            bool res = false;
            string header = HeadersTools.Get(Request.Headers, headerCode);
            if (!string.IsNullOrEmpty(header))
            {
                // A failed parse leaves res false, so a malformed header turns the option off
                // instead of failing the request.
                bool.TryParse(header, out res);
            }
            return res;
        }

        /// <summary>
        /// soumettre des belons (que des belons, creation ou mise à jour) : ne fait rien pour des marcs
        /// </summary>
        /// <param name="marcSubmitModel">ensemble de belons a soumettre</param>
        /// <returns></returns>
        [HttpPost]
        [Route("belon/")]
        public async Task SubmitBelon(Model.Marc.MarcSubmitModel marcSubmitModel)
        {
            // Submitting belons needs the U_IPCAUB right; refusal throws a 403 rather than
            // returning silently.
            if (!await Authorization.Check(dal, "U_IPCAUB"))
                throw new Common.Exceptions.Data.DataForbiddenException();       //403

            var modifHandler = new MarcHandler(dal);
            await dal.Dal.OpenTransactionAsync();
            // Beton mode limits the submission to belons; marcs in the same list are left alone.
            await modifHandler.DoSubmit(marcSubmitModel.Marcs, ModeImportMarc.ImportBelon, CheckHeader("x-ids-translate-codes"));
            await dal.Dal.CommitTransactionAsync();
        }

        /// <summary>
        /// supprimer une série de belons ou marcs
        /// </summary>
        /// <param name="identifiers">les identifiants des bleons ou marcs</param>
        /// <returns></returns>
        [HttpDelete]
        [Route("belon/")]
        public async Task DeleteSomeBelons(IList<MarcIdentifierInfo> identifiers)
        {
            // Deleting belons is guarded by T_ENSOR/ENTDEP, not the right used to submit them.
            if (!await Authorization.Check(dal, "T_ENSOR/ENTDEP"))
                throw new Common.Exceptions.Data.DataForbiddenException();       //403

            var modifHandler = new MarcHandler(dal);
            await dal.Dal.OpenTransactionAsync();
            // The whole list is deleted in one transaction, so one failure leaves every entry in
            // place.
            await modifHandler.DoDelete(identifiers, ModeImportMarc.ImportBelon, CheckHeader("x-ids-translate-codes"));
            await dal.Dal.CommitTransactionAsync();
        }

        /// <summary>
        /// supprimer un belon ou marc depuis son identifiant
        /// </summary>
        /// <param name="annee">annee de</param>
        /// <param name="tiers">presseur</param>
        /// <param name="numero">numero</param>
        /// <returns></returns>
        [HttpDelete]
        [Route("belon/{annee}/{tiers}/{numero}/")]
        public async Task DeleteBelon(string annee, string tiers, string numero)
        {
            if (!await Authorization.Check(dal, "T_ENSOR/ENTDEP"))
                throw new Common.Exceptions.Data.DataForbiddenException();       //403

            // The three route parts make up the identifier: year, presser and number.
            var identifier = new MarcIdentifierInfo { Year = annee, Press = tiers, MarcNumber = numero };
            // The single identifier is wrapped in a list so the same bulk delete can be reused.
            IList<MarcIdentifierInfo> lst = new List<MarcIdentifierInfo> { identifier };

            var modifHandler = new MarcHandler(dal);
            await dal.Dal.OpenTransactionAsync();
            await modifHandler.DoDelete(lst, ModeImportMarc.ImportBelon, CheckHeader("x-ids-translate-codes"));
            await dal.Dal.CommitTransactionAsync();
        }

        #region Marc only methods

        /// <summary>
        /// soumettre des marcs (que des marcs, creation ou mise à jour) : ne fait rien pour des belons
        /// </summary>
        /// <param name="marcSubmitModel">ensemble de marcs a soumettre</param>
        /// <returns></returns>
        [HttpPost]
        [Route("marc/")]
        public async Task SubmitMarc(Model.Marc.MarcSubmitModel marcSubmitModel)
        {
            // Submitting marcs needs U_IPMARC; Marc mode leaves belons in the same list alone.
            if (!await Authorization.Check(dal, "U_IPMARC"))
                throw new Common.Exceptions.Data.DataForbiddenException();       //403

            var modifHandler = new MarcHandler(dal);
            await dal.Dal.OpenTransactionAsync();
            await modifHandler.DoSubmit(marcSubmitModel.Marcs, ModeImportMarc.ImportWeighingCall, CheckHeader("x-ids-translate-codes"));
            await dal.Dal.CommitTransactionAsync();
        }

        /// <summary>
        /// supprimer une série de marcs
        /// </summary>
        /// <param name="identifiers">les identifiants des marcs</param>
        /// <returns></returns>
        [HttpDelete]
        [Route("marc/")]
        public async Task DeleteSomeMarcs(IList<MarcIdentifierInfo> identifiers)
        {
            // Unlike belons, marcs are deleted under the same U_IPMARC right used to submit them.
            if (!await Authorization.Check(dal, "U_IPMARC"))
                throw new Common.Exceptions.Data.DataForbiddenException();       //403

            var modifHandler = new MarcHandler(dal);
            await dal.Dal.OpenTransactionAsync();
            await modifHandler.DoDelete(identifiers, ModeImportMarc.ImportWeighingCall, CheckHeader("x-ids-translate-codes"));
            await dal.Dal.CommitTransactionAsync();
        }

        /// <summary>
        /// supprimer un marc depuis son identifiant
        /// </summary>
        /// <param name="annee">annee de</param>
        /// <param name="tiers">presseur</param>
        /// <param name="numero">numero</param>
        /// <returns></returns>
        [HttpDelete]
        [Route("marc/{annee}/{tiers}/{numero}/")]
        public async Task DeleteMarc(string annee, string tiers, string numero)
        {
            if (!await Authorization.Check(dal, "U_IPMARC"))
                throw new Common.Exceptions.Data.DataForbiddenException();       //403

            // Same identifier as the belon route, but the delete below uses Marc mode.
            var identifier = new MarcIdentifierInfo { Year = annee, Press = tiers, MarcNumber = numero };
            IList<MarcIdentifierInfo> lst = new List<MarcIdentifierInfo> { identifier };

            var modifHandler = new MarcHandler(dal);
            await dal.Dal.OpenTransactionAsync();
            await modifHandler.DoDelete(lst, ModeImportMarc.ImportWeighingCall, CheckHeader("x-ids-translate-codes"));
            await dal.Dal.CommitTransactionAsync();
        }

        #endregion
    }
}

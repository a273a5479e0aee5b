/*
 * Looks up code correspondences through the translation manager. When no correspondence is found,
 * it returns the input value unchanged.
 */
using Id.Cuverie.Data.Entities.Manager.Interface;
using Id.Cuverie.Data.Entities.Model;
using System;
using System.Threading.Tasks;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Interface
{
    public class TranslationHelper
    {
        private ILanteNiaDal dal;
        public TranslationHelper(ILanteNiaDal dal)
        {
            this.dal = dal;
        }

        public async Task<string> GetCorrespC(string type, string code, string value)
        {
            var correspondance = await ManagerFactory.GetManager<ITranslationManager>().GetCorrespC(dal, type, code, value);
            // A C correspondence yields its CODE02_IT field.
            return correspondance == null ? value : correspondance.CODE02_IT;
        }

        public async Task<string> GetCorrespE(string type, string code, string value)
        {
            var correspondance = await ManagerFactory.GetManager<ITranslationManager>().GetCorrespE(dal, type, code, value);
            // An E correspondence yields CORR01_IT instead, so the two lookups return different
            // fields.
            return correspondance == null ? value : correspondance.CORR01_IT;
        }
    }
}

using CalreRex.Data.Base;
using CalreRex.Data.Entities;
using CalreRex.Info.Business.Base;
using CalreRex.Info.Model.Base;
using CalreRex.Info.Service.Base;
using Id.Service.Base;
using Swashbuckle.AspNetCore.Annotations;
using Microsoft.AspNetCore.Mvc;



namespace CalreRex.Info.Service.Impl.Base
{
    /// <summary>
    /// Contrôleur pour les civilités
    /// </summary>
    [Route("CiviliteServices")]
    [ApiController]
    [ApiExplorerSettings(GroupName = "Base")]
    public class TitleServices : AbstractGenericTableServices<TitleInfo>, ITitleServices
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public TitleServices(IDalApports dal, IDalBase dalBase) : base(dal, dalBase)
        {
        }

        /// <summary>
        /// Créer une clef métier
        /// </summary>
        /// <param name="code">Code de la civilité</param>
        protected override BusinessKey<CalreRex.Data.Entities.Model.ptabfic> CreateBusinessKey(string code)
        {
            // The code goes into the key exactly as received, with no trimming or check for null
            // or empty, so lookups match only on the raw value.
            return new TitleKey { Code = code };
        }

        /// <summary>
        /// Renvoyer un worker
        /// </summary>
        protected override AbstractGenericTableWorker<TitleInfo> GetWorker()
        {
            // Each call builds a new worker that shares the dal and dalBase handed to this
            // controller.
            return new TitleWorker(dal, dalBase);
        }
    }
}

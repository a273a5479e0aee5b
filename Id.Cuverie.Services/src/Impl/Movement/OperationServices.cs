using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Operation;
using Id.Cuverie.Model.Movement;
using Id.Cuverie.Services.Movement;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Id.Cuverie.Services.Impl.Movement
{
    /// <summary>
    /// Read-only controller over operations; it has no right checks and opens no transaction.
    /// </summary>
    [ApiController]
    [Route("OperationServices")]
    [ApiExplorerSettings(GroupName = "Operations")]
    public class OperationServices : ControllerBase, IOperationServices
    {
        /// <summary>
        /// le dal de l'aplication Cuverie
        /// </summary>
        private IDalCuverie dal;

        /// <summary>
        /// constructeur avec dal
        /// </summary>
        /// <param name="dal">le dal de l'aplication Cuverie</param>
        public OperationServices(IDalCuverie dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// récupération d'une operation depuis l'id de l'operations
        /// </summary>
        /// <param name="id">l'id de l'operation</param>
        /// <returns>OperationInfoModel</returns>
        [HttpGet]
        [Route("{id}/")]
        public async Task<OperationInfo> Get(string id)
        {
            // The route id is used as the operation code; a missing operation is turned into a 404
            // here.
            var res = await new ReadingServiceHelper<OperationInfo, operent, uint>().GetByCode(dal.Dal, new OperationKey { Code = id });
            if (null == res)
                throw new Common.Exceptions.Data.DataNotFoundException(); //404
            return res;
        }

        /// <summary>
        /// lecture de toutes les operations
        /// </summary>
        /// <returns>IList<OperationInfoModel></returns>
        [HttpGet]
        [Route("")]
        public async Task<System.Collections.Generic.IList<OperationInfo>> GetAll()
        {
            // Returns every operation with no filter or paging, so the response grows with the
            // table.
            return await new ReadingServiceHelper<OperationInfo, operent, uint>().GetAll(dal.Dal);
        }
    }
}

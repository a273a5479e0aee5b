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
    /// Read-only controller over operation groups; it has no right checks and opens no transaction.
    /// </summary>
    [ApiController]
    [Route("OperationGroupServices")]
    [ApiExplorerSettings(GroupName = "Operations")]
    public class OperationGroupServices : ControllerBase, IOperationGroupServices
    {
        /// <summary>
        /// le dal de l'aplication Cuverie
        /// </summary>
        private IDalCuverie dal;

        /// <summary>
        /// constructeur avec dal
        /// </summary>
        /// <param name="dal">le dal de l'aplication Cuverie</param>
        public OperationGroupServices(IDalCuverie dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// lecture de tout les groupes d'opérations (y compris ouverts, vides, ...)
        /// </summary>
        /// <returns>IList<OperationGroupInfoModel></OperationGroupInfoModel></returns>
        [HttpGet]
        [Route("")]
        public async Task<IList<OperationGroupInfo>> GetAll([FromQuery] bool details = false)
        {
            // All groups are read, open or empty ones included; the operations are attached only
            // when details is true.
            var res = await new ReadingServiceHelper<OperationGroupInfo, opegrp, uint>().GetAll(dal.Dal);
            // Without details the groups come back without their operations, which keeps the
            // default read lighter.
            if(details)
                await new OperationHolder(dal.Dal).PopulateWithOperations(res);
            return res;
        }

        /// <summary>
        /// récupération d'un groupe d'opération depuis l'id du groupe
        /// </summary>
        /// <param name="id">l'id du groupe</param>
        /// <returns>OperationGroupInfoModel</returns>
        [HttpGet]
        [Route("{id}/")]
        public async Task<OperationGroupInfo> Get(string id, [FromQuery] bool details = false)
        {
            // The route id is used as the group code; a group that is not found gives a 404 before
            // any details are loaded.
            OperationGroupInfo res = await new ReadingServiceHelper<OperationGroupInfo, opegrp, uint>().GetByCode(dal.Dal, new OperationGroupKey { Code = id });
            if (null == res)
                throw new Common.Exceptions.Data.DataNotFoundException(); //404

            if (details)
            {
                // The single group is wrapped in a list so the same bulk population used by GetAll
                // can be reused.
                IList<OperationGroupInfo> lst = new List<OperationGroupInfo> { res };
                await new OperationHolder(dal.Dal).PopulateWithOperations(lst);
            }
            return res;
        }
    }
}

using CalreRex.Info.Model.Base;
using CalreRex.Info.Service.Parameters;
using Id.Common.Exceptions.Data;
using Id.Base.Info.Model.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Id.Common.Tools;
using CalreRex.Info.Business.Parameters;
using CalreRex.Data.Entities;

namespace CalreRex.Info.Service.Impl.Parametres
{
    /// <summary>
    /// Services without callback, called with asynchronous process.
    /// </summary>
    [ApiController]
    [Route(ServicesPath)]
    [ApiExplorerSettings(GroupName = "Parameters")]
    public class CustomDataParametersServices : ControllerBase, ICustomDataParametersServices, IService
    {
        #region Private and protected members

        /// <summary>
        /// Le chemin d'accès au services.
        /// </summary>
        public const string ServicesPath = "ParametrageParticularitesServices";

        /// <summary>
        /// Only the inner Dal of this layer is passed to each ApportsCustomDataHandler.
        /// </summary>
        private IDalApports dal;

        #endregion

        #region Public methods

        /// <summary>
        /// Constructor used in dependency injection.
        /// </summary>
        /// <param name="dal">Data access layer.</param>
        public CustomDataParametersServices(IDalApports dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// Get all custom data definitions
        /// </summary>
        /// <returns>All known definitions</returns>
        [HttpGet]
        [Route("")]
        [SwaggerResponse(200, Type = typeof(IList<CustomDataInfo>))]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task<IList<CustomDataInfo>> GetAll([FromQuery] bool details = false)
        {
            // The details flag is false by default and is passed unchanged to the handler.
            var handler = new ApportsCustomDataHandler(this.dal.Dal);

            return await handler.GetAllCustomDataDefinition(details);
        }

        /// <summary>
        /// Get the custom data definition for a kind
        /// </summary>
        /// <param name="kind">Result will merge definition for the given kind and "common" definitions </param>
        /// <returns>The definition for the given kind</returns>
        [HttpGet]
        [Route("{kind}/")]
        [SwaggerResponse(200, Type = typeof(CustomDataInfo))]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task<CustomDataInfo> GetCustomData(string kind)
        {
            var handler = new ApportsCustomDataHandler(this.dal.Dal);

            // The kind text is turned into an ApportsCustomDataKind before the lookup. The true
            // argument is always passed, so the handler is asked for the merged form described for
            // the kind parameter.
            var info = await handler.GetCustomDataDefinition(EnumHelper.ToEnum<ApportsCustomDataKind>(kind), true);

            // A null definition becomes DataNotFoundException, so the client never receives an
            // empty body.
            if (info == null)
            {
                throw new DataNotFoundException();
            }

            return info;
        }

        /// <summary>
        /// Get a custom data parameter  definition
        /// </summary>
        /// <param name="kind">Result will merge definition for the given kind and "common" definitions </param>
        /// <param name="index">Object that holds a custom data</param>
        /// <returns>THe required parameter</returns>
        [HttpGet]
        [Route("{kind}/{index}/")]
        [SwaggerResponse(200, Type = typeof(CustomDataParameter))]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task<CustomDataParameter> GetSingle(string kind, string index)
        {
            // The index comes from the route as text and must parse as an int; text such as "abc"
            // or a value beyond the int range is rejected here before the data layer is reached.
            if (!int.TryParse(index, out int  intIndex))
            {
                throw new ArgumentException("Custom information index must be an integer");
            }

            var handler = new ApportsCustomDataHandler(this.dal.Dal);

            // The kind is converted the same way as in GetCustomData, and the parsed index picks
            // one parameter within that kind.
            var parameter = await handler.GetCustomDataParameter(EnumHelper.ToEnum<ApportsCustomDataKind>(kind), intIndex);

            // A missing parameter is reported in the same way as a missing definition.
            if (parameter == null)
            {
                throw new DataNotFoundException();
            }

            return parameter;
        }
        #endregion
    }
}

/*
 * Read-only endpoints for apport categories stored as prubcat rows. Both endpoints go through one
 * ReadingServiceHelper that reads through the applications DAL and returns RubricCategoryInfo
 * models. GetAll returns every category, with no filter or paging. Get looks one category up by
 * its code and turns a missing row into DataNotFoundException.
 */
using CalreRex.Data.Entities;
using CalreRex.Info.Business.Contracts;
using CalreRex.Info.Model.Facturation;
using CalreRex.Info.Service.Contracts;
using Id.Common.Exceptions.Data;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Impl.Contracts
{
    /// <summary>
    /// Services dealing with apport categories
    /// </summary>
    [ApiController]
    [Route("CategorieRubriqueServices")]
    [ApiExplorerSettings(GroupName = "Contracts")]
    public class RubricCategoryServices : ControllerBase, IRubricCategoryServices
    {
        private IDalApports dal;
        /// <summary>
        /// Created once in the constructor and shared by both endpoints of this controller
        /// instance. It takes the DAL on each call instead of holding one.
        /// </summary>
        private ReadingServiceHelper<RubricCategoryInfo, Data.Entities.Model.prubcat, uint> serviceHelper;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dal">Identifier applications' DAL</param>
        public RubricCategoryServices(IDalApports dal)
        {
            this.dal = dal;
            this.serviceHelper = new ReadingServiceHelper<RubricCategoryInfo, Data.Entities.Model.prubcat, uint>();
        }

        /// <summary>
        /// Finds the existing apport categories
        /// </summary>
        /// <returns>Apport categories</returns>
        [HttpGet]
        [Route("")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<RubricCategoryInfo>> GetAll()
        {
            return await this.serviceHelper.GetAll(dal.Dal);
        }

        /// <summary>
        /// Returns an apport category
        /// </summary>
        /// <param name="id">The category's code</param>
        /// <returns>The category</returns>
        [HttpGet]
        [Route("{id}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<RubricCategoryInfo> Get(string id)
        {
            // The route id becomes the code of a RubricCategoryKey; unlike rubrics, no year takes
            // part in the lookup.
            RubricCategoryInfo result = await this.serviceHelper.GetByCode(dal.Dal, new RubricCategoryKey() { Code = id });
            if (result == null)
            {
                // A null from the helper means no category has this code, and throwing here
                // matches the documented 404 response.
                throw new DataNotFoundException();
            }
            return result;
        }
    }
}

/*
 * Exposes read-only HTTP GET endpoints for active ingredients: one returns the full list, and one
 * returns a single entry looked up by its code. Both pass the Dal of the injected data access
 * object to a ReadingServiceHelper. That helper is given its manager through the factory lambda
 * set in the constructor.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Base;
using Id.Cuverie.Model.Base;
using Id.Cuverie.Services.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace Id.Cuverie.Services.Impl.Base
{
    [ApiController] 
    [Route("ActiveIngredientServices")]
    [ApiExplorerSettings(GroupName = "Products")]
    public class ActiveIngredientServices : ControllerBase, IActiveIngredientServices
    {
        /// <summary>
        /// Built per controller instance; ManagerCreator hands the helper a lambda that asks the
        /// manager factory for an IActiveIngredientManager, rather than giving it a manager object.
        /// </summary>
        private ReadingServiceHelper<ActiveIngredientInfo, Data.Entities.Model.tabled, uint> serviceHelper;
        private IDalCuverie dal;

        public ActiveIngredientServices(IDalCuverie dal)
        {   
            this.dal = dal;
            serviceHelper = new ReadingServiceHelper<ActiveIngredientInfo, Data.Entities.Model.tabled, uint>()
            {
                ManagerCreator = () =>
                {
                    return BriroDor.Base.ManagerFactory.GetManager<IActiveIngredientManager>();
                }
            };
        }

        [HttpGet]
        [Route("activeingredient/")]
        public async Task<IList<ActiveIngredientInfo>> GetAll()
        {
            return await serviceHelper.GetAll(dal.Dal);
        }

        [HttpGet]
        [Route("activeingredient/{id}/")]
        public async Task<ActiveIngredientInfo> Get(string id)
        {
            ActiveIngredientInfo extensionInfo = await serviceHelper.GetByCode(dal.Dal,new Info.Business.Base.ActiveIngredientKey(){Code=id});
            // A null result from the code lookup becomes DataNotFoundException carrying the
            // requested code, so callers never receive a null ingredient.
            if(extensionInfo==null) 
                throw new Common.Exceptions.Data.DataNotFoundException($"Aucun ingrédient n'existe pour le code {id}");

            return extensionInfo;  
        }

    }
}

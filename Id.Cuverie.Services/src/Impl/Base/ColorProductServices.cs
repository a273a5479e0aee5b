/*
 * Publishes product colours through two GET endpoints, the full list and a lookup by code, with no
 * write operations. Each request forwards the injected Dal to a ReadingServiceHelper. That helper
 * obtains its manager through the lambda assigned in the constructor.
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
    [Route("ColorProductServices")]
    [ApiExplorerSettings(GroupName = "ColorProduct")]
    public class ColorProductServices : ControllerBase, IColorProductServices
    {
        private ReadingServiceHelper<ColorProductInfo, Data.Entities.Model.tabled, uint> serviceHelper;
        private IDalCuverie dal;

        public ColorProductServices(IDalCuverie dal)
        {   
            this.dal = dal;
            // ManagerCreator is a lambda returning an IColorProductManager from the manager
            // factory, so the helper is given a way to get a manager rather than a ready instance.
            serviceHelper = new ReadingServiceHelper<ColorProductInfo, Data.Entities.Model.tabled, uint>()
            {
                ManagerCreator = () =>
                {
                    return BriroDor.Base.ManagerFactory.GetManager<IColorProductManager>();
                }
            };
        }

        [HttpGet]
        [Route("colorproduct/")]
        public async Task<IList<ColorProductInfo>> GetAll()
        {
            return await serviceHelper.GetAll(dal.Dal);
        }

        [HttpGet]
        [Route("colorproduct/{id}/")]
        public async Task<ColorProductInfo> Get(string id)
        {
            ColorProductInfo extensionInfo = await serviceHelper.GetByCode(dal.Dal,new Info.Business.Base.ColorProductKey(){Code=id});
            // A missing product colour surfaces as DataNotFoundException with the requested code
            // instead of returning null to the client.
            if(extensionInfo==null) 
                throw new Common.Exceptions.Data.DataNotFoundException($"Aucune couleur de produit n'existe pour le code {id}");

            return extensionInfo;  
        }

    }
}

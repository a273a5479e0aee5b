/*
 * Serves grape colours as a read-only resource: a GET for the whole list and a GET for one colour
 * by its code. Both calls go through a ReadingServiceHelper fed with the injected Dal. That helper
 * receives its manager from the lambda set in the constructor.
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
    [Route("ColorGrapeServices")]
    [ApiExplorerSettings(GroupName = "ColorGrape")]
    public class ColorGrapeServices : ControllerBase, IColorGrapeServices
    {
        private ReadingServiceHelper<ColorGrapeInfo, Data.Entities.Model.tabled, uint> serviceHelper;
        private IDalCuverie dal;

        public ColorGrapeServices(IDalCuverie dal)
        {   
            this.dal = dal;
            // The helper is created with a ManagerCreator lambda that requests an
            // IColorGrapeManager from the manager factory instead of holding a manager instance.
            serviceHelper = new ReadingServiceHelper<ColorGrapeInfo, Data.Entities.Model.tabled, uint>()
            {
                ManagerCreator = () =>
                {
                    return BriroDor.Base.ManagerFactory.GetManager<IColorGrapeManager>();
                }
            };
        }

        [HttpGet]
        [Route("colorgrape/")]
        public async Task<IList<ColorGrapeInfo>> GetAll()
        {
            return await serviceHelper.GetAll(dal.Dal);
        }

        [HttpGet]
        [Route("colorgrape/{id}/")]
        public async Task<ColorGrapeInfo> Get(string id)
        {
            ColorGrapeInfo extensionInfo = await serviceHelper.GetByCode(dal.Dal,new Info.Business.Base.ColorGrapeKey(){Code=id});
            // When no colour matches the code, the null lookup result is turned into
            // DataNotFoundException naming that code.
            if(extensionInfo==null) 
                throw new Common.Exceptions.Data.DataNotFoundException($"Aucune couleur de cépage n'existe pour le code {id}");

            return extensionInfo;  
        }

    }
}

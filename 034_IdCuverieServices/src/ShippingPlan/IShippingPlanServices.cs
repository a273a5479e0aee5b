using Id.Common.Query;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.ShippingPlan;
using Id.Cuverie.Model.ShippingPlan;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;

namespace Id.Cuverie.Services.ShippingPlan
{
    public interface IShippingPlanServices : IService
    {
        Task<IList<ShippingPlanEntInfo>> GetAll();
        Task<IList<ShippingPlanEntInfo>> GetAllWithFilter(ShippingPlanFilterModel filter);
        Task<IList<ShippingPlanInfo>> GetAllWithDetails(ShippingPlanFilterModel filter);
        Task<ShippingPlanEntInfo> Get(string id);
        Task<ShippingPlanActiveInfo> GetActive(string codeCiterne);
    }
}

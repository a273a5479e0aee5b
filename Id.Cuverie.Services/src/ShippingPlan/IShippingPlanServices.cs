/*
 * Declares shipping plans: headers (ShippingPlanEntInfo) listed, filtered or by id, full plans for
 * a filter, and the active plan for a codeCiterne.
 */
using Id.Cuverie.Model.ShippingPlan;
using Id.Service.Base;

namespace Id.Cuverie.Services.ShippingPlan
{
    public interface IShippingPlanServices : IService
    {
        Task<IList<ShippingPlanEntInfo>> GetAll();
        Task<IList<ShippingPlanEntInfo>> GetAllWithFilter(ShippingPlanFilterModel filter);
        /// <summary>
        /// GetAllWithDetails shares the header filter model but returns ShippingPlanInfo instead of
        /// header infos.
        /// </summary>
        Task<IList<ShippingPlanInfo>> GetAllWithDetails(ShippingPlanFilterModel filter);
        Task<ShippingPlanEntInfo> Get(string id);
        Task<ShippingPlanActiveInfo> GetActive(string codeCiterne);
    }
}

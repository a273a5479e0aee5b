using Id.Cuverie.Data.Entities;
using Id.Cuverie.Info.Business.Product;
using Id.Cuverie.Model.Product;
using BriroDor.Base.Transaction;
using Id.Service.Base;
using Id.Service.Base.Workers;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using Id.Common.Query.Criteria;
using Id.Common.Query;
using Id.Common.Mapping;

namespace Id.Cuverie.Services.Product
{
    public interface IProductServices : IService
    {
        Task<IList<ProductInfo>> Find(ProductFilterModel filter);
        Task<ProductInfo> Get(string id);
        Task<IList<ProductInfo>> GetAll();
        Task<ProductInfo> Create(ProductInfo data);
        Task Update(string code, ProductInfo data);
        Task Delete(string code);
    }
}

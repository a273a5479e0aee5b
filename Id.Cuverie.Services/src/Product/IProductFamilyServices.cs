/*
 * Declares create, read, update and delete of product families keyed by code; Get's result is
 * nullable, and Create reads its data from the request body.
 */
using Id.Cuverie.Model.Product;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;

namespace Id.Cuverie.Services.Product
{
    public interface IProductFamilyServices : IService
    {
        Task<IList<ProductFamilyInfo>> GetAll();
        Task<ProductFamilyInfo?> Get(string code);
        Task<ProductFamilyInfo> Create([FromBody] ProductFamilyInfo data);
        Task Update(string code, ProductFamilyInfo data);
        Task Delete(string code);
    }
}

/*
 * Declares create, read, update and delete of product great families keyed by code; Get's result
 * is nullable, and Create reads its data from the request body.
 */
using Id.Cuverie.Model.Product;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;

namespace Id.Cuverie.Services.Product
{
    public interface IProductGreatFamilyServices : IService
    {
        Task<IList<ProductGreatFamilyInfo>> GetAll();
        Task<ProductGreatFamilyInfo?> Get(string code);
        Task<ProductGreatFamilyInfo> Create([FromBody] ProductGreatFamilyInfo data);
        Task Update(string code, ProductGreatFamilyInfo data);
        Task Delete(string code);
    }
}

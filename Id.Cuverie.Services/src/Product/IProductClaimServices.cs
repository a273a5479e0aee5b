/*
 * Declares create, read, update and delete of product claims keyed by code; Get's result is
 * nullable, and Create reads its data from the request body.
 */
using Id.Cuverie.Model.Product;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;

namespace Id.Cuverie.Services.Product
{
    public interface IProductClaimServices : IService
    {
        Task<IList<ProductClaimInfo>> GetAll();
        Task<ProductClaimInfo?> Get(string code);
        Task<ProductClaimInfo> Create([FromBody] ProductClaimInfo data);
        Task Update(string code, ProductClaimInfo data);
        Task Delete(string code);
    }
}

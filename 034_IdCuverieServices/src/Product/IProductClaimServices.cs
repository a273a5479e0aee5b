using System.Net.Mime;
using System.Text.Json;
using System.Text.Json.Serialization;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Info.Business.Product;
using Id.Cuverie.Model.Product;
using Id.Service.Base;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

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

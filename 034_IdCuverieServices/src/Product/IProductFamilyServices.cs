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
    public interface IProductFamilyServices : IService
    {
        Task<IList<ProductFamilyInfo>> GetAll();
        Task<ProductFamilyInfo?> Get(string code);
        Task<ProductFamilyInfo> Create([FromBody] ProductFamilyInfo data);
        Task Update(string code, ProductFamilyInfo data);
        Task Delete(string code);
    }
}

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
    public interface IProductGreatFamilyServices : IService
    {
        Task<IList<ProductGreatFamilyInfo>> GetAll();
        Task<ProductGreatFamilyInfo?> Get(string code);
        Task<ProductGreatFamilyInfo> Create([FromBody] ProductGreatFamilyInfo data);
        Task Update(string code, ProductGreatFamilyInfo data);
        Task Delete(string code);
    }
}

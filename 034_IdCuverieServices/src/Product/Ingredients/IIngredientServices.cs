using Id.Cuverie.Data.Entities;
using Id.Cuverie.Info.Business.Product.Ingredients;
using Id.Cuverie.Model.Product.Ingredients;
using BriroDor.Base.Transaction;
using Id.Service.Base;
using Id.Service.Base.Workers;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace Id.Cuverie.Services.Product.Ingredients
{
    public interface IIngredientServices : IService
    {
        Task<IngredientInfo> Create(IngredientInfo data);
        Task Delete(string id);
        Task<IngredientInfo> Get(string id);
        Task<IList<IngredientInfo>> GetAll();
        Task<IngredientInfo> Update(string id, IngredientInfo data);
    }
}

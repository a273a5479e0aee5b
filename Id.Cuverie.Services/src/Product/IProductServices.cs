/*
 * Declares create, read, update and delete of products plus a filtered find; Get takes an id,
 * while Update and Delete take a code.
 */
using Id.Cuverie.Model.Product;
using Id.Service.Base;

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

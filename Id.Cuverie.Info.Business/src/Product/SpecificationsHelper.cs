/*
 * Decides whether an operation is allowed for a product by checking that the product's
 * specifications record lists that operation.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Product;
using Id.Cuverie.Model.Product;
using BriroDor.Base;
using System;
using System.Threading.Tasks;

namespace Id.Cuverie.Info.Business.Product;

public class SpecificationsHelper
{
    private IDalCuverie dal;

    public SpecificationsHelper(IDalCuverie dal)
    {
        this.dal = dal;
    }

    public async Task<bool> IsOperationAuthorized(ProductInfo product, string operation)
    {
        if (operation == null)
            throw new ArgumentNullException(nameof(operation));

        // A null product, or one without a specifications code, imposes no restriction and yields
        // true.
        if(product == null)
            return true;

        if (!string.IsNullOrEmpty(product.Specifications))
        {
            // A specifications code with no matching record is treated as bad data and throws,
            // rather than returning false.
            if (null == await ManagerFactory.GetManager<ISpecificationsManager>()
                .GetByCode(dal.Dal, new SpecificationsPk { Code = product.Specifications })
                .GetObjectAsync().ConfigureAwait(false))
                throw new BriroDor.Base.InvalidDataException("Le cahier des charges du produit n'existe pas " + product.Specifications);

            // Otherwise the result is simply whether a row pairing this specification with the
            // operation exists.
            return await ManagerFactory.GetManager<ISpecificationsOperationsManager>()
                .CheckIfExistsAsync(dal.Dal,
                    new SpecificationsOperationsPk {Specification = product.Specifications, Operation = operation})
                .ConfigureAwait(false);
        }
        return true;            
    }
}

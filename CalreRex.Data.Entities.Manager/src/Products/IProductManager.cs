/*
 * Declares async reads of product definitions (pprorec) for a product and year, optionally limited
 * to centers.
 */
using System.Collections.Generic;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Products;

public interface IProductManager : IManager<pprorec, uint>
{
    Task<ProductDefinition> GetDefinition(ILanteNiaDal dal, string product, string year, IList<string>? centers = null);

    /// <summary>
    /// centers is nullable here but, unlike GetDefinition, has no default, so callers must pass it.
    /// </summary>
    Task<IList<pprovac>> GetDefinitionCentres(ILanteNiaDal dal, string product, string year,
        IList<string>? centers);
}

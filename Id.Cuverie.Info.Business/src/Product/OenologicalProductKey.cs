using Id.Cuverie.Data.Entities.Manager.OenologicalProduct;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using Id.Service.Base;
using System;

namespace Id.Cuverie.Info.Business.Product;
/// <summary>
/// Clé métier représentant l'identifiant métier d'une entité.
/// Elle regroupe les champs fonctionnels permettant d'identifier une entité
/// dans le domaine métier (Client, Vendeur, Produit…).
/// </summary>
public class OenologicalProductKey
    : BusinessKey<prolot>, IEquatable<OenologicalProductKey>
{
    /// <summary>
    /// The unique identifier for the product.
    /// </summary>
    public required string Product { get; set; } = null!;

    /// <summary>
    /// The unique identifier for the batch of the product.
    /// </summary>
    public required string Batch { get; set; } = null!;

    /// <summary>
    /// The unique identifier for the vendor of the product.
    /// </summary>
    public required string Vendor { get; set; } = null!;

    /// <inheritdoc />
    public override bool Equals(object? obj) => Equals(obj as OenologicalProductKey);

    /// <inheritdoc />
    public bool Equals(OenologicalProductKey? other) =>
        other is not null &&
        Product == other.Product &&
        Batch == other.Batch &&
        Vendor == other.Vendor;

    /// <inheritdoc />
    public override int GetHashCode() => HashCode.Combine(Product, Batch, Vendor);

    /// <inheritdoc />
    public override IPrimaryKey<prolot> ToPrimaryKey() => new OenologicalProductPk
        { Product = Product, BatchNumber = Batch, Vendor = Vendor };
}

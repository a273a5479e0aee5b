namespace CalreRex.Data.Entities.Manager.CapitalShare
{
    /// <summary>
    /// Ordre de sortie de l'état en capital d'une fiche tiers
    /// </summary>
    public enum CapitalStateOrder
    {
        /// <summary>
        /// par tiers puis produit
        /// </summary>
        ThirdProduct,
        /// <summary>
        /// par produit puis tiers
        /// </summary>
        ProductThird
    }
}

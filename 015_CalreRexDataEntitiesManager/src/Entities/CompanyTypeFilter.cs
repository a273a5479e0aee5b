namespace CalreRex.Data.Entities.Manager.Entities
{
    /// <summary>
    /// Type de société utilisé pour filtrer les tiers
    /// </summary>
    public enum CompanyTypeFilter
    {
        /// <summary>
        /// Société de mandatement
        /// </summary>
        ManagementCompany = 0,
        /// <summary>
        /// Société facturante
        /// </summary>
        BillingCompany = 1
    }
}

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
        BillingCompany = 1,
        Both = 2,
        All = 3,
        Harvester = 4,
        Provider = 5,
        Legal = 6,
        Ptiers = 7,
        WithContracts = 8
    }
}

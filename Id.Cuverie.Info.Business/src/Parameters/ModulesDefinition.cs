/*
 * Holds one on/off flag per optional feature of a database. Every flag starts false in a new
 * instance. ModulesManager then switches some flags on from the database's specific code and
 * overwrites six of them from MOD_ parameters.
 */
namespace Id.Cuverie.Info.Business.Parameters
{
    /// <summary>
    /// Modules activés pour une base
    /// </summary>
    public class ModulesDefinition
    {
        public bool VcpBlendingTasting { get; set; }

        public bool CvcWeighing { get; set; }

        public bool McVcpMails { get; set; }

        public bool InterfacesChoice { get; set; }

        public bool Chaptalization { get; set; }

        public bool RegisterInterfaces { get; set; }

        public bool VcpPreAssignments { get; set; }

        public bool WinescanFossInterfaces { get; set; }

        public bool DetailedEstimations { get; set; }

        public bool ProductPurchaseInformations { get; set; }

        public bool SodimelInterfaces { get; set; }

        public bool CetimInterfaces { get; set; }

        public bool MixingProjects { get; set; }

        public bool PressingInterfaces { get; set; }

        public bool Grouping { get; set; }

        public bool NitrogenSupplement { get; set; }

        public bool TastingOrder { get; set; }

        public bool PhChBacchusInterfaces { get; set; }

        public bool HarvestComposition { get; set; }

        public bool Ferments { get; set; }

        public bool OenologicalProductsStock { get; set; }

        public bool SolrinexInterfaces { get; set; }

        public bool ClearWinesModule { get; set; }

        public bool TransferEntryDocuments { get; set; }

        public bool OtherRegions { get; set; }

        public bool ReleaseControl { get; set; }

        /// <summary>
        /// This is the only flag that is both set by the specific switch (MARTEL) and then
        /// overwritten by a parameter (MOD_DRTSIT). Its final value therefore comes from the
        /// parameter. OtherRegions, ClearWinesModule, SolrinexInterfaces, Ferments and
        /// OenologicalProductsStock come from parameters alone.
        /// </summary>
        public bool SitesPermissions { get; set; }
    }
}

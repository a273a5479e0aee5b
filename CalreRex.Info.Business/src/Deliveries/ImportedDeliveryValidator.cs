/*
 * Checks an imported delivery record before it is used. The object must be non-null and carry an
 * identifier and a harvest year, and every code it references (center, third parties, grape
 * varieties, products, rankings, towns, sharing modes) must exist in the data reached through the
 * injected dal. ImportedDeliveryValidator receives the dal at construction. DoValidation then
 * feeds each check's outcome into the shared ValidationResult under a French field key with a
 * French message. The existence checks are awaited one after another, and the harvest-surface
 * checks run only when their code is filled in.
 */
namespace CalreRex.Info.Business.Deliveries
{
    using CalreRex.Data.Entities.Manager.Base;
    using CalreRex.Data.Entities.Manager.Entities;
    using CalreRex.Data.Entities.Manager.Products;
    using CalreRex.Data.Entities.Manager.Surfaces;
    using CalreRex.Data.Entities.Model;
    using CalreRex.Info.Model.Deliveries;
    using Id.Common.Condition;
    using Id.Common.Validation;
    using BriroDor.Base;
    using BriroDor.Validation;

    /// <summary>
    /// Validator for <see cref="ImportedDeliveryInfo"/>.
    /// </summary>
    public class ImportedDeliveryValidator : AbstractAsyncValidator<ImportedDeliveryInfo>
    {
        /// <summary>
        /// Data access handed to every DataExistsCondition built in DoValidation; it is set once in
        /// the constructor and never replaced afterwards.
        /// </summary>
        private readonly ILanteNiaDal dal;

        /// <summary>
        /// Initializes a new instance of the <see cref="ImportedDeliveryValidator"/> class.
        /// </summary>
        /// <param name="dal">Accès Base de donnée.</param>
        public ImportedDeliveryValidator(ILanteNiaDal dal)
        {
            this.dal = dal;
        }

        /// <inheritdoc cref="AbstractAsyncValidator{T}.DoValidation"/>
        protected override async Task DoValidation(ImportedDeliveryInfo obj, ValidationResult result, CancellationToken cancellationToken = default)
        {
            // A null object is recorded as an error here but does not end the method; the later
            // checks read obj through ?. so they receive null values instead of throwing.
            this.Check(result, Conditions.IsNotNull<ImportedDeliveryInfo>(), obj, "ApportImporteInfo",
                "L'objet ApportImporteInfo ne peut pas être null");
            // Identifier and harvest year are the only fields checked for presence; the code
            // fields below are checked only for existence.
            this.Check(result, Conditions.IsRequired<string>(), obj?.Identifier,
                "Identifiant", "L'identifiant est obligatoire");
            this.Check(result, Conditions.IsRequired<string>(), obj?.HarvestYear,
                "AnneeVendange", "L'année de vendange est obligatoire");

            // Each existence check wraps the code in its matching key type (here CenterPk) and
            // passes it to a DataExistsCondition typed on the entity to look up; awaiting each
            // call makes the lookups run one at a time.
            await Validation.CheckAsync(result, new DataExistsCondition<pcentre>(this.dal), new CenterPk { Code = obj?.CenterCode },
                "CodeCentre", "Le code centre n'existe pas");

            await Validation.CheckAsync(result, new DataExistsCondition<ptiersp>(this.dal), new ThirdPk { Code = obj?.Harvester },
                "CodeTiers", "Le code tiers du livreur n'existe pas");

            await Validation.CheckAsync(result, new DataExistsCondition<pcepage>(this.dal), new GrapeVarietyPk { Code = obj?.WeighedGrapeVariety },
                "PeseeCepage", "Le code cépage de pesée n'existe pas");

            await Validation.CheckAsync(result, new DataExistsCondition<pprorec>(this.dal), new ProductPk { Code = obj?.WeighedProduct },
                "PeseeProduitRecolte", "Le code produit de pesée n'existe pas");

            await Validation.CheckAsync(result, new DataExistsCondition<pappell>(this.dal), new RankingPk { Code = obj?.WeighedRanking },
                "PeseeClassement", "Le code classement de pesée n'existe pas");

            // Uses the same ptiersp entity as the harvester check, but the third generic argument
            // selects IRecipientManager, so this code goes through the recipient manager instead
            // of the two-argument form used for CodeTiers.
            await Validation.CheckAsync(result, new DataExistsCondition<ptiersp, uint, IRecipientManager>(this.dal), new ThirdPk { Code = obj?.WeighedRecipient },
                "PeseeDestinataireEngagement", "Le code destinataire de pesée n'existe pas");

            // Logistique
            await Validation.CheckAsync(result, new DataExistsCondition<pcepage>(this.dal), new GrapeVarietyPk { Code = obj?.BatchGrapeVariety },
                "LotCepage", "Le code cépage de lot n'existe pas");

            await Validation.CheckAsync(result, new DataExistsCondition<pprorec>(this.dal), new ProductPk { Code = obj?.BatchProduct },
                "LotProduitRecolte", "Le code produit de lot n'existe pas");

            // Surface
            await Validation.CheckAsync(result, new DataExistsCondition<pcommun>(this.dal), new TownPk { Code = obj?.DutySurfaceTown },
                "SurfaceDroitCommune", "Le code commune de la surface de droit n'existe pas");

            await Validation.CheckAsync(result, new DataExistsCondition<pcepage>(this.dal), new GrapeVarietyPk { Code = obj?.DutySurfaceGrapeVariety },
                "SurfaceDroitCepage", "Le code cépage de la surface de droit n'existe pas");

            await Validation.CheckAsync(result, new DataExistsCondition<pmexplo>(this.dal), new SharingModePk { Code = obj?.DutySurfaceSharingMode },
                "SurfaceDroitModeExploitation", "Le code mode d'exploitation de la surface de droit n'existe pas");

            // Sharing third parties are looked up through IHarvesterManager, unlike the weighed
            // recipient, which uses IRecipientManager.
            await Validation.CheckAsync(result, new DataExistsCondition<ptiersp, uint, IHarvesterManager>(this.dal), new ThirdPk { Code = obj?.DutySurfaceSharingThird },
                "SurfaceDroitTiersPartage", "Le code tiers de partage de la surface de droit n'existe pas");

            // The harvest-surface codes are optional: each one is checked for existence only when
            // it is non-null and non-empty, whereas the duty-surface codes above are always passed
            // to their condition.
            if (!string.IsNullOrEmpty(obj?.HarvestSurfaceTown))
            {
                await Validation.CheckAsync(result, new DataExistsCondition<pcommun>(this.dal), new TownPk { Code = obj?.HarvestSurfaceTown },
                    "SurfacecueilletteCommune", "Le code commune de la surface de cueillette n'existe pas");
            }

            if (!string.IsNullOrEmpty(obj?.HarvestSurfaceGrapeVariety))
            {
                await Validation.CheckAsync(result, new DataExistsCondition<pcepage>(this.dal), new GrapeVarietyPk { Code = obj?.HarvestSurfaceGrapeVariety },
                    "SurfacecueilletteCepage", "Le code cépage de la surface de cueillette n'existe pas");
            }

            if (!string.IsNullOrEmpty(obj?.HarvestSurfaceSharingMode))
            {
                await Validation.CheckAsync(result, new DataExistsCondition<pmexplo>(this.dal), new SharingModePk { Code = obj?.HarvestSurfaceSharingMode },
                    "SurfaceCueilletteModeExploitation", "Le code mode d'exploitation de la surface de cueillette n'existe pas");
            }

            if (!string.IsNullOrEmpty(obj?.HarvestSurfaceSharingThird))
            {
                // Looked up through IHarvesterManager, the same manager used for the duty-surface
                // sharing third, so both sharing parties resolve against the same manager.
                await Validation.CheckAsync(result, new DataExistsCondition<ptiersp, uint, IHarvesterManager>(this.dal), new ThirdPk { Code = obj?.HarvestSurfaceSharingThird },
                    "SurfaceCueilletteTiersPartage", "Le code tiers de partage de la surface de cueillette n'existe pas");
            }

            //  Declaration
            await Validation.CheckAsync(result, new DataExistsCondition<pprorec>(this.dal), new ProductPk { Code = obj?.DeclarationProduct },
                "ProduitDeclaration", "Le code produit de déclaration n'existe pas");
        }
    }
}

/*
 * Blocks deleting a product while any of a fixed set of tables still refers to its code. Each
 * awaited check looks at one table and its code columns, and adds a failure to the shared result
 * naming that table. The checks run one after another into the same result.
 */
using CalreRex.Info.Model.Products;
using CalreRex.Data.Entities.Model;

using BriroDor.Base;
using Id.Common.Validation;
using Id.Service.Base;

using static BriroDor.Validation.Conditions.DataConditions;

namespace CalreRex.Info.Business.Products
{
    public class ProductDeletionValidator : AbstractDeletionValidator<ProductInfo>
    {
        public ProductDeletionValidator(IDalWrapper dal) : base(dal) { }

        protected override async Task DoValidation(ProductInfo obj, ValidationResult result, CancellationToken cancellationToken = default(CancellationToken))
        {
            
            // All checks share this context; only the table label and the columns change from one
            // call to the next.
            var context = new ConstraintConditionContext<ProductInfo>
            {
                Result = result,
                TestedObject = obj,
                BaseMessage = "Le produit est utilisé dans {0}",
                ColumnName = "Code"
            };

            // Surfaces refer to a product through two columns, so both are tested against the
            // product code in one check.
            await ConstraintConditionOrAsync<psurfac>(context, "les surfaces", (PsurfacFields.OFFDEN_SU, o => o.Code), (PsurfacFields.RECDEN_SU, o => o.Code));
            await ConstraintConditionAsync<pbplots>(context, "les lots", (PbplotsFields.CODDEN_DM, o => o.Code));
            await ConstraintConditionAsync<ppmarcs>(context, "les marcs", (PpmarcsFields.CODDEN_DM, o => o.Code));
            await ConstraintConditionAsync<pexplig>(context, "les lignes d'expédition", (PexpligFields.CODDEN_DM, o => o.Code));
            await ConstraintConditionAsync<pbpvent>(context, "les lignes de pesée", (PbpventFields.CODDEN_DM, o => o.Code));
            await ConstraintConditionAsync<pcommun>(context, "les communes", (PcommunFields.CODDEN_DM, o => o.Code));
            await ConstraintConditionAsync<pcompro>(context, "les communes", (PcomproFields.CODDEN_DM, o => o.Code));
            // Contributions are tested on three columns in one check, under a single label.
            await ConstraintConditionOrAsync<papport>(context, "les apports", (PapportFields.PSDENO_PP, o => o.Code), (PapportFields.LLDENO_PP, o => o.Code), (PapportFields.PRODEC_PP, o => o.Code));
            await ConstraintConditionAsync<prubriq>(context, "les rubriques", (PrubriqFields.FLCPRO_RU, o => o.Code));
            await ConstraintConditionAsync<pcaldet>(context, "les documents de facturation", (PcaldetFields.CODDEN_DM, o => o.Code));
            await ConstraintConditionAsync<pcatapp>(context, "les catégories d'appellation", (PcatappFields.CODDEN_DM, o => o.Code));
            await ConstraintConditionAsync<particl>(context, "les articles", (ParticlFields.CODDEN_DM, o => o.Code));
        }
    }
}

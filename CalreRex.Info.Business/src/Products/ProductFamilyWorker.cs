/*
 * Validates product family records, bound to the pfampro entity, before they are saved or deleted,
 * on top of a generic data worker. Saving requires a code in a valid format, a label and a short
 * label, and rejects a code that is already taken only when no update context is passed. Deletion
 * is refused while any pprorec row still refers to the family's code.
 */
using CalreRex.Data.Base;
using CalreRex.Data.Entities.Manager.Products;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Products;
using Id.Common.Condition;
using Id.Common.Info.Business.Worker;
using Id.Common.Model.Info.Business.Common;
using Id.Common.Validation;
using BriroDor.Base;
using BriroDor.Validation;
using Id.Service.Base;
using static Id.Common.Validation.Validation;

namespace CalreRex.Info.Business.Products
{
    public class ProductFamilyWorker : BasicApportsDataWorker<ProductFamilyInfo, pfampro>
    {
        public ProductFamilyWorker(IDalWrapper dal, IDalBase dalBase) : base(dal, dalBase)
        {
            ApplicationName = "VITPRE";
            OptionName = "PS_PROREC";
        }
        protected override IAsyncValidator<ProductFamilyInfo> GetValidator(UpdateContext? updateContext)
        {
            return new FuncAsyncValidator<ProductFamilyInfo>(async (obj, result) =>
            {
                // code : obligatoire
                Check(result, Conditions.IsRequired<string>(), obj.Code, nameof(obj.Code), "Le code est obligatoire");
                // le code ne doit pas déjà exister
                if (updateContext is null)
                {
                    // The existence check runs only without an update context, so saving an
                    // existing family under its own code is not reported as a duplicate.
                    await CheckNotAsync(result, new DataExistsCondition<pfampro>(dal.Dal), new ProductFamilyPk { Code = obj.Code }, nameof(obj.Code), "La famille de produits existe déjà avec ce code");
                }
                // code : format valide
                Check(result, Id.Common.Info.Business.Conditions.DataConditions.CheckCode(), obj.Code, nameof(obj.Code), "Le code est invalide");
                // libellé : obligatoire
                Check(result, Conditions.IsRequired<string>(), obj.Label, "Libelle", "Le libellé est obligatoire");
                // libellé réduit : obligatoire
                Check(result, Conditions.IsRequired<string>(), obj.ShortLabel, "LibelleReduit", "Le libellé réduit est obligatoire");

            });
        }
        protected override IAsyncValidator<ProductFamilyInfo> GetDeletionValidator()
        {
            // Deletion has its own validator, separate from the save rules, and here it looks only
            // at references from products.
            return new FuncAsyncValidator<ProductFamilyInfo>(async (obj, result) =>
            {
                // la famille ne doit pas être utilisée
                var ctx = new ConstraintConditionContext<ProductFamilyInfo>
                {
                    Result = result,
                    TestedObject = obj,
                    BaseMessage = "La famille de produits est utilisée dans {0}",
                    ColumnName = nameof(obj.Code),
                };
                // Searches pprorec rows whose CODFAM_FD column equals the family code, and reports
                // a match against the Code column using the base message.
                await ConstraintConditionAsync<CalreRex.Data.Entities.Model.pprorec>(ctx, "les produits", (PprorecFields.CODFAM_FD, x => x.Code));
            });
        }

    }
}

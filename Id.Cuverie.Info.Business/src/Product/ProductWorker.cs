/*
 * Data worker for products, adding three hooks to the shared base worker: a deletion check, the
 * field validator for saves, and defaults filled in before creation. Deletion is blocked while the
 * product code appears in samples, vats, stock movements or composition lines, and every check
 * writes into the same result, so each blocking use adds its own failure. Before creation, empty
 * fields are copied from the product family record, but only when that family is given and found.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Manager.Parameter;
using Id.Cuverie.Data.Entities.Manager.Product;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Common;
using Id.Cuverie.Model.Product;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Validation;
using BriroDor.Base;
using BriroDor.Validation;
using Id.Service.Base;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Id.Cuverie.Info.Business.Product;

public class ProductWorker : BasicCuverieDataWorker<ProductInfo, produit>
{
    public ProductWorker(IDalCuverie dal)
        : base(dal)
    {
        OptionName = "S_PR0000";
    }

    protected override IAsyncValidator<ProductInfo> GetDeletionValidator()
    {
        return new FuncAsyncValidator<ProductInfo>(
            async (obj, result) =>
            {
                ConstraintConditionContext<ProductInfo> context = new ConstraintConditionContext<ProductInfo>
                    {
                        Result = result,
                        TestedObject = obj,
                        BaseMessage = "Le produit est utilisé dans {0}",
                        ColumnName = "CODPRO_PR"
                    };

                await ConstraintConditionAsync<anaeche>(context, "les échantillons",
                    (AnaecheFields.CODPRO_PR, x => x.Code));
                await ConstraintConditionAsync<cuve>(context, "les cuves", 
                    (CuveFields.CODPRO_PR, x => x.Code));

                // Movement lines need a custom query: a line counts when its origin type is K or P
                // and its origin product is this code, or when its destination type is K or P and
                // its destination product is this code.
                IMovementLineManager manager = ManagerFactory.GetManager<IMovementLineManager>();
                FindOptions options = new FindOptions();
                options.AddCriterion(
                    Criteria.Or(
                        Criteria.And(
                            Criteria.In(MvtligFields.TYPORI_ML, new[] { "K", "P" }),
                            Criteria.Equals(MvtligFields.PROORI_ML, obj.Code)
                        ),
                        Criteria.And(
                            Criteria.In(MvtligFields.TYPDES_ML, new[] { "K", "P" }),
                            Criteria.Equals(MvtligFields.PRODES_ML, obj.Code)
                        )

                    )
                );

                // Any count above zero adds one failure keyed on CODPRO_PR, with les mouvements
                // placed into the {0} of the base message.
                if (manager
                        .GetAll(dal.Dal, options).Count > 0)
                {
                    context.Result.AddFailure(
                        new ValidationFailure(context.ColumnName, obj?.Code,
                            string.Format(context.BaseMessage, "les mouvements"))
                    );
                }

                // The three composition tables share one label, so their failures carry the same
                // text.
                await ConstraintConditionAsync<compoc>(context, "les lignes de composition",
                    (CompocFields.CODPRO_PR, x => x.Code)
                );
                await ConstraintConditionAsync<compov>(context, "les lignes de composition",
                    (CompovFields.CODPRO_PR, x => x.Code)
                );
                // In this table the code is searched in two columns, CODPRO_PR and CODPRO_CN,
                // passed together as key candidates.
                await ConstraintConditionAsync<compoe>(context, "les lignes de composition",
                    (new KeyCandidates(
                        new[] { CompoeFields.CODPRO_PR, CompoeFields.CODPRO_CN }), x => x.Code)
                );
            }
        );
    }

    protected override IAsyncValidator<ProductInfo> GetValidator(UpdateContext updateContext)
    {
        return new ProductInfoValidator(dal as IDalCuverie, updateContext?.PreviousObject);
    }

    protected override async Task BeforeCreation(ProductInfo newObject, CancellationToken cancellationToken = default)
    {

        // With no family, or a family code that finds no record, the new object is left exactly as
        // given.
        if (!string.IsNullOrEmpty(newObject.Family))
        {
            fampro family = ManagerFactory.GetManager<IProductFamilyManager>()
                .GetByCode(dal.Dal, new ProductFamilyPk { Code = newObject.Family });
            if (family != null)
            {
                // Each default only fills a field the caller left empty, so explicit values always
                // win over the family's.
                if (string.IsNullOrEmpty(newObject.Type))
                    newObject.Type = family.TYPPRO_PR;

                if (string.IsNullOrEmpty(newObject.Color))
                    newObject.Color = family.COULEU_PR;

                // The trace flag is converted from the family's GESCOM_PR text through
                // StringToBool; an existing composition object is not touched.
                if (newObject.Composition == null)
                {
                    newObject.Composition = new ProductCompositionInfo()
                    {
                        Trace = MappingTools.StringToBool(family.GESCOM_PR)
                    };
                }

                // When the family manages years, an empty year becomes the current year from the
                // local clock, as a string.
                if (new FamilyMgmtSettings(family).YearManaged &&
                    string.IsNullOrEmpty(newObject.Year))
                {
                    newObject.Year = DateTime.Now.Year.ToString();
                }

                if (new FamilyMgmtSettings(family).ClaimManaged &&
                    string.IsNullOrEmpty(newObject.Claim))
                {
                    // The claim comes from parameter PAR_CODREV with key 01; if no parameter is
                    // returned, the null-conditional leaves Claim null.
                    newObject.Claim = (await ManagerFactory.GetManager<IParamcatManager>()
                        .GetParam(dal.Dal, "PAR_CODREV", "01"))?.VATEXT_PC;
                }

            }
        }
    }
}

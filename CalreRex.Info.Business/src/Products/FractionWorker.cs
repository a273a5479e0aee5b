/*
 * Keeps a split record and its list of values in step. Before creation or update, the total is
 * recomputed as the sum of the values. The hooks after creation, update and deletion then write,
 * replace or remove the value rows that carry the split's code. Values are stamped with the split
 * code before validation. Reads attach values only when GetDetails is set, using one query for all
 * returned codes. Validation checks the required fields, a free code on creation, no repeated
 * value type, and each value through its own validator.
 */
using CalreRex.Data.Base;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Products;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Mapping;
using CalreRex.Info.Model.Products;
using Id.Common.Condition;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Validation;
using Id.Common.Info.Business.Conditions;
using Id.Common.Info.Business.Worker;
using Id.Common.Mapping;
using BriroDor.Base;
using BriroDor.Validation;

using Id.Service.Base;
using System.Linq.Expressions;
using static BriroDor.Validation.Conditions.DataConditions;
using String = System.String;

namespace CalreRex.Info.Business.Products
{
    public class FractionWorker : BasicApportsDataWorker<FractionInfo, pfracti>
    {

        /// <summary>
        /// When false, CompleteObjects returns at once and results keep whatever FractionValues
        /// they already had; when true, the values are loaded from the value table.
        /// </summary>
        public bool GetDetails { get; set; }

        public FractionWorker(IDalWrapper dal, IDalBase dalBase) : base(dal, dalBase)
        {
            ApplicationName = "VITPRE";
            OptionName = "PS_FRACTI";
        }

        protected override async Task BeforeValidation(FractionInfo newObject, UpdateContext updateContext, FractionInfo providedObject,
         CancellationToken cancellationToken = default(CancellationToken))
        {
            // Each value is stamped with the parent code so a value cannot be saved under another
            // split; a null list stays null. An update rebuilds newObject from the stored row, so the
            // values are taken from what the caller sent (a patch sends no object).
            newObject.FractionValues = (providedObject ?? newObject).FractionValues?.Select(c =>
            {
                c.FractionCode = newObject.Code;
                return c;
            }).ToList();
        }

        /// <summary>
        /// ActiveData is forced to true for every new split. Total is left as sent when the list is
        /// null; otherwise values 30, 50 and 20, for example, give a total of 100.
        /// </summary>
        protected override async Task BeforeCreation(FractionInfo newObject, CancellationToken cancellationToken = default(CancellationToken))
        {
            newObject.ActiveData = true;

            if (newObject.FractionValues != null)
            {
                newObject.Total = newObject.FractionValues.Sum(x => x.Value);
            }
        }

        /// <summary>
        /// Same sum as on creation, but applied to the sent object; a null list leaves the sent
        /// Total as it was.
        /// </summary>
        protected override async Task BeforeUpdate(FractionInfo providedObject, UpdateContext updateContext, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (providedObject.FractionValues != null)
            {
                providedObject.Total = providedObject.FractionValues.Sum(x => x.Value);
            }
        }

        protected override async Task AfterCreation(FractionInfo newObject, pfracti raw, FractionInfo providedObject,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            // newObject is read back from the stored row, so the values come from the sent object.
            if (providedObject.FractionValues != null)
            {
                await CreateValues(providedObject.FractionValues.ToList());
            }
        }

        protected override async Task AfterUpdate(FractionInfo newObject, pfracti newData, UpdateContext updateContext, FractionInfo providedObject,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            // Values are replaced by deleting then creating by code, so every old value row goes
            // even if only one changed. A null list keeps the stored rows, while an empty list
            // removes them all and creates none.
            if (newObject.FractionValues != null)
            {
                await DeleteValues(newObject.Code);
                await CreateValues(newObject.FractionValues.ToList());
            }
        }

        /// <summary>
        /// Removes every value row whose parent code matches the deleted split.
        /// </summary>
        protected override async Task AfterDeletion(FractionInfo previousObject, CancellationToken cancellationToken = default(CancellationToken))
        {
            await DeleteValues(previousObject.Code);
        }

        protected override async Task CompleteObjects(IList<FractionInfo> results,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            if (!GetDetails)
            {
                return;
            }
            
            // One IN query over all result codes, instead of one query per split.
            var findOptions = new FindOptions();
            findOptions.AddCriterion(
                Criteria.In(PfravalFields.CODFRA_FR, results.ToList().Select(x => x.Code)));

            IList<FractionValueInfo> values = MapperFacade.MapList<pfraval, FractionValueInfo>(
                await ManagerFactory.GetManager<IFractionValueManager>().GetAllAsync(dal.Dal,findOptions)
                );
            // When no value exists for any of the codes, results are returned as they are, so
            // their lists are not reset to empty.
            if (values == null || values.Count == 0)
            {
                return;
            }
            // Each result gets a fresh list with only its own values. With codes A and B and value
            // rows A, A, B, split A ends with two values and B with one; a code with no rows gets
            // an empty list.
            foreach (var result in results)
            {
                result.FractionValues = new List<FractionValueInfo>();
                foreach (var value in values.Where(x => x.FractionCode == result.Code))
                {
                    result.FractionValues.Add(value);    
                }
            }
        }

        /// <summary>
        /// Maps the info objects to rows and inserts them in one call; the FractionCode on each
        /// value decides which split the rows belong to.
        /// </summary>
        private async Task CreateValues(List<FractionValueInfo> valuesInfo)
        {
            var manager = ManagerFactory.GetManager<IFractionValueManager>();

            var values = MapperFacade.MapList<FractionValueInfo, pfraval>(valuesInfo);

            await manager.CreateAllAsync(dal.Dal, values);
        }

        /// <summary>
        /// A single criterion on the parent code, so every value row of that split is deleted.
        /// </summary>
        private async Task DeleteValues(string code)
        {
            var manager = ManagerFactory.GetManager<IFractionValueManager>();

            FindOptions findOptions = new FindOptions();

            findOptions.AddCriterion(
                Criteria.Equals(PfravalFields.CODFRA_FR, code));

            await manager.DeleteAllAsync(dal.Dal, findOptions);
        }

        protected override IAsyncValidator<FractionInfo> GetDeletionValidator()
        {
            return new FuncAsyncValidator<FractionInfo>(async (FractionInfo obj, ValidationResult result) =>
            {
                // Each check below looks for rows in one table whose named column equals the split
                // code. It adds a failure to result under Code, with the label naming that table
                // in the message.
                var context = new ConstraintConditionContext<FractionInfo>
                {
                    Result = result,
                    TestedObject = obj,
                    BaseMessage = "Le fractionnement est utilisé dans {0}",
                    ColumnName = "Code"
                };

                await ConstraintConditionAsync<ppmarcs>(context, "les marcs", (PpmarcsFields.CODFRA_FR, x => x.Code));
                await ConstraintConditionAsync<ptiersp>(context, "les destinataires", (PtierspFields.DSTFRD_TI, x => x.Code));
                await ConstraintConditionAsync<pcentre>(context, "les centres", (PcentreFields.MAFRAC_CN, x => x.Code));
                await ConstraintConditionAsync<pprorec>(context, "les produits", (PprorecFields.CODFRA_FR, x => x.Code));
            });
        }

        protected override IAsyncValidator<FractionInfo> GetValidator(UpdateContext updateContext)
        {
            return new FuncAsyncValidator<FractionInfo>(async (FractionInfo obj, ValidationResult result) =>
            {

                Validation.Check(result, Id.Common.Condition.Conditions.IsRequired<String>(),
                    () => obj.Code, "Le code est obligatoire");

                // A null context marks a creation. Only then is the code checked for being free
                // and the value list required, so an update may leave the values out.
                if (updateContext == null)
                {
                    await Validation.CheckNotAsync(result,
                        new DataExistsCondition<pfracti>(dal.Dal),
                        new FractionPk { Code = obj.Code }, "Code",
                        "Le fractionnement existe déjà avec ce code");

                    Validation.Check(result, Id.Common.Condition.Conditions.IsRequired<IList<FractionValueInfo>>(),
                        () => obj.FractionValues, "Les valeurs de fractionnement sont obligatoires");
                }
                Validation.Check(result, DataConditions.CheckCode(), () => obj.Code, "Le code est invalide");
                Validation.Check(result, Id.Common.Condition.Conditions.IsRequired<String>(),
                    () => obj.Label, "Le libellé est obligatoire");
                Validation.Check(result, Id.Common.Condition.Conditions.IsRequired<String>(),
                    () => obj.ShortLabel, "Le libellé réduit est obligatoire");


                if (obj.FractionValues != null)
                {
                    // Fewer groups than values means a type repeats: types X, X, Y give two groups
                    // for three values. The joined text holds each distinct type once, here X, Y.
                    if(obj.FractionValues.GroupBy(x => x.FractionTypeCode).Count() < obj.FractionValues.Count())
                    {
                        var types = String.Join(", ", obj.FractionValues.Select(x => x.FractionTypeCode).Distinct());

                        result.AddFailure(new ValidationFailure("valeursFractionnement",types,
                            "Les types de fractionnements suivants sont présents plusieurs fois dans la lise des valeurs"));
                    }

                    // Each value is also checked on its own, and failures go into the same result.
                    // The split itself is validated above and is not stored yet on creation.
                    var valueValidator = new FractionValueValidator(dal as IDalApports, null, false);
                    // These checks run even after a duplicate-type failure, so all problems land
                    // in the same result.
                    foreach (var value in obj.FractionValues)
                    {
                        await valueValidator.Validate(value, result);
                    }
                }
            });
        }
    }
}

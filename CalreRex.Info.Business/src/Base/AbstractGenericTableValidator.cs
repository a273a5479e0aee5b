/*
 * Shared async validation for generic-table records. It checks that the code is present, unique
 * when the record is new, and well formed, and that both labels are given. Subclasses supply the
 * primary key builder and the manager used for the existence lookup.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Base;
using Id.Common.Condition;
using Id.Common.Info.Business.Conditions;
using Id.Common.Validation;
using BriroDor.Base;
using BriroDor.Validation;
using System.Threading;
using System.Threading.Tasks;

namespace CalreRex.Info.Business.Base
{
    public abstract class AbstractGenericTableValidator<T> : AbstractAsyncValidator<T>

        where T : AbstractTabficInfo
    {
        protected IDalApports dal;
        /// <summary>
        /// Null when a new record is being validated; otherwise the uniqueness check is skipped.
        /// </summary>
        protected T previousObj;
        /// <summary>
        /// Entity name placed at the start of the duplicate-code message.
        /// </summary>
        protected string fullEntityName;

        protected abstract IPrimaryKey<ptabfic> CreatePk(string code);

        protected abstract IManager<ptabfic, uint> GetManager();


        protected AbstractGenericTableValidator(IDalApports dal, T previousObj, string fullEntityName)
        {
            this.dal = dal;
            this.previousObj = previousObj;
            this.fullEntityName = fullEntityName;
        }

        protected override async Task DoValidation(T obj, ValidationResult result, CancellationToken cancellationToken = default)
        {
            Validation.Check(result,
                   Conditions.IsRequired<string>(), obj.Code, nameof(obj.Code), "Le code est obligatoire");

            if (previousObj == null)
            {

                // Validation fails when a row keyed by CreatePk(obj.Code) is found. GetManager is
                // passed to the condition as a factory rather than called here.
                await Validation.CheckNotAsync(result,
                  new DataExistsCondition<ptabfic>(dal.Dal, () =>
                  {
                      return GetManager();
                  }), CreatePk(obj.Code), nameof(obj.Code), fullEntityName + " existe déjà avec ce code");


            }

            Validation.Check(result,
                DataConditions.CheckCode(), obj.Code, nameof(obj.Code), "Le code est invalide");

            // Label failures are recorded under the names Libelle and LibelleReduit, not under the
            // property names.
            Validation.Check(result,
             Conditions.IsRequired<string>(), obj.Label, "Libelle", "Le libellé est obligatoire");

            Validation.Check(result,
                  Conditions.IsRequired<string>(), obj.ShortLabel, "LibelleReduit", "Le libellé réduit est obligatoire");
        }

    }
}

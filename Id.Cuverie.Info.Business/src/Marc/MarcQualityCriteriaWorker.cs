/*
 * Binds MarcQualityCriteriaInfo to the critrm entity through the shared Cuverie data worker base.
 * Saves are checked by MarcQualityCriteriaValidator. Deletion has its own validator, built from a
 * function.
 */
using Id.Common.Validation;
using Id.Cuverie.Info.Business.Common;
using Id.Cuverie.Model.Marc;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Service.Base;

namespace Id.Cuverie.Info.Business.Marc
{
    /// <summary>
    /// Worker pour les critères qualitatifs MARC
    /// </summary>
    public class MarcQualityCriteriaWorker : BasicCuverieDataWorker<MarcQualityCriteriaInfo, Data.Entities.Model.critrm>
    {
        /// <summary>
        /// The data access passed here is handed to the base class. It is the same dal that
        /// GetValidator later reads.
        /// </summary>
        public MarcQualityCriteriaWorker(IDalCuverie dal)
            : base(dal)
        {
        }

        protected override IAsyncValidator<MarcQualityCriteriaInfo> GetDeletionValidator()
            => new FuncAsyncValidator<MarcQualityCriteriaInfo>(async (obj, result) =>
            {
                new ConstraintConditionContext<MarcQualityCriteriaInfo>
                {
                    Result = result,
                    TestedObject = obj,
                    BaseMessage = "Le critère qualitatif est utilisé dans {0}",
                    ColumnName = "Id"
                };
            });

        /// <summary>
        /// A new validator is built on each call and the update context is ignored. The validator
        /// needs the inner Dal exposed by the worker's data access, not the wrapper itself.
        /// </summary>
        protected override IAsyncValidator<MarcQualityCriteriaInfo> GetValidator(UpdateContext updateContext)
            => new MarcQualityCriteriaValidator(dal.Dal);
    }
}

/*
 * Base for async validators that flag an object as still in use by other data. Each helper builds
 * a DataUsedCondition over the wrapped DAL from pairs of key candidates and accessors that read
 * values off the tested object, then evaluates it against the tested object. On true it adds one
 * failure for the context's column, whose message is the context's base message formatted with the
 * target data name as argument {0}. The Or helpers pass ConditionCombine.Or to the condition,
 * while the others leave the combination to its default. Sync and async twins differ only in how
 * the condition is evaluated.
 */
using Id.Common.Condition;
using Id.Common.Validation;
using BriroDor.Base;
using BriroDor.Validation;

namespace Id.Service.Base;

public abstract class AbstractDeletionValidator<Tp>(IDalWrapper dal) : AbstractAsyncValidator<Tp>
	where Tp : class
{
    /// <summary>
    /// Shared with subclasses. Each helper reads dal.Dal when it runs, not when the validator is
    /// built.
    /// </summary>
    protected IDalWrapper dal = dal;

    /// <summary>
    /// TargetDataTp is only passed on to DataUsedCondition to pick the data searched for
    /// references. keysAccessor is params, so callers list the pairs inline.
    /// </summary>
    protected void ConstraintCondition<TargetDataTp>(ConstraintConditionContext<Tp> context, string targetDataName, params (KeyCandidates, Func<Tp, object>)[] keysAccessor)
		where TargetDataTp : class
	{
		DataUsedCondition<Tp, TargetDataTp> condition = new(dal.Dal, keysAccessor);
		if (condition.Evaluate(context.TestedObject))
		{
			context.Result.AddFailure(new ValidationFailure(context.ColumnName, context.TestedObject, string.Format(context.BaseMessage, targetDataName)));
		}
	}

	protected async Task ConstraintConditionAsync<TargetDataTp>(ConstraintConditionContext<Tp> context, string targetDataName, params (KeyCandidates, Func<Tp, object>)[] keysAccessor)
		where TargetDataTp : class
	{
		DataUsedCondition<Tp, TargetDataTp> condition = new(dal.Dal, keysAccessor);
		if (await condition.EvaluateAsync(context.TestedObject).ConfigureAwait(false))
		{
			context.Result.AddFailure(new ValidationFailure(context.ColumnName, context.TestedObject, string.Format(context.BaseMessage, targetDataName)));
		}
	}

	protected void ConstraintConditionOr<TargetDataTp>(ConstraintConditionContext<Tp> context, string targetDataName, params (KeyCandidates, Func<Tp, object>)[] keysAccessor)
		where TargetDataTp : class
	{
		DataUsedCondition<Tp, TargetDataTp> condition = new(dal.Dal, ConditionCombine.Or, keysAccessor);
		if (condition.Evaluate(context.TestedObject))
		{
			context.Result.AddFailure(new ValidationFailure(context.ColumnName, context.TestedObject, string.Format(context.BaseMessage, targetDataName)));
		}
	}

	protected async Task ConstraintConditionOrAsync<TargetDataTp>(ConstraintConditionContext<Tp> context, string targetDataName, params (KeyCandidates, Func<Tp, object>)[] keysAccessor)
		where TargetDataTp : class
	{
		DataUsedCondition<Tp, TargetDataTp> condition = new(dal.Dal, ConditionCombine.Or, keysAccessor);
		if (await condition.EvaluateAsync(context.TestedObject).ConfigureAwait(false))
		{
			context.Result.AddFailure(new ValidationFailure(context.ColumnName, context.TestedObject, string.Format(context.BaseMessage, targetDataName)));
		}
	}
}

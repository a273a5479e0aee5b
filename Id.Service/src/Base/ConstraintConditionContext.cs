/*
 * Holds the tested object, column name, base message and validation result for one constraint
 * check.
 */
using Id.Common.Validation;

namespace Id.Service.Base;

public class ConstraintConditionContext<Tp>
{
	public Tp TestedObject { get; set; }

	public string ColumnName { get; set; }

	public string BaseMessage { get; set; }

	public ValidationResult Result { get; set; }
}

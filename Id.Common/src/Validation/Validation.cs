/*
 * Static helpers that test one value against a condition and, when the test fails, append a
 * ValidationFailure with a field name, the value and a message to a shared result. Check and
 * CheckAsync fail when the condition is false; CheckNot and CheckNotAsync fail when it is true.
 * The expression overloads compile and run the lambda on every call to get the value, and they
 * work out the field name only on failure, from the member the lambda reads.
 */
using Id.Common.Condition;
using System;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using System.Threading.Channels;
using System.Threading.Tasks;

namespace Id.Common.Validation;

/// <summary>
/// Static class that eases data validation.
/// </summary>
public static class Validation
{
    public static bool Check<Type>(ValidationResult result, IEvaluable<Type> cond, Type value, string fieldName, string message)
    {
        if (!cond.Evaluate(value))
        {
            result.AddFailure(new ValidationFailure(fieldName, value, message));
            return false;
        }

        return true;
    }

    public static async Task<bool> CheckAsync<Type>(ValidationResult result, IAsyncEvaluable<Type> cond, Type value, string fieldName, string message)
    {
        if (!await cond.EvaluateAsync(value).ConfigureAwait(false))
        {
            result.AddFailure(new ValidationFailure(fieldName, value, message));
            return false;
        }

        return true;
    }

    public static bool Check<Type>(ValidationResult result, IEvaluable<Type> cond, Expression<Func<Type>> valueExpr, string message)
    {
        // The expression tree is compiled on each call, and the value is the lambda's current
        // result; for example, () => order.Total yields the Total at the moment of the check.
        Type value = valueExpr.Compile().Invoke();
        if (!cond.Evaluate(value))
        {
            // The name is resolved only on the failure path, so checks that pass never inspect
            // member attributes.
            string fieldName = GetFieldName(valueExpr);
            result.AddFailure(new ValidationFailure(fieldName, value, message));
            return false;
        }

        return true;
    }

    public static async Task<bool> CheckAsync<Type>(ValidationResult result, IAsyncEvaluable<Type> cond, Expression<Func<Type>> valueExpr, string message)
    {
        Type value = valueExpr.Compile().Invoke();
        if (!await cond.EvaluateAsync(value).ConfigureAwait(false))
        {
            string fieldName = GetFieldName(valueExpr);
            result.AddFailure(new ValidationFailure(fieldName, value, message));
            return false;
        }

        return true;
    }

    /// <summary>
    /// Same shape as Check with the test inverted: a true condition records the failure and returns
    /// false.
    /// </summary>
    public static bool CheckNot<Type>(ValidationResult result, IEvaluable<Type> cond, Type value, string fieldName, string message)
    {
        if (cond.Evaluate(value))
        {
            result.AddFailure(new ValidationFailure(fieldName, value, message));
            return false;
        }

        return true;
    }

    public static async Task<bool> CheckNotAsync<Type>(ValidationResult result, IAsyncEvaluable<Type> cond, Type value, string fieldName, string message)
    {
        if (await cond.EvaluateAsync(value).ConfigureAwait(false))
        {
            result.AddFailure(new ValidationFailure(fieldName, value, message));
            return false;
        }

        return true;
    }

    public static bool CheckNot<Type>(ValidationResult result, IEvaluable<Type> cond, Expression<Func<Type>> valueExpr, string message)
    {
        Type value = valueExpr.Compile().Invoke();
        if (cond.Evaluate(value))
        {
            string fieldName = GetFieldName(valueExpr);
            result.AddFailure(new ValidationFailure(fieldName, value, message));
            return false;
        }

        return true;
    }


    public static async Task<bool> CheckNotAsync<Type>(ValidationResult result, IAsyncEvaluable<Type> cond, Expression<Func<Type>> valueExpr, string message)
    {
        Type value = valueExpr.Compile().Invoke();
        if (await cond.EvaluateAsync(value).ConfigureAwait(false))
        {
            string fieldName = GetFieldName(valueExpr);
            result.AddFailure(new ValidationFailure(fieldName, value, message));
            return false;
        }

        return true;
    }

    private static string GetFieldName<Type>(Expression<Func<Type>> valueExpr)
    {
        string fieldName = null;
        // A lambda that returns a value-type member as a wider type, such as () => order.Quantity
        // where Type is object, has a Convert node wrapping the member access, and that node is
        // unwrapped here.
        if (valueExpr.Body is UnaryExpression unary && unary.Operand is MemberExpression)
        {

            // A conversion around something other than a member access leaves the name null.
            fieldName = GetMemberName(((valueExpr.Body as UnaryExpression).Operand as MemberExpression).Member);
        }
        else if (valueExpr.Body is MemberExpression)
        {
            fieldName = GetMemberName((valueExpr.Body as MemberExpression).Member);
        }
        // The result is null when the body is neither a member access nor a conversion of one, as
        // in () => a + b, and the failure then carries a null field name.
        return fieldName;
    }

    private static string GetMemberName(MemberInfo member)
    {
        // JsonPropertyName takes priority over DataMember, which takes priority over the CLR name,
        // so a property marked [JsonPropertyName("total")] reports "total". Inherited attributes
        // are not looked up.
        return member.GetCustomAttribute<JsonPropertyNameAttribute>(false)?.Name ?? member.GetCustomAttribute<DataMemberAttribute>(false)?.Name ?? member.Name;
    }
}

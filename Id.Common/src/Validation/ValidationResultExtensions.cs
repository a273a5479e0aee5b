/*
 * Extension forms of the Validation checks, so a check can be called on the result it fills. Each
 * method forwards its arguments in the same order to the Validation method of the same name and
 * returns that method's result. Every check comes in two overloads: one takes a value and an
 * explicit field name, the other takes an expression instead of both.
 */
using Id.Common.Condition;
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Id.Common.Validation;

/// <summary>
/// The checks of Validation, called on the result: result.Check(cond, value, field, message).
/// </summary>
public static class ValidationResultExtensions
{
    /// <summary>
    /// The returned bool is exactly what Validation.Check returns.
    /// </summary>
    public static bool Check<Type>(this ValidationResult result, IEvaluable<Type> cond, Type value, string fieldName, string message)
        => Validation.Check(result, cond, value, fieldName, message);

    /// <summary>
    /// No field name is passed here; only valueExpr and message reach Validation.Check.
    /// </summary>
    public static bool Check<Type>(this ValidationResult result, IEvaluable<Type> cond, Expression<Func<Type>> valueExpr, string message)
        => Validation.Check(result, cond, valueExpr, message);

    public static bool CheckNot<Type>(this ValidationResult result, IEvaluable<Type> cond, Type value, string fieldName, string message)
        => Validation.CheckNot(result, cond, value, fieldName, message);

    public static bool CheckNot<Type>(this ValidationResult result, IEvaluable<Type> cond, Expression<Func<Type>> valueExpr, string message)
        => Validation.CheckNot(result, cond, valueExpr, message);

    /// <summary>
    /// The task is returned without being awaited, so no extra async state machine wraps it.
    /// </summary>
    public static Task<bool> CheckAsync<Type>(this ValidationResult result, IAsyncEvaluable<Type> cond, Type value, string fieldName, string message)
        => Validation.CheckAsync(result, cond, value, fieldName, message);

    public static Task<bool> CheckAsync<Type>(this ValidationResult result, IAsyncEvaluable<Type> cond, Expression<Func<Type>> valueExpr, string message)
        => Validation.CheckAsync(result, cond, valueExpr, message);

    /// <summary>
    /// Same forwarding as CheckAsync, but through Validation.CheckNotAsync.
    /// </summary>
    public static Task<bool> CheckNotAsync<Type>(this ValidationResult result, IAsyncEvaluable<Type> cond, Type value, string fieldName, string message)
        => Validation.CheckNotAsync(result, cond, value, fieldName, message);

    public static Task<bool> CheckNotAsync<Type>(this ValidationResult result, IAsyncEvaluable<Type> cond, Expression<Func<Type>> valueExpr, string message)
        => Validation.CheckNotAsync(result, cond, valueExpr, message);
}

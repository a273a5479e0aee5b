/*
 * Checks the condition combinators: And and Or must stop evaluating once the result is settled,
 * compounds with too few members must throw, Xor and negation must combine, and a number range
 * must accept its upper bound but reject larger numbers and text.
 */
using Id.Common.Condition;
using Xunit;

namespace Id.Tests.Common;

public class ConditionTests
{
    /// <summary>
    /// Throws on every evaluation, so a test passes only if the combinator never reaches it.
    /// </summary>
    private class Throwing : AbstractEvaluable<int>
    {
        public override bool Evaluate(int obj) => throw new InvalidOperationException();
    }

    [Fact]
    public void AndStopsAtFirstFalseAndOrAtFirstTrue()
    {
        Assert.False(Conditions.AndCombine(Conditions.IsLessThan(0), new Throwing()).Evaluate(5));
        Assert.True(Conditions.OrCombine(Conditions.IsGreaterThan(0), new Throwing()).Evaluate(5));
    }

    [Fact]
    public void CompoundWithTooFewConditionsThrows()
    {
        Assert.Throws<EvaluationException>(() => Conditions.AndCombine(Conditions.IsGreaterThan(0)).Evaluate(5));
        Assert.Throws<EvaluationException>(() => new NotCondition<int>().Evaluate(5));
    }

    [Fact]
    public void XorAndNegateCombine()
    {
        // For 5 all three members hold and the result is expected true; for 2 only two hold and it
        // is expected false.
        var xor = Conditions.XorCombine(Conditions.IsGreaterThan(0), Conditions.IsGreaterThan(1), Conditions.IsGreaterThan(2));

        Assert.True(xor.Evaluate(5));
        Assert.False(xor.Evaluate(2));
        Assert.True(Conditions.Negate(xor).Evaluate(2));
    }

    [Fact]
    public void NumberRangeIsInclusive()
    {
        var cond = Conditions.IsNumber(1, 10);

        Assert.True(cond.Evaluate("10"));
        Assert.False(cond.Evaluate("11"));
        Assert.False(cond.Evaluate("x"));
    }
}

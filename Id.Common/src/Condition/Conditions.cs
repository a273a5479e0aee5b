/*
 * Factory methods that build the condition objects, so callers can write Conditions.IsEmail() or
 * combine conditions with AndCombine, OrCombine, XorCombine and Negate. Most methods are a single
 * constructor call. The combinators copy their arguments, in order, into a fresh compound
 * condition. Nothing is validated until Evaluate runs.
 */
using Id.Common.Math;
using System;
using System.Collections.Generic;

namespace Id.Common.Condition
{
    /// <summary>
    /// "fluent" static class for creating constraints conditions
    /// </summary>
    /// <since>1.0</since>
    public static class Conditions
    {
        /// <summary>
        /// Case-sensitive by default through the CompareRegex constructor chain.
        /// </summary>
        public static CompareRegex CheckRegex(String pattern)
        {
            return new CompareRegex(pattern);
        }

        public static CompareRegex CheckRegex(String pattern, bool caseSensitive)
        {
            return new CompareRegex(pattern, caseSensitive);
        }

        public static CompareString CheckString(String reference)
        {
            return new CompareString(reference);
        }

        public static CompareString CheckString(String reference, bool caseSensitive)
        {
            return new CompareString(reference, caseSensitive);
        }

        public static StringIsEmail IsEmail()
        {
            return new StringIsEmail();
        }

        /// <summary>
        /// No ValidityRange is set, so any string that T's Parse accepts passes.
        /// </summary>
        public static StringIsNumber<T> IsNumber<T>() where T : IComparable<T>, new()
        {
            return new StringIsNumber<T>();
        }

        public static StringIsNumber<T> IsNumber<T>(T minValue, T maxValue) where T : IComparable<T>, new()
        {
            // The bounds go straight to Range<T>, which decides what counts as inside.
            return new StringIsNumber<T> { ValidityRange = new Range<T>(minValue, maxValue) };
        }

        public static StringLength LengthIs(uint length)
        {
            return new StringLength(length, length);
        }

        /// <summary>
        /// With uint.MaxValue as the upper bound only the minimum matters, since a string length
        /// can't exceed it.
        /// </summary>
        public static StringLength LengthIsAtLeast(uint length)
        {
            return new StringLength(length, uint.MaxValue);
        }

        public static StringLength LengthIsAtMost(uint length)
        {
            // The lower bound is zero, so the empty string passes.
            return new StringLength(0, length);
        }

        public static StringLength LengthIsBetween(uint minLength, uint maxLength)
        {
            // A min above max is not rejected here; StringLength throws EvaluationException when
            // it evaluates.
            return new StringLength(minLength, maxLength);
        }

        public static Equals<T> IsEqualTo<T>(T val)
        {
            // These comparison conditions get no comparer, so at evaluation T must be an enum or
            // implement IComparable<T>.
            return new Equals<T>(val);
        }

        public static Different<T> IsDifferent<T>(T val)
        {
            return new Different<T>(val);
        }

        public static Greater<T> IsGreaterThan<T>(T val)
        {
            return new Greater<T>(val);
        }

        public static GreaterOrEquals<T> IsGreaterOrEqualTo<T>(T val)
        {
            return new GreaterOrEquals<T>(val);
        }

        public static Less<T> IsLessThan<T>(T val)
        {
            return new Less<T>(val);
        }

        public static LessOrEquals<T> IsLessOrEqualTo<T>(T val)
        {
            return new LessOrEquals<T>(val);
        }

        public static InRange<T> IsInRange<T>(T min, T max) where T : IComparable<T>
        {
            return new InRange<T>(new Range<T>(min, max));
        }

        public static InValues<T> IsIn<T>(IEnumerable<T> val)
        {
            // This returns the generic InValues<T>, so for strings it matches with CompareTo
            // rather than the string subclass's String.Equals, and a null value throws.
            return new InValues<T>(val);
        }

        public static IsNull<T> IsNull<T>() where T : class
        {
            return new IsNull<T>();
        }

        public static IsNotNull<T> IsNotNull<T>() where T : class
        {
            return new IsNotNull<T>();
        }

        /// <summary>
        /// Null fails, an empty string fails, and any other non-null value passes.
        /// </summary>
        public static ObjectRequired<T> IsRequired<T>()
        {
            return new ObjectRequired<T>();
        }

        /// <summary>
        /// IsRequired for strings.
        /// </summary>
        public static ObjectRequired<string> IsRequired()
        {
            // The string shorthand for IsRequired<string>().
            return IsRequired<string>();
        }

        public static EnumValidity<T> IsInEnum<T>() where T : Enum
        {
            return new EnumValidity<T>();
        }

        public static AndCondition<T> AndCombine<T>(params IEvaluable<T>[] conds)
        {
            // The count is not checked here; AndCondition throws when evaluated with fewer than
            // two conditions, so AndCombine(a) builds but cannot be evaluated.
            var cond = new AndCondition<T>();
            foreach (var c in conds)
            {
                cond.Add(c);
            }

            return cond;
        }

        public static OrCondition<T> OrCombine<T>(params IEvaluable<T>[] conds)
        {
            var cond = new OrCondition<T>();
            foreach (var c in conds)
            {
                cond.Add(c);
            }

            return cond;
        }

        public static XorCondition<T> XorCombine<T>(params IEvaluable<T>[] conds)
        {
            var cond = new XorCondition<T>();
            foreach (var c in conds)
            {
                cond.Add(c);
            }

            return cond;
        }

        public static NotCondition<T> Negate<T>(IEvaluable<T> cond)
        {
            // The collection initializer calls Add once, giving the single nested condition that
            // NotCondition requires.
            return new NotCondition<T>
            {
                cond
            };
        }
    }
}

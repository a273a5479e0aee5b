/*
 * Numeric string check. The text is parsed into T by calling T's public Parse(string) through
 * reflection, then optionally tested against ValidityRange. Parse failures that surface as
 * FormatException or OverflowException become false. A type without a usable Parse method raises
 * EvaluationException.
 */
using Id.Common.Math;
using System;
using System.Reflection;

namespace Id.Common.Condition
{
    /// <summary>
    /// <p>condition handling number in type support of .NET framework</p>
    ///<p>class uses T.Parse for underlying conversion process</p>
    /// <since>1.0</since>
    /// </summary>
    public class StringIsNumber<T> : AbstractStringIsNumber<T> where T : IComparable<T>, new()
    {
        public StringIsNumber() { }

        public StringIsNumber(bool nullAccepted, bool trim) : base(nullAccepted, trim) { }

        /// <summary>
        /// For int, "42" passes, while "4x" (FormatException) and "99999999999" (OverflowException)
        /// both give false.
        /// </summary>
        protected override bool DoEvaluation(string str)
        {
            bool isOK = true;
            try
            {
                T convValue = Parse(str);
                // Without a range, any parsable value passes.
                if (ValidityRange != null)
                {
                    isOK = ValidityRange.Contains(convValue);
                }
            }
            catch (FormatException)
            {
                isOK = false;
            }
            catch (OverflowException)
            {
                isOK = false;
            }

            return isOK;
        }

        // uses reflection to handle any case
        private static T Parse(String str)
        {
            T res = default;
            try
            {
                // Only a public Parse taking exactly one String matches; other overloads are
                // ignored.
                MethodInfo pm = typeof(T).GetMethod("Parse", new Type[] { typeof(String) });
                if (null == pm)
                {
                    throw new EvaluationException("No Parse method found for given type");
                }
                res = new T();
                // For a static Parse the target is ignored; the new T() instance is just passed
                // along.
                res = (T)pm.Invoke(res, new object[] { str });
            }
            catch (AmbiguousMatchException ex)
            {
                throw new EvaluationException("Can't find appropriate parse method", ex);
            }
            catch (TargetInvocationException ex)
            {
                if (ex.InnerException != null)
                {
                    // The inner exception is rethrown so FormatException and OverflowException
                    // reach the catches in DoEvaluation.
                    throw ex.InnerException;
                }
                throw new EvaluationException("Failed to call Parse method", ex);
            }
            return res;
        }
    }
}

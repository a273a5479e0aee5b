/*
 * Factory methods that pair a Field with a condition from Conditions and return a ready
 * FieldConstraint, so the member is read from the object by name at validation time. Each rule
 * comes in two overloads: the shorter one passes FailureLevel.Error to the longer one, which
 * builds the condition and the constraint. Constructor checks still apply, so a null msg or a
 * field with an empty name throws when the builder is called, not during validation.
 */
using Id.Common.Condition;
using Id.Common.Meta;

namespace Id.Common.Validation
{
    /// <summary>
    /// Easy creation of common data validation constraints
    /// </summary>
    public static class FieldConstraintBuilder
    {
        /// <summary>
        /// For example, IsRequired&lt;User, string&gt;(nameField, "Name is required") yields a
        /// constraint whose failure carries nameField's name and that message at Error level.
        /// </summary>
        public static FieldConstraint<T, FieldType> IsRequired<T, FieldType>(Field field, string msg)
        {
            return IsRequired<T, FieldType>(field, msg, FailureLevel.Error);
        }

        /// <summary>
        /// A new condition object is created on each call, so constraints built by separate calls
        /// do not share it.
        /// </summary>
        public static FieldConstraint<T, FieldType> IsRequired<T, FieldType>(Field field, string msg, FailureLevel level)
        {
            var ctr = Conditions.IsRequired<FieldType>();
            return new FieldConstraint<T, FieldType>(field, ctr, msg, level);
        }

        /// <summary>
        /// IsNull and IsNotNull restrict FieldType to reference types, so a value-type member
        /// cannot be given to them; such members go through the other rules.
        /// </summary>
        public static FieldConstraint<T, FieldType> IsNull<T, FieldType>(Field field, string msg) where FieldType : class
        {
            return IsNull<T, FieldType>(field, msg, FailureLevel.Error);
        }

        public static FieldConstraint<T, FieldType> IsNull<T, FieldType>(Field field, string msg, FailureLevel level) where FieldType : class
        {
            var ctr = Conditions.IsNull<FieldType>();
            return new FieldConstraint<T, FieldType>(field, ctr, msg, level);
        }

        public static FieldConstraint<T, FieldType> IsNotNull<T, FieldType>(Field field, string msg) where FieldType : class
        {
            return IsNotNull<T, FieldType>(field, msg, FailureLevel.Error);
        }

        public static FieldConstraint<T, FieldType> IsNotNull<T, FieldType>(Field field, string msg, FailureLevel level) where FieldType : class
        {
            var ctr = Conditions.IsNotNull<FieldType>();
            return new FieldConstraint<T, FieldType>(field, ctr, msg, level);
        }

        /// <summary>
        /// The pattern string is handed to Conditions.CheckRegex, and FieldType is fixed to string,
        /// so the member is read as a string.
        /// </summary>
        public static FieldConstraint<T, string> CheckRegex<T>(Field field, string regex, string msg)
        {
            return CheckRegex<T>(field, regex, msg, FailureLevel.Error);
        }

        public static FieldConstraint<T, string> CheckRegex<T>(Field field, string regex, string msg, FailureLevel level)
        {
            var ctr = Conditions.CheckRegex(regex);
            return new FieldConstraint<T, string>(field, ctr, msg, level);
        }

        /// <summary>
        /// The member is read as a string and tested by Conditions.IsEmail; besides the field, the
        /// message is the only per-call input.
        /// </summary>
        public static FieldConstraint<T, string> IsEmail<T>(Field field, string msg)
        {
            return IsEmail<T>(field, msg, FailureLevel.Error);
        }

        public static FieldConstraint<T, string> IsEmail<T>(Field field, string msg, FailureLevel level)
        {
            return new FieldConstraint<T, string>(field, Conditions.IsEmail(), msg, level);
        }

        /// <summary>
        /// The member is still read as a string, while minValue and maxValue are typed by
        /// NumberType, which must be comparable and have a parameterless constructor. For example,
        /// IsNumber&lt;T, int&gt;(f, 1, 10, msg) builds the condition from 1 and 10.
        /// </summary>
        public static FieldConstraint<T, string> IsNumber<T, NumberType>(Field field, NumberType minValue, NumberType maxValue, string msg) where NumberType : System.IComparable<NumberType>, new()
        {
            return IsNumber<T, NumberType>(field, minValue, maxValue, msg, FailureLevel.Error);
        }

        public static FieldConstraint<T, string> IsNumber<T, NumberType>(Field field, NumberType minValue, NumberType maxValue, string msg, FailureLevel level) where NumberType : System.IComparable<NumberType>, new()
        {
            return new FieldConstraint<T, string>(field, Conditions.IsNumber(minValue, maxValue), msg, level);
        }

        /// <summary>
        /// The bounds are unsigned, so a negative length cannot be expressed; they go to
        /// Conditions.LengthIsBetween unchanged.
        /// </summary>
        public static FieldConstraint<T, string> LengthIs<T>(Field field, uint minLg, uint maxLg, string msg)
        {
            return LengthIs<T>(field, minLg, maxLg, msg, FailureLevel.Error);
        }

        public static FieldConstraint<T, string> LengthIs<T>(Field field, uint minLg, uint maxLg, string msg, FailureLevel level)
        {
            return new FieldConstraint<T, string>(field, Conditions.LengthIsBetween(minLg, maxLg), msg, level);
        }


        /// <summary>
        /// The comparison value val is passed to the condition when the constraint is built. Unlike
        /// IsInRange, these signatures place no constraint on FieldType.
        /// </summary>
        public static FieldConstraint<T, FieldType> IsEqualTo<T, FieldType>(Field field, FieldType val, string msg)
        {
            return IsEqualTo<T, FieldType>(field, val, msg, FailureLevel.Error);
        }

        public static FieldConstraint<T, FieldType> IsEqualTo<T, FieldType>(Field field, FieldType val, string msg, FailureLevel level)
        {
            return new FieldConstraint<T, FieldType>(field, Conditions.IsEqualTo<FieldType>(val), msg, level);
        }

        /// <summary>
        /// The inverse rule of IsEqualTo, built from Conditions.IsDifferent with the same val.
        /// </summary>
        public static FieldConstraint<T, FieldType> IsDifferent<T, FieldType>(Field field, FieldType val, string msg)
        {
            return IsDifferent<T, FieldType>(field, val, msg, FailureLevel.Error);
        }

        public static FieldConstraint<T, FieldType> IsDifferent<T, FieldType>(Field field, FieldType val, string msg, FailureLevel level)
        {
            return new FieldConstraint<T, FieldType>(field, Conditions.IsDifferent<FieldType>(val), msg, level);
        }


        /// <summary>
        /// The four ordering rules put no comparability bound on FieldType; the matching Conditions
        /// method decides what counts as greater or less.
        /// </summary>
        public static FieldConstraint<T, FieldType> IsGreaterThan<T, FieldType>(Field field, FieldType val, string msg)
        {
            return IsGreaterThan<T, FieldType>(field, val, msg, FailureLevel.Error);
        }

        public static FieldConstraint<T, FieldType> IsGreaterThan<T, FieldType>(Field field, FieldType val, string msg, FailureLevel level)
        {
            return new FieldConstraint<T, FieldType>(field, Conditions.IsGreaterThan<FieldType>(val), msg, level);
        }


        public static FieldConstraint<T, FieldType> IsGreaterOrEqualTo<T, FieldType>(Field field, FieldType val, string msg)
        {
            return IsGreaterOrEqualTo<T, FieldType>(field, val, msg, FailureLevel.Error);
        }

        public static FieldConstraint<T, FieldType> IsGreaterOrEqualTo<T, FieldType>(Field field, FieldType val, string msg, FailureLevel level)
        {
            return new FieldConstraint<T, FieldType>(field, Conditions.IsGreaterOrEqualTo<FieldType>(val), msg, level);
        }


        public static FieldConstraint<T, FieldType> IsLessThan<T, FieldType>(Field field, FieldType val, string msg)
        {
            return IsLessThan<T, FieldType>(field, val, msg, FailureLevel.Error);
        }

        public static FieldConstraint<T, FieldType> IsLessThan<T, FieldType>(Field field, FieldType val, string msg, FailureLevel level)
        {
            return new FieldConstraint<T, FieldType>(field, Conditions.IsLessThan<FieldType>(val), msg, level);
        }


        public static FieldConstraint<T, FieldType> IsLessOrEqualTo<T, FieldType>(Field field, FieldType val, string msg)
        {
            return IsLessOrEqualTo<T, FieldType>(field, val, msg, FailureLevel.Error);
        }

        public static FieldConstraint<T, FieldType> IsLessOrEqualTo<T, FieldType>(Field field, FieldType val, string msg, FailureLevel level)
        {
            return new FieldConstraint<T, FieldType>(field, Conditions.IsLessOrEqualTo<FieldType>(val), msg, level);
        }

        /// <summary>
        /// Requires FieldType to implement IComparable of itself. min and max go to
        /// Conditions.IsInRange in that order; for example, IsInRange&lt;T, int&gt;(f, 1, 5, msg)
        /// passes 1 as min and 5 as max.
        /// </summary>
        public static FieldConstraint<T, FieldType> IsInRange<T, FieldType>(Field field, FieldType min, FieldType max, string msg) where FieldType : System.IComparable<FieldType>
        {
            return IsInRange<T, FieldType>(field, min, max, msg, FailureLevel.Error);
        }

        public static FieldConstraint<T, FieldType> IsInRange<T, FieldType>(Field field, FieldType min, FieldType max, string msg, FailureLevel level) where FieldType : System.IComparable<FieldType>
        {
            return new FieldConstraint<T, FieldType>(field, Conditions.IsInRange<FieldType>(min, max), msg, level);
        }
    }
}

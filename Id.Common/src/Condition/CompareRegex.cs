/*
 * Whole-string regular expression condition. The reference string is compiled into an anchored
 * Regex whenever the reference or the case option changes, and Evaluate only runs IsMatch on that
 * cached Regex. Every setter and constructor path calls CreatePattern, which keeps the compiled
 * pattern in step with the settings.
 */
using System;
using System.Text.RegularExpressions;

namespace Id.Common.Condition
{
    /// <summary>
    /// <p>condition class for matching pattern against string</p>
    ///<p>the pattern must obey .NET regular expression syntax, refer to Regex description</p>
    /// <since>1.0</since>
    /// </summary>
    public class CompareRegex : AbstractCompareStringCondition
    {
        /// <summary>
        /// This is null while the reference value is null; Evaluate then throws.
        /// </summary>
        private Regex pattern;

        public override bool IsCaseSensitive
        {
            get
            {
                return base.IsCaseSensitive;
            }
            set
            {
                base.IsCaseSensitive = value;
                // The pattern is rebuilt here because RegexOptions are fixed once a Regex is
                // constructed.
                CreatePattern();
            }
        }

        public CompareRegex() : this(null) { }

        public CompareRegex(String ptn) : this(ptn, true) { }

        /// <summary>
        /// The base constructor already calls the overridden SetReference and IsCaseSensitive
        /// setter, and each rebuilds the pattern; the call below builds it once more with the final
        /// reference and option.
        /// </summary>
        public CompareRegex(String ptn, bool caseSensitive) : base(ptn, caseSensitive)
        {
            CreatePattern();
        }

        // private methods

        private void CreatePattern()
        {
            // The holder is read only here, so later changes to its value are not seen until the
            // reference or the case option is set again.
            var localPattern = GetReference().Value;
            if (localPattern == null)
            {
                pattern = null;
                return;
            }

            if (String.IsNullOrEmpty(localPattern))
            {
                // An empty reference becomes "^$", which matches only the empty string.
                localPattern = "^$";
            }
            else
            {
                // Anchors are added so the whole input must match. For example, "a+" becomes
                // "^(?:a+)$" and rejects "baa".
                localPattern = "(?:" + localPattern + ")";
                if (!localPattern.StartsWith('^'))
                {
                    localPattern = "^" + localPattern;
                }
                if (!localPattern.EndsWith('$'))
                {
                    localPattern += '$';
                }
            }

            // An invalid pattern makes the Regex constructor throw ArgumentException here, when
            // the reference is set, not at evaluation.
            pattern = IsCaseSensitive ? new Regex(localPattern) : new Regex(localPattern, RegexOptions.IgnoreCase);
        }

        public override void SetReference(string refValue)
        {
            base.SetReference(refValue);
            CreatePattern();
        }

        public override void SetReference(Id.Common.Condition.Holders.IValueHolder<string> refValue)
        {
            base.SetReference(refValue);
            CreatePattern();
        }

        public override bool Evaluate(string obj)
        {
            if (obj == null)
            {
                // Unlike AbstractStringCheck, a null input throws instead of returning a
                // configured result.
                throw new EvaluationException("No string to evaluate");
            }

            if (pattern == null)
            {
                throw new EvaluationException("No regular expression pattern specified");
            }

            return pattern.IsMatch(obj);
        }
    }
}

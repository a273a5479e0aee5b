/*
 * Collects member-access lambdas through Append, storing each member's name with a function that
 * reads it. ToString then applies them in order to one object. For a type Person whose Name is
 * "Ann" and Age is null, the output is "Person : { Name=Ann; Age=(null) }", using the two
 * delimiter properties.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq.Expressions;

namespace Id.Common.Text
{
    /// <summary>
    /// Builds a readable representation of selected members of an object; null values are written as "(null)".
    /// </summary>
    public class ToStringBuilder<T>
    {
        public String ValueDelimiter { get; set; } = "=";

        public String MemberDelimiter { get; set; } = "; ";

        private IList<Segment> expressions = new List<Segment>();

        /// <summary>
        /// Accepts only a body that is a plain member access. For x =&gt; x.Address.City the
        /// recorded name is City. Returns this so calls can be chained.
        /// </summary>
        public ToStringBuilder<T> Append<TProperty>(Expression<Func<T, TProperty>> expression)
        {
            if (expression == null)
            {
                throw new NullReferenceException(nameof(expression));
            }

            MemberExpression body = expression.Body as MemberExpression;
            if (body == null)
            {
                throw new ArgumentException("Expecting a property or field expression");
            }

            expressions.Add(new Segment()
            {
                Name = body.Member.Name,
                Function = (T x) =>
                {
                    // The expression is compiled again each time this function runs, so every
                    // ToString call compiles once per member.
                    return expression.Compile().Invoke(x)?.ToString() ?? "(null)";
                }
            });

            return this;
        }

        public string ToString(T target)
        {
            StringBuilder str = new StringBuilder();
            bool first = true;

            // Uses the type's short name, without its namespace.
            str.Append(typeof(T).Name).Append(" : { ");

            foreach (Segment segment in expressions)
            {
                // Puts MemberDelimiter only between entries, never before the first.
                if (!first)
                {
                    str.Append(MemberDelimiter);
                }

                string name = segment.Name;
                string value = segment.Function(target);
                str.Append(name).Append(ValueDelimiter).Append(value);

                first = false;
            }

            str.Append(" }");

            return str.ToString();
        }

        internal struct Segment
        {
            public string Name { get; set; }

            public Func<T, string> Function { get; set; }
        }
    }
}

/*
 * Renders a template string in which ${...} placeholders name properties or parameterless methods
 * of T, such as "Hello ${Name} from ${Address.City}". The constructor compiles the template once
 * into a String.Format pattern plus one accessor per placeholder, in order; Evaluate runs each
 * accessor on the given object and formats the results with the current culture. Dotted paths are
 * resolved against the declared return type of each step, so an unknown name throws from the
 * constructor, not from Evaluate.
 */
using Id.Common.Introspection;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Id.Common.Introspection.Expression;

public sealed class ExpressionEvaluator<T>
{
    /// <summary>
    /// Each segment starts with a letter, continues with letters or digits, and may end in () to
    /// mark a method call.
    /// </summary>
    static private readonly Regex DETECT_REGEX = new Regex(@"\$\{([a-zA-Z][a-zA-Z0-9]*(\(\))?)(.([a-zA-Z][a-zA-Z0-9]*(\(\))?))*}");

    private string expression;
    private IList<IAccessibleHelper> helpers;
    private string format;

    public ExpressionEvaluator(string expr)
    {
        expression = expr;
        helpers = new List<IAccessibleHelper>();
        CompileExpression();
    }

    private void CompileExpression()
    {
        var formatBuilder = new global::System.Text.StringBuilder();
        var matches = DETECT_REGEX.Matches(expression);
        int idx = 0;
        int prevId = 0;

        for (int i = 0; i < matches.Count; ++i)
        {
            var se = expression.Substring(matches[i].Index, matches[i].Length);
            se = se.Replace("${", "").Replace("}", "");
            helpers.Add(CreateHelper(se));
            // Literal braces in the template text are doubled so String.Format treats them as
            // plain text.
            formatBuilder.Append(expression.Substring(prevId, matches[i].Index - prevId).Replace("{", "{{").Replace("}", "}}")).Append('{').Append(idx).Append('}');
            // prevId marks the end of the last placeholder, where the next literal run begins.
            prevId = matches[i].Index + matches[i].Length;
            idx++;
        }

        // Worked example: "a{${X}}" matches ${X} at index 2, giving "a{{" + "{0}", then the
        // trailing "}" becomes "}}", so the format is "a{{{0}}}".
        formatBuilder.Append(expression.Substring(prevId, expression.Length - prevId).Replace("{", "{{").Replace("}", "}}"));
        format = formatBuilder.ToString();
    }

    public string Evaluate(T obj)
    {
        var values = new Object[helpers.Count];
        int idx = 0;

        foreach (var helper in helpers)
        {
            values[idx++] = helper.Evaluate(obj);
        }

        return String.Format(CultureInfo.CurrentCulture, format, values);
    }

    private IAccessibleHelper CreateHelper(string expr)
    {
        var tp = typeof(T);
        IAccessibleHelper rv = null;

        // Each token's holder is built against the previous holder's return type, so in
        // "Address.City" the name City is looked up on whatever type Address returns.
        if (expr.Contains("."))
        {
            rv = new ChainedAccessibleHelper();
            var sg = new Id.Common.Text.StringTokenizer(expr, new Id.Common.Text.CharSeparator("."));
            var hd = rv as ChainedAccessibleHelper;
            while (!sg.IsFinished())
            {
                var tok = sg.GetNextToken();
                var holder = CreateHolder(tp, tok);
                hd.AddHolder(holder);
                tp = holder.GetReturnType();
            }
        }
        else
        {
            rv = new SimpleAccessibleHelper(CreateHolder(tp, expr));
        }

        return rv;
    }

    private IAccessibleHolder CreateHolder(Type tp, String name)
    {
        IAccessibleHolder h = null;

        // A trailing () selects a zero-argument method; any other name is looked up as a property
        // or field through IntrospectionHelper.
        if (name.EndsWith("()"))
        {
            name = name.Substring(0, name.Length - 2);
            h = new MethodHolder(tp, name);
        }
        else
        {
            h = new FieldHolder(tp, name);
        }

        return h;
    }
}

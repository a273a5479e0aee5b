/*
 * Translates a query criterion tree into a condition string that uses C#-style operators (&&, ||,
 * !, StartsWith) and a list of positional values. A caller walking the tree calls StartVisit and
 * EndVisit around each And, Or and Not, and Visit for each leaf. Each compound node pushes a fresh
 * list onto a stack. Leaf text goes into the top list, and the End call pops that list, joins it
 * and adds the result one level up. Placeholders are named @N, with N taken from the current value
 * count, so each @N is the index of its value in ParametersResult.
 */
using Id.Common.Query.Criteria;
using System;
using System.Collections.Generic;
using System.Text;

namespace BriroDor.EntityFramework.Core.Base.Internal;

class EfCriteriaBuilder : IQueryCriterionVisitor
{
    /// <summary>
    /// Holds only text added while no compound node is open; nested text reaches it only when the
    /// outermost End call adds its grouped result.
    /// </summary>
    private StringBuilder builder;
    private IList<object> parameters;
    /// <summary>
    /// One list per open And, Or or Not; Start and End calls must be balanced, or EndVisit pops the
    /// wrong list or fails on an empty stack.
    /// </summary>
    private Stack<IList<string>> accumulators;


    public string ConditionsResult
    {
        get { return builder.ToString(); }
    }

    public IList<object> ParametersResult
    {
        get { return parameters; }
    }

    public EfCriteriaBuilder()
    {
        builder = new StringBuilder();
        parameters = new List<object>();
        accumulators = new Stack<IList<string>>();
    }

    private string GetNextParameterName()
    {
        // The name must be taken before the value is stored: with three values already stored it
        // returns @3, the index the next value will get.
        return "@" + parameters.Count;
    }

    public void StartVisitAnd(And crit)
    {
        accumulators.Push(new List<string>());
    }

    public void EndVisitAnd(And crit)
    {
        // Example: Equals(Age, 3) then Greater(Size, 5) inside an And give "(Age = @0 && Size >
        // @1)" with values [3, 5]; an And with no children throws.
        IList<string> res = accumulators.Pop();
        if (res.Count == 0)
        {
            throw new ArgumentException("'And' criteria mast have sub criteria");
        }
        string and = "";
        StringBuilder andBuilder = new StringBuilder();
        andBuilder.Append("(");
        foreach (string plusCriterion in res)
        {
            andBuilder.Append(and);
            andBuilder.Append(plusCriterion);
            and = " && ";
        }
        andBuilder.Append(")");
        // Passes the grouped text to the enclosing list, or to the result when this And is
        // outermost.
        Add(andBuilder.ToString());
    }

    public void StartVisitOr(Or crit)
    {
        accumulators.Push(new List<string>());
    }

    public void EndVisitOr(Or crit)
    {
        IList<string> res = accumulators.Pop();
        if (res.Count == 0)
        {
            throw new ArgumentException("'Or' criteria mast have sub criteria");
        }
        string or = "";
        StringBuilder orBuilder = new StringBuilder();
        orBuilder.Append("(");
        foreach (string plusCriterion in res)
        {
            orBuilder.Append(or);
            orBuilder.Append(plusCriterion);
            or = " || ";
        }
        orBuilder.Append(")");
        Add(orBuilder.ToString());
    }

    public void StartVisitNot(Not not)
    {
        accumulators.Push(new List<string>());
    }

    public void EndVisitNot(Not not)
    {
        IList<string> res = accumulators.Pop();
        // Zero or several children throw here, so negating two criteria needs an And or Or between
        // the Not and them.
        if (res.Count != 1)
        {
            throw new ArgumentException("'Not' criteria must have only one sub criterion");
        }
        StringBuilder notBuilder = new StringBuilder();
        notBuilder.Append("!(").Append(res[0]).Append(")");
        Add(notBuilder.ToString());
    }



    #region IQueryCriterionVisitor members

    public void Visit(RawCriterion crit)
    {
        // Raw text goes in unchanged and stores no value.
        Add(crit.Text);
    }

    public void Visit(Equals crit)
    {
        // Each comparison takes its name first, and Add then stores the value, keeping the name
        // and the list index in step.
        string paramName = GetNextParameterName();
        Add(GetFieldName(crit.Field) + " = " + paramName, CreateObjectParameter(paramName, crit.Value));
    }

    public void Visit(Different crit)
    {
        string paramName = GetNextParameterName();
        Add(GetFieldName(crit.Field) + " != " + paramName, CreateObjectParameter(paramName, crit.Value));
    }

    public void Visit(Greater crit)
    {
        string paramName = GetNextParameterName();
        Add(GetFieldName(crit.Field) + " > " + paramName, CreateObjectParameter(paramName, crit.Value));
    }

    public void Visit(GreaterOrEquals crit)
    {
        string paramName = GetNextParameterName();
        Add(GetFieldName(crit.Field) + " >= " + paramName, CreateObjectParameter(paramName, crit.Value));
    }

    public void Visit(Less crit)
    {
        string paramName = GetNextParameterName();
        Add(GetFieldName(crit.Field) + " < " + paramName, CreateObjectParameter(paramName, crit.Value));
    }

    public void Visit(LessOrEquals crit)
    {
        string paramName = GetNextParameterName();
        Add(GetFieldName(crit.Field) + " <= " + paramName, CreateObjectParameter(paramName, crit.Value));
    }

    public void Visit(Like crit)
    {
        throw new NotImplementedException();
    }

    public void Visit(InsensitiveCaseLike crit)
    {
        throw new NotImplementedException();
    }


    public void Visit(StartsWith crit)
    {
        string paramName = GetNextParameterName();
        // The value is the argument of the string method called on the field, e.g.
        // "Name.StartsWith(@2)".
        Add(GetFieldName(crit.Field) + ".StartsWith(" + paramName + ")", CreateObjectParameter(paramName, crit.Value));
    }

    public void Visit(EndsWith crit)
    {
        string paramName = GetNextParameterName();
        Add(GetFieldName(crit.Field) + ".EndsWith(" + paramName + ")", CreateObjectParameter(paramName, crit.Value));
    }

    public void Visit(Contains crit)
    {
        string paramName = GetNextParameterName();
        Add(GetFieldName(crit.Field) + ".Contains(" + paramName + ")", CreateObjectParameter(paramName, crit.Value));
    }

    public void Visit(Between crit)
    {
        string paramName1 = GetNextParameterName();
        object param1 = CreateObjectParameter(paramName1, crit.Value);
        parameters.Add(param1);
        string paramName2 = GetNextParameterName();
        object param2 = CreateObjectParameter(paramName2, crit.Value2);
        parameters.Add(param2);
        string fieldName = GetFieldName(crit.Field);
        Add($"({fieldName} >= {paramName1} && {fieldName} <= {paramName2})", param1, param2);
    }

    public void Visit(In crit)
    {
        var fieldName = GetFieldName(crit.Field);
        StringBuilder orBuilder = new StringBuilder();
        orBuilder.Append("(");
        string or = "";
        // Values are stored here one per pass, so each name reflects the count raised by the value
        // before it; values [7, 9] with none stored earlier give "(Id = @0 || Id = @1)".
        foreach (object val in crit.Values)
        {
            string paramName = GetNextParameterName();
            orBuilder.Append(or);
            orBuilder.Append(fieldName).Append(" = ").Append(paramName);
            or = " || ";
            parameters.Add(CreateObjectParameter(paramName, val));
        }
        // No value matches no row.
        if (or == "")
        {
            orBuilder.Append("false");
        }
        orBuilder.Append(")");
        // All values are already stored, so Add is given none.
        Add(orBuilder.ToString());
    }

    public void Visit(IsNull crit)
    {
        GetNextParameterName();
        // Null checks store no value; the field is compared with the NULL literal.
        Add(GetFieldName(crit.Field) + " == NULL");
    }

    public void Visit(IsNotNull crit)
    {
        GetNextParameterName();
        Add(GetFieldName(crit.Field) + " != NULL");
    }
    #endregion

    private void Add(string crit, params object[] param)
    {
        // Inside an open compound node the text waits in that node's list; at top level it is
        // appended to the result with no separator.
        if (accumulators.Count > 0)
        {
            accumulators.Peek().Add(crit);
        }
        else
        {
            builder.Append(crit);
        }

        // Values are appended after the text, in argument order.
        if (param != null)
        {
            foreach (object actualParam in param)
            {
                parameters.Add(actualParam);
            }
        }
    }

    private string GetFieldName(string p)
    {
        // Field names appear in the condition text exactly as given.
        return p;
    }

    /// <summary>
    /// The value itself is stored; the name only appears in the text.
    /// </summary>
    private object CreateObjectParameter(string paramName, object value)
        => value;
}

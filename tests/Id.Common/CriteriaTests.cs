/*
 * Checks how query criteria are built and grouped by walking each one with a visitor that prints
 * the tree as compact text, then comparing that text. The visitor gets a start call and an end
 * call around each And, Or and Not, and one call per leaf. The printer writes a name and an
 * opening parenthesis, then each leaf followed by a comma, and on closing it drops the last
 * child's comma.
 */
using System.Text;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Xunit;
using Equals = Id.Common.Query.Criteria.Equals;

namespace Id.Tests.Common;

public class CriteriaTests
{
    /// <summary>
    /// Writes the visited tree as text, e.g. "Or(And(a=1,b=2),c=3)".
    /// </summary>
    private class Printer : IQueryCriterionVisitor
    {
        public readonly StringBuilder Text = new();

        private void Open(string name) => Text.Append(name).Append('(');
        /// <summary>
        /// Drops the comma left by the last child, then adds its own comma for the parent; an empty
        /// group keeps its parenthesis and prints as "And(),".
        /// </summary>
        private void Close() { if (Text[^1] == ',') Text.Length--; Text.Append("),"); }
        private void Leaf(string s) => Text.Append(s).Append(',');

        public void StartVisitAnd(And crit) => Open("And");
        public void EndVisitAnd(And crit) => Close();
        public void StartVisitOr(Or crit) => Open("Or");
        public void EndVisitOr(Or crit) => Close();
        public void StartVisitNot(Not not) => Open("Not");
        public void EndVisitNot(Not not) => Close();
        public void Visit(Equals crit) => Leaf($"{crit.Field}={crit.Value}");
        public void Visit(Different crit) => Leaf($"{crit.Field}!={crit.Value}");
        public void Visit(Greater crit) => Leaf($"{crit.Field}>{crit.Value}");
        public void Visit(GreaterOrEquals crit) => Leaf($"{crit.Field}>={crit.Value}");
        public void Visit(Less crit) => Leaf($"{crit.Field}<{crit.Value}");
        public void Visit(LessOrEquals crit) => Leaf($"{crit.Field}<={crit.Value}");
        public void Visit(Like crit) => Leaf($"{crit.Field}~{crit.Value}");
        public void Visit(InsensitiveCaseLike crit) => Leaf($"{crit.Field}~~{crit.Value}");
        public void Visit(StartsWith crit) => Leaf($"{crit.Field}^{crit.Value}");
        public void Visit(EndsWith crit) => Leaf($"{crit.Field}${crit.Value}");
        public void Visit(Contains crit) => Leaf($"{crit.Field}*{crit.Value}");
        public void Visit(Between crit) => Leaf($"{crit.Field}[{crit.Value};{crit.Value2}]");
        /// <summary>
        /// Prints only how many values there are, not the values themselves.
        /// </summary>
        public void Visit(In crit) => Leaf($"{crit.Field} in {crit.Values.Count}");
        public void Visit(IsNull crit) => Leaf($"{crit.Field} null");
        public void Visit(IsNotNull crit) => Leaf($"{crit.Field} not null");
    }

    private static string Print(IEnumerable<IQueryCriterion> criteria)
    {
        var printer = new Printer();
        foreach (var c in criteria) c.Accept(printer);
        // Removes the comma left after the last top-level criterion.
        return printer.Text.ToString().TrimEnd(',');
    }

    [Fact]
    public void OrGroupsEarlierCriteriaUnderAnd()
    {
        var options = new FindOptions();
        // The expected text shows Or taking the two criteria already added, wrapping them in an
        // And, and placing that And beside its own argument.
        options.Where(Criteria.Equals("a", 1), Criteria.Equals("b", 2)).Or(Criteria.Not(Criteria.IsNull("c")));

        Assert.Equal("Or(And(a=1,b=2),Not(c null))", Print(options.Criteria));
    }

    [Fact]
    public void GenericSearchKindPicksTheCriterion()
    {
        var search = new GenericSearch<string> { Value = "CU", Kind = SearchKind.BeginsWith };

        Assert.Equal("code^CU", Print([search.CreateCriterion("code")]));
        // With no Kind set, the test expects an equality criterion.
        Assert.Equal("code=CU", Print([new GenericSearch<string> { Value = "CU" }.CreateCriterion("code")]));
    }

    [Fact]
    public void CloneKeepsItsOwnCriteriaList()
    {
        var options = new FindOptions();
        options.AddCriterion(Criteria.Equals("a", 1));
        // The asserts expect the clone to get its own list: adding to the clone leaves the
        // original with its single criterion.
        var clone = options.Clone();
        clone.AddCriterion(Criteria.Equals("b", 2));

        Assert.Equal("a=1", Print(options.Criteria));
        Assert.Equal("a=1,b=2", Print(clone.Criteria));
    }
}

// Stand-in for Z.Expressions.Eval, a paid library that needs a licence key. The tree imports its
// namespace but calls none of its members, so this holds only the namespace's entry class.
namespace Z.Expressions;

/// <summary>Holds no member: nothing in the tree calls one.</summary>
public static class Eval
{
}

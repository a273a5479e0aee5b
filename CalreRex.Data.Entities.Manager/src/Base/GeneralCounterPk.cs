/*
 * Composite key for pcpteur rows built from a Kind and up to four codes; Equals and GetHashCode
 * cover all five fields, and ToPredicate matches the same five columns.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Base;

public class GeneralCounterPk : IPrimaryKey<pcpteur>
{
    public required string Kind { get; set; }
    public required string Code1 { get; set; } = string.Empty;
    /// <summary>
    /// Unused trailing codes stay empty strings, and the predicate then requires the matching
    /// column to equal an empty string as well.
    /// </summary>
    public string Code2 { get; set; } = string.Empty;
    public string Code3 { get; set; } = string.Empty;
    public string Code4 { get; set; } = string.Empty;

    public override bool Equals([NotNullWhen(true)] object? obj)
    {
        return Equals(obj as GeneralCounterPk);
    }

    public bool Equals(GeneralCounterPk? other)
    {
        return other != null && Kind == other.Kind && Code1 == other.Code1 && Code2 == other.Code2 &&
               Code3 == other.Code3 && Code4 == other.Code4;
    }

    /// <summary>
    /// Keys of another IPrimaryKey&lt;pcpteur&gt; type become null under the cast and compare
    /// unequal.
    /// </summary>
    public bool Equals(IPrimaryKey<pcpteur>? other)
    {
        return Equals(other as GeneralCounterPk);
    }

    public override int GetHashCode()
    {
        return HashCode.Combine(Kind, Code1, Code2, Code3, Code4);
    }

    public Expression<Func<pcpteur, bool>> ToPredicate()
    {
        return x => x.TYPCPT_CP.Equals(Kind) && x.CODCP1_CP.Equals(Code1) && x.CODCP2_CP.Equals(Code2) &&
                    x.CODCP3_CP.Equals(Code3) && x.CODCP4_CP.Equals(Code4);
    }
}

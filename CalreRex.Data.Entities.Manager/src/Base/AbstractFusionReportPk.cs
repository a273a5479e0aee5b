/*
 * Primary key for petaent rows pairing the inherited Code with a nature each subclass supplies;
 * equality, hashing and the query filter all use that same pair.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Base;

public abstract class AbstractFusionReportPk : AbstractCodePk<petaent>
{
    private string nature;

    protected AbstractFusionReportPk(string nature)
    {
        this.nature = nature;
    }

    public override bool Equals([NotNullWhen(true)] object? obj)
    {
        return Equals(obj as AbstractFusionReportPk);
    }

    public bool Equals(AbstractFusionReportPk? other)
    {
        return other != null && base.Equals(other) && Code == other.Code && nature == other.nature;
    }

    public override int GetHashCode()
    {
        return HashCode.Combine(base.GetHashCode(), Code, nature);
    }

    public override Expression<Func<petaent, bool>> ToPredicate()
    {
        // Filters on NATURE_EE equal to nature and CODETA_EE equal to Code, the same fields Equals
        // compares.
        return x => x.NATURE_EE.Equals(nature) && x.CODETA_EE.Equals(Code);
    }
}

/*
 * Primary key for ptabfic rows pairing the inherited Code with a kind each subclass passes in;
 * equality, hash code and the query filter all rely on that pair.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Base;

public abstract class AbstractTabficPk : AbstractCodePk<ptabfic>
{
    private string kind;

    protected AbstractTabficPk(string kind)
    {
        this.kind = kind;
    }

    public override bool Equals([NotNullWhen(true)] object? obj)
    {
        return Equals(obj as AbstractTabficPk);
    }

    public bool Equals(AbstractTabficPk? other)
    {
        return other != null && base.Equals(other) && Code == other.Code && kind == other.kind;
    }

    public override int GetHashCode()
    {
        return HashCode.Combine(base.GetHashCode(), Code, kind);
    }

    public override Expression<Func<ptabfic, bool>> ToPredicate()
    {
        // Code maps to CODDON_GT and kind to CODTAB_GT, so a mismatch in either column excludes
        // the row.
        return x => x.CODDON_GT.Equals(Code) && x.CODTAB_GT.Equals(kind);
    }
}

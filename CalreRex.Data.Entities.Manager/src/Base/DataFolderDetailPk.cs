/*
 * Primary key for pdosdet rows made of a Folder and the inherited Code, used both as a value-equal
 * dictionary key and as a query filter.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Base;

public class DataFolderDetailPk : AbstractCodePk<pdosdet>
{
    public required string Folder { get; set; }

    public override bool Equals([NotNullWhen(true)] object? obj)
    {
        return Equals(obj as DataFolderDetailPk);
    }

    public bool Equals(DataFolderDetailPk? other)
    {
        return other != null && base.Equals(other) && Code == other.Code && Folder == other.Folder;
    }

    public override int GetHashCode()
    {
        return HashCode.Combine(base.GetHashCode(), Code, Folder);
    }

    public override Expression<Func<pdosdet, bool>> ToPredicate()
    {
        // Folder is matched against CODDOS_DO and Code against CODCRQ_CQ.
        return x => x.CODDOS_DO.Equals(Folder) && x.CODCRQ_CQ.Equals(Code);
    }
}

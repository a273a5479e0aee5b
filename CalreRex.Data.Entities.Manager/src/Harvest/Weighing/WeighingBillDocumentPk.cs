/*
 * Key for pbpsdoc rows from year, center and bill number, with value equality, hashing and a query
 * predicate built on the same three strings.
 */
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Harvest.Weighing;

/// <summary>
/// The document of a weighing bill: year, weighing center and bill number.
/// </summary>
public class WeighingBillDocumentPk : IPrimaryKey<pbpsdoc>, IEquatable<WeighingBillDocumentPk>
{
    public required string Year { get; set; }

    public required string Center { get; set; }

    public required string Number { get; set; }

    public override bool Equals(object? obj) => Equals(obj as WeighingBillDocumentPk);

    public bool Equals(WeighingBillDocumentPk? other) => other is not null && Year == other.Year && Center == other.Center && Number == other.Number;

    public bool Equals(IPrimaryKey<pbpsdoc>? other) => Equals(other as WeighingBillDocumentPk);

    public override int GetHashCode() => HashCode.Combine(Year, Center, Number);

    /// <summary>
    /// Center is matched against CNTPES_XX and Number against NUMERO_BP, not the CODCEN_CN column
    /// that the other center keys here use.
    /// </summary>
    public Expression<Func<pbpsdoc, bool>> ToPredicate() => x => x.ANNEEV_XX.Equals(Year) && x.CNTPES_XX.Equals(Center) && x.NUMERO_BP.Equals(Number);
}

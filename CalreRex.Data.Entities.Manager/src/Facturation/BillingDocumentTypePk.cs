using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Facturation;

/// <summary>
/// A document type is identified by its code.
/// </summary>
public class BillingDocumentTypePk : AbstractCodePk<ptypcpt>
{
    public override Expression<Func<ptypcpt, bool>> ToPredicate()
    {
        return x => x.CODTYP_TC.Equals(Code);
    }
}

/*
 * Turns a quality criterion business key into its primary key; Code must be set before the call.
 */
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;

using BriroDor.Base;

using Id.Service.Base;

namespace CalreRex.Info.Business.Base;

public class QualityCriterionKey : AbstractCodeBusinessKey<pcritqu>
{
    public override IPrimaryKey<pcritqu> ToPrimaryKey() => new QualityCriterionPk { Code = Code! };
}

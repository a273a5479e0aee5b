/*
 * Business key for pcritqu records identified by a code; ToPrimaryKey builds a QualityCriterionPk
 * carrying the same Code.
 */
using Id.Cuverie.Data.Entities.Manager.Base;
using Id.Cuverie.Data.Entities.Model;
using Id.Service.Base;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Criterion
{
    public class QualityCriterionKey : AbstractCodeBusinessKey<pcritqu>
    {
        public override IPrimaryKey<pcritqu> ToPrimaryKey()
        {
            return new QualityCriterionPk { Code = Code };
        }
    }
}

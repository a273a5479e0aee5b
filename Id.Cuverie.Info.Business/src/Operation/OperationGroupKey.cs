using Id.Cuverie.Data.Entities.Manager.Operation;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using Id.Service.Base;

namespace Id.Cuverie.Info.Business.Operation
{
    /// <summary>
    /// Represents the business key for a operation group.
    /// </summary>
    public class OperationGroupKey : AbstractCodeBusinessKey<opegrp>
    {
        /// <summary>
        /// Converts this business key into a DAL primary key.
        /// </summary>
        /// <returns>The primary key or null.</returns>
        public override IPrimaryKey<opegrp> ToPrimaryKey()
        {
            // The null-forgiving operator assumes Code was set before this conversion is called.
            return new OperationGroupPk()
            {
                Code = this.Code!
            };
        }
    }
}

/*
 * Business key for a harvest team that builds the pequipe primary key from its code.
 */
using CalreRex.Data.Entities.Manager.Harvest.Data; 
using CalreRex.Data.Entities.Model;
using Id.Common.Business;
using Id.Common.Exceptions;
using Id.Common.Mapping;
using BriroDor.Base;
namespace CalreRex.Info.Business.Harvest.Data
{
    /// <summary>
    /// Harvest team business key.
    /// </summary>
    public class HarvestTeamKey : Id.Service.Base.AbstractCodeBusinessKey<pequipe>
    {
        /// <see cref="IBusinessKey.ToPrimaryKey"/>
        public override IPrimaryKey<pequipe> ToPrimaryKey()
        {
            // The code is the only value carried into the primary key.
            return new HarvestTeamPk { Code = this.Code };
        }
    }
}

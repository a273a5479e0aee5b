/*
 * Writes a DataAccessRightInfo into a pdrdcue entity. On update it fills the entity passed in the
 * context; otherwise it creates one keyed by the source Identifier. Profile and data code pass
 * through MappingTools.HandleString, the modification right is copied as is, and all three are set
 * on both paths.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.HarvestFollowUp
{
    public class DataAccessRightInfoToData : AbstractGenericMapper<DataAccessRightInfo, pdrdcue>
    {
        protected override pdrdcue DoTransformation(DataAccessRightInfo source, IMappingContext context)
        {
            pdrdcue returnValue = null;

            if (context != null && context is UpdateMappingContext<pdrdcue>)
            {
                returnValue = ((UpdateMappingContext<pdrdcue>)context).Data;
            }
            else
            {
                returnValue = new() { IDTDRD_DC = source.Identifier };
            }

            returnValue.CODPRF_DC = MappingTools.HandleString(source.Profile);
            returnValue.CODDON_DC = MappingTools.HandleString(source.DataCode);
            returnValue.DRTACC_DC = source.ModificationRight;

            return returnValue;
        }
    }
}

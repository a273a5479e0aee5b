/*
 * Reads a pdrdcue entity into a new DataAccessRightInfo, carrying over its identifier, profile,
 * data code and modification right unchanged, with no string handling in this direction.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.HarvestFollowUp
{
    public class DataAccessRightDataToInfo : AbstractGenericMapper<pdrdcue, DataAccessRightInfo>
    {
        protected override DataAccessRightInfo DoTransformation(pdrdcue source, IMappingContext context)
        {   
            return new DataAccessRightInfo()
            {
                Identifier = source.IDTDRD_DC,
                Profile = source.CODPRF_DC,
                DataCode = source.CODDON_DC,
                ModificationRight = source.DRTACC_DC
            };
        }
    }
}

/*
 * Maps a winery movement header record onto WineryMovementInfo, extending the shared movement
 * mapping from the base class with winery-specific fields.
 */
using Id.Common.Mapping;
using Id.Common.Tools;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Manager.Operation;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Mapping.Movement.Common;
using Id.Cuverie.Model.Movement.Winery;
using BriroDor.Base;

namespace Id.Cuverie.Info.Mapping.Movement.Winery
{
    public class WineryMovementDataToInfo : AbstractMovementDataToInfo<WineryMovementInfo>
    {
        protected override WineryMovementInfo DoTransformation(mvtent source, IMappingContext context)
        {
            // Common movement fields are filled by the base mapping first; the lines below only
            // add to that result.
            WineryMovementInfo result = base.DoTransformation(source, context);
            result.Label = source.LIBMVT_MV;
            result.PlannedInstant = MappingTools.MakeDateTime(source.DATENL_PL, source.HEUENL_PL);
            result.Operator = source.CODOPE_MV;
            result.ThirdsList = source.LSTTIE_MV;
            // The four flag columns are passed as strings and turned into booleans through
            // MappingTools.StringToBool.
            result.UpdateAdminVolume = MappingTools.StringToBool(source.MJVREG_OP);
            result.UpdateReservedVolume = MappingTools.StringToBool(source.MJVRES_OP);
            result.UpdateMixingVolume = MappingTools.StringToBool(source.MJVMIX_OP);
            result.Confirmed = MappingTools.StringToBool(source.CONFIR_MV);
            return result;
        }
    }
}

/*
 * Fills an IoMovementInfo from an mvtent header row. The inherited AbstractMovementDataToInfo
 * mapping first creates and populates the object, and this override then adds the fields specific
 * to input/output movements.
 */
using Id.Common.Mapping;
using Id.Common.Tools;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Mapping.Movement.Common;
using Id.Cuverie.Model.Movement.InputOutput;

namespace Id.Cuverie.Info.Mapping.Movement.InputOutput
{
    public class IoMovementDataToInfo
        : AbstractMovementDataToInfo<IoMovementInfo>
    {
        #region Overrides of AbstractGenericMapper<mvtent,IoMovementInfo>

        protected override IoMovementInfo DoTransformation(mvtent source, IMappingContext context)
        {
            // The base call has to run first because it creates the destination; any field it sets
            // stays as it is unless it is reassigned below.
            var destination = base.DoTransformation(source, context);

            destination.MovementNumber = source.NUMMVT_MV;
            // Movement kind and numbering type are stored as code strings and turned into enums by
            // EnumHelper.ToEnum.
            destination.MovementKind = EnumHelper.ToEnum<IoMovementKind>(source.TYPMVT_MV);
            destination.NumberKind = EnumHelper.ToEnum<IoMovementNumberType>(source.TYPNUM_MV);
            destination.Cistern = source.CODCIT_CI;
            destination.Driver = source.CODCHA_CF;
            destination.Label = source.LIBMVT_MV;
            // Each instant is rebuilt from a separate date column and time column; arrival and
            // cistern arrival use the same pairing.
            destination.PlannedInstant = MappingTools.MakeDateTime(source.DATENL_PL, source.HEUENL_PL);
            destination.LapNumber = MappingTools.ZeroLeadStringToNumeric<short>(source.NOTOUR_PL, 0);
            destination.ArrivalInstant = MappingTools.MakeDateTime(source.DATARR_MV, source.HEUARR_MV);
            destination.PlatformNumber = source.NOQUAI_MV;
            destination.WeightFlag = source.DPESEE_MV;
            // A double-to-decimal cast such as this one throws OverflowException on NaN, infinity
            // or out-of-range weights, as the kilometers cast does.
            destination.Weight = (decimal)source.PDSTOT_MV;
            destination.CisternArrivalInstant = MappingTools.MakeDateTime(source.DATCIT_MV, source.HEUCIT_MV);
            destination.ThirdsList = source.LSTTIE_MV;
            destination.Grouping = MappingTools.StringToBool(source.PREGRP_MV);
            destination.IsTakenOff = MappingTools.StringToBool(source.ENLEVE_MV);
            destination.Kilometers = (decimal)source.KILOME_MV;
            destination.UpdateAdminVolume = MappingTools.StringToBool(source.MJVREG_OP);
            destination.UpdateReservedVolume = MappingTools.StringToBool(source.MJVRES_OP);
            destination.WorkOrderStatus = source.STATOT_MV;
            // The work-order transfer has only a date column, so it is parsed with StringToDate
            // instead of being combined with a time.
            destination.WorkOrderTransferInstant = MappingTools.StringToDate(source.DATEOT_MV);
            destination.ClearWinesMovement = source.NUMMVT_VV;

            return destination;
        }

        #endregion Overrides of AbstractGenericMapper<mvtent,IoMovementInfo>
    }
}

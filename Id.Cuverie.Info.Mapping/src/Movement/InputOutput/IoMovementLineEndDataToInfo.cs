/*
 * Rebuilds a line end from a stored movement line, reading the destination fields for input
 * movements and the origin fields otherwise. This is the side where CreateLines puts the tank. The
 * movement kind is derived from the first character of the stored movement number.
 */
using Id.Cuverie.Data.Entities.Model;
using Id.Common.Mapping;
using Id.Common.Tools;
using Id.Cuverie.Model.Movement.InputOutput;
using Id.Cuverie.Model.WineTank;

namespace Id.Cuverie.Info.Mapping.Movement.InputOutput
{

    public class IoMovementLineEndDataToInfo : AbstractGenericMapper<mvtlig, IoMovementLineEnd>
    {

        protected override IoMovementLineEnd DoTransformation(mvtlig source, IMappingContext context)
        {
            // Substring(0, 1) throws ArgumentOutOfRangeException on an empty movement number and
            // NullReferenceException on a null one.
            if (EnumHelper.ToEnum<IoMovementKind>(source.NUMMVT_MV.Substring(0, 1)).IsInput())
            {
                return new IoMovementLineEnd
                {
                    Type = source.TYPDES_ML,
                    Code = source.CODDES_ML,
                    Product = source.PRODES_ML,
                    FinalVolume = (decimal)source.VOFDES_ML,
                    TransferedVolume = (decimal)source.VOLDES_ML,
                    WineTankState = EnumHelper.ToEnum<OpenCloseState>(source.FERMOU_CU)
                };
            }

            // Output movements keep the tank on the origin side, so those fields are read here.
            return new IoMovementLineEnd
            {
                Type = source.TYPORI_ML,
                Code = source.CODORI_ML,
                Product = source.PROORI_ML,
                FinalVolume = (decimal)source.VOFORI_ML,
                TransferedVolume = (decimal)source.VOLORI_ML,
                WineTankState = EnumHelper.ToEnum<OpenCloseState>(source.FERMOU_CU)
            };
        }

    }
}

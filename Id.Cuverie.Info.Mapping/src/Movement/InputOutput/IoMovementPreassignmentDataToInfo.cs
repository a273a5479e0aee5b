/*
 * Turns a stored preassignment record back into info, keeping the tank, product, volume, validity
 * and tank state. The keys, line number and date written by CreatePreassignemnts are not carried
 * back. The validity string goes through StringToBool.
 */
using Id.Cuverie.Data.Entities.Model;
using Id.Common.Mapping;
using Id.Common.Tools;
using Id.Cuverie.Model.Movement.InputOutput;
using Id.Cuverie.Model.WineTank;

namespace Id.Cuverie.Info.Mapping.Movement.InputOutput
{

    public class IoMovementPreassignmentDataToInfo : AbstractGenericMapper<mvtaff, IoMovementPreassignmentInfo>
    {

        protected override IoMovementPreassignmentInfo DoTransformation(mvtaff source, IMappingContext context)
        {
            return new IoMovementPreassignmentInfo
            {
                WineTank = source.CODCUV_CU,
                Product = source.CODPRO_PR,
                Volume = (decimal)source.VOLUME_ML,
                Valid = source.PAFVAL_MF.StringToBool(),
                WineTankState = EnumHelper.ToEnum<OpenCloseState>(source.FERMOU_CU)
            };
        }

    }
}

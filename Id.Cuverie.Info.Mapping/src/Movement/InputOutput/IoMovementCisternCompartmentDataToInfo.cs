/*
 * Converts one mvtope operation row into an IoMovementCisternCompartmentInfo. Text fields are
 * copied across as they are, volumes and pigeage are cast from double to decimal, and flag strings
 * go through MappingTools.StringToBool. The release flag is wrapped in a nested
 * ReleaseControlInformations object.
 */
using Id.Common.Mapping;
using Id.Cuverie.Model.Movement.Common;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Movement.InputOutput;

namespace Id.Cuverie.Info.Mapping.Movement.InputOutput
{
    public class IoMovementCisternCompartmentDataToInfo
        : AbstractGenericMapper<mvtope, IoMovementCisternCompartmentInfo>
    {
        protected override IoMovementCisternCompartmentInfo DoTransformation(
            mvtope source, IMappingContext context)
        {
            // Each explicit double-to-decimal cast throws OverflowException when the column holds
            // NaN, infinity or a value beyond decimal's range, and that one field fails the whole
            // mapping.
            return new IoMovementCisternCompartmentInfo() {
                CompartmentNumber = MappingTools.ZeroLeadStringToNumeric(source.NUMOPE_MO, 0),
                Operation = source.CODOPE_OP,
                Pigeage = (decimal)source.PIGEAG_MO,
                Claim = source.CODREV_RV,
                Volume = (decimal)source.VOLUME_MO,
                RealVolume = (decimal)source.VOLREL_MO,
                ProfitLossVolume = (decimal)source.DIFFER_MO,
                ProfitLossJustified = MappingTools.StringToBool(source.JUSTIF_MO),
                Observations = source.OBSERV_MO,
                Observations2 = source.OBSERV_XX,
                PressCustomData = source.CPRPAR_PR,
                LeadNumber = source.PLOMBM_MO,
                Platform = source.NOQUAI_MV,
                OriginDestination = source.CODDIV_MO,
                ReleaseControl = new ReleaseControlInformations() {
                    Released = MappingTools.StringToBool(source.CLCLIB_MO),
                },
            };
        }
    }
}

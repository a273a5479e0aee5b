/*
 * Converts one mvtcom composition row into an IoMovementCompartmentCompositionInfo, copying codes,
 * year and marc number unchanged. Only the volume is converted, by a double-to-decimal cast that
 * throws OverflowException on NaN, infinity or out-of-range values.
 */
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Movement.InputOutput;

namespace Id.Cuverie.Info.Mapping.Movement.InputOutput
{
    public class IoMovementCompartmentCompositionDataToInfo
        : AbstractGenericMapper<mvtcom, IoMovementCompartmentCompositionInfo>
    {
        protected override IoMovementCompartmentCompositionInfo DoTransformation(
            mvtcom source, IMappingContext context)
        {
            return new IoMovementCompartmentCompositionInfo() {
                Third = source.CODTIE_TI,
                Vineyard = source.CODCRU_CR,
                GrapeVariety = source.CODCEP_CE,
                FractionType = source.CODTFR_FT,
                Appellation = source.CODAPP_AP,
                Origin = source.CODORI_OG,
                ProductYear = source.ANNEEP_MC,
				MarcNumber = source.NOMARC_MC,
                Observations = source.TYPMAR_PL,
                Company = source.CODSOC_SO,
				Volume = (decimal)source.VOLUME_MC,
			};
        }
    }
}

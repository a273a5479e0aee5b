/*
 * Maps movement header rows (mvtent) and oenological product addition rows (mvtpoa) onto any info
 * type that derives from the matching abstract base. Each concrete movement kind can therefore
 * reuse one header mapping and one addition mapping by supplying its own T. Columns are copied one
 * to one: flag strings are converted through MappingTools.StringToBool, and volumes and quantities
 * are cast to decimal.
 */
using Id.Common.Mapping;
using Id.Cuverie.Model.Movement.Common;

namespace Id.Cuverie.Info.Mapping.Movement.Common
{
	public class AbstractMovementDataToInfo<T> : AbstractGenericMapper<Cuverie.Data.Entities.Model.mvtent, T> where T : AbstractMovementInfo, new()
	{
		protected override T DoTransformation(Cuverie.Data.Entities.Model.mvtent source, IMappingContext context)
		{

			// The date and time columns are merged into one instant; if MakeDateTime returns null,
			// the Value access throws instead of producing a movement with no instant.
			return new T
			{
				MovementNumber = source.NUMMVT_MV,
				Year = source.ANNEEV_MV,
				MovementInstant = MappingTools.MakeDateTime(source.DATMVT_MV, source.HEUMVT_MV)!.Value,
				WithAnalysis = MappingTools.StringToBool(source.SANALY_MV),
				WithAnalysisMc = MappingTools.StringToBool(source.SANAMC_MV),
				NoComposition = MappingTools.StringToBool(source.SCOMPO_MV),
				WithDestination = MappingTools.StringToBool(source.SCUVES_MV),
				CompleteChoice = MappingTools.StringToBool(source.SCHOIX_MV),
				TaillesStatus = source.MVTTAI_MV,
				Site = source.CODSIT_SE,
				Observations = source.OBSERV_MV,
				EditedDocument = MappingTools.StringToBool(source.DOCEDT_MV),
				EditedLabel = MappingTools.StringToBool(source.ETQEDT_MV),
				EditedPumpingBill = MappingTools.StringToBool(source.BPOEDT_MV),
				ValidForMail = MappingTools.StringToBool(source.VCOURR_MV),
				Volume = (decimal)source.VOLUME_MV,
				Valid = MappingTools.StringToBool(source.VALIDE_MV),
                PressCenterFlag = source.CPRTOP_MV,
                PressCenterNumber = source.CPRMVT_MV
            };
		}
	}

    public class AbstractMovementOenologicalProductAddingDataToInfo<T> : AbstractGenericMapper<Cuverie.Data.Entities.Model.mvtpoa, T> where T : AbstractOenologicalProductAddingInfo, new()
    {
        protected override T DoTransformation(Cuverie.Data.Entities.Model.mvtpoa source, IMappingContext context)
        {
            // The single-argument MakeDateTime result is assigned without Value, so Date may stay
            // null, unlike the header instant.
            return new T()
            {
                Product = source.PROORI_OA,
                Batch = source.NUMLOT_OA,
                Quantity = (decimal)source.QTEORI_OA,
                Observation = source.OBSERV_OA,
                Site = source.SITORI_OA,
                Location = source.LIEORI_OA,
                Third = source.TIEORI_OA,
                Date = MappingTools.MakeDateTime(source.DATLIM_OA),
                Update = MappingTools.StringToBool(source.MAJSTK_OA)
            };
        }
    }
}

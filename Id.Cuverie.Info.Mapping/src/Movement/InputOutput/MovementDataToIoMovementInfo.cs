/*
 * Assembles a complete input/output movement info tree from a MovementData aggregate. The header
 * row becomes the root, press rows become presses that carry their Marc quality criteria, and each
 * operation row becomes a cistern compartment. Each compartment holds that operation's samples,
 * compositions, line endings, preassignments and product additions. Every row type is converted by
 * a child mapper that the constructor obtains once from a MapperFactory and that is reused for
 * every transformation. Child lists are created only when the first element arrives, so a null or
 * empty source collection leaves the matching info list null. Criteria are attached only after all
 * presses are mapped, because they are looked up among the mapped presses.
 */
using Id.Cuverie.Model.Marc;
using Id.Cuverie.Model.Movement.Common;
using Id.Cuverie.Model.Movement.InputOutput;
using Id.Common.Mapping;
using BriroDor.Predicate;
using Id.Cuverie.Data.Entities.Manager.Movement;
using System.Linq;
using System.Collections.Generic;

namespace Id.Cuverie.Info.Mapping.Movement.InputOutput
{
	public class MovementDataToIoMovementInfo : AbstractGenericMapper<MovementData, IoMovementInfo>
	{
		private IGenericMapper<Cuverie.Data.Entities.Model.mvtent, IoMovementInfo> headerMapper;
		private IGenericMapper<Cuverie.Data.Entities.Model.mvtpre, IoMovementPressInfo> mvtPreMapper;
		private IGenericMapper<Cuverie.Data.Entities.Model.mvtope, IoMovementCisternCompartmentInfo> mvtOpeMapper;
		private IGenericMapper<Cuverie.Data.Entities.Model.mvtana, IoMovementSampleInfo> mvtAnaMapper;
		private IGenericMapper<Cuverie.Data.Entities.Model.mvtcom, IoMovementCompartmentCompositionInfo> mvtComMapper;
		private IGenericMapper<Cuverie.Data.Entities.Model.mvtlig, IoMovementLineEnd> mvtLigMMapper;
		private IGenericMapper<Cuverie.Data.Entities.Model.mvtaff, IoMovementPreassignmentInfo> mvtAffMMapper;
		private IGenericMapper<Cuverie.Data.Entities.Model.mvtpoa, IoOenologicalProductAddingInfo> mvtPoaMMapper;

		/// <summary>
		/// Each child mapper is resolved here, so repeated transformations do not go back to the
		/// factory; all eight calls pass the same boolean to GetMapper.
		/// </summary>
		public MovementDataToIoMovementInfo() : base()
		{
			MapperFactory factory = new MapperFactory();
			headerMapper = factory.GetMapper<Cuverie.Data.Entities.Model.mvtent, IoMovementInfo>(true);
			mvtPreMapper = factory.GetMapper<Cuverie.Data.Entities.Model.mvtpre, IoMovementPressInfo>(true);
			mvtOpeMapper = factory.GetMapper<Cuverie.Data.Entities.Model.mvtope, IoMovementCisternCompartmentInfo>(true);
			mvtAnaMapper = factory.GetMapper<Cuverie.Data.Entities.Model.mvtana, IoMovementSampleInfo>(true);
			mvtComMapper = factory.GetMapper<Cuverie.Data.Entities.Model.mvtcom, IoMovementCompartmentCompositionInfo>(true);
		    mvtLigMMapper = factory.GetMapper<Cuverie.Data.Entities.Model.mvtlig, IoMovementLineEnd>(true);
		    mvtAffMMapper = factory.GetMapper<Cuverie.Data.Entities.Model.mvtaff, IoMovementPreassignmentInfo>(true);
		    mvtPoaMMapper = factory.GetMapper<Cuverie.Data.Entities.Model.mvtpoa, IoOenologicalProductAddingInfo>(true);
		}

		/// <summary>
		/// The header mapper creates the root object, and the press and operation steps only add to
		/// it; the context is not passed on to any child mapper.
		/// </summary>
		protected override IoMovementInfo DoTransformation(MovementData source, IMappingContext context)
		{
			IoMovementInfo result = headerMapper.Transform(source.Header);
			MapPresses(source, result);
			MapOperations(source, result);
			return result;
		}

		private void MapPresses(MovementData source, IoMovementInfo result)
		{
			// A null Presses collection leaves result.Presses null and also skips the criteria
			// mapping.
			if (source.Presses == null)
			{
				return;
			}

			foreach (var mvtPresData in source.Presses)
			{
				if (result.Presses == null)
				{
					result.Presses = new List<IoMovementPressInfo>();
				}

				// Only the Press row of each press entry is mapped here; the Marc criteria come
				// from source.MarcCriteria instead.
				result.Presses.Add(mvtPreMapper.Transform(mvtPresData.Press));
			}

			// This runs after the loop because criteria are matched against result.Presses; with
			// no mapped presses, the criteria are dropped.
			MapMarcCriteria(source, result);			
		}

		private void MapOperations(MovementData source, IoMovementInfo result)
		{
			if (source.Operations == null)
			{
				return;
			}

			foreach (var mvtOpeData in source.Operations)
			{
				if (result.CisternCompartments == null)
				{
					result.CisternCompartments = new List<IoMovementCisternCompartmentInfo>();
				}

				// Children are attached to this compartment object, so each operation's samples,
				// compositions and other rows stay under the operation they came from.
				var ope = mvtOpeMapper.Transform(mvtOpeData.Operation);
				result.CisternCompartments.Add(ope);

				MapSamples(mvtOpeData, ope);
				MapCompartments(mvtOpeData, ope);
				MapLines(mvtOpeData, ope);
				MapPreassignments(mvtOpeData, ope);
				MapOenologicalProductAddings(mvtOpeData, ope);
			}
		}

		private void MapSamples(MovementOperationData opData, IoMovementCisternCompartmentInfo opInfo)
		{
			if (opData.Samples == null)
			{
				return;
			}

			foreach (var data in opData.Samples)
			{
				if (opInfo.Analysis == null)
				{
					opInfo.Analysis = new List<IoMovementSampleInfo>();
				}
				opInfo.Analysis.Add(mvtAnaMapper.Transform(data));
			}
		}

		private void MapCompartments(MovementOperationData opData, IoMovementCisternCompartmentInfo opInfo)
		{
			if (opData.Composition == null)
			{
				return;
			}

			foreach (var data in opData.Composition)
			{
				if (opInfo.Composition == null)
				{
					opInfo.Composition = new List<IoMovementCompartmentCompositionInfo>();
				}
				opInfo.Composition.Add(mvtComMapper.Transform(data));
			}
		}

        private void MapLines(MovementOperationData opData, IoMovementCisternCompartmentInfo opInfo)
        {
            if (opData.Lines == null)
            {
                return;
            }

            foreach (var data in opData.Lines)
            {
                if (opInfo.Endings == null)
                {
                    opInfo.Endings = new List<IoMovementLineEnd>();
                }
                opInfo.Endings.Add(mvtLigMMapper.Transform(data));
            }
        }

        private void MapPreassignments(MovementOperationData opData, IoMovementCisternCompartmentInfo opInfo)
        {
            if (opData.Preassignments == null)
            {
                return;
            }

            foreach (var data in opData.Preassignments)
            {
                if (opInfo.Preassignments == null)
                {
                    opInfo.Preassignments = new List<IoMovementPreassignmentInfo>();
                }
                opInfo.Preassignments.Add(mvtAffMMapper.Transform(data));
            }
        }

        private void MapOenologicalProductAddings(MovementOperationData opData, IoMovementCisternCompartmentInfo opInfo)
        {
            if (opData.OenologicalProductAddings == null)
            {
                return;
            }

            foreach (var data in opData?.OenologicalProductAddings)
            {
                if (opInfo.OenologicalProductAddings == null)
                {
                    opInfo.OenologicalProductAddings = new List<IoOenologicalProductAddingInfo>();
                }
                opInfo.OenologicalProductAddings.Add(mvtPoaMMapper.Transform(data));
            }
        }

        /// <summary>
        /// Groups criterion rows by marc. Rows with the same year, press third and marc number
        /// share one MarcQualityCriteriaInfo, whose Values list gets one criterion/value pair per
        /// row. For example, two rows for press P, year Y and marc 5 with criteria A and B produce
        /// one entry holding two values. A third row for marc 6 adds a second entry under the same
        /// press.
        /// </summary>
        private void MapMarcCriteria(MovementData source, IoMovementInfo result)
		{
			if (source.MarcCriteria == null || result.Presses == null)
			{
				return;
			}

			foreach (var crit in source.MarcCriteria)
			{
				// Each row is linked to the first press whose Third equals its CODTIE_TI; rows
				// that match no mapped press are skipped.
				var pressInfo = result.Presses.FirstOrDefault(p => p.Third.Equals(crit.CODTIE_TI));
				if (pressInfo != null)
				{
					if (pressInfo.MarcCriteria == null)
					{
						pressInfo.MarcCriteria = new List<Model.Movement.MarcQualityCriteriaInfo>();
					}
					var marcCriteria = pressInfo.MarcCriteria.FirstOrDefault(m => m.Marc.Year.Equals(
						crit.ANNEEV_PL) && m.Marc.Press.Equals(crit.CODTIE_TI) && m.Marc.MarcNumber.Equals(crit.NOMARC_MC));

					// New entries start with an empty Values list, so the Add below never meets a
					// null list.
					if (marcCriteria == null)
					{
						marcCriteria = new Model.Movement.MarcQualityCriteriaInfo()
						{
							Marc = new MarcIdentifierInfo() { Year = crit.ANNEEV_PL, Press = crit.CODTIE_TI, MarcNumber = crit.NOMARC_MC },
							Values = new List<Model.Movement.MarcCriterionValueInfo>()
						};
						pressInfo.MarcCriteria.Add(marcCriteria);
					}
					marcCriteria.Values.Add(new Model.Movement.MarcCriterionValueInfo() { Criterion = crit.CCRITR_QC, Value = crit.VCRITR_QC });

				}
			}
		}
	}
}

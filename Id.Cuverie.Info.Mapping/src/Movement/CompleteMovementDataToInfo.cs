/*
 * Converts a MovementData into one MovementInfo. The header mapper creates the result object.
 * Presses are then added, with their marc quality criteria grouped under them, and then
 * operations, each with six child collections. Each row-to-Info conversion goes to one of nine
 * mappers, fetched once in the constructor and reused on every call. Result lists are created only
 * when a first item arrives, so a null or empty source collection leaves the matching result
 * property as the header mapper produced it.
 */
using System.Collections.Generic;
using System.Linq;
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Movement;
using Id.Cuverie.Model.Marc;
using movment = Id.Cuverie.Model.Movement;

namespace Id.Cuverie.Info.Mapping.Movement
{
    /// <summary>Transforme un mouvement de chai avec ses détails en objet MovementInfo.</summary>
    public class CompleteMovementDataToInfo : AbstractGenericMapper<MovementData, MovementInfo>
    {
        /// <summary>
        /// One mapper per entity type. The constructor fills all of them, so a transformation never
        /// asks the factory for a mapper again.
        /// </summary>
        private readonly IGenericMapper<mvtent, MovementInfo> headerMapper;
        private readonly IGenericMapper<mvtpre, MovementPressInfo> mvtPreMapper;
        private readonly IGenericMapper<mvtope, MovementOperationInfo> mvtOpeMapper;
        private readonly IGenericMapper<mvtana, MovementSampleInfo> mvtAnaMapper;
        private readonly IGenericMapper<mvtcom, MovementCompartmentInfo> mvtComMapper;
        private readonly IGenericMapper<mvtlig, MovementLineInfo> mvtLigMMapper;
        private readonly IGenericMapper<mvtaff, MovementPreaffectationInfo> mvtAffMMapper;
        private readonly IGenericMapper<mvtpoa, MovementOenologicalProductAddingInfo> mvtPoaMMapper;
        private readonly IGenericMapper<MovementTankLink, MovementTankLinkInfo> mvtLccMapper;

        /// <summary>Constructeur.</summary>
        public CompleteMovementDataToInfo()
        {
            // A single factory instance serves all nine lookups. They run once per
            // CompleteMovementDataToInfo instance, not once per Transform call.
            MapperFactory mapperFactory = new MapperFactory();
            headerMapper = mapperFactory.GetMapper<mvtent, MovementInfo>(true);
            mvtPreMapper = mapperFactory.GetMapper<mvtpre, MovementPressInfo>(true);
            mvtOpeMapper = mapperFactory.GetMapper<mvtope, MovementOperationInfo>(true);
            mvtAnaMapper = mapperFactory.GetMapper<mvtana, MovementSampleInfo>(true);
            mvtComMapper = mapperFactory.GetMapper<mvtcom, MovementCompartmentInfo>(true);
            mvtLigMMapper = mapperFactory.GetMapper<mvtlig, MovementLineInfo>(true);
            mvtAffMMapper = mapperFactory.GetMapper<mvtaff, MovementPreaffectationInfo>(true);
            mvtPoaMMapper = mapperFactory.GetMapper<mvtpoa, MovementOenologicalProductAddingInfo>(true);
            mvtLccMapper = mapperFactory.GetMapper<MovementTankLink, MovementTankLinkInfo>(true);
        }

        /// <summary>
        /// The order matters: the header mapper must run first because it creates the object that
        /// the press and operation steps fill. The context argument is not passed on to any child
        /// mapper.
        /// </summary>
        protected override MovementInfo DoTransformation(MovementData source, IMappingContext context)
        {
            // Only source.Header feeds the header mapper; presses and operations are taken from
            // the other MovementData properties below.
            MovementInfo result = headerMapper.Transform(source.Header);
            MapPresses(source, result);
            MapOperations(source, result);
            return result;
        }

        /// <summary>Convertit les objets Press</summary>
        private void MapPresses(MovementData source, MovementInfo result)
        {
            // Returning here also skips MapMarcCriteria, so criteria rows are ignored when the
            // movement has no press collection.
            if (source.Presses == null)
            {
                return;
            }

            foreach (MovementPressData p in source.Presses)
            {
                // The list is created on the first press only. An empty Presses collection adds
                // nothing, and a list already set by the header mapper is appended to rather than
                // replaced.
                result.Presses ??= new List<movment.MovementPressInfo>();
                // Only the Press entity of each MovementPressData is converted; nothing else on
                // the wrapper is read here.
                result.Presses.Add(mvtPreMapper.Transform(p.Press));
            }

            // This runs after the loop so that every press is already in result.Presses when the
            // criteria rows look for their press.
            MapMarcCriteria(source, result);
        }

        /// <summary>Convertit les objets Marc Criteria et leur affecte les pressées correspondantes.</summary>
        private void MapMarcCriteria(MovementData source, MovementInfo result)
        {
            if (source.MarcCriteria == null)
            {
                return;
            }

            // Each row carries one criterion value. Rows are grouped first by press (third code)
            // and then by marc key (year, press, marc number). Example: two rows with the same
            // third code, year and marc number but different CCRITR_QC produce one
            // MarcQualityCriteriaInfo with two Values. A third row with another marc number adds a
            // second marc under the same press.
            foreach (critrm crit in source.MarcCriteria)
            {
                // On récupère le pressoir correspondant
                movment.MovementPressInfo press = result.Presses?.FirstOrDefault(p => p.Third.Equals(crit.CODTIE_TI));
                // A row whose third code matches no mapped press is skipped without error.
                if (press != null)
                {
                    // The criteria list is created per press, the first time a matching row
                    // arrives.
                    press.MarcCriteria ??= new List<movment.MarcQualityCriteriaInfo>();

                    // On récupère le marc correspondant
                    movment.MarcQualityCriteriaInfo marc = press.MarcCriteria.FirstOrDefault(m => m.Marc.Year.Equals(crit.ANNEEV_PL) && m.Marc.Press.Equals(crit.CODTIE_TI) && m.Marc.MarcNumber.Equals(crit.NOMARC_MC));

                    // Si le marc n'a pas encore été créé pour ce pressoir, on le rajoute
                    if (marc == null)
                    {
                        // The new marc starts with an empty Values list, so the Add below never
                        // meets a null list.
                        marc = new movment.MarcQualityCriteriaInfo
                               {
                                   Marc = new MarcIdentifierInfo { Year = crit.ANNEEV_PL, Press = crit.CODTIE_TI, MarcNumber = crit.NOMARC_MC },
                                   Values = new List<MarcCriterionValueInfo>()
                               };
                        // The marc is added before its first value. A later row with the same
                        // year, press and marc number then finds it through the FirstOrDefault
                        // search instead of creating a duplicate.
                        press.MarcCriteria.Add(marc);
                    }

                    // On ajoute le critère / la valeur
                    marc.Values.Add(new MarcCriterionValueInfo { Criterion = crit.CCRITR_QC, Value = crit.VCRITR_QC });
                }
            }
        }

        /// <summary>Convertit les objets Operation</summary>
        private void MapOperations(MovementData source, MovementInfo result)
        {
            if (source.Operations == null)
            {
                return;
            }

            // Each operation is converted and appended before its children are mapped. All six
            // child steps therefore fill the same MovementOperationInfo instance that ends up in
            // result.Operations.
            foreach (MovementOperationData o in source.Operations)
            {
                // The list is created on the first operation only, as for presses.
                result.Operations ??= new List<movment.MovementOperationInfo>();

                MovementOperationInfo op = mvtOpeMapper.Transform(o.Operation);
                result.Operations.Add(op);

                // The six child steps are independent of one another. Any of them whose source
                // collection is null leaves the matching property of op untouched.
                MapSamples(o, op);
                MapCompartments(o, op);
                MapLines(o, op);
                MapPreassignments(o, op);
                MapOenologicalProductAddings(o, op);
                MapTankLinks(o, op);
            }
        }

        /// <summary>Convertit les objets Sample.</summary>
        private void MapSamples(MovementOperationData opData, MovementOperationInfo opInfo)
        {
            if (opData.Samples == null)
            {
                return;
            }

            // Source Samples are stored in the Info's Analysis property.
            foreach (mvtana m in opData.Samples)
            {
                opInfo.Analysis ??= new List<MovementSampleInfo>();
                opInfo.Analysis.Add(mvtAnaMapper.Transform(m));
            }
        }

        /// <summary>Convertit les objets Compartments.</summary>
        private void MapCompartments(MovementOperationData opData, MovementOperationInfo opInfo)
        {
            if (opData.Composition == null)
            {
                return;
            }

            // Source Composition is stored in the Info's Compartments property.
            foreach (mvtcom m in opData.Composition)
            {
                opInfo.Compartments ??= new List<MovementCompartmentInfo>();
                opInfo.Compartments.Add(mvtComMapper.Transform(m));
            }
        }

        /// <summary>Convertit les objets Lines.</summary>
        private void MapLines(MovementOperationData opData, MovementOperationInfo opInfo)
        {
            if (opData.Lines == null)
            {
                return;
            }

            // Each mvtlig row becomes one MovementLineInfo, in source order.
            foreach (mvtlig m in opData.Lines)
            {
                opInfo.Lines ??= new List<MovementLineInfo>();
                opInfo.Lines.Add(mvtLigMMapper.Transform(m));
            }
        }
        
        /// <summary>Convertit les objets MVT_AFF_M</summary>
        private void MapPreassignments(MovementOperationData opData, MovementOperationInfo opInfo)
        {
            if (opData.Preassignments == null)
            {
                return;
            }

            // Each mvtaff row becomes one MovementPreaffectationInfo in the Preassignments list.
            foreach (mvtaff m in opData.Preassignments)
            {
                opInfo.Preassignments ??= new List<movment.MovementPreaffectationInfo>();
                opInfo.Preassignments.Add(mvtAffMMapper.Transform(m));
            }
        }

        /// <summary>Convertit les objets MVT_POA_M</summary>
        private void MapOenologicalProductAddings(MovementOperationData opData, MovementOperationInfo opInfo)
        {
            if (opData.OenologicalProductAddings == null)
            {
                return;
            }

            // Each mvtpoa row becomes one MovementOenologicalProductAddingInfo.
            foreach (mvtpoa m in opData.OenologicalProductAddings)
            {
                opInfo.OenologicalProductAddings ??= new List<movment.MovementOenologicalProductAddingInfo>();
                opInfo.OenologicalProductAddings.Add(mvtPoaMMapper.Transform(m));
            }
        }
        
        /// <summary>Convertit les objets MVT_LCC_M</summary>
        private void MapTankLinks(MovementOperationData opData, MovementOperationInfo opInfo)
        {
            if (opData.TankLinks == null)
            {
                return;
            }

            // Each MovementTankLink becomes one MovementTankLinkInfo through the mapper fetched
            // for that pair.
            foreach (MovementTankLink m in opData.TankLinks)
            {
                opInfo.TankLinks ??= new List<movment.MovementTankLinkInfo>();
                opInfo.TankLinks.Add(mvtLccMapper.Transform(m));
            }
        }        
    }
}

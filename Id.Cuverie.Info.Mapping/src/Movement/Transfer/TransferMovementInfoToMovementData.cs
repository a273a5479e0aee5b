/*
 * Builds a MovementData aggregate from a TransferMovementInfo: first the mvtent header, then one
 * MovementOperationData per cistern compartment, each holding its analysis samples, transfer lines
 * and oenological product additions. The header has to exist before the operations, because every
 * child row copies the movement number, date, time, type or validity from data.Header. When the
 * context is an UpdateMappingContext<MovementData>, the existing header entity is reused and
 * overwritten in place and keeps its movement number; otherwise a new header takes the number from
 * the source. The operation, sample, line and addition lists are always built fresh.
 */
using System.Collections.Generic;
using Id.Common.Mapping;
using Id.Common.Tools;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Movement.Common;
using Id.Cuverie.Model.Movement.Transfer;

namespace Id.Cuverie.Info.Mapping.Movement.Transfer
{
    public class TransferMovementInfoToMovementData
        : AbstractGenericMapper<TransferMovementInfo, MovementData>
    {
        #region Overrides of AbstractGenericMapper<TransferMovementInfo,MovementData>

        protected override MovementData DoTransformation(
            TransferMovementInfo source, IMappingContext context)
        {
            var dataMovement = new MovementData();

            dataMovement.Header = CreateHeader(source, context);
            dataMovement.Operations = CreateOperations(dataMovement, source, context);

            return dataMovement;
        }

        #endregion Overrides of AbstractGenericMapper<TransferMovementInfo,MovementData>

        #region Support Methods

        /// <summary>
        /// In update mode the returned header is the same instance as updateContext.Data.Header, so
        /// every assignment below changes that entity directly.
        /// </summary>
        private mvtent CreateHeader(TransferMovementInfo source, IMappingContext context)
        {
            // The as-cast yields null for any other context type and for a null context, which
            // selects the create path.
            var updateContext = context as UpdateMappingContext<MovementData>;
            mvtent destination = null;

            if (updateContext != null)
                destination = updateContext.Data.Header;
            else
                destination = new mvtent() { NUMMVT_MV = source.MovementNumber };

            destination.LIBMVT_MV = MappingTools.HandleString(source.Label);
            // Movement type and numbering type are always the transfer code, and the removal flag
            // is always false, whatever the source holds.
            destination.TYPMVT_MV = "T";
            destination.TYPNUM_MV = "T";
            destination.ENLEVE_MV = MappingTools.BoolToString(false);
            destination.DATMVT_MV = MappingTools.ToDateString(source.MovementInstant);
            // The time is written only when Valid is true; an unvalidated movement keeps an empty
            // time, which each operation later copies into HEUOPE_MO.
            destination.HEUMVT_MV = source.Valid == true ? MappingTools.ToTimeString(source.MovementInstant) : string.Empty;
            destination.ANNEEV_MV = MappingTools.HandleString(source.Year);
            destination.CODCIT_CI = MappingTools.HandleString(source.Cistern);
            destination.CODCHA_CF = MappingTools.HandleString(source.Driver);
            // The lap number is padded to two digits, so 3 becomes "03", while 100 or more
            // produces three characters.
            destination.NOTOUR_PL = source.LapNumber.ToString("00");
            destination.DATENL_PL = MappingTools.ToDateString(source.PlannedInstant);
            destination.HEUENL_PL = MappingTools.ToTimeString(source.PlannedInstant);
            destination.CODSIT_SE =
                MappingTools.HandleString(source.Site);
            destination.CPTSER_MV = MappingTools.HandleString(source.ExpeditionSite);
            destination.LSTTIE_MV = MappingTools.HandleString(source.ThirdsList);
            destination.PREGRP_MV = MappingTools.BoolToString(source.Grouping);
            destination.SANALY_MV = MappingTools.BoolToString(source.WithAnalysis);
            destination.SANAMC_MV = MappingTools.BoolToString(source.WithAnalysisMc);
            destination.SCOMPO_MV = MappingTools.BoolToString(source.NoComposition);
            destination.SCUVES_MV = MappingTools.BoolToString(source.WithDestination);
            destination.SCHOIX_MV = MappingTools.BoolToString(source.CompleteChoice);
            destination.MVTTAI_MV = MappingTools.HandleString(source.TaillesStatus);
            destination.OBSERV_MV = MappingTools.HandleString(source.Observations);
            destination.DOCEDT_MV = MappingTools.BoolToString(source.EditedDocument);
            destination.BPOEDT_MV = MappingTools.BoolToString(source.EditedPumpingBill);
            destination.ETQEDT_MV = MappingTools.BoolToString(source.EditedLabel);
            // A decimal-to-double cast never throws, but it can lose precision on values with many
            // significant digits.
            destination.VOLUME_MV = (double)source.Volume;
            destination.VCOURR_MV = MappingTools.BoolToString(source.ValidForMail);
            destination.VALIDE_MV = MappingTools.BoolToString(source.Valid);
            destination.CPRTOP_MV = MappingTools.HandleString(source.PressCenterFlag);
            destination.CPRMVT_MV = MappingTools.HandleString(source.PressCenterNumber);
            return destination;
        }

        /// <summary>
        /// Returns an empty list when the source has no compartments, so Operations is never null.
        /// </summary>
        private IList<MovementOperationData> CreateOperations(
                MovementData data, TransferMovementInfo source, IMappingContext context)
        {
            IList<MovementOperationData> result = new List<MovementOperationData>();

            if (source.CisternCompartments == null) {
                return result;
            }

            foreach (var compartment in source.CisternCompartments) {
                // The compartment number is padded to two digits (7 becomes "07"), and together
                // with the header's movement number it keys every sample, line and addition below;
                // the date and time are copied from the header.
                var operation = new mvtope() {
                    NUMMVT_MV = data.Header.NUMMVT_MV,
                    NUMOPE_MO = compartment.CompartmentNumber.ToString("00"),
                    CODOPE_OP = compartment.Operation,
                    DATOPE_MO = data.Header.DATMVT_MV,
                    HEUOPE_MO = data.Header.HEUMVT_MV,
                    CODREV_RV = MappingTools.HandleString(compartment.Claim),
                    PIGEAG_MO = (double)compartment.Pigeage,
                    VOLUME_MO = (double)compartment.Volume,
                    PLOMBM_MO = MappingTools.HandleString(compartment.LeadNumber),
                    OBSERV_MO = MappingTools.HandleString(compartment.Observations),
                    CLCLIB_MO = MappingTools.BoolToString(compartment.ReleaseControl?.Released ?? false),
                };
                var dataCompartment = new MovementOperationData() {
                    Operation = operation,
                };

                // The children are built only after Operation is set, because each of them reads
                // its key fields from operation.Operation.
                dataCompartment.Samples = CreateSamples(source, data, dataCompartment, compartment);
                dataCompartment.Lines = CreateLines(source, data, dataCompartment, compartment);
                dataCompartment.OenologicalProductAddings = CreateOenologicalProductAddings(source, data, dataCompartment, compartment);

                result.Add(dataCompartment);
            }

            return result;
        }

        /// <summary>
        /// Produces one mvtana per analysis entry, keyed by the operation's movement and operation
        /// numbers; a null Analysis list gives an empty list.
        /// </summary>
        private IList<mvtana> CreateSamples(TransferMovementInfo source,
                MovementData data, MovementOperationData operation, TransferMovementCisternCompartmentInfo compartment)
        {
            IList<mvtana> result = new List<mvtana>();

            if (compartment.Analysis == null) {
                return result;
            }

            foreach (var analysis in compartment.Analysis) {
                result.Add(new mvtana() {
                    NUMMVT_MV = operation.Operation.NUMMVT_MV,
                    NUMOPE_MO = operation.Operation.NUMOPE_MO,
                    CODANA_AT = MappingTools.HandleString(analysis.SampleCode),
                    VALANA_MA = MappingTools.HandleString(analysis.SampleValue)
                });
            }

            return result;
        }

        private IList<mvtpoa> CreateOenologicalProductAddings(TransferMovementInfo source,
                MovementData data, MovementOperationData operation, TransferMovementCisternCompartmentInfo compartment)
        {
            IList<mvtpoa> result = new List<mvtpoa>();

            if (compartment.OenologicalProductAddings == null) {
                return result;
            }

            // Addition line numbers restart at 1 for each compartment and are padded to three
            // digits, so the third entry gets "003".
            var lineIndex = 1;

            foreach (var oenologicalProductAdding in compartment?.OenologicalProductAddings) {
                result.Add(new mvtpoa() {
                    NUMMVT_MV = operation.Operation.NUMMVT_MV,
                    NUMOPE_MO = operation.Operation.NUMOPE_MO,
                    TYPLIG_OA = EnumHelper.Description(LineType.ProductOeno),
                    NUMLIG_OA = lineIndex.ToString("000"),
                    PROORI_OA = MappingTools.HandleString(oenologicalProductAdding.Product),
                    NUMLOT_OA = MappingTools.HandleString(oenologicalProductAdding.Batch),
                    QTEORI_OA = (double)oenologicalProductAdding.Quantity,
                    OBSERV_OA = MappingTools.HandleString(oenologicalProductAdding.Observation),
                    SITORI_OA = MappingTools.HandleString(oenologicalProductAdding.Site),
                    LIEORI_OA = MappingTools.HandleString(oenologicalProductAdding.Location),
                    TIEORI_OA = MappingTools.HandleString(oenologicalProductAdding.Third),
                    DATLIM_OA = MappingTools.ToDateString(oenologicalProductAdding.Date),
                    MAJSTK_OA = MappingTools.BoolToString(oenologicalProductAdding.Update)
                });
                lineIndex++;
            }

            return result;
        }

        /// <summary>
        /// Builds lines in one of two layouts. Without destinations, each origin gives one line of
        /// type "C" whose destination code is its own line number and whose destination volume
        /// equals the origin volume. With destinations, each dispatch entry of each origin gives a
        /// line of type "K" that points at the target tank.
        /// </summary>
        private IList<mvtlig> CreateLines(TransferMovementInfo source,
                MovementData data, MovementOperationData operation, TransferMovementCisternCompartmentInfo compartment)
        {
            IList<mvtlig> result = new List<mvtlig>();

            // With no origins, no lines are produced, even if destinations exist.
            if (compartment.Origins == null || compartment.Origins.Count == 0) {
                return result;
            }

            // Numbering runs across all origins of the compartment: origin A with two dispatch
            // entries gets "001" and "002", and origin B's first entry gets "003".
            var lineIndex = 1;

            foreach (var origin in compartment.Origins) {
                var row = CreateBaseLine(data, operation, origin);

                // The test is on the compartment's Destinations, not on the origin's Dispatch, so
                // once the compartment has any destination, every origin takes the dispatch path.
                if (compartment.Destinations == null || compartment.Destinations.Count == 0) {
                    row.NUMLIG_ML = lineIndex.ToString("000");
                    row.VOLUME_ML = (double)origin.TransferedVolume;
                    row.TYPDES_ML = "C";
                    row.CODDES_ML = row.NUMLIG_ML;
                    row.VOLDES_ML = row.VOLORI_ML;
                    result.Add(row);
                    lineIndex++;
                }
                else {
                    // An origin without Dispatch then produces no line and uses up no line number.
                    if (origin.Dispatch == null) {
                        continue;
                    }

                    foreach (var destination in origin.Dispatch) {
                        // Cloning for each entry lets every row start from the same origin values
                        // of the base row, which is itself never added.
                        var clone = (mvtlig)row.Clone();

                        clone.NUMLIG_ML = lineIndex.ToString("000");
                        clone.TYPDES_ML = "K";
                        clone.CODDES_ML = destination.Tank;
                        clone.PRODES_ML = destination.Product;
                        clone.VOFDES_ML = (double)destination.FinalVolume;
                        clone.VOLDES_ML = (double)destination.Volume;
                        // Here the line volume is the dispatched volume, whereas the
                        // no-destination case uses the origin's transferred volume.
                        clone.VOLUME_ML = (double)destination.Volume;
                        result.Add(clone);
                        lineIndex++;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Builds the part shared by every line: keys, operation code, date and time come from the
        /// operation; movement type and validity come from the header; tank, product and both
        /// volumes come from the origin.
        /// </summary>
        private mvtlig CreateBaseLine(MovementData data,
                MovementOperationData operation, OriginTransferEndingInfo origin)
        {
            return new mvtlig() {
                NUMMVT_MV = operation.Operation.NUMMVT_MV,
                NUMOPE_MO = operation.Operation.NUMOPE_MO,
                TYPLIG_ML = "N",
                CODOPE_OP = operation.Operation.CODOPE_OP,
                DATOPE_MO = operation.Operation.DATOPE_MO,
                HEUOPE_MO = operation.Operation.HEUOPE_MO,
                TYPMVT_MV = data.Header.TYPMVT_MV,
                TYPORI_ML = "K",
                CODORI_ML = origin.Tank,
                PROORI_ML = origin.Product,
                VOLORI_ML = (double)origin.TransferedVolume,
                VOFORI_ML = (double)origin.FinalVolume,
                VALIDE_ML = data.Header.VALIDE_MV,
            };
        }

        #endregion Support Methods
    }
}

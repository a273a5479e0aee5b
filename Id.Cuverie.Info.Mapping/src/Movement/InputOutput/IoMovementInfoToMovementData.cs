/*
 * Builds the database records of an input/output movement from an IoMovementInfo. These are a
 * header, one press record per press, and one operation per cistern compartment with its
 * compositions, samples, lines, preassignments and oenological product addings, plus the marc
 * criteria of all presses. DoTransformation fills the MovementData in a fixed order because later
 * builders read what earlier ones stored: presses and operations copy keys, type, date and time
 * from the header, and compositions look up group numbers in the presses already assigned. With an
 * update context the header already held in the context's data is edited in place; otherwise a
 * fresh header is created. Sequence numbers are zero-padded counters starting at 1 and restarting
 * for each list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Model;
using Id.Common.Mapping;
using Id.Common.Tools;
using Id.Cuverie.Model.Movement.Common;
using Id.Cuverie.Model.Movement.InputOutput;
using Id.Cuverie.Model.WineTank;

namespace Id.Cuverie.Info.Mapping.Movement.InputOutput
{

    /// <summary>
    /// Only DoTransformation overrides the base mapper; every other member is a private builder
    /// reached from it.
    /// </summary>
    public class IoMovementInfoToMovementData : AbstractGenericMapper<IoMovementInfo, MovementData>
    {

        /// <summary>
        /// Always returns a new MovementData: only the header object can come from the context,
        /// while the press, operation and criteria lists are rebuilt from source each time.
        /// </summary>
        protected override MovementData DoTransformation(IoMovementInfo source, IMappingContext context)
        {
            var l_MovementData = new MovementData();

            // Must run first, since the press, operation and line builders copy the movement
            // number, type, date, time and validity from data.Header.
            l_MovementData.Header = CreateHeader(source, context);
            // Presses must be stored on data before operations are built, because GetThirdNumber
            // searches data.Presses while building compositions; a null Presses would make its
            // Where call throw.
            l_MovementData.Presses = CreatePresses(l_MovementData, source, context);
            // Operations read NUMMVT_MV, DATMVT_MV and HEUMVT_MV from the header, and their
            // compositions need data.Presses, so this comes after both.
            l_MovementData.Operations = CreateOperations(l_MovementData, source, context);
            // Criteria are taken straight from source.Presses, so nothing built earlier is read
            // here.
            l_MovementData.MarcCriteria = CreateCriteria(l_MovementData, source, context);

            return l_MovementData;
        }

        private mvtent CreateHeader(IoMovementInfo source, IMappingContext context)
        {
            mvtent l_Header = null;

            // In update mode the stored header is modified in place, so its NUMMVT_MV keeps the
            // stored value and source.MovementNumber is not used; every other field listed below
            // is overwritten.
            var l_UpdateContext = context as UpdateMappingContext<MovementData>;
            if (l_UpdateContext != null)
            {
                l_Header = l_UpdateContext.Data.Header;
            }
            else
            {
                // For a new movement only the number is set at creation; all remaining fields
                // follow for both cases.
                l_Header = new mvtent { NUMMVT_MV = source.MovementNumber };
            }

            l_Header.LIBMVT_MV = source.Label.HandleString();
            l_Header.TYPMVT_MV = source.MovementKind.Description();
            l_Header.TYPNUM_MV = source.NumberKind.Description();
            l_Header.ENLEVE_MV = source.IsTakenOff.BoolToString();
            l_Header.DATMVT_MV = MappingTools.ToDateString(source.MovementInstant);
            // The time is kept only for a valid movement; an invalid one stores an empty string,
            // and CreateOperations then copies that empty time into each operation's HEUOPE_MO.
            l_Header.HEUMVT_MV = source.Valid ? MappingTools.ToTimeString(source.MovementInstant) : string.Empty;
            l_Header.ANNEEV_MV = source.Year.HandleString();
            l_Header.CODCIT_CI = source.Cistern.HandleString();
            l_Header.CODCHA_CF = source.Driver.HandleString();
            // Two-digit padding, e.g. lap 3 becomes "03"; a number of 100 or more keeps all its
            // digits.
            l_Header.NOTOUR_PL = source.LapNumber.ToString("00");
            l_Header.NOQUAI_MV = source.PlatformNumber.HandleString();
            // Each instant is split into separate date and time strings, as the record stores them
            // in paired fields.
            l_Header.DATENL_PL = source.PlannedInstant.ToDateString();
            l_Header.HEUENL_PL = source.PlannedInstant.ToTimeString();
            l_Header.DATCIT_MV = source.CisternArrivalInstant.ToDateString();
            l_Header.HEUCIT_MV = source.CisternArrivalInstant.ToTimeString();
            l_Header.CODSIT_SE = source.Site.HandleString();
            l_Header.LSTTIE_MV = source.ThirdsList.HandleString();
            l_Header.PREGRP_MV = source.Grouping.BoolToString();
            l_Header.SANALY_MV = source.WithAnalysis.BoolToString();
            l_Header.SANAMC_MV = source.WithAnalysisMc.BoolToString();
            l_Header.SCOMPO_MV = source.NoComposition.BoolToString();
            l_Header.SCUVES_MV = source.WithDestination.BoolToString();
            l_Header.SCHOIX_MV = source.CompleteChoice.BoolToString();
            l_Header.MVTTAI_MV = source.TaillesStatus.HandleString();
            l_Header.OBSERV_MV = source.Observations.HandleString();
            l_Header.DPESEE_MV = source.WeightFlag.HandleString();
            l_Header.PDSTOT_MV = (double)source.Weight;
            l_Header.DOCEDT_MV = source.EditedDocument.BoolToString();
            l_Header.BPOEDT_MV = source.EditedPumpingBill.BoolToString();
            l_Header.ETQEDT_MV = source.EditedLabel.BoolToString();
            l_Header.VOLUME_MV = (double)source.Volume;
            l_Header.VCOURR_MV = source.ValidForMail.BoolToString();
            l_Header.MJVREG_OP = source.UpdateAdminVolume.BoolToString();
            l_Header.MJVRES_OP = source.UpdateReservedVolume.BoolToString();
            l_Header.VALIDE_MV = source.Valid.BoolToString();
            l_Header.CPRTOP_MV = source.PressCenterFlag.HandleString();
            l_Header.CPRMVT_MV = source.PressCenterNumber.HandleString();
            l_Header.DATARR_MV = source.ArrivalInstant.ToDateString();
            l_Header.HEUARR_MV = source.ArrivalInstant.ToTimeString();
            l_Header.KILOME_MV = (double)source.Kilometers;
            l_Header.NUMMVT_VV = source.ClearWinesMovement.HandleString();

            return l_Header;
        }

        /// <summary>
        /// Produces one press record per source press in source order, with group numbers "01",
        /// "02" and so on. For example, presses for thirds A, B, C get "01", "02", "03". These
        /// group numbers are what GetThirdNumber later returns for compositions of the same third.
        /// </summary>
        private IList<MovementPressData> CreatePresses(MovementData data, IoMovementInfo source, IMappingContext context)
        {
            var l_Presses = new List<MovementPressData>();
            var l_Count = 1;
            foreach (var l_PressInfo in source.Presses)
            {
                // Movement number and type are copied from the header built just before. The
                // planned date and time are stored apart, and IoMovementPressDataToInfo later
                // joins them back together.
                var l_Press = new mvtpre
                {
                    NUMMVT_MV = data.Header.NUMMVT_MV,
                    NUMGRP_MP = l_Count.ToString("00"),
                    TYPMVT_MV = data.Header.TYPNUM_MV,
                    CODTIE_TI = l_PressInfo.Third,
                    VOLUME_MP = (double)l_PressInfo.Volume,
                    DATENL_PL = l_PressInfo.PlannedInstant.ToDateString(),
                    HEUENL_PL = l_PressInfo.PlannedInstant.ToTimeString(),
                    OBSERV_MP = l_PressInfo.Observations.HandleString(),
                    OBSANA_MP = l_PressInfo.SampleObservations.HandleString(),
                    TPSTRJ_TI = l_PressInfo.TravelTime.ToTimeString(),
                    KILOME_XX = l_PressInfo.Distance.HandleString()
                };

                // The record is wrapped in MovementPressData; GetThirdNumber reads it back through
                // the Press property.
                l_Presses.Add(new MovementPressData(l_Press));
                l_Count++;
            }

            return l_Presses;
        }

        /// <summary>
        /// Creates one operation per cistern compartment. The operation number is the compartment's
        /// own number in two digits, not a counter, so two compartments with the same number would
        /// give operations with the same NUMOPE_MO.
        /// </summary>
        private IList<MovementOperationData> CreateOperations(MovementData data, IoMovementInfo source, IMappingContext context)
        {
            var l_Operations = new List<MovementOperationData>();

            foreach (var l_CompartmentInfo in source.CisternCompartments)
            {
                // Date and time come from the header, not the compartment. When ReleaseControl is
                // null, the release flag is written as the string for false.
                var l_MvtOperation = new mvtope
                {
                    NUMMVT_MV = data.Header.NUMMVT_MV,
                    NUMOPE_MO = l_CompartmentInfo.CompartmentNumber.ToString("00"),
                    CODOPE_OP = l_CompartmentInfo.Operation,
                    DATOPE_MO = data.Header.DATMVT_MV,
                    HEUOPE_MO = data.Header.HEUMVT_MV,
                    CODREV_RV = l_CompartmentInfo.Claim.HandleString(),
                    CODDIV_MO = l_CompartmentInfo.OriginDestination.HandleString(),
                    CPRPAR_PR = l_CompartmentInfo.PressCustomData.HandleString(),
                    PIGEAG_MO = (double)l_CompartmentInfo.Pigeage,
                    PLOMBM_MO = l_CompartmentInfo.LeadNumber.HandleString(),
                    VOLUME_MO = (double)l_CompartmentInfo.Volume,
                    VOLREL_MO = (double)l_CompartmentInfo.RealVolume,
                    OBSERV_MO = l_CompartmentInfo.Observations.HandleString(),
                    OBSERV_XX = l_CompartmentInfo.Observations2.HandleString(),
                    JUSTIF_MO = l_CompartmentInfo.ProfitLossJustified.BoolToString(),
                    DIFFER_MO = (double)l_CompartmentInfo.ProfitLossVolume,
                    CLCLIB_MO = l_CompartmentInfo.ReleaseControl?.Released.BoolToString() ?? false.BoolToString()
                };

                // The operation record is attached before the child lists are built, because each
                // child builder reads its keys, code, date and time from operation.Operation.
                var l_Operation = new MovementOperationData { Operation = l_MvtOperation };

                // May throw InvalidOperationException when a composition names a third absent from
                // the presses, which aborts the whole mapping.
                l_Operation.Composition = CreateComposition(source, data, l_Operation, l_CompartmentInfo);
                l_Operation.Samples = CreateSamples(source, data, l_Operation, l_CompartmentInfo);
                l_Operation.Lines = CreateLines(source, data, l_Operation, l_CompartmentInfo);
                l_Operation.Preassignments = CreatePreassignemnts(source, data, l_Operation, l_CompartmentInfo);
                l_Operation.OenologicalProductAddings = CreateOenologicalProductAddings(source, data, l_Operation, l_CompartmentInfo);

                l_Operations.Add(l_Operation);
            }

            return l_Operations;
        }

        /// <summary>
        /// Flattens presses into marc criteria and then into criterion values, giving one row per
        /// value. Each row is keyed by the marc's year, press and marc number. Presses whose
        /// MarcCriteria is null add nothing.
        /// </summary>
        private IList<critrm> CreateCriteria(MovementData data, IoMovementInfo source, IMappingContext context)
        {
            var l_Criteria = new List<critrm>();

            foreach (var l_PressInfo in source.Presses)
            {
                if (l_PressInfo.MarcCriteria != null)
                {
                    foreach (var l_MarcCriteriaInfo in l_PressInfo.MarcCriteria)
                    {
                        foreach (var l_CriterionInfo in l_MarcCriteriaInfo.Values)
                        {
                            l_Criteria.Add(new critrm
                            {
                                ANNEEV_PL = l_MarcCriteriaInfo.Marc.Year,
                                CODTIE_TI = l_MarcCriteriaInfo.Marc.Press,
                                NOMARC_MC = l_MarcCriteriaInfo.Marc.MarcNumber,
                                CCRITR_QC = l_CriterionInfo.Criterion,
                                VCRITR_QC = l_CriterionInfo.Value
                            });
                        }
                    }
                }
            }

            return l_Criteria;
        }

        /// <summary>
        /// A null Composition yields an empty list. Each entry gets the operation's movement and
        /// operation numbers, plus the group number of the press holding the same third.
        /// </summary>
        private IList<mvtcom> CreateComposition(IoMovementInfo source, MovementData data,
            MovementOperationData operation, IoMovementCisternCompartmentInfo compartment)
        {
            var l_Compositions = new List<mvtcom>();

            if (compartment.Composition == null)
            {
                return l_Compositions;
            }

            foreach (var l_CompartmentCompositionInfo in compartment.Composition)
            {
                l_Compositions.Add(new mvtcom
                {
                    NUMMVT_MV = operation.Operation.NUMMVT_MV,
                    NUMOPE_MO = operation.Operation.NUMOPE_MO,
                    NUMGRP_MP = GetThirdNumber(data, l_CompartmentCompositionInfo.Third),
                    CODTIE_TI = l_CompartmentCompositionInfo.Third,
                    CODCRU_CR = l_CompartmentCompositionInfo.Vineyard.HandleString(),
                    CODCEP_CE = l_CompartmentCompositionInfo.GrapeVariety.HandleString(),
                    CODTFR_FT = l_CompartmentCompositionInfo.FractionType.HandleString(),
                    CODAPP_AP = l_CompartmentCompositionInfo.Appellation.HandleString(),
                    CODORI_OG = l_CompartmentCompositionInfo.Origin.HandleString(),
                    NOMARC_MC = l_CompartmentCompositionInfo.MarcNumber.HandleString(),
                    VOLUME_MC = (double)l_CompartmentCompositionInfo.Volume,
                    TYPMAR_PL = l_CompartmentCompositionInfo.Observations.HandleString(),
                    CODSOC_SO = l_CompartmentCompositionInfo.Company.HandleString(),
                    ANNEEP_MC = l_CompartmentCompositionInfo.ProductYear.HandleString()
                });
            }

            return l_Compositions;
        }

        /// <summary>
        /// Takes the first press whose third code equals the given one. If presses A, B, A were
        /// declared, third A resolves to "01". Throws when no press matches.
        /// </summary>
        private string GetThirdNumber(MovementData data, string third)
        {
            var l_Select =
                data.Presses.Where(p => p.Press.CODTIE_TI.Equals(third)).FirstOrDefault();

            if (l_Select == null)
            {
                throw new InvalidOperationException("Cannot find third " + third + " in declared presses");
            }

            return l_Select.Press.NUMGRP_MP;
        }

        /// <summary>
        /// A null Analysis yields an empty list; otherwise each sample becomes one record keyed
        /// only by the operation's movement and operation numbers.
        /// </summary>
        private IList<mvtana> CreateSamples(IoMovementInfo source, MovementData data,
            MovementOperationData operation, IoMovementCisternCompartmentInfo compartment)
        {
            var l_Samples = new List<mvtana>();

            if (compartment.Analysis == null)
            {
                return l_Samples;
            }

            foreach (var l_SampleInfo in compartment.Analysis)
            {
                l_Samples.Add(new mvtana
                {
                    NUMMVT_MV = operation.Operation.NUMMVT_MV,
                    NUMOPE_MO = operation.Operation.NUMOPE_MO,
                    CODANA_AT = l_SampleInfo.SampleCode.HandleString(),
                    VALANA_MA = l_SampleInfo.SampleValue.HandleString()
                });
            }

            return l_Samples;
        }

        /// <summary>
        /// Creates one line of type "N" per ending, numbered "001", "002" and so on within the
        /// operation. Code, date and time are copied from the operation, and type and validity from
        /// the header. Inputs run from the compartment ("C", or "B" for Belon unloading) to the
        /// tank ("K"); outputs run from the tank to the compartment. For example, an input ending
        /// with a transferred volume of 50 and a final volume of 200 gets VOLORI 50, VOFORI 0,
        /// VOLUME 50, VOLDES 50 and VOFDES 200.
        /// </summary>
        private IList<mvtlig> CreateLines(IoMovementInfo source, MovementData data,
            MovementOperationData operation, IoMovementCisternCompartmentInfo compartment)
        {
            var l_Lines = new List<mvtlig>();

            if (compartment.Endings == null)
            {
                return l_Lines;
            }

            var l_Count = 1;
            foreach (var l_EndingInfo in compartment.Endings)
            {
                var l_Line = new mvtlig
                {
                    NUMMVT_MV = operation.Operation.NUMMVT_MV,
                    NUMOPE_MO = operation.Operation.NUMOPE_MO,
                    TYPLIG_ML = "N",
                    NUMLIG_ML = l_Count.ToString("000"),
                    CODOPE_OP = operation.Operation.CODOPE_OP,
                    DATOPE_MO = operation.Operation.DATOPE_MO,
                    HEUOPE_MO = operation.Operation.HEUOPE_MO,
                    TYPMVT_MV = data.Header.TYPNUM_MV,
                    VALIDE_ML = data.Header.VALIDE_MV
                };

                // The movement kind decides which side of the line holds the tank.
                // IoMovementLineEndDataToInfo reads the same side back.
                if (source.MovementKind.IsInput())
                {
                    // For Belon unloading the origin is the compartment's origin/destination code
                    // rather than the operation number.
                    if (source.MovementKind == IoMovementKind.BelonUnloading)
                    {
                        l_Line.TYPORI_ML = "B";
                        l_Line.CODORI_ML = operation.Operation.CODDIV_MO;
                    }
                    else
                    {
                        l_Line.TYPORI_ML = "C";
                        l_Line.CODORI_ML = operation.Operation.NUMOPE_MO;
                    }
                    l_Line.VOLORI_ML = (double)l_EndingInfo.TransferedVolume;
                    // A final volume is kept only on the tank side, so the compartment side gets
                    // 0.
                    l_Line.VOFORI_ML = 0;
                    l_Line.VOLUME_ML = (double)l_EndingInfo.TransferedVolume;

                    l_Line.TYPDES_ML = "K";
                    l_Line.CODDES_ML = l_EndingInfo.Code;
                    l_Line.PRODES_ML = l_EndingInfo.Product;
                    l_Line.VOLDES_ML = (double)l_EndingInfo.TransferedVolume;
                    l_Line.VOFDES_ML = (double)l_EndingInfo.FinalVolume;
                }
                else
                {
                    // On output the tank is the origin, and its code, product and final volume
                    // move to the origin fields. The destination fields PRODES_ML and VOFDES_ML
                    // are left unassigned.
                    l_Line.TYPORI_ML = "K";
                    l_Line.CODORI_ML = l_EndingInfo.Code;
                    l_Line.PROORI_ML = l_EndingInfo.Product;
                    l_Line.VOLORI_ML = (double)l_EndingInfo.TransferedVolume;
                    l_Line.VOFORI_ML = (double)l_EndingInfo.FinalVolume;
                    l_Line.VOLUME_ML = (double)l_EndingInfo.TransferedVolume;

                    l_Line.TYPDES_ML = "C";
                    l_Line.CODDES_ML = operation.Operation.NUMOPE_MO;
                    l_Line.VOLDES_ML = (double)l_EndingInfo.TransferedVolume;
                    
                }
                // Tank state is written on input and output lines alike.
                l_Line.FERMOU_CU = l_EndingInfo.WineTankState.Description();

                l_Lines.Add(l_Line);

                l_Count++;
            }

            return l_Lines;
        }

        /// <summary>
        /// A null Preassignments yields an empty list. Entries are numbered "001" upward, and their
        /// date is the operation date, which is itself the header date.
        /// </summary>
        private IList<mvtaff> CreatePreassignemnts(IoMovementInfo source, MovementData data,
            MovementOperationData operation, IoMovementCisternCompartmentInfo compartment)
        {
            var l_Preassignments = new List<mvtaff>();

            if (compartment.Preassignments == null)
            {
                return l_Preassignments;
            }

            var l_Count = 1;
            foreach (var l_PreassignmentInfo in compartment.Preassignments)
            {
                l_Preassignments.Add(new mvtaff
                {
                    NUMMVT_MV = operation.Operation.NUMMVT_MV,
                    NUMOPE_MO = operation.Operation.NUMOPE_MO,
                    NUMLIG_ML = l_Count.ToString("000"),
                    CODCUV_CU = l_PreassignmentInfo.WineTank.HandleString(),
                    CODPRO_PR = l_PreassignmentInfo.Product.HandleString(),
                    DATMVT_MV = operation.Operation.DATOPE_MO,
                    FERMOU_CU = l_PreassignmentInfo.WineTankState.Description(),
                    VOLUME_ML = (double)l_PreassignmentInfo.Volume,
                    PAFVAL_MF = l_PreassignmentInfo.Valid.BoolToString()
                });

                l_Count++;
            }

            return l_Preassignments;
        }

        /// <summary>
        /// A null OenologicalProductAddings yields an empty list. Each entry is numbered "001"
        /// upward and marked with the description of LineType.ProductOeno.
        /// </summary>
        private IList<mvtpoa> CreateOenologicalProductAddings(IoMovementInfo source, MovementData data,
            MovementOperationData operation, IoMovementCisternCompartmentInfo compartment)
        {
            var l_OenologicalProductAddings = new List<mvtpoa>();

            if (compartment.OenologicalProductAddings == null)
            {
                return l_OenologicalProductAddings;
            }

            var l_Count = 1;
            foreach (var l_OenologicalProductAddingInfo in compartment.OenologicalProductAddings)
            {
                l_OenologicalProductAddings.Add(new mvtpoa
                {
                    NUMMVT_MV = operation.Operation.NUMMVT_MV,
                    NUMOPE_MO = operation.Operation.NUMOPE_MO,
                    TYPLIG_OA = LineType.ProductOeno.Description(),
                    NUMLIG_OA = l_Count.ToString("000"),
                    PROORI_OA = l_OenologicalProductAddingInfo.Product.HandleString(),
                    NUMLOT_OA = l_OenologicalProductAddingInfo.Batch.HandleString(),
                    QTEORI_OA = (double)l_OenologicalProductAddingInfo.Quantity,
                    OBSERV_OA = l_OenologicalProductAddingInfo.Observation.HandleString(),
                    SITORI_OA = l_OenologicalProductAddingInfo.Site.HandleString(),
                    LIEORI_OA = l_OenologicalProductAddingInfo.Location.HandleString(),
                    TIEORI_OA = l_OenologicalProductAddingInfo.Third.HandleString(),
                    DATLIM_OA = l_OenologicalProductAddingInfo.Date.ToDateString(),
                    MAJSTK_OA = l_OenologicalProductAddingInfo.Update.BoolToString()
                });

                l_Count++;
            }

            return l_OenologicalProductAddings;
        }

    }
}

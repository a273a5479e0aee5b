/*
 * Turns one movement header row into a MovementInfo by copying each column onto a named property
 * in a single object initializer. Some columns are copied raw, and others are combined or parsed
 * through MappingTools. MakeDateTime joins each date and time column pair into one instant, and
 * StringToBool turns each flag string into a boolean. StringToTimeSpan turns the duration string
 * into a TimeSpan, and StringToDate turns the work order transfer column into a date. The mapper
 * keeps no state and needs no call order, because each call builds its result from the given row
 * alone.
 */
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Info.Mapping.Movement;

/// <summary>
/// Maps one mvtent row to one MovementInfo; the class adds nothing beyond the override, so every
/// conversion rule sits in DoTransformation.
/// </summary>
public class MovementDataToInfo : AbstractGenericMapper<mvtent, Model.Movement.MovementInfo>
{
    /// <summary>
    /// Builds the result in one pass with no branching, so every property is set on every call, and
    /// an exception thrown by any MappingTools conversion propagates and fails the whole row.
    /// </summary>
    protected override Model.Movement.MovementInfo DoTransformation(mvtent source, IMappingContext context)
    {
        // MovementInstant, PlannedInstant, ArrivalInstant, ConfirmationInstant,
        // CisternArrivalInstant and SiteArrivalInstant are each built from a date column and a
        // time column, while WorkOrderTransferInstant reads a single column with StringToDate and
        // carries no separate time. Weight, Volume and Kilometers are cast to decimal explicitly,
        // whereas codes and counters such as MovementNumber, SeriesCounter, WeightFlag and
        // WorkOrderStatus are copied as they are.
        return new Model.Movement.MovementInfo
               {
                   MovementNumber                 = source.NUMMVT_MV,
                   MovementKind                   = source.TYPMVT_MV,
                   NumberKind                     = source.TYPNUM_MV,
                   Label                          = source.LIBMVT_MV,
                   MovementInstant                = MappingTools.MakeDateTime(source.DATMVT_MV, source.HEUMVT_MV),
                   SeriesCounter                  = source.CPTSER_MV,
                   Year                           = source.ANNEEV_MV,
                   Cistern                        = source.CODCIT_CI,
                   Driver                         = source.CODCHA_CF,
                   PlannedInstant                 = MappingTools.MakeDateTime(source.DATENL_PL, source.HEUENL_PL),
                   LapNumber                      = source.NOTOUR_PL,
                   IsTakenOff                     = MappingTools.StringToBool(source.ENLEVE_MV),
                   ArrivalInstant                 = MappingTools.MakeDateTime(source.DATARR_MV, source.HEUARR_MV),
                   PlatformNumber                 = source.NOQUAI_MV,
                   WeightFlag                     = source.DPESEE_MV,
                   DocadminTransfer               = MappingTools.StringToBool(source.DOCADM_MV),
                   Weight                         = (decimal)source.PDSTOT_MV,
                   ThirdsList                     = source.LSTTIE_MV,
                   Grouping                       = MappingTools.StringToBool(source.PREGRP_MV),
                   Site                           = source.CODSIT_SE,
                   OperationCode                  = source.CODOPE_MV,
                   WithAnalysis                   = MappingTools.StringToBool(source.SANALY_MV),
                   WithDestination                = MappingTools.StringToBool(source.SCUVES_MV),
                   CompleteChoice                 = MappingTools.StringToBool(source.SCHOIX_MV),
                   EditedDocument                 = MappingTools.StringToBool(source.DOCEDT_MV),
                   EditedLabel                    = MappingTools.StringToBool(source.ETQEDT_MV),
                   EditedPumpingBill              = MappingTools.StringToBool(source.BPOEDT_MV),
                   ValidForMail                   = MappingTools.StringToBool(source.VCOURR_MV),
                   Volume                         = (decimal)source.VOLUME_MV,
                   Confirmed                      = MappingTools.StringToBool(source.CONFIR_MV),
                   ConfirmationInstant            = MappingTools.MakeDateTime(source.DATCON_MV, source.HEUCON_MV),
                   UpdateAdminVolume              = MappingTools.StringToBool(source.MJVREG_OP),
                   UpdateReservedVolume           = MappingTools.StringToBool(source.MJVRES_OP),
                   UpdateMixtionVolume            = MappingTools.StringToBool(source.MJVMIX_OP),
                   Observations                   = source.OBSERV_MV,
                   PressCenterFlag                = source.CPRTOP_MV,
                   PressCenterNumber              = source.CPRMVT_MV,
                   Valid                          = MappingTools.StringToBool(source.VALIDE_MV),
                   CisternArrivalInstant          = MappingTools.MakeDateTime(source.DATCIT_MV, source.HEUCIT_MV),
                   AnalysisOk                     = MappingTools.StringToBool(source.SANAMC_MV),
                   MailThirdsList                 = source.LSTTIE_MV,
                   AssociatedMovement             = source.NUMMVT_VV,
                   RealCistern                    = source.CITREL_CI,
                   TaillesMovement                = MappingTools.StringToBool(source.MVTTAI_MV),
                   Kilometers                     = (decimal)source.KILOME_MV,
                   Duration                       = MappingTools.StringToTimeSpan(source.DURTRA_PL),
                   SiteArrivalInstant             = MappingTools.MakeDateTime(source.DATMPJ_MV, source.HEUMPJ_MV),
                   UpdateShippingPlan             = MappingTools.StringToBool(source.PLCMAJ_MV),
                   WorkOrderStatus                = source.STATOT_MV,
                   WorkOrderTransferInstant       = MappingTools.StringToDate(source.DATEOT_MV),
                   EditedPreassignmentDoc         = MappingTools.StringToBool(source.PAFEDT_MV)
               };
    }
}

/*
 * Turns one operation definition row into an OperationInfo, grouping its settings into nested
 * objects for samples, blending, reservations, winery plan, mixing and traceability sheet. Flag
 * columns become booleans through MappingTools.StringToBool, and text codes become enum members
 * through EnumHelper.ToEnum. The numeric type column and the two blending update columns are cast
 * straight to their enums. Counts, codes, the tolerance percent and the order are copied
 * unchanged.
 */
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Movement;
using Id.Common.Tools;

namespace Id.Cuverie.Info.Mapping.Movement;

public class OperationDataToInfo : AbstractGenericMapper<operent, OperationInfo>
{
	/// <summary>
	/// Every settings object is created on every call, even when all its flags are false, so
	/// Samples, Blending, Reservations, WineryPlan, Mixing and TraceabilitySheet are never null on
	/// the result.
	/// </summary>
	protected override OperationInfo DoTransformation(operent source, IMappingContext context)
	{
		// Type, BlendingTable and TastingTable use plain C# enum casts, which do not check that
		// the number matches a declared member, so an unexpected column value passes through as an
		// undeclared enum value instead of failing. SelectionScope, VolumeInitialisation and
		// OperationKind instead go through EnumHelper.ToEnum.
		return new OperationInfo
		       {
			       Code = source.CODOPE_OP,
			       Label = source.LIBOPE_OP,
			       ShortLabel = source.LIBRED_OP,
			       Type = (OperationType)source.TYPOPE_OP,
			       SubType = source.STYPOP_OP,
			       Cleaning = MappingTools.StringToBool(source.OPENET_OP),
			       SelectionScope = EnumHelper.ToEnum<OperationSelectionKind>(source.TSUIVI_OP),
			       OriginCount = source.NBRORI_OP,
			       DestinationCount = source.NBRDES_OP,
			       Samples = new OperationInfo.SamplesSettings
			                 {
				                 ComputeDestination = MappingTools.StringToBool(source.ANACOP_OP),
				                 SampleInput = MappingTools.StringToBool(source.ANAECH_OP),
				                 ComputeOriginDestination = MappingTools.StringToBool(source.ANACOD_OP),
				                 SampleGroup = source.CODANA_AG
			                 },
			       HandleFermentationCapacity = MappingTools.StringToBool(source.GCAPFE_OP),
			       BarrelCopy = MappingTools.StringToBool(source.FUTCPY_OP),
			       Blending = new OperationInfo.BlendingSettings
			                  {
				                  BlendingTable = (OperationInfo.BlendingSettings.UpdateType)source.VCPASS_OP,
				                  TastingTable = (OperationInfo.BlendingSettings.UpdateType)source.VCPDEG_OP
			                  },
			       Reservations = new OperationInfo.ReservationSettings
			                      {
				                      AuthorizedOnReservedTank = MappingTools.StringToBool(source.AUTRES_OP),
				                      UpdateReservedVolumes = MappingTools.StringToBool(source.MJVRES_OP)
			                      },
			       WineryPlan = new OperationInfo.WineryPlanSettings
			                    {
				                    CreationAuthorized = MappingTools.StringToBool(source.PCAUTO_OP),
				                    SoutirageTournant = MappingTools.StringToBool(source.PCSTGT_OP),
				                    VolumeInitialisation = EnumHelper.ToEnum<VolumeInitialisationMode>(source.INIVOL_OP),
				                    TolerancePercent = source.PCTOLE_OP
			                    },
			       PriorityVolume = MappingTools.StringToBool(source.VAFPRI_OP),
			       UpdateAdminVolume = MappingTools.StringToBool(source.MJVREG_OP),
			       Mixing = new OperationInfo.MixingSettings
			                {
				                UpdateVolume = MappingTools.StringToBool(source.MJVMIX_OP),
				                Category = source.CATMIX_OP
			                },
			       CrvcSousTirage = MappingTools.StringToBool(source.FLGCRS_XX),
			       CrvcChaptalization = MappingTools.StringToBool(source.FLGCRC_XX),
			       CriteriaInput = MappingTools.StringToBool(source.SAICRT_OP),
			       TraceabilitySheet = new OperationInfo.TraceabilitySheetSettings
			                           {
				                           Generate = MappingTools.StringToBool(source.EFTRAC_OP),
				                           OperationKind = EnumHelper.ToEnum<TraceabilitySheetOperationKind>(source.TYPOFT_OP)
			                           },
			       ExportFormat = source.CODFOM_EE,
			       ActiveData = MappingTools.StringToBool(source.ACTIVE_OP),
			       Order = source.ORDRES_XX
		       };
	}
}

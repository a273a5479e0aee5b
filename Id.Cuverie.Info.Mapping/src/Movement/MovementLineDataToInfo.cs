/*
 * Builds a MovementLineInfo from one movement line row, splitting the row's paired origin and
 * destination columns into a MovementLineSource and a MovementLineDestination. The operation date
 * and time are merged through MappingTools.MakeDateTime, the valid flag goes through StringToBool
 * and the open or closed state through EnumHelper.ToEnum, while quantities and volumes are cast to
 * decimal.
 */
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Movement;
using Id.Cuverie.Model.WineTank;
using Id.Common.Tools;

namespace Id.Cuverie.Info.Mapping.Movement;

public class MovementLineDataToInfo : AbstractGenericMapper<mvtlig, MovementLineInfo>
{
	/// <summary>
	/// Each origin column ending in ORI_ML has a destination twin ending in DES_ML for type, code,
	/// product, quantity, transferred volume and final volume, so both side objects fill those six
	/// properties from matching columns. The line-level Volume comes from VOLUME_ML and is distinct
	/// from either side's volumes.
	/// </summary>
	protected override MovementLineInfo DoTransformation(mvtlig source, IMappingContext context)
	{
		// Only the Source side carries the batch, the three parameters and the site, place and
		// vendor columns for oenological products. Destination has no matching fields.
		// OpenedClosed is parsed from FERMOU_CU through EnumHelper.ToEnum; an unset state reads as "".
		return new MovementLineInfo
		       {
			       MovementNumber = source.NUMMVT_MV,
			       OperationNumber = source.NUMOPE_MO,
			       LineType = source.TYPLIG_ML,
			       NumberLine = source.NUMLIG_ML,
			       Operation = source.CODOPE_OP,
			       OperationInstant = MappingTools.MakeDateTime(source.DATOPE_MO, source.HEUOPE_MO),
			       MovementKind = source.TYPMVT_MV,
			       Source = new MovementLineSource
			                {
				                Type = source.TYPORI_ML,
				                Code = source.CODORI_ML,
				                Product = source.PROORI_ML,
				                Quantity = (decimal)source.QTEORI_ML,
				                TransferedVolume = (decimal)source.VOLORI_ML,
				                FinalVolume = (decimal)source.VOFORI_ML,
				                ProductBatchNumber = source.NUMLOT_ML,
				                Parameter1 = (decimal)source.PARAM1_ML,
				                Parameter2 = (decimal)source.PARAM2_ML,
				                Parameter3 = (decimal)source.PARAM3_ML,
				                OenlogicalProductSite = source.SITORI_ML,
				                OenlogicalProductPlace = source.LIEORI_ML,
				                OenlogicalProductVendor = source.TIEORI_ML
			                },
			       Destination = new MovementLineDestination
			                     {
				                     Type = source.TYPDES_ML,
				                     Code = source.CODDES_ML,
				                     Product = source.PRODES_ML,
				                     Quantity = (decimal)source.QTEDES_ML,
				                     TransferedVolume = (decimal)source.VOLDES_ML,
				                     FinalVolume = (decimal)source.VOFDES_ML
			                     },
			       Observations = source.OBSERV_ML,
			       OpenedClosed = EnumHelper.ToEnum<OpenCloseState>(source.FERMOU_CU.HandleString()),
			       Valid = MappingTools.StringToBool(source.VALIDE_ML),
			       Volume = (decimal)source.VOLUME_ML
		       };
	}
}

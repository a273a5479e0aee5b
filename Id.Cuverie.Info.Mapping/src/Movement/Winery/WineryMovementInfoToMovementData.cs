/*
 * Converts a winery movement description into the rows a movement is stored as: one header row, a
 * list of numbered operation rows, and for each operation its line rows, plus bottling and supply
 * rows for bottling operations. DoTransformation fills the header first because every later row
 * copies values from it: the movement number, the operation date and time, and the validity flag.
 * CreateOperations numbers the operations and hands each one to CreateLines, which adds gap lines
 * and then picks a line generator from the operation type. A source or destination shape that the
 * chosen generator does not handle throws, which aborts the whole mapping.
 */
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Movement;
using Id.Cuverie.Model.Movement.Winery;
using System;
using System.Collections.Generic;

namespace Id.Cuverie.Info.Mapping.Movement.Winery
{
	/// <summary>
	/// Deep mapper from <see cref="WineryMovementInfo"/> to <see cref="MovementData"/>
	/// </summary>
	public class WineryMovementInfoToMovementData : AbstractGenericMapper<WineryMovementInfo, MovementData>
	{
		#region Override

		/// <inheritdoc cref="AbstractGenericMapper{TSource, TResult}.DoTransformation(TSource, IMappingContext)"/>
		protected override MovementData DoTransformation(WineryMovementInfo source, IMappingContext context)
		{
			// The header must be set before CreateOperations runs, since operations read
			// data.Header for their movement number and dates.
			MovementData result = new MovementData();

			// Header
			result.Header = CreateHeader(source, context);

			// Operations and lines
			CreateOperations(result, source, context);

			// Finished
			return result;
		}

		#endregion

		#region Movement - Private

		/// <summary>
		/// Builds the header row; in an update the stored header object is reused and its fields
		/// are overwritten, otherwise a new row is created numbered from the source.
		/// </summary>
		private mvtent CreateHeader(WineryMovementInfo source, IMappingContext context)
		{
			mvtent result = null;
			// The as cast gives null for any other context type, including a null context, so
			// those cases fall through to creating a new header.
			UpdateMappingContext<MovementData> updateContext = context as UpdateMappingContext<MovementData>;

			// Use existing rewrite context
			if (updateContext != null)
			{
				// In this branch source.MovementNumber is not applied: the stored NUMMVT_MV is
				// kept and is then copied into every operation and line row.
				result = updateContext.Data.Header;
			}

			// Create new context
			else
			{
				result = new mvtent()
				{
					NUMMVT_MV = source.MovementNumber
				};
			}


			result.LIBMVT_MV = MappingTools.HandleString(source.Label);
			// Both type fields are always "M" here, and every line generated below also sets
			// TYPMVT_MV to "M".
			result.TYPMVT_MV = "M";
			result.TYPNUM_MV = "M";
			// Each instant is split into a date string and a time string. Operations later copy
			// either the movement pair or the planned pair, depending on source.Valid.
			result.DATMVT_MV = MappingTools.ToDateString(source.MovementInstant);
			result.HEUMVT_MV = MappingTools.ToTimeString(source.MovementInstant);
			result.DATENL_PL = MappingTools.ToDateString(source.PlannedInstant);
			result.HEUENL_PL = MappingTools.ToTimeString(source.PlannedInstant);
			result.CODSIT_SE = MappingTools.HandleString(source.Site);
			result.CODOPE_MV = MappingTools.HandleString(source.Operator);
			result.LSTTIE_MV = MappingTools.HandleString(source.ThirdsList);
			result.SANALY_MV = MappingTools.BoolToString(source.WithAnalysis);
			result.SANAMC_MV = MappingTools.BoolToString(source.WithAnalysisMc);
			result.SCOMPO_MV = MappingTools.BoolToString(source.NoComposition);
			result.SCUVES_MV = MappingTools.BoolToString(source.WithDestination);
			result.SCHOIX_MV = MappingTools.BoolToString(source.CompleteChoice);
			result.MVTTAI_MV = MappingTools.HandleString(source.TaillesStatus);
			result.OBSERV_MV = MappingTools.HandleString(source.Observations);
			result.DOCEDT_MV = MappingTools.BoolToString(source.EditedDocument);
			result.BPOEDT_MV = MappingTools.BoolToString(source.EditedPumpingBill);
			result.ETQEDT_MV = MappingTools.BoolToString(source.EditedLabel);
			result.VOLUME_MV = (double)source.Volume;
			result.VCOURR_MV = MappingTools.BoolToString(source.ValidForMail);
			result.MJVREG_OP = MappingTools.BoolToString(source.UpdateAdminVolume);
			result.MJVRES_OP = MappingTools.BoolToString(source.UpdateReservedVolume);
			result.MJVMIX_OP = MappingTools.BoolToString(source.UpdateMixingVolume);
			// This flag string is copied as VALIDE_ML into every line row, including gap lines.
			result.VALIDE_MV = MappingTools.BoolToString(source.Valid);
			result.CPRTOP_MV = MappingTools.HandleString(source.PressCenterFlag);
			result.CPRMVT_MV = MappingTools.HandleString(source.PressCenterNumber);

			// Finished
			return result;
		}

		/// <summary>
		/// Always replaces data.Operations with a new list, so in an update the previous operations
		/// are rebuilt from the source rather than merged. Operation numbers are 1-based and padded
		/// to two digits ("01", "02", ...); the "00" format only pads, so a hundredth operation
		/// would get "100".
		/// </summary>
		private void CreateOperations(MovementData data, WineryMovementInfo source, IMappingContext context)
		{
			// Operations
			data.Operations = new List<MovementOperationData>();

			// For each operation
			int index = 0;
			// An empty operations list gives a header with no operations; a null list throws when
			// foreach starts.
			foreach (WineryMovementOperationInfo item in source.Operations)
			{
				// Index
				index++;

				// Operation
				mvtope operation = new mvtope()
				{
					NUMMVT_MV = data.Header.NUMMVT_MV,
					NUMOPE_MO = index.ToString("00"),
					CODOPE_OP = item.Operation,
					LOTMIX_XE = item.MixingBatch,
					DIFFER_MO = 0,
					JUSTIF_MO = MappingTools.BoolToString(false),
					NBPEXE_MO = 0,
					NBPPRE_MO = 0,
					TYPASS_AA = MappingTools.HandleString(item.Blending?.Type),
					CODPRO_AA = MappingTools.HandleString(item.Blending?.BlendingProduct),
					PROJET_AA = MappingTools.HandleString(item.Blending?.Project),
					OBSERV_MO = MappingTools.HandleString(item.Observations),
					VOLUME_MO = (double)item.Volume,
					NBRCUV_MO = (short)item.TanksCount
				};

				// Validated movement
				if (source.Valid)
				{
					// A valid movement dates its operations with the actual movement date and
					// time; otherwise the planned date and time are used. The lines then copy
					// whichever pair was chosen here.
					operation.DATOPE_MO = data.Header.DATMVT_MV;
					operation.HEUOPE_MO = data.Header.HEUMVT_MV;
				}

				// Potential movement
				else
				{
					operation.DATOPE_MO = data.Header.DATENL_PL;
					operation.HEUOPE_MO = data.Header.HEUENL_PL;
				}

				// Operation data
				MovementOperationData operationData = new MovementOperationData()
				{
					Operation = operation
				};

				// Generate lines
				CreateLines(data, operationData, item);

				// Finished
				data.Operations.Add(operationData);
			}
		}

		/// <summary>
		/// Gap lines are added before the type-specific lines in the same list. Each generator
		/// restarts its own counter at 1, so a gap line ("E") and a normal line ("N") can share a
		/// NUMLIG_ML value and are told apart by TYPLIG_ML.
		/// </summary>
		private void CreateLines(MovementData data, MovementOperationData operationData, WineryMovementOperationInfo operation)
		{
			// Gaps
			if (operation.Gaps != null)
			{
				GenerateGapLines(data, operationData, operation.Gaps);
			}

			// Operation lines
			switch (operation.OperationObject.Type)
			{
				// Tank transfer
				case OperationType.TankTransfer:
					// The transfer shape is chosen from the source and destination types inside
					// the generator, not from the operation type.
					GenerateTankTransferLines(data, operationData, operation);
					break;

				// Product tirage
				case OperationType.DryProductAddition:
					// Dry and liquid additions share one generator and differ only in the
					// operation code already copied into the operation row.
					GenerateProductAddingLines(data, operationData, operation);
					break;

				// Product addition
				case OperationType.LiquidProductAddition:
					GenerateProductAddingLines(data, operationData, operation);
					break;

				// Tirage
				case OperationType.Bottling:
					// Bottling also fills operationData.Tirage and operationData.Supplies, which
					// no other generator touches.
					GenerateTirageLines(data, operationData, operation);
					break;

				// Tanks operation
				case OperationType.OnTank:
					GenerateTankOperationLines(data, operationData, operation);
					break;

				// Any other type, including one added to OperationType later, makes the whole
				// movement fail to map.
				default:
					throw new InvalidOperationException($"Operation type {operation.OperationObject.Type} is invalid for a winery movement");
			}
		}

		/// <summary>
		/// Generate transfer lines (one to many, many to one)
		/// </summary>
		private void GenerateTankTransferLines(MovementData data, MovementOperationData operationData, WineryMovementOperationInfo operation)
		{
			// One to many
			SingleTankEndingInfo oneTank = operation.Source as SingleTankEndingInfo;
			// Shapes are tried in a fixed order: single to multiple, multiple to single, nothing
			// to multiple (press), then multiple to nothing (juice removal). Any other
			// combination, such as single to single or single to nothing, reaches the final throw.
			if (oneTank != null)
			{
				MultipleTanksEndingInfo severalTanks = operation.Destination as MultipleTanksEndingInfo;
				if (severalTanks != null)
				{
					// Returning here keeps a matched transfer from also being tested against the
					// later shapes and reaching the throw.
					this.GenerateTank1ToNTransferLines(data, operationData, oneTank, severalTanks);
					return;
				}
			}

			// Many to one
			MultipleTanksEndingInfo severalSourceTanks = operation.Source as MultipleTanksEndingInfo;
			if (severalSourceTanks != null)
			{
				SingleTankEndingInfo oneDestinationTank = operation.Destination as SingleTankEndingInfo;
				if (oneDestinationTank != null)
				{
					this.GenerateTankNTo1TransferLines(data, operationData, severalSourceTanks, oneDestinationTank);
					return;
				}
			}

			// From press
			if (operation.Source == null)
			{
				MultipleTanksEndingInfo severalDestinationTanks = operation.Destination as MultipleTanksEndingInfo;
				if (severalDestinationTanks != null)
				{
					// Passing a null origin makes the 1-to-N generator leave every origin field of
					// its lines unset.
					this.GenerateTank1ToNTransferLines(data, operationData, null, severalDestinationTanks);
					return;
				}
			}

			// To remove juice
			MultipleTanksEndingInfo severalSourceTanksRemove = operation.Source as MultipleTanksEndingInfo;
			// The multiple-to-single case was already handled above, so only a multiple-tank
			// source with no destination gets here.
			if (severalSourceTanksRemove != null && operation.Destination == null)
			{
				this.GenerateTankNTo1TransferLines(data, operationData, severalSourceTanksRemove, null);
				return;
			}

			// Invalid
			throw new NotSupportedException("Unsupported transfer operation");
		}

		/// <summary>
		/// Generate transfer lines (one to many)
		/// </summary>
		private void GenerateTank1ToNTransferLines(MovementData data, MovementOperationData operationData, SingleTankEndingInfo origin, MultipleTanksEndingInfo destination)
		{
			// Lines
			if (operationData.Lines == null)
			{
				operationData.Lines = new List<mvtlig>();
			}

			// One line for each destination tank
			int index = 0;
			// One "N" line per destination tank. VOLUME_ML is the transferred volume minus the
			// difference volume, for example 100 transferred with a difference of 2 gives 98.
			foreach (TankEndingInfo item in destination.Tanks)
			{
				// Index
				index++;

				// Line
				mvtlig line = new mvtlig()
				{
					NUMMVT_MV = operationData.Operation.NUMMVT_MV,
					CODOPE_OP = operationData.Operation.CODOPE_OP,
					NUMOPE_MO = operationData.Operation.NUMOPE_MO,
					TYPLIG_ML = "N",
					NUMLIG_ML = index.ToString("000"),
					DATOPE_MO = operationData.Operation.DATOPE_MO,
					HEUOPE_MO = operationData.Operation.HEUOPE_MO,
					TYPMVT_MV = "M",
					VOLUME_ML = (double)(item.TransferedVolume - item.DifferenceVolume),
					VALIDE_ML = data.Header.VALIDE_MV
				};

				// Source tank
				if (origin?.Tank != null)
				{
					line.TYPORI_ML = "K";
					line.CODORI_ML = MappingTools.HandleString(origin.Tank.Tank);
					line.PROORI_ML = MappingTools.HandleString(origin.Tank.Product);
					line.VOLORI_ML = (double)origin.Tank.TransferedVolume;
					// The origin's IntermediateFinalVolumes is read at this line's 0-based
					// position, so it needs at least as many entries as there are destination
					// tanks; a shorter list throws on the first missing index.
					line.VOFORI_ML = (double)origin.Tank.IntermediateFinalVolumes[index - 1];
				}

				// Destination tank
				line.TYPDES_ML = "K";
				// Destination tank and product are copied as they are, while the origin values
				// above go through HandleString.
				line.CODDES_ML = item.Tank;
				line.PRODES_ML = item.Product;
				line.VOLDES_ML = (double)item.TransferedVolume;
				line.VOFDES_ML = (double)item.FinalVolume;

				// Finished
				operationData.Lines.Add(line);
			}
		}

		/// <summary>
		/// Generate transfer lines (many to one)
		/// </summary>
		private void GenerateTankNTo1TransferLines(MovementData data, MovementOperationData operationData, MultipleTanksEndingInfo origin, SingleTankEndingInfo destination)
		{
			// Lines
			if (operationData.Lines == null)
			{
				operationData.Lines = new List<mvtlig>();
			}

			// One line for each source tank
			int index = 0;
			// Mirrors the 1-to-N generator with the roles swapped: one line per source tank, and
			// the single destination side is the one read through IntermediateFinalVolumes.
			foreach (TankEndingInfo item in origin.Tanks)
			{
				// Index
				index++;

				// Line
				mvtlig line = new mvtlig()
				{
					NUMMVT_MV = operationData.Operation.NUMMVT_MV,
					CODOPE_OP = operationData.Operation.CODOPE_OP,
					NUMOPE_MO = operationData.Operation.NUMOPE_MO,
					TYPLIG_ML = "N",
					NUMLIG_ML = index.ToString("000"),
					DATOPE_MO = operationData.Operation.DATOPE_MO,
					HEUOPE_MO = operationData.Operation.HEUOPE_MO,
					TYPMVT_MV = "M",
					VOLUME_ML = (double)(item.TransferedVolume - item.DifferenceVolume),
					VALIDE_ML = data.Header.VALIDE_MV
				};

				// Source tank
				line.TYPORI_ML = "K";
				line.CODORI_ML = item.Tank;
				line.PROORI_ML = item.Product;
				line.VOLORI_ML = (double)item.TransferedVolume;
				line.VOFORI_ML = (double)item.FinalVolume;

				// Destination tank
				if (destination?.Tank != null)
				{
					line.TYPDES_ML = "K";
					line.CODDES_ML = MappingTools.HandleString(destination.Tank.Tank);
					line.PRODES_ML = MappingTools.HandleString(destination.Tank.Product);
					line.VOLDES_ML = (double)destination.Tank.TransferedVolume;
					// The destination needs an IntermediateFinalVolumes entry for each source
					// tank; for a second source tank, for example, index 2 reads entry 1.
					line.VOFDES_ML = (double)destination.Tank.IntermediateFinalVolumes[index - 1];
				}

				// Finished
				operationData.Lines.Add(line);
			}
		}

		/// <summary>
		/// Generate product adding/tirage lines
		/// </summary>
		private void GenerateProductAddingLines(MovementData data, MovementOperationData operationData, WineryMovementOperationInfo operation)
		{
			// Origin
			ProductEndingInfo origin = operation.Source as ProductEndingInfo;
			// Both checks run before the Lines list is touched, so a rejected operation adds no
			// lines from this generator.
			if (origin == null)
			{
				throw new InvalidOperationException("Product adding operation without product ending as source");
			}

			// Destination
			MultipleTanksEndingInfo destination = operation.Destination as MultipleTanksEndingInfo;
			if (destination == null)
			{
				throw new InvalidOperationException("Product adding operation without multiple tanks ending as destination");
			}

			// Lines
			if (operationData.Lines == null)
			{
				operationData.Lines = new List<mvtlig>();
			}

			// One line for each destination tank
			int index = 0;
			// One line per destination tank. Every line repeats the same product-source details
			// (site, location, vendor, batch, parameters, quantity and volumes), so the origin's
			// values appear once per receiving tank.
			foreach (TankEndingInfo item in destination.Tanks)
			{
				// Index
				index++;

				// Line
				mvtlig line = new mvtlig()
				{
					NUMMVT_MV = operationData.Operation.NUMMVT_MV,
					CODOPE_OP = operationData.Operation.CODOPE_OP,
					NUMOPE_MO = operationData.Operation.NUMOPE_MO,
					TYPLIG_ML = "N",
					NUMLIG_ML = index.ToString("000"),
					DATOPE_MO = operationData.Operation.DATOPE_MO,
					HEUOPE_MO = operationData.Operation.HEUOPE_MO,
					TYPMVT_MV = "M",

					// Product from site
					SITORI_ML = MappingTools.HandleString(origin.OenologicalStockInfo?.Site),

					// Product from location
					LIEORI_ML = MappingTools.HandleString(origin.OenologicalStockInfo?.Location),

					// Product from vendor
					TIEORI_ML = MappingTools.HandleString(origin.OenologicalStockInfo?.Vendor),

					// Product source
					PROORI_ML = MappingTools.HandleString(origin.Product),

					// Product source batch
					NUMLOT_ML = MappingTools.HandleString(origin.BatchNumber),

					// Product source parameters
					PARAM1_ML = (double)origin.Parameter1,
					PARAM2_ML = (double)origin.Parameter2,
					PARAM3_ML = (double)origin.Parameter3,

					// Product source quantity
					QTEORI_ML = (double)origin.Quantity,

					// Product source volume
					VOLORI_ML = (double)origin.TransferedVolume,

					// Product source final volume
					VOFORI_ML = (double)origin.FinalVolume,

					// Product destination tank
					TYPDES_ML = "K",
					CODDES_ML = item.Tank,

					// Product destination product
					PRODES_ML = item.Product,

					// Product destination quantity
					QTEDES_ML = (double)item.Quantity,

					// Product destination volume
					VOLDES_ML = (double)item.TransferedVolume,

					// Product destination final volume
					VOFDES_ML = (double)item.FinalVolume,

					// Quantity actually integrated
					VOLUME_ML = (double)(item.TransferedVolume - item.DifferenceVolume)
				};

				// Tank origin
				if (!string.IsNullOrEmpty(origin.Tank))
				{
					// A non-empty origin tank code gives a tank origin "K". A null or empty code
					// gives origin type "P" with an empty code.
					line.TYPORI_ML = "K";
					line.CODORI_ML = origin.Tank;
				}

				// Press origin
				else
				{
					line.TYPORI_ML = "P";
					line.CODORI_ML = string.Empty;
				}

				// Validity
				line.VALIDE_ML = data.Header.VALIDE_MV;

				// Finished
				operationData.Lines.Add(line);
			}
		}

		/// <summary>
		/// Generate tirage lines
		/// </summary>
		private void GenerateTirageLines(MovementData data, MovementOperationData operationData, WineryMovementOperationInfo operation)
		{
			// Origin
			MultipleTanksEndingInfo origin = operation.Source as MultipleTanksEndingInfo;
			// Bottling needs tanks as the source and a bottling ending as the destination; either
			// mismatch throws before any row is added.
			if (origin == null)
			{
				throw new InvalidOperationException("Bottling operation without multiple tanks ending as origin");
			}

			// Destination
			BottlingEndingInfo destination = operation.Destination as BottlingEndingInfo;
			if (destination == null)
			{
				throw new InvalidOperationException("Bottling operation without bottling ending as destination");
			}

			// Lines
			if (operationData.Lines == null)
			{
				operationData.Lines = new List<mvtlig>();
			}

			// Tanks output lines
			int index = 0;
			// One "N" line per source tank. Its destination type is "T", and no destination code,
			// product or volumes are set.
			foreach (TankEndingInfo item in origin.Tanks)
			{
				// Index
				index++;

				// Line
				mvtlig line = new mvtlig()
				{
					NUMMVT_MV = operationData.Operation.NUMMVT_MV,
					CODOPE_OP = operationData.Operation.CODOPE_OP,
					NUMOPE_MO = operationData.Operation.NUMOPE_MO,
					TYPLIG_ML = "N",
					NUMLIG_ML = index.ToString("000"),
					DATOPE_MO = operationData.Operation.DATOPE_MO,
					HEUOPE_MO = operationData.Operation.HEUOPE_MO,
					TYPMVT_MV = "M",
					TYPORI_ML = "K",
					CODORI_ML = item.Tank,
					PROORI_ML = item.Product,
					VOLORI_ML = (double)item.TransferedVolume,
					VOFORI_ML = (double)item.FinalVolume,
					VOLUME_ML = (double)(item.TransferedVolume - item.DifferenceVolume),
					TYPDES_ML = "T",
					VALIDE_ML = data.Header.VALIDE_MV
				};

				// Finished
				operationData.Lines.Add(line);
			}

			// Counters index
			int tirageIndex = 0;

			// Lists initialization
			if (operationData.Tirage == null)
			{
				// Tirage and supply lists are created only when null and are then appended to, so
				// existing entries are kept.
				operationData.Tirage = new List<mvttir>();
			}

			if (operationData.Supplies == null)
			{
				operationData.Supplies = new List<mvtfrt>();
			}

			// Bottling event output lines
			foreach (BottlingRepartitionInfo item in destination.Bottling)
			{
				// Index
				tirageIndex++;

				// Creation
				operationData.Tirage.Add(new mvttir()
				{
					NUMMVT_MV = operationData.Operation.NUMMVT_MV,
					NUMOPE_MO = operationData.Operation.NUMOPE_MO,
					NUMLIG_MT = tirageIndex.ToString("000"),
					NUMLOT_MT = MappingTools.HandleString(item.BatchNumber),
					DATTIR_MT = MappingTools.ToDateString(item.Instant),
					HEUTIR_MT = MappingTools.ToTimeString(item.Instant),
					NBRCOL_MT = item.Number,
					FLACON_MT = item.Bottling,
					CUVINA_MT = MappingTools.HandleString(item.Vintage),
					OBSERV_MT = MappingTools.HandleString(item.Comment)
				});

				// Supplies
				if (item.Supplies?.Count > 0)
				{
					// Supply numbering restarts for each bottling entry, and NUMLIG_MT ties the
					// supply to its tirage row. For example, the third supply of the second
					// bottling entry gets NUMLIG_MT "002" and NUMLIG_MR "003".
					int supplyIndexInBatch = 0;
					foreach (BottlingSupplyInfo supply in item.Supplies)
					{
						// Index
						supplyIndexInBatch++;

						// Creation
						operationData.Supplies.Add(new mvtfrt()
						{
							NUMMVT_MV = operationData.Operation.NUMMVT_MV,
							NUMOPE_MO = operationData.Operation.NUMOPE_MO,
							NUMLIG_MT = tirageIndex.ToString("000"),
							NUMLIG_MR = supplyIndexInBatch.ToString("000"),
							CODFOU_FN = MappingTools.HandleString(supply.Supply),
							CODFLO_FL = MappingTools.HandleString(supply.BatchNumber),
							QTEFOU_MR = supply.Quantity,
							OBSERV_MR = MappingTools.HandleString(supply.Observations)
						});
					}
				}
			}
		}

		/// <summary>
		/// Generate tank operation lines
		/// </summary>
		private void GenerateTankOperationLines(MovementData data, MovementOperationData operationData, WineryMovementOperationInfo operation)
		{
			// Origin
			MultipleTanksWithoutVolumeEndingInfo source = operation.Source as MultipleTanksWithoutVolumeEndingInfo;
			// Only the source is checked. The destination is never read, so this generator never
			// sets destination fields on its lines.
			if (source == null)
			{
				throw new InvalidOperationException("Tanks operation without multiple tanks (without volume) ending as origin");
			}

			// Lines
			if (operationData.Lines == null)
			{
				operationData.Lines = new List<mvtlig>();
			}

			// One line for each tank
			int index = 0;
			// One "N" line per tank. The transferred origin volume is fixed at 0 and the tank's
			// final volume is recorded, and VOLUME_ML is left unset.
			foreach (TankWithoutVolumeEndingInfo item in source.Tanks)
			{
				// Index
				index++;

				// Line
				mvtlig line = new mvtlig()
				{
					NUMMVT_MV = operationData.Operation.NUMMVT_MV,
					CODOPE_OP = operationData.Operation.CODOPE_OP,
					NUMOPE_MO = operationData.Operation.NUMOPE_MO,
					TYPLIG_ML = "N",
					NUMLIG_ML = index.ToString("000"),
					DATOPE_MO = operationData.Operation.DATOPE_MO,
					HEUOPE_MO = operationData.Operation.HEUOPE_MO,
					TYPMVT_MV = "M",

					TYPORI_ML = "K",
					CODORI_ML = item.Tank,

					PROORI_ML = item.Product,

					VOLORI_ML = 0,
					VOFORI_ML = (double)item.FinalVolume,
					OBSERV_ML = MappingTools.HandleString(item.Observations),
					VALIDE_ML = data.Header.VALIDE_MV
				};

				// Finished
				operationData.Lines.Add(line);
			}
		}

		/// <summary>
		/// Generate gap lines
		/// </summary>
		private void GenerateGapLines(MovementData data, MovementOperationData operationData, IList<WineryMovementOperationGapInfo> gaps)
		{
			// Lines
			if (operationData.Lines == null)
			{
				operationData.Lines = new List<mvtlig>();
			}

			// One line for each gap
			int index = 0;
			// One "E" line per gap, numbered from "001". VOLUME_ML holds the gap volume whether it
			// is a gain or a loss.
			foreach (WineryMovementOperationGapInfo item in gaps)
			{
				// Index
				index++;

				// Line
				mvtlig line = new mvtlig()
				{
					NUMMVT_MV = operationData.Operation.NUMMVT_MV,
					CODOPE_OP = operationData.Operation.CODOPE_OP,
					NUMOPE_MO = operationData.Operation.NUMOPE_MO,
					TYPLIG_ML = "E",
					NUMLIG_ML = index.ToString("000"),
					DATOPE_MO = operationData.Operation.DATOPE_MO,
					HEUOPE_MO = operationData.Operation.HEUOPE_MO,
					TYPMVT_MV = "M",
					VOLUME_ML = (double)item.GapVolume,
					VALIDE_ML = data.Header.VALIDE_MV
				};

				// Gain
				if (item.Kind == GapKind.Gain)
				{
					// A gain comes from a "D" origin coded "Profit" that carries the gap volume,
					// and goes into the tank with a transferred volume of 0 and the tank's final
					// volume. VOFORI_ML is not set on this side.
					line.TYPORI_ML = "D";
					line.CODORI_ML = "Profit";
					line.PROORI_ML = string.Empty;
					line.VOLORI_ML = (double)item.GapVolume;
					line.TYPDES_ML = "K";
					line.CODDES_ML = item.Tank;
					line.PRODES_ML = item.Product;
					line.VOLDES_ML = 0;
					line.VOFDES_ML = (double)item.FinalVolume;
				}

				// Loss
				else
				{
					// Every kind other than Gain is written as a loss: the tank is the origin with
					// 0 transferred and its final volume, and a "D" destination coded "Perte"
					// receives the gap volume. VOFDES_ML is not set.
					line.TYPORI_ML = "K";
					line.CODORI_ML = item.Tank;
					line.PROORI_ML = item.Product;
					line.VOLORI_ML = 0;
					line.VOFORI_ML = (double)item.FinalVolume;
					line.TYPDES_ML = "D";
					line.CODDES_ML = "Perte";
					line.PRODES_ML = string.Empty;
					line.VOLDES_ML = (double)item.GapVolume;
				}

				// Finished
				operationData.Lines.Add(line);
			}
		}

		#endregion
	}
}

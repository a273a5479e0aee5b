/*
 * Builds a transfer movement from a header row plus its operations. The header mapper creates the
 * result object. Each operation then becomes a cistern-compartment entry, and that entry receives
 * its samples, its tank lines and its oenological product additions. Lines whose origin type is
 * "K" build a per-tank origin list, with dispatch entries toward destinations that are also "K".
 * Lines whose destination type is "K" build a per-tank destination list. Every child list is
 * created only when its first item is added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Movement.Transfer;

namespace Id.Cuverie.Info.Mapping.Movement.Transfer;

public class MovementDataToTransferMovementInfo : AbstractGenericMapper<MovementData, TransferMovementInfo> {

	private readonly IGenericMapper<mvtent, TransferMovementInfo> headerMapper;
	private readonly IGenericMapper<mvtope, TransferMovementCisternCompartmentInfo > mvtOpeMapper;
	private readonly IGenericMapper<mvtana, TransferMovementSampleInfo> mvtAnaMapper;
	private readonly IGenericMapper<mvtpoa, TransferOenologicalProductAddingInfo> mvtPoaMMapper;

	/// <summary>
	/// The four child mappers are resolved from a new MapperFactory once per instance and reused
	/// for every transformation.
	/// </summary>
	public MovementDataToTransferMovementInfo() {
		MapperFactory mapperFactory = new MapperFactory();
		headerMapper = mapperFactory.GetMapper<mvtent, TransferMovementInfo>();
		mvtOpeMapper = mapperFactory.GetMapper<mvtope, TransferMovementCisternCompartmentInfo>();
		mvtAnaMapper = mapperFactory.GetMapper<mvtana, TransferMovementSampleInfo>();
		mvtPoaMMapper = mapperFactory.GetMapper<mvtpoa, TransferOenologicalProductAddingInfo>();
	}

	/// <summary>
	/// The header is mapped first, so the result exists before the operations are appended to it.
	/// The mapping context is not passed on, because the child mappers are called with their source
	/// only.
	/// </summary>
	protected override TransferMovementInfo DoTransformation(MovementData source, IMappingContext context) {
		TransferMovementInfo result = headerMapper.Transform(source.Header);
		MapOperations(source, result);
		return result;
	}

	private void MapOperations(MovementData source, TransferMovementInfo result) {
		if (source.Operations is null) {
			return;
		}
		foreach(MovementOperationData opData in source.Operations) {
			// The compartment list is created only when there is at least one operation. With no
			// operations, it keeps whatever value the header mapper left.
			result.CisternCompartments ??= new List<TransferMovementCisternCompartmentInfo>();
			TransferMovementCisternCompartmentInfo opInfo = mvtOpeMapper.Transform(opData.Operation);
			result.CisternCompartments.Add(opInfo);
			// The compartment is already in the list, so filling its children afterwards through
			// the same reference is reflected in the result.
			MapSamples(opData, opInfo);
			MapLines(opData, opInfo);
			MapOenologicalProductAddings(opData, opInfo);
		}
	}

	/// <summary>
	/// Deduplicates tanks within one operation only, since the processed sets are new on each call.
	/// A repeated tank creates no second entry. Only its FinalVolume is overwritten, so the last
	/// line wins. For example, origin tank A with VOFORI_ML 100 and then 80 ends with FinalVolume
	/// 80 and keeps the first line's TransferedVolume.
	/// </summary>
	private void MapLines(MovementOperationData opData, TransferMovementCisternCompartmentInfo opInfo) {
		if (opData.Lines is null) {
			return;
		}

		ISet<String> originTanksProcessed = new HashSet<String>();
		ISet<String> destinationTanksProcessed = new HashSet<String>();
		foreach (var line in opData.Lines) {
			if (line.TYPORI_ML.Equals("K")) {
				if (!originTanksProcessed.Contains(line.CODORI_ML)) {
					AddOrigin(opInfo, line);
					originTanksProcessed.Add(line.CODORI_ML);
				}
				else {
					opInfo.Origins.First(x => x.Tank.Equals(line.CODORI_ML)).FinalVolume = (decimal)line.VOFORI_ML;
				}
				// This must run after the origin has been added, because AddToDispatch finds it
				// with First, which throws if no match exists.
				AddToDispatch(opInfo, line);
			}

			if (line.TYPDES_ML.Equals("K")) {
				if (!destinationTanksProcessed.Contains(line.CODDES_ML)) {
					AddDestination(opInfo, line);
					destinationTanksProcessed.Add(line.CODDES_ML);
				}
				else {
					opInfo.Destinations.First(x => x.Tank.Equals(line.CODDES_ML)).FinalVolume = (decimal)line.VOFDES_ML;
				}
			}
		}
	}

	private void AddOrigin(TransferMovementCisternCompartmentInfo opInfo, mvtlig line) {
		opInfo.Origins ??= new List<OriginTransferEndingInfo>();
		opInfo.Origins.Add(new OriginTransferEndingInfo {
			Tank =  line.CODORI_ML,
			Product = line.PROORI_ML,
			FinalVolume = (decimal)line.VOFORI_ML,
			TransferedVolume = (decimal)line.VOLORI_ML,
		});
	}

	private void AddDestination(TransferMovementCisternCompartmentInfo opInfo, mvtlig line) {
		opInfo.Destinations ??= new List<TransferEndingInfo>();
		opInfo.Destinations.Add(new TransferEndingInfo {
			Tank = line.CODDES_ML,
			Product = line.PRODES_ML,
			FinalVolume = (decimal)line.VOFDES_ML,
			TransferedVolume = (decimal)line.VOLDES_ML
		});
	}

	/// <summary>
	/// A dispatch is recorded only when the destination type is also "K". The destination's
	/// VOLUME_ML becomes Volume, and its VOLDES_ML becomes FinalVolume.
	/// </summary>
	private void AddToDispatch(TransferMovementCisternCompartmentInfo opInfo, mvtlig line) {
		if (!line.TYPDES_ML.Equals("K")) {
			return;
		}
		OriginTransferEndingInfo origin = opInfo.Origins.First(x => x.Tank.Equals(line.CODORI_ML));
		origin.Dispatch ??= new List<DestinationDispatchInfo>();
		origin.Dispatch.Add(new DestinationDispatchInfo {
			Tank = line.CODDES_ML,
			Product = line.PRODES_ML,
			Volume = (decimal)line.VOLUME_ML,
			FinalVolume = (decimal)line.VOLDES_ML
		});
	}

	/// <summary>
	/// Adds one analysis per sample, in source order. The list stays untouched when there are no
	/// samples.
	/// </summary>
	private void MapSamples(MovementOperationData opData, TransferMovementCisternCompartmentInfo opInfo) {
		if (opData.Samples is null) {
			return;
		}
		foreach (var sample in opData.Samples) {
			opInfo.Analysis ??= new List<TransferMovementSampleInfo>();
			opInfo.Analysis.Add(mvtAnaMapper.Transform(sample));
		}
	}

	/// <summary>
	/// Adds one product-addition entry per source row, in order, creating the list on the first
	/// one.
	/// </summary>
	private void MapOenologicalProductAddings(MovementOperationData opData, TransferMovementCisternCompartmentInfo opInfo) {
		if (opData.OenologicalProductAddings is null) {
			return;
		}
		foreach (var oenologicalProductAdding in opData.OenologicalProductAddings) {
			opInfo.OenologicalProductAddings ??= new List<TransferOenologicalProductAddingInfo>();
			opInfo.OenologicalProductAddings.Add(mvtPoaMMapper.Transform(oenologicalProductAdding));
		}
	}



}

/*
 * Loads movement headers through the movement manager, wraps each one in a MovementData and then
 * attaches related rows picked by MovementDetailsKind flags. Details are fetched per chunk of up
 * to 100 headers keyed by NUMMVT_MV: each requested kind runs one query filtered by an IN on those
 * keys, and the rows are routed back to their movement by dictionary lookup. Presses and
 * operations attach to the movement itself. Samples, compartments, lines, preassignments, tirage,
 * supplies and tank links attach to an operation matched by NUMOPE_MO, so they load only when
 * Operations is also requested. Quality criteria are reached through the loaded compartments.
 */
using BriroDor.Base;
using Id.Common.Query;
using BriroDor.EntityFramework.Base;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Model;
using Id.Common.Query.Criteria;
using Microsoft.EntityFrameworkCore;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Movement;

public class MovementLoader : IMovementLoader
{
	/// <summary>
	/// Every manager call receives dal.Dal; the TankLinks branch also casts it to IEfDal to query
	/// the context directly.
	/// </summary>
	private IDalCuverie dal;

	public MovementLoader(IDalCuverie dal)
	{
		this.dal = dal;
	}

	public async Task<IList<MovementData>> LoadMovements(FindOptions options, bool details)
	{
		// true maps to every detail kind and false to headers only.
		return await LoadMovements(options, details ? MovementDetailsKind.All : MovementDetailsKind.None);
	}

	public async Task<IList<MovementData>> LoadMovements(FindOptions options, MovementDetailsKind details)
	{
		// The options decide which headers are found and in what order, and the result keeps that
		// order.
		IList<mvtent> movements = await ManagerFactory.GetManager<IMovementManager>().GetAllAsync(dal.Dal, options);
		IList<MovementData> result = movements.Select(x => new MovementData
		{
			Header = x
		}).ToList();

		// With None, no detail query runs and each MovementData carries only its Header.
		if (details != MovementDetailsKind.None)
		{
			await LoadMovementDetails(result, details);
		}

		return result;
	}

	/// <summary>
	/// Wraps one header in a one-item list so it reuses the chunked loader with all details, then
	/// returns that same wrapped instance.
	/// </summary>
	public async Task<MovementData> WrapAndLoadData(mvtent header)
	{
		IList<MovementData> list = new List<MovementData>();
		list.Add(new MovementData
		{
			Header = header
		});
		await LoadMovementDetails(list, MovementDetailsKind.All);
		return list.First();
	}

	private async Task LoadMovementDetails(IList<MovementData> movements, MovementDetailsKind details)
	{
		// A null list returns quietly; an empty list simply runs the loop zero times.
		if (movements == null || details == MovementDetailsKind.None)
		{
			return;
		}

		// Chunking bounds the size of each IN list: 250 movements give chunks starting at 0, 100
		// and 200, holding 100, 100 and 50 items.
		const int chunkSize = 100;
		for (int i = 0; i < movements.Count; i += chunkSize)
		{
			// ToDictionary throws if two headers in one chunk share a NUMMVT_MV.
			IDictionary<String, MovementData> chunk = movements.Skip(i).Take(chunkSize).ToDictionary(x => x.Header.NUMMVT_MV, x => x);
			await DoLoadDetails(chunk, details);
		}
	}

	private async Task DoLoadDetails(IDictionary<string, MovementData> movements, MovementDetailsKind details)
	{
		ICollection<string> keys = movements.Keys;
		// The key filter is built once and cloned per query, so the ordering added for one table
		// does not carry into the next.
		var baseOptions = new FindOptions();
		baseOptions.AddCriterion(Criteria.In(MvtentFields.NUMMVT_MV, keys));

		if (details.HasFlag(MovementDetailsKind.Presses))
		{
			var options = baseOptions.Clone();
			options.AddToOrderBy(MvtpreFields.NUMMVT_MV, MvtpreFields.NUMGRP_MP);
			IList<mvtpre> presses = await ManagerFactory.GetManager<IMovementPressManager>().GetAllAsync(dal.Dal, options);
			foreach (var data in presses)
			{
				// The IN filter limits returned rows to this chunk's keys, so the indexer finds
				// their movement.
				var movement = movements[data.NUMMVT_MV];
				// Lists are created on first use, so a movement with no matching rows keeps
				// Presses null and readers must check for null.
				if (movement.Presses == null) movement.Presses = new List<MovementPressData>();
				movement.Presses.Add(new MovementPressData { Press = data });
			}
		}

		if (details.HasFlag(MovementDetailsKind.Operations))
		{
			var options = baseOptions.Clone();
			options.AddToOrderBy(MvtopeFields.NUMMVT_MV, MvtopeFields.NUMOPE_MO);
			IList<mvtope> operations = await ManagerFactory.GetManager<IMovementOperationManager>().GetAllAsync(dal.Dal, options);
			foreach (var data in operations)
			{
				var movement = movements[data.NUMMVT_MV];
				if (movement.Operations == null) movement.Operations = new List<MovementOperationData>();
				movement.Operations.Add(new MovementOperationData { Operation = data });
			}

			// Runs after the loop because child rows are matched against the Operations lists just
			// filled; it sits inside this branch, so child flags without Operations load nothing.
			await LoadMovementOperationDetails(movements, details);
		}
	}

	private async Task LoadMovementOperationDetails(IDictionary<string, MovementData> movements, MovementDetailsKind details)
	{
		ICollection<string> keys = movements.Keys;
		var baseOptions = new FindOptions();
		baseOptions.AddCriterion(Criteria.In(MvtentFields.NUMMVT_MV, keys));

		if(details.HasFlag(MovementDetailsKind.Samples))
		{
			var options = baseOptions.Clone();
			options.AddToOrderBy(MvtanaFields.NUMMVT_MV, MvtanaFields.NUMOPE_MO, MvtanaFields.CODANA_AT);
			IList<mvtana> analyzes = await ManagerFactory.GetManager<IMovementSampleManager>().GetAllAsync(dal.Dal, options);
			foreach (var data in analyzes)
			{
				// Movements without operations are skipped by the null-conditional, and rows whose
				// NUMOPE_MO matches no loaded operation are dropped.
				var operation = movements[data.NUMMVT_MV].Operations?.FirstOrDefault(x => x.Operation.NUMOPE_MO.Equals(data.NUMOPE_MO));
				if (operation != null)
				{
					if(operation.Samples == null) operation.Samples = new List<mvtana>();
					operation.Samples.Add(data);
				}
			}
		}

		if (details.HasFlag(MovementDetailsKind.Compartments))
		{
			var options = baseOptions.Clone();
			options.AddToOrderBy(MvtcomFields.NUMMVT_MV, MvtcomFields.NUMOPE_MO, MvtcomFields.NUMGRP_MP);
			IList<mvtcom> list = await ManagerFactory.GetManager<IMovementCompartmentManager>().GetAllAsync(dal.Dal, options);
			foreach (var data in list)
			{
				var operation = movements[data.NUMMVT_MV].Operations?.FirstOrDefault(x => x.Operation.NUMOPE_MO.Equals(data.NUMOPE_MO));
				if (operation != null)
				{
					if (operation.Composition == null) operation.Composition = new List<mvtcom>();
					operation.Composition.Add(data);
				}
			}

			// Nested under Compartments because the keys are read from the Composition lists built
			// just above.
			if (details.HasFlag(MovementDetailsKind.QualityCriteria))
			{
				var qualityOptions = new FindOptions();
				// The year part of the key is the four characters from index 1 of the movement
				// number, so a number "A20240001" gives "2024"; a number shorter than five
				// characters makes Substring throw.
				var links = movements.Values.Where(m => m.Operations != null)
					.SelectMany(m => m.Operations.Where(o => o.Composition != null).SelectMany(o => o.Composition)).ToLookup(c => new QualityCriterionKey(
						c.NUMMVT_MV.Substring(1, 4), c.CODTIE_TI, c.NOMARC_MC), c => c);
				IList<IQueryCriterion> criteria = new List<IQueryCriterion>();
				// Each distinct key becomes one AND of year, third and marc, and the clauses are
				// OR-ed into a single query.
				foreach (var l in links.Select(l => l.Key))
				{
					criteria.Add(Criteria.And(
						Criteria.Equals(CritrmFields.ANNEEV_PL, l.Year),
						Criteria.Equals(CritrmFields.CODTIE_TI, l.Third),
						Criteria.Equals(CritrmFields.NOMARC_MC, l.Marc)));
				}

				// With no compartments there are no clauses, so the query is skipped rather than
				// run without a filter.
				if (criteria.Count > 0)
				{
					qualityOptions.AddCriterion(Criteria.Or(criteria));
					IList<critrm> qualityCriteria = await ManagerFactory.GetManager<Manager.Planning.IMarcQualityCriteriaManager>()
						.GetAllAsync(dal.Dal, qualityOptions);
					foreach (var data in qualityCriteria)
					{
						var key = new QualityCriterionKey(data.ANNEEV_PL, data.CODTIE_TI, data.NOMARC_MC);
						// Record value equality lets a key rebuilt from the critrm row find the
						// compartments; Distinct adds a criterion once per movement, even when
						// several of its compartments share the key, while movements sharing a key
						// all receive the same critrm instance.
						foreach (var numMvt in links[key].Select(c => c.NUMMVT_MV).Distinct())
						{
							var mvt = movements[numMvt];
							if (mvt.MarcCriteria == null) mvt.MarcCriteria = new List<critrm>();
							mvt.MarcCriteria.Add(data);
						}
					}
				}
			}
		}


		// Lines, preassignments and tank links follow the same match-by-operation pattern as
		// samples.
		if (details.HasFlag(MovementDetailsKind.Lines))
		{
			var options = baseOptions.Clone();
			options.AddToOrderBy(MvtligFields.NUMMVT_MV, MvtligFields.NUMOPE_MO, MvtligFields.TYPLIG_ML, MvtligFields.NUMLIG_ML);
			IList<mvtlig> lines = await ManagerFactory.GetManager<IMovementLineManager>().GetAllAsync(dal.Dal, options);
			foreach (var data in lines)
			{
				var operation = movements[data.NUMMVT_MV].Operations?.FirstOrDefault(x => x.Operation.NUMOPE_MO.Equals(data.NUMOPE_MO));
				if (operation != null)
				{
					if (operation.Lines == null) operation.Lines = new List<mvtlig>();
					operation.Lines.Add(data);
				}
			}
		}

		if (details.HasFlag(MovementDetailsKind.PreAssignments))
		{
			var options = baseOptions.Clone();
			options.AddToOrderBy(MvtaffFields.NUMMVT_MV, MvtaffFields.NUMOPE_MO, MvtaffFields.NUMLIG_ML);
			IList<mvtaff> preassignments = await ManagerFactory.GetManager<IMovementLocationHelperManager>().GetAllAsync(dal.Dal, options);
			foreach (var data in preassignments)
			{
				var operation = movements[data.NUMMVT_MV].Operations?.FirstOrDefault(x => x.Operation.NUMOPE_MO.Equals(data.NUMOPE_MO));
				if (operation != null)
				{
					if (operation.Preassignments == null) operation.Preassignments = new List<mvtaff>();
					operation.Preassignments.Add(data);
				}
			}
		}

		// Tirage also loads supplies, using a second clone of the key filter.
		if (details.HasFlag(MovementDetailsKind.Tirage))
		{
			FindOptions options = baseOptions.Clone();
			options.AddToOrderBy(MvttirFields.NUMMVT_MV, MvttirFields.NUMOPE_MO, MvttirFields.NUMLIG_MT);
			IList<mvttir> tirages = await ManagerFactory.GetManager<IMovementTirageManager>().GetAllAsync(dal.Dal, options);
			foreach (var data in tirages)
			{
				var operation = movements[data.NUMMVT_MV].Operations?.FirstOrDefault(x => x.Operation.NUMOPE_MO.Equals(data.NUMOPE_MO));
				if (operation != null)
				{
					if(operation.Tirage == null) operation.Tirage = new List<mvttir>();
					operation.Tirage.Add(data);
				}
			}
			
			options = baseOptions.Clone();
			options.AddToOrderBy(MvtfrtFields.NUMMVT_MV, MvtfrtFields.NUMOPE_MO, MvtfrtFields.NUMLIG_MT, MvtfrtFields.NUMLIG_MR);
			IList<mvtfrt> supplies = await ManagerFactory.GetManager<IMovementSupplyManager>().GetAllAsync(dal.Dal, options);
			foreach (var data in supplies)
			{
				var operation = movements[data.NUMMVT_MV].Operations?.FirstOrDefault(x => x.Operation.NUMOPE_MO.Equals(data.NUMOPE_MO));
				// Supplies attach only to operations that got at least one tirage row, since
				// Tirage stays null otherwise.
				if (operation?.Tirage != null)
				{
					if (operation.Supplies == null) operation.Supplies = new List<mvtfrt>();
					operation.Supplies.Add(data);
				}
			}
		}
		
		if (details.HasFlag(MovementDetailsKind.TankLinks))
		{
			// Tank links bypass the managers and query the EF context directly, joining each
			// mvtlcc to its produit on CODPRO_PR; as an inner join it leaves out tank links with
			// no matching product.
			var dalEf = dal.Dal as IEfDal;
			var tankLinkIds = movements.Keys;
			var tankLinks = await dalEf.Context.Set<mvtlcc>()
				.Join(dalEf.Context.Set<produit>(), 
					tankLink => tankLink.CODPRO_PR, 
					product => product.CODPRO_PR, 
					(tankLink, product) => new { TankLink = tankLink, Product = product})
				.Where(x => tankLinkIds.Contains(x.TankLink.NUMMVT_MV))
				.OrderBy(x => x.TankLink.NUMMVT_MV)
				.ThenBy(x => x.TankLink.NUMOPE_MO)
				.ThenBy(x => x.TankLink.CODCUV_CU)
				.Select(x => new MovementTankLink { TankLink = x.TankLink, Product = x.Product })
				.ToListAsync(CancellationToken.None);
			foreach (MovementTankLink data in tankLinks)
			{
				var operation = movements[data.TankLink.NUMMVT_MV].Operations?.FirstOrDefault(x => x.Operation.NUMOPE_MO.Equals(data.TankLink.NUMOPE_MO));
				if (operation != null)
				{
					if (operation.TankLinks == null) operation.TankLinks = new List<MovementTankLink>();
					operation.TankLinks.Add(data);
				}
			}
		}
	}

	/// <summary>
	/// Positional record whose value equality lets ToLookup and links[key] match keys built
	/// separately from compartments and criterion rows.
	/// </summary>
	private record QualityCriterionKey(string Year, string Third, string Marc)
	{
		public string Year { get; init; } = Year;
		public string Third { get; init; } = Third;
		public string Marc { get; init; } = Marc;
	}
}		

/*
 * Computes a calculated must sample for one tank and product by replaying the tank's validated
 * movements up to a given instant and blending the analysis values those movements brought in.
 * ComputeMustSamples drives the run: InitComputation loads the tank and product into a
 * ComputationContext, DeleteSamples removes earlier calculated samples and keeps their numbers,
 * DoComputeMustSamples walks the movements from GetMovements and recurses into source tanks, and
 * CreateSamples writes one header with its detail rows. The context carries the tank, product,
 * sample group and reusable sample numbers between these steps. The computationHelper field must
 * be set before DeleteSamples or GetMovements runs. After the sample is written, the tank and
 * product analyses are updated.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Manager.Product;
using Id.Cuverie.Data.Entities.Manager.Sample;
using Id.Cuverie.Data.Entities.Manager.Tank;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Analysis;
using Id.Cuverie.Info.Business.Analysis.Common;
using Id.Cuverie.Info.Business.Movement.Common.Internal;
using Id.Cuverie.Info.Business.Sample;
using Id.Cuverie.Info.Mapping;
using Id.Cuverie.Model.Movement;
using Id.Cuverie.Model.Product;
using Id.Cuverie.Model.Sample;
using Id.Cuverie.Model.WineTank;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Query.Sort;
using BriroDor.Base;
using Id.Service.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Id.Common.Mapping;
using Id.Common.Text;
using BriroDor;

namespace Id.Cuverie.Info.Business.Movement.Common
{
	/// <summary>
	/// Per-run state lives in the computationHelper field, which each ComputeMustSamples call
	/// replaces.
	/// </summary>
	public class MustAnalysisHandler
	{
		public MustAnalysisHandler(IDalCuverie dal)
		{
			this.dal = dal;
		}

		/// <summary>
		/// Throws InvalidOperationException if the tank or product is unknown, and reads
		/// movementInstant.Value, so a null instant fails only after old samples are already
		/// deleted.
		/// </summary>
		public async Task ComputeMustSamples(string tank, string product, string sampleGroup, string year, DateTime? movementInstant)
		{
			ComputationContext context = await InitComputation(tank, year, product, movementInstant);
			// Buffer tanks are skipped before anything is deleted.
			if (!CheckComputation(context))
			{
				return;
			}
			this.computationHelper = new MovementSampleHelper(dal);
			// Deletion happens before the sample group is read, so an empty or unknown group
			// leaves the tank with no calculated sample at all.
			await DeleteSamples(context);
			context.SampleGroup = await ReadSampleGroup(sampleGroup);
			if (context.SampleGroup == null)
			{
				return;
			}
			// A recursion budget of 3 lets this tank and its direct source tanks read movements,
			// while a third level returns only null values.
			ComputationResult result = await this.DoComputeMustSamples(context, context.WineTank.Code, context.Product.Code, context.MovementInstant.Value, false, 3);
			await this.CreateSamples(context, result);
			AnalysisHandler analysisHandler = new AnalysisHandler(dal);
			// The tank and product analyses are updated only after the new sample rows are stored.
			cuve raw = await this.computationHelper.ReadRawWineTank(tank);
			await analysisHandler.UpdateTankAnalysis(raw);
			await analysisHandler.UpdateProductAnalysis(product);
		}

		private async Task<SampleGroupInfo> ReadSampleGroup(string sampleGroup)
		{
			// A null or empty group code yields null, which ends ComputeMustSamples.
			if (string.IsNullOrEmpty(sampleGroup))
			{
				return null;
			}
			BusinessKey<anagrp> primaryKey = new SampleTypeGroupKey
			{
				Code = sampleGroup
			};
			return await new SampleGroupHandler(dal)
			{
				Details = true
			}.GetByCode(primaryKey, default(CancellationToken));
		}

		private async Task<ComputationContext> InitComputation(string tankCode, string year, string productCode, DateTime? movementInstant)
		{
			ComputationContext context = new ComputationContext
			{
				Year = year,
				MovementInstant = movementInstant
			};
			MovementInformationsProvider informationsProvider = new MovementInformationsProvider(dal);
			// FirstMustInput is later used to ignore winery inputs that happened before it.
			context.FirstMustInput = await informationsProvider.GetFirstMustInputDate(year);
			cuve tank = await ManagerFactory.GetManager<ITankManager>().GetByCode(dal.Dal, new TankPk
			{
				Code = tankCode
			}).GetObjectAsync(default(CancellationToken));
			if (tank == null)
			{
				throw new InvalidOperationException("Tank " + tankCode + " does not exist");
			}
			context.WineTank = MapperFacade.Map<cuve, WineTankInfo>(tank, null);
			produit product = await ManagerFactory.GetManager<IProductManager>().GetByCode(dal.Dal, new ProductPk
			{
				Code = productCode
			}).GetObjectAsync(default(CancellationToken));
			if (product == null)
			{
				throw new InvalidOperationException("Product " + productCode + " does not exist");
			}
			context.Product = MapperFacade.Map<produit, ProductInfo>(product, null);
			return context;
		}

		private bool CheckComputation(ComputationContext context)
		{
			// Buffer tanks get no calculated sample.
			return !context.WineTank.Buffer;
		}

		private async Task DeleteSamples(ComputationContext context)
		{
			// The filters match exactly the values CreateSamples writes (type "E", calculated "O",
			// lot starting with "C", empty status), so each run removes the output of earlier runs
			// for the same tank and product and leaves samples that have a status.
			FindOptions options = new FindOptions();
			options.AddCriterion(new IQueryCriterion[]
			{
				Criteria.Equals(AnaecheFields.CODCUV_CU, context.WineTank.Code)
			});
			options.AddCriterion(new IQueryCriterion[]
			{
				Criteria.Equals(AnaecheFields.CODPRO_PR, context.Product.Code)
			});
			options.AddCriterion(new IQueryCriterion[]
			{
				Criteria.Equals(AnaecheFields.ECHCAL_AE, "O")
			});
			options.AddCriterion(new IQueryCriterion[]
			{
				Criteria.StartsWith(AnaecheFields.NUMLOT_AL, "C")
			});
			options.AddCriterion(new IQueryCriterion[]
			{
				Criteria.Equals(AnaecheFields.TYPECH_AE, "E")
			});
			options.AddCriterion(new IQueryCriterion[]
			{
				Criteria.Equals(AnaecheFields.CODSTA_ST, "")
			});
			IList<anaeche> headers = await ManagerFactory.GetManager<ISampleHeaderManager>().GetAllAsync(dal.Dal, options, default(CancellationToken));
			if (headers == null)
			{
				return;
			}
			// Freed numbers go into a set, so duplicates collapse, and GetSampleCounter reuses
			// them before asking for a new id.
			context.SampleNumbers = Enumerable.ToHashSet(Enumerable.Select(headers, (anaeche x) => x.NUMECH_AE));
			await this.computationHelper.DeleteSamples(context.SampleNumbers);
		}

		private async Task<ComputationResult> DoComputeMustSamples(ComputationContext context, string tank, string product, DateTime instant, bool recursive = false, int recursiveCount = 3)
		{
			ComputationResult result = new ComputationResult();
			// The budget drops by one per level: 3 becomes 2 at the top, the recursive call turns
			// 2 into 1, and a further call turns 1 into 0 and returns an all-null array.
			int num = recursiveCount - 1;
			recursiveCount = num;
			if (num <= 0)
			{
				result.SampleValues = new string[context.SampleGroup.AnalysisDefinitions.Count];
			}
			else
			{
				string[] previousValues = new string[context.SampleGroup.AnalysisDefinitions.Count];
				string[] currentValues = new string[context.SampleGroup.AnalysisDefinitions.Count];
				IList<MustAnalysisHandler.MovementInformation> movements = await this.GetMovements(tank, product, instant);
				// currentVolume is the running total including the current movement, while
				// previousVolume is the total before it, and both drive the weighted averages.
				decimal currentVolume = 0.0m;
				decimal previousVolume = 0.0m;
				using (IEnumerator<MustAnalysisHandler.MovementInformation> enumerator = movements.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						MustAnalysisHandler.MovementInformation movement = enumerator.Current;
						currentVolume += movement.Volume;
						// Origin lines (volume leaving the tank) only change the totals.
						if (movement.Type == OriginDestination.Destination)
						{
							// Movements whose number starts with one of these letters carry their
							// own analysis values.
							if (movement.MovementNumber.Substring(0, 1).IsOneOf(new string[]
							{
								"C",
								"B",
								"R",
								"V",
								"T"
							}))
							{
								// CreationDate starts at DateTime.MinValue, so the first
								// qualifying movement sets it, and with >= a later movement at the
								// same instant wins; Volume records the running total at that
								// movement.
								if (movement.OperationInstant.CompareTo(result.CreationDate) >= 0)
								{
									result.CreationDate = movement.OperationInstant;
									result.BatchNumber = movement.MovementNumber;
									result.Volume = currentVolume;
								}
								IList<mvtana> movementSamples = await this.ReadMovementSamples(movement.MovementNumber, movement.OperationNumber);
								int cpt = 0;
								// cpt indexes the value arrays in AnalysisTypes order.
								using (IEnumerator<SampleTypeInfo> enumerator2 = context.SampleGroup.AnalysisTypes.GetEnumerator())
								{
									while (enumerator2.MoveNext())
									{
										SampleTypeInfo sampleType = enumerator2.Current;
										mvtana movementSample = Enumerable.FirstOrDefault(movementSamples, (mvtana x) => x.CODANA_AT.Equals(sampleType.Code));
										if (movementSample != null)
										{
											if (sampleType.Type == AnalysisType.Numeric)
											{
												if (!string.IsNullOrEmpty(movementSample.VALANA_MA))
												{
													if (!string.IsNullOrEmpty(previousValues[cpt]))
													{
														// Weighted blend example: a previous value of 12
														// over 100 and an incoming 14 with 50 give
														// currentVolume 150 and (1200 + 700) / 150 ≈ 12.67;
														// a zero or negative total leaves the current value
														// unchanged.
														if (currentVolume > 0.0m)
														{
															currentValues[cpt] = ((SampleTools.GetNumericValue(previousValues[cpt]) * previousVolume + SampleTools.GetNumericValue(movementSample.VALANA_MA) * movement.Volume) / currentVolume).ToString();
														}
													}
													else
													{
														// The first numeric value is taken as is.
														currentValues[cpt] = movementSample.VALANA_MA;
													}
													previousValues[cpt] = currentValues[cpt];
												}
											}
											else
											{
												// For text values the first one is kept and any
												// later different one blanks the result; once blank
												// it stays blank, because only the null case sets a
												// value, while previousValues tracks the last value
												// seen.
												if (previousValues[cpt] == null)
												{
													currentValues[cpt] = movementSample.VALANA_MA.Trim();
												}
												else if (!movementSample.VALANA_MA.Trim().Equals(previousValues[cpt]))
												{
													currentValues[cpt] = string.Empty;
												}
												previousValues[cpt] = movementSample.VALANA_MA.Trim();
											}
										}
										else if (sampleType.Type == AnalysisType.Alphanumeric)
										{
											// A missing alphanumeric analysis blanks the result,
											// whereas a missing numeric one leaves the current
											// value as it was.
											currentValues[cpt] = string.Empty;
											previousValues[cpt] = string.Empty;
										}
										cpt++;
									}
								}
							}
							else
							{
								// Other inputs count only if they come from another tank ("K"),
								// are winery inputs and are not earlier than FirstMustInput; a
								// null FirstMustInput excludes nothing, since DateTime.CompareTo
								// returns a positive value for null. Each continue skips the
								// previousVolume update at the end of the loop, although
								// currentVolume already includes the skipped movement.
								if (!movement.Origin.Type.Equals("K"))
								{
									continue;
								}
								if (movement.OperationInstant.CompareTo(context.FirstMustInput) < 0 || movement.OperationType != OperationType.WineryInput)
								{
									continue;
								}
								if (movement.OperationInstant.CompareTo(result.CreationDate) >= 0)
								{
									result.CreationDate = movement.OperationInstant;
									result.BatchNumber = movement.MovementNumber;
									result.Volume = currentVolume;
								}
								// The source tank's values are computed as they stood at the
								// instant of this transfer.
								ComputationResult result2 = await this.DoComputeMustSamples(context, movement.Origin.Code, movement.Origin.Product, movement.OperationInstant, true, recursiveCount);
								int num2 = 0;
								foreach (SampleTypeInfo sampleType2 in context.SampleGroup.AnalysisTypes)
								{
									if (sampleType2.Type == AnalysisType.Numeric)
									{
										if (!string.IsNullOrEmpty(result2.SampleValues[num2]))
										{
											if (!string.IsNullOrEmpty(previousValues[num2]))
											{
												if (currentVolume > 0.0m)
												{
													currentValues[num2] = ((SampleTools.GetNumericValue(previousValues[num2]) * previousVolume + SampleTools.GetNumericValue(result2.SampleValues[num2]) * movement.Volume) / currentVolume).ToString();
												}
											}
											else
											{
												currentValues[num2] = result2.SampleValues[num2];
											}
											previousValues[num2] = currentValues[num2];
										}
									}
									else
									{
										// Unlike the branch above, previousValues takes
										// currentValues here, so after a conflict later values are
										// compared with the empty string.
										if (previousValues[num2] == null)
										{
											currentValues[num2] = result2.SampleValues[num2];
										}
										else if (!string.Equals(result2.SampleValues[num2], previousValues[num2]))
										{
											currentValues[num2] = string.Empty;
										}
										previousValues[num2] = currentValues[num2];
									}
									num2++;
								}
							}
						}
						previousVolume += movement.Volume;
					}
				}
				// Entries that no movement touched stay null, and CreateSamples writes no detail
				// for them.
				result.SampleValues = currentValues;
			}
			return result;
		}

		/// <summary>
		/// Outgoing lines get a negated volume and incoming lines keep a positive volume plus their
		/// origin. Both lists are merged and then sorted with MovementComparer, because each query
		/// is ordered only within itself. MakeDateTime(...).Value assumes every line has a date and
		/// time that form a valid instant.
		/// </summary>
		private async Task<IList<MustAnalysisHandler.MovementInformation>> GetMovements(string tank, string product, DateTime movementInstant)
		{
			List<MustAnalysisHandler.MovementInformation> movements = new List<MustAnalysisHandler.MovementInformation>();
			IList<mvtlig> incomingMovementLines = await this.GetMovementLines(OriginDestination.Origin, tank, product, movementInstant);
			foreach (mvtlig line in incomingMovementLines)
			{
				OperationInfo operation = await this.computationHelper.ReadOperation(line.CODOPE_OP);
				movements.Add(new MustAnalysisHandler.MovementInformation
				{
					Type = OriginDestination.Origin,
					Volume = (decimal)line.VOLUME_ML * -1m,
					MovementNumber = line.NUMMVT_MV,
					OperationInstant = MappingTools.MakeDateTime(line.DATOPE_MO, line.HEUOPE_MO).Value,
					OperationNumber = line.NUMOPE_MO,
					OperationType = operation.Type,
					LineType = line.TYPLIG_ML,
					LineNumber = line.NUMLIG_ML
				});
			}
			IList<mvtlig> outgoingMovementLines = await this.GetMovementLines(OriginDestination.Destination, tank, product, movementInstant);
			foreach (mvtlig line2 in outgoingMovementLines)
			{
				OperationInfo operation2 = await this.computationHelper.ReadOperation(line2.CODOPE_OP);
				movements.Add(new MustAnalysisHandler.MovementInformation
				{
					Type = OriginDestination.Destination,
					Volume = (decimal)line2.VOLUME_ML,
					MovementNumber = line2.NUMMVT_MV,
					OperationInstant = MappingTools.MakeDateTime(line2.DATOPE_MO, line2.HEUOPE_MO).Value,
					OperationNumber = line2.NUMOPE_MO,
					OperationType = operation2.Type,
					LineType = line2.TYPLIG_ML,
					LineNumber = line2.NUMLIG_ML,
					Origin = new MustAnalysisHandler.MovementOrigin
					{
						Type = line2.TYPORI_ML,
						Code = line2.CODORI_ML,
						Product = line2.PROORI_ML
					}
				});
			}
			movements.Sort(new MustAnalysisHandler.MovementComparer());
			return movements;
		}

		/// <summary>
		/// Only tank lines ("K") on the chosen side that are validated and whose movement number
		/// does not start with "#" are returned. The cutoff is inclusive: for an instant at 14:30
		/// on day D, lines from earlier days and from day D up to 14:30 qualify.
		/// </summary>
		private async Task<IList<mvtlig>> GetMovementLines(OriginDestination type, string tank, string product, DateTime movementInstant)
		{
			FindOptions options = new FindOptions();
			if (type == OriginDestination.Origin)
			{
				options.AddCriterion(new IQueryCriterion[]
				{
					Criteria.Equals(MvtligFields.TYPORI_ML, "K")
				});
				options.AddCriterion(new IQueryCriterion[]
				{
					Criteria.Equals(MvtligFields.CODORI_ML, tank)
				});
				options.AddCriterion(new IQueryCriterion[]
				{
					Criteria.Equals(MvtligFields.PROORI_ML, product)
				});
			}
			else
			{
				options.AddCriterion(new IQueryCriterion[]
				{
					Criteria.Equals(MvtligFields.TYPDES_ML, "K")
				});
				options.AddCriterion(new IQueryCriterion[]
				{
					Criteria.Equals(MvtligFields.CODDES_ML, tank)
				});
				options.AddCriterion(new IQueryCriterion[]
				{
					Criteria.Equals(MvtligFields.PRODES_ML, product)
				});
			}
			options.AddCriterion(new IQueryCriterion[]
			{
				Criteria.Not(Criteria.StartsWith(MvtligFields.NUMMVT_MV, "#"))
			});
			options.AddCriterion(new IQueryCriterion[]
			{
				Criteria.Equals(MvtligFields.VALIDE_ML, "O")
			});
			options.AddCriterion(new IQueryCriterion[]
			{
				Criteria.Or(new IQueryCriterion[]
				{
					Criteria.Less(MvtligFields.DATOPE_MO, MappingTools.ToDateString(movementInstant)),
					Criteria.And(new IQueryCriterion[]
					{
						Criteria.Equals(MvtligFields.DATOPE_MO, MappingTools.ToDateString(movementInstant)),
						Criteria.LessOrEquals(MvtligFields.HEUOPE_MO, MappingTools.ToTimeString(movementInstant))
					})
				})
			});
			options.AddToOrderBy(new SortInstruction[]
			{
				new SortInstruction(MvtligFields.DATOPE_MO, true),
				new SortInstruction(MvtligFields.HEUOPE_MO, true),
				new SortInstruction(MvtligFields.NUMMVT_MV, true),
				new SortInstruction(MvtligFields.NUMOPE_MO, true),
				new SortInstruction(MvtligFields.NUMLIG_ML, true)
			});
			return await ManagerFactory.GetManager<IMovementLineManager>().GetAllAsync(dal.Dal, options, default(CancellationToken));
		}

		/// <summary>
		/// Returns the analysis values attached to one operation of one movement.
		/// </summary>
		private async Task<IList<mvtana>> ReadMovementSamples(string movementNumber, string operationNumber)
		{
			IMovementSampleManager manager = ManagerFactory.GetManager<IMovementSampleManager>();
			FindOptions options = new FindOptions();
			options.AddCriterion(new IQueryCriterion[]
			{
				Criteria.Equals(MvtanaFields.NUMMVT_MV, movementNumber)
			});
			options.AddCriterion(new IQueryCriterion[]
			{
				Criteria.Equals(MvtanaFields.NUMOPE_MO, operationNumber)
			});
			return await manager.GetAllAsync(dal.Dal, options, default(CancellationToken));
		}

		private async Task CreateSamples(ComputationContext context, ComputationResult result)
		{
			// Nothing is written when every value is null; empty strings from text conflicts still
			// count as values and are written.
			if (!Enumerable.Any(result.SampleValues, (string x) => x != null))
			{
				return;
			}
			string sampleNumber = await this.GetSampleCounter(context);
			anaeche header = new anaeche
			{
				NUMECH_AE = sampleNumber,
				TYPECH_AE = "E",
				ECHCAL_AE = "O",
				CODANA_AG = context.SampleGroup.Code,
				CODCUV_CU = context.WineTank.Code,
				VOLUME_CU = (double)result.Volume,
				CODPRO_PR = context.Product.Code,
				DATCRE_AE = MappingTools.ToDateString(result.CreationDate),
				HEUCRE_AE = MappingTools.ToTimeString(result.CreationDate),
				DATSAI_AE = MappingTools.ToDateString(result.CreationDate),
				CODSIT_SE = context.WineTank.Site,
				CODSTA_ST = string.Empty,
				NUMLOT_AL = "C",
				ORDECH_AE = "01"
			};
			// The header is stored and flushed before its detail rows.
			await ManagerFactory.GetManager<ISampleHeaderManager>().CreateAsync(dal.Dal, header, FlushMode.Flush, default(CancellationToken));
			SampleTypeFormatter formatter = new SampleTypeFormatter();
			IList<anaechd> sampleDetails = new List<anaechd>();
			int cpt = 0;
			foreach (SampleTypeInfo sampleType in context.SampleGroup.AnalysisTypes)
			{
				if (result.SampleValues[cpt] != null)
				{
					// Detail numbers follow the analysis position in two digits, so the third type
					// gets "03", and each detail takes the header's creation date.
					sampleDetails.Add(new anaechd
					{
						NUMECH_AE = sampleNumber,
						NUMANA_AD = (cpt + 1).ToString("00"),
						CODANA_AT = sampleType.Code,
						VALANA_AD = formatter.Format(sampleType, result.SampleValues[cpt]),
						DATANA_AD = header.DATCRE_AE
					});
				}
				cpt++;
			}
			await ManagerFactory.GetManager<ISampleDetailManager>().CreateAllAsync(dal.Dal, sampleDetails, FlushMode.Flush, default(CancellationToken));
		}

		private async Task<string> GetSampleCounter(ComputationContext context)
		{
			// A freed number is used first, and it is removed so it is not handed out twice;
			// HashSet order is unspecified, so which freed number is taken is not defined.
			// Otherwise a new id is drawn from the "E" counter for the year.
			string result;
			if (context.SampleNumbers.Count > 0)
			{
				result = Enumerable.First(context.SampleNumbers);
				context.SampleNumbers.Remove(result);
			}
			else
			{
				AnalysisCounter counter = new AnalysisCounter(dal);
				result = await counter.GetNextId("E", context.Year);
			}
			return result;
		}

		private IDalCuverie dal;

		private MovementSampleHelper computationHelper;

		/// <summary>
		/// One movement line as seen from the computed tank.
		/// </summary>
		private class MovementInformation
		{
			/// <summary>
			/// Type de la ligne: O origin ou D destination
			/// </summary>
			public OriginDestination Type { get; init; }

			/// <summary>
			/// Volume du mouvement : Positif si D définitif ou D temporaire, Negatif si O
			/// </summary>
			public decimal Volume { get; init; }

			/// <summary>
			/// Numéro du mouvement
			/// </summary>
			public string MovementNumber { get; init; }

			public DateTime OperationInstant { get; init; }

			public string OperationNumber { get; init; }

			public string OriginType { get; init; }

			public string Tank { get; init; }

			public string Product { get; init; }

			public OperationType OperationType { get; init; }

			public string LineType { get; init; }

			public string LineNumber { get; init; }

			/// <summary>
			/// Set only for destination lines and read only in the destination branch.
			/// </summary>
			public MustAnalysisHandler.MovementOrigin Origin { get; internal set; }
		}

		/// <summary>
		/// Shared state for one ComputeMustSamples run.
		/// </summary>
		private class ComputationContext
		{
			public DateTime? FirstMustInput { get; set; }

			public string Year { get; set; }

			public DateTime? MovementInstant { get; set; }

			public ISet<string> Products { get; } = new HashSet<string>();

			public WineTankInfo WineTank { get; set; }

			public ProductInfo Product { get; set; }

			public SampleGroupInfo SampleGroup { get; set; }

			public ISet<string> Tanks { get; } = new HashSet<string>();

			/// <summary>
			/// Filled by DeleteSamples and drained by GetSampleCounter.
			/// </summary>
			public ISet<string> SampleNumbers { get; set; } = new HashSet<string>();
		}

		private class MovementOrigin
		{
			public string Type { get; internal set; }

			public string Code { get; internal set; }

			public string Product { get; internal set; }
		}

		/// <summary>
		/// Output of one DoComputeMustSamples level: the blended values and the latest qualifying
		/// movement's instant, number and running volume.
		/// </summary>
		private class ComputationResult
		{
			public DateTime CreationDate { get; set; }

			public string BatchNumber { get; set; }

			public decimal Volume { get; set; }

			/// <summary>
			/// Indexed in AnalysisTypes order, with null meaning no value.
			/// </summary>
			public IList<string> SampleValues { get; set; }
		}

		private class MovementComparer : IComparer<MustAnalysisHandler.MovementInformation>
		{
			/// <summary>
			/// Orders lines by instant, then movement number, operation number, line type and line
			/// number, using culture-sensitive string comparison; fully equal keys return 0, and
			/// List.Sort is not stable, so such lines keep no defined order.
			/// </summary>
			public int Compare(MustAnalysisHandler.MovementInformation x, MustAnalysisHandler.MovementInformation y)
			{
				int result = x.OperationInstant.CompareTo(y.OperationInstant);
				if (result != 0)
				{
					return result;
				}
				result = x.MovementNumber.CompareTo(y.MovementNumber);
				if (result != 0)
				{
					return result;
				}
				result = x.OperationNumber.CompareTo(y.OperationNumber);
				if (result != 0)
				{
					return result;
				}
				result = x.LineType.CompareTo(y.LineType);
				if (result != 0)
				{
					return result;
				}
				result = x.LineNumber.CompareTo(y.LineNumber);
				if (result != 0)
				{
					return result;
				}
				return 0;
			}
		}
	}
}

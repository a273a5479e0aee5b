/*
 * Builds a winery movement view model from a movement header plus its operations, each operation's
 * lines, bottling records and supply records. The header is mapped first, then every operation is
 * mapped and enriched with its operation definition, fetched through a per-call data cache. Each
 * operation's lines are then routed by that definition's operation type to a handler that fills
 * Source and Destination. Tank lines are those whose TYPLIG_ML is "N" and gap lines those marked
 * "E". DoTransformation must run before the private helpers because it creates the cache they
 * read.
 */
using Id.Common.Mapping;
using Id.Common.Tools;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Manager.Operation;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Movement;
using Id.Cuverie.Model.Movement.Winery;
using Id.Cuverie.Model.WineTank;
using BriroDor.Base;
using BriroDor.Mapping;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Id.Cuverie.Info.Mapping.Movement.Winery
{
    public class MovementDataToWineryMovementInfo : AbstractGenericMapper<MovementData, WineryMovementInfo>
    {
        private readonly IGenericMapper<mvtent, WineryMovementInfo> headerMapper;
        private readonly IGenericMapper<mvtope, WineryMovementOperationInfo> mvtOpeMapper;
        private readonly IGenericMapper<mvtlig, WineryMovementOperationGapInfo> gapLineMapper;
        /// <summary>
        /// Set anew on each DoTransformation call from the context's data access layer; it is null
        /// until the first call.
        /// </summary>
        private ICache<IPrimaryKey<operent>, operent> operationCache;

        /// <summary>
        /// Child mappers are resolved once per mapper instance and reused across transformations.
        /// </summary>
        public MovementDataToWineryMovementInfo()
        {
            MapperFactory factory = new MapperFactory();
            headerMapper = factory.GetMapper<mvtent, WineryMovementInfo>(true);
            mvtOpeMapper = factory.GetMapper<mvtope, WineryMovementOperationInfo>(true);
            gapLineMapper = factory.GetMapper<mvtlig, WineryMovementOperationGapInfo>(true);
        }

        protected override WineryMovementInfo DoTransformation(MovementData source, IMappingContext context)
        {
            // The context is expected to be a DalMappingContext, since its Dal is what builds the
            // operation cache.
            DalMappingContext dalContext = context as DalMappingContext;
            this.operationCache = ManagerFactory.CreateDataCache<operent, IOperationManager>(dalContext.Dal);

            // Header fields come from the mvtent mapper; operations are then appended onto that
            // same result object.
            WineryMovementInfo result = headerMapper.Transform(source.Header);
            MapOperations(source, result);
            return result;
        }

        private void MapOperations(MovementData source, WineryMovementInfo result)
        {
            // Without operations the result keeps whatever Operations value the header mapper
            // produced.
            if (source.Operations == null)
            {
                return;
            }

            // Created on each call, unlike the child mappers held in fields.
            IGenericMapper<operent, OperationInfo> operationMapper = new MapperFactory().GetMapper<operent, OperationInfo>(true);

            result.Operations = new List<WineryMovementOperationInfo>();
            foreach (MovementOperationData opData in source.Operations)
            {
                WineryMovementOperationInfo opInfo = mvtOpeMapper.Transform(opData.Operation);
                // The movement operation only holds a code, so the full operation record is looked
                // up by that code to make its type and its origin and destination counts available
                // to MapLines.
                operent opManager = operationCache.Get(new OperationPk() { Code = opInfo.Operation }).Result;
                opInfo.OperationObject = operationMapper.Transform(opManager);
                result.Operations.Add(opInfo);

                // Runs after the operation is added, so an exception thrown while mapping lines
                // aborts the whole transformation rather than skipping this operation.
                MapLines(opData, opInfo);
            }
        }

        private void MapLines(MovementOperationData opData, WineryMovementOperationInfo opInfo)
        {
            if (opData.Lines == null)
            {
                return;
            }
            // Dry and liquid product additions share one mapping; any other type throws, failing
            // the whole movement.
            switch (opInfo.OperationObject.Type)
            {
                case OperationType.TankTransfer:
                    MapTankTransferLines(opData, opInfo);
                    break;

                case OperationType.DryProductAddition:
                    MapProductAddingLines(opData, opInfo);
                    break;

                case OperationType.LiquidProductAddition:
                    MapProductAddingLines(opData, opInfo);
                    break;

                case OperationType.Bottling:
                    MapTirageLines(opData, opInfo);
                    break;

                case OperationType.OnTank:
                    MapTankOperationLines(opData, opInfo);
                    break;

                default:
                    throw new InvalidOperationException($"Operation type {opInfo.OperationObject.Type} is invalid for a winery movement");
            }

            // Gap lines are collected for every handled type; the Gaps list stays null when no
            // line is marked "E".
            foreach (mvtlig line in opData.Lines.Where(l => "E".Equals(l.TYPLIG_ML)))
            {
                WineryMovementOperationInfo opDataInfo = opInfo;

                opDataInfo.Gaps ??= new List<WineryMovementOperationGapInfo>();

                opInfo.Gaps.Add(gapLineMapper.Transform(line));
            }
        }

        private void MapTankTransferLines(MovementOperationData opData, WineryMovementOperationInfo opInfo)
        {
            // The side with fewer tanks is mapped as a single tank from the first "N" line, and
            // the other side from every "N" line. For example, OriginCount 1 and DestinationCount
            // 3 give a single source and a multi-tank destination, while equal counts such as 1
            // and 1 fall to the else branch and give a multi-tank source and a single destination.
            // A count of zero on the smaller side leaves that side unset.
            if (opInfo.OperationObject.OriginCount < opInfo.OperationObject.DestinationCount)
            {
                if (opInfo.OperationObject.OriginCount > 0)
                {
                    opInfo.Source = CreateSingleTankEnding(opData, OriginDestination.Origin);
                }
                opInfo.Destination = CreateMultipleTanksEnding(opData, OriginDestination.Destination);
            }
            else
            {
                opInfo.Source = CreateMultipleTanksEnding(opData, OriginDestination.Origin);
                if (opInfo.OperationObject.DestinationCount > 0)
                {
                    opInfo.Destination = CreateSingleTankEnding(opData, OriginDestination.Destination);
                }
            }
        }

        private void MapProductAddingLines(MovementOperationData opData, WineryMovementOperationInfo opInfo)
        {
            // Only the first line, whatever its type, describes the added product; First throws if
            // Lines is empty.
            mvtlig line = opData.Lines.First();

            opInfo.Source = new ProductEndingInfo()
            {
                Product = line.PROORI_ML,
                BatchNumber = line.NUMLOT_ML,
                OenologicalStockInfo = new OenologicalOriginInfo()
                {
                    Site = line.SITORI_ML,
                    Location = line.LIEORI_ML,
                    Vendor = line.TIEORI_ML
                },
                Parameter1 = (decimal)line.PARAM1_ML,
                Parameter2 = (decimal)line.PARAM2_ML,
                Parameter3 = (decimal)line.PARAM3_ML,
                Quantity = (decimal)line.QTEORI_ML,
                Tank = line.CODORI_ML,
                TransferedVolume = (decimal)line.VOLORI_ML,
                FinalVolume = (decimal)line.VOFORI_ML
            };

            // The destination fields of every "N" line give the receiving tanks.
            opInfo.Destination = CreateMultipleTanksEnding(opData, OriginDestination.Destination);
        }

        private void MapTirageLines(MovementOperationData opData, WineryMovementOperationInfo opInfo)
        {
            // Source tanks are set even when no bottling records exist, in which case Destination
            // is left unset.
            opInfo.Source = CreateMultipleTanksEnding(opData, OriginDestination.Origin);

            if (opData.Tirage == null || opData.Tirage.Count == 0)
            {
                return;
            }

            BottlingEndingInfo bottling = new BottlingEndingInfo()
            {
                Bottling = new List<BottlingRepartitionInfo>()
            };
            foreach (mvttir data in opData.Tirage)
            {
                // Each bottling record gets its own supplies, matched by line number.
                bottling.Bottling.Add(new BottlingRepartitionInfo()
                {
                    Instant = MappingTools.MakeDateTime(data.DATTIR_MT, data.HEUTIR_MT),
                    BatchNumber = data.NUMLOT_MT,
                    Number = data.NBRCOL_MT,
                    Bottling = data.FLACON_MT,
                    Vintage = data.CUVINA_MT,
                    Comment = data.OBSERV_MT,
                    Supplies = GetBottlingSupplies(opData, data)
                });
            }

            opInfo.Destination = bottling;
        }

        private IList<BottlingSupplyInfo> GetBottlingSupplies(MovementOperationData opData, mvttir data)
        {
            // Supplies are matched to the bottling record by equal NUMLIG_MT. The result is null
            // only when opData or its Supplies is null, and an empty list when nothing matches.
            IList<mvtfrt> lines = opData?.Supplies?.Where(s => s.NUMLIG_MT.Equals(data.NUMLIG_MT))?.ToList();
            if (lines == null)
            {
                return null;
            }

            IList<BottlingSupplyInfo> result = new List<BottlingSupplyInfo>();
            foreach (mvtfrt line in lines)
            {
                // A supply with no quantity aborts the mapping with NullReferenceException instead
                // of defaulting to zero.
                result.Add(new BottlingSupplyInfo()
                {
                    Supply = line.CODFOU_FN,
                    BatchNumber = line.CODFLO_FL,
                    Quantity = line.QTEFOU_MR ?? throw new NullReferenceException("Quantity should not be null for bottling supply"),
                    Observations = line.OBSERV_MR
                });
            }

            return result;
        }

        private void MapTankOperationLines(MovementOperationData opData, WineryMovementOperationInfo opInfo)
        {
            // Tanks for this type carry no transfer volume, so only the origin fields of each "N"
            // line are read and Destination stays unset.
            MultipleTanksWithoutVolumeEndingInfo tanks = new MultipleTanksWithoutVolumeEndingInfo()
            {
                Tanks = new List<TankWithoutVolumeEndingInfo>()
            };

            foreach (mvtlig line in opData.Lines.Where(l => l.TYPLIG_ML.Equals("N")))
            {
                tanks.Tanks.Add(new TankWithoutVolumeEndingInfo()
                {
                    Tank = line.CODORI_ML,
                    Product = line.PROORI_ML,
                    Observations = line.OBSERV_ML,
                    FinalVolume = (decimal)line.VOFORI_ML
                });
            }

            opInfo.Source = tanks;
        }

        private SingleTankEndingInfo CreateSingleTankEnding(MovementOperationData opData, OriginDestination od)
        {
            // Uses the first "N" line only; First throws if there is none.
            return new SingleTankEndingInfo()
            {
                Tank = CreateTankEndingFromLine(opData.Lines.First(l => l.TYPLIG_ML.Equals("N")), od)
            };
        }

        private MultipleTanksEndingInfo CreateMultipleTanksEnding(MovementOperationData opData, OriginDestination od)
        {
            MultipleTanksEndingInfo result = new MultipleTanksEndingInfo()
            {
                Tanks = new List<TankEndingInfo>()
            };
            // Lines of other types, such as gaps, are skipped; when no line matches, Tanks is an
            // empty list.
            foreach (mvtlig line in opData.Lines.Where(l => l.TYPLIG_ML.Equals("N")))
            {
                result.Tanks.Add(CreateTankEndingFromLine(line, od));
            }

            return result;
        }

        private TankEndingInfo CreateTankEndingFromLine(mvtlig line, OriginDestination od)
        {
            // One line carries both ends of a movement: origin reads the ORI_ML fields and
            // destination the DES_ML fields, so the same line can feed both Source and
            // Destination.
            if (od == OriginDestination.Origin)
            {
                return new TankEndingInfo()
                {
                    Tank = line.CODORI_ML,
                    TransferedVolume = (decimal)line.VOLORI_ML,
                    FinalVolume = (decimal)line.VOFORI_ML,
                    Quantity = (decimal)line.QTEORI_ML,
                    Product = line.PROORI_ML
                };
            }
            else
            {
                return new TankEndingInfo()
                {
                    Tank = line.CODDES_ML,
                    TransferedVolume = (decimal)line.VOLDES_ML,
                    FinalVolume = (decimal)line.VOFDES_ML,
                    Quantity = (decimal)line.QTEDES_ML,
                    Product = line.PRODES_ML
                };
            }
        }
    }
}

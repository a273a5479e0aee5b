/*
 * Moves mixing project detail volume between tanks when a winery movement is recorded.
 * UpdateVolume walks each operation and gathers its origin and destination tanks through the two
 * collectors, which visit the operation's Source and Destination. One origin feeding any number of
 * destinations goes through UpdateVolumeOneToMany, and several origins go through
 * UpdateVolumeManyToOne. Both reduce VOLUME_XD on the origin's open detail lines in the database
 * and return new, unsaved lines for the receiving tanks. CreateNewLines then merges those lines
 * into existing rows or inserts them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.MixingProjects;
using Id.Cuverie.Data.Entities.Manager.Operation;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Operation;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Model.Movement;
using Id.Cuverie.Model.Movement.Common;
using Id.Cuverie.Model.Movement.Winery;
using Id.Cuverie.Model.Movement.Winery.Tools;
using BriroDor.Base;
using Id.Service.Cache;

using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;

namespace Id.Cuverie.Info.Business.Movement.Mixing
{
    public class MixingProjectHandler
    {
        private readonly IDalCuverie dal;

        public MixingProjectHandler(IDalCuverie dal)
        {
            this.dal = dal;
        }

        public async Task UpdateVolume(WineryMovementInfo movement)
        {
            if (!await CheckModule())
            {
                return;
            }
            // The cache is created inside this call, so it lives only for the operations of this
            // one movement.
            IInfoCache<OperationKey, operent, OperationInfo> operationCache = new InfoCache<OperationKey, operent, OperationInfo, IOperationManager>(dal.Dal);
            OperationHelper operationHelper = new OperationHelper(dal);
            foreach (WineryMovementOperationInfo operation in movement.Operations)
            {
                OperationInfo operationInfo = await operationCache.Get(new OperationKey { Code = operation.Operation });
                // projet holds the PROJET_OP value read through OperationHelper, and operations
                // where it equals 4 are left untouched.
                var projet = await operationHelper.GetNumericParameter(operationInfo, "OXX", "PROJET_OP");
                if (projet == 4)
                {
                    continue;
                }
                MixingOriginTankCollector originCollector = new MixingOriginTankCollector(dal);
                operation.Source?.Accept(originCollector);
                IList<MixingOriginTank> originTanks = originCollector.Result;
                // An operation with no origin tanks or no destination tanks changes nothing.
                if (originTanks.Count == 0)
                {
                    continue;
                }
                MixingDestinationTankCollector destinationCollector = new MixingDestinationTankCollector();
                operation.Destination?.Accept(destinationCollector);
                IList<MixingDestinationTank> destinationTanks = destinationCollector.Result;
                if (destinationTanks.Count == 0)
                {
                    continue;
                }
                // Exactly one origin uses every destination. With several origins, only the first
                // destination receives volume.
                if (originTanks.Count == 1)
                {
                    IList<mixtiond> newLines = await UpdateVolumeOneToMany(originTanks.First(), destinationTanks);
                    await CreateNewLines(newLines);
                }
                else
                {
                    IList<mixtiond> newLines = await UpdateVolumeManyToOne(originTanks, destinationTanks.First());
                    await CreateNewLines(newLines);
                }
            }
        }

        /// <summary>
        /// Returns the tenant's MixingProjects module flag, and UpdateVolume does nothing when it
        /// is false.
        /// </summary>
        private async Task<bool> CheckModule()
        {
            var info = await ModulesManager.GetInstance(dal.Tenant);
            return info.Modules.MixingProjects;
        }

        /// <summary>
        /// Splits the origin tank's open detail lines across the destinations. It first adjusts
        /// reservations against the tank's real volume. It then walks the origin's lines ordered by
        /// CODCUV_CU, CATMIX_PR, CODPRO_PR and LOTMIX_XE, handing each destination with a positive
        /// ReservedVolume a share of each line's VOLUME_XD minus VOLTRA_XD. Each share becomes one
        /// new line, and the reduced origin line is saved after every share.
        /// </summary>
        private async Task<IList<mixtiond>> UpdateVolumeOneToMany(MixingOriginTank origin, IList<MixingDestinationTank> destination)
        {
            var d = origin.TankObject;
            // diff is the tank's VOLUME_CU minus the origin's FinalVolume. With diff 10,
            // reservation 100 and destinations that transferred 30 and 50: the first gives toAdd
            // 70 and sets its reservation to 30. diff is then 0, so the second also qualifies,
            // giving toAdd 20 and reservation 50, and origin.ReservedVolume ends at 20.
            decimal diff = (decimal)d.VOLUME_CU - origin.FinalVolume;
            decimal toAdd = origin.ReservedVolume;
            foreach (MixingDestinationTank line in destination)
            {
                if (diff < toAdd)
                {
                    toAdd -= line.TransferedVolume;
                    origin.ReservedVolume = toAdd;
                    line.ReservedVolume = line.TransferedVolume;
                    diff = 0.0M;
                    continue;
                }
            }
            IList<mixtiond> newLines = [];
            // Only destinations left with a positive reservation receive volume; if none remain,
            // no origin line is read or changed.
            IList<MixingDestinationTank> reserved = [.. destination.Where(d => d.ReservedVolume > 0.0M)];
            if (reserved.Count == 0)
            {
                return [];
            }
            IMixingProjectDetailManager manager = ManagerFactory.GetManager<IMixingProjectDetailManager>();
            FindOptions findOptions = new FindOptions();
            findOptions.Where(Criteria.Equals(MixtiondFields.CODCUV_CU, origin.Tank))
                .And(Criteria.Different(MixtiondFields.LMXTRM_XD, MappingTools.BoolToString(true)));
            findOptions.OrderBy([MixtiondFields.CODCUV_CU, MixtiondFields.CATMIX_PR, MixtiondFields.CODPRO_PR, MixtiondFields.LOTMIX_XE]);
            IList<mixtiond> mixings = await manager.GetAllAsync(dal.Dal, findOptions);
            int index = 0;
            foreach (mixtiond mixing in mixings)
            {
                decimal volume = 0;
                // A line whose VOLTRA_XD exceeds VOLUME_XD offers zero, so the while condition
                // skips it at once.
                decimal lineReservedVolume = (decimal)Math.Max(mixing.VOLUME_XD - mixing.VOLTRA_XD, 0);
                // Take a line offering 70 (VOLUME_XD 100, VOLTRA_XD 30) and reservations 50 and
                // 40. The first branch gives 50 to the first destination, and the second branch
                // gives 20 to the second, leaving it 20 for the next origin line and this line's
                // VOLUME_XD at 30. The loop ends when the line is covered or every reservation is
                // used up.
                while (volume < lineReservedVolume && index < reserved.Count)
                {
                    // The strict comparison sends an exact fit to the other branch, where the
                    // reservation drops to 0 and index still advances.
                    if (volume + reserved[index].ReservedVolume < lineReservedVolume)
                    {
                        newLines.Add(new()
                        {
                            LOTMIX_XE = mixing.LOTMIX_XE,
                            CODPRO_PR = mixing.CODPRO_PR,
                            CATMIX_PR = mixing.CATMIX_PR,
                            CODCUV_CU = reserved[index].Tank,
                            VOLUME_XD = (double)reserved[index].ReservedVolume,
                            PRDCUV_XD = reserved[index].Product
                        });
                        volume += reserved[index].ReservedVolume;
                        mixing.VOLUME_XD -= (double)reserved[index].ReservedVolume;
                        reserved[index].ReservedVolume = 0.0M;
                        index++;
                        await manager.UpdateAsync(dal.Dal, mixing);
                    }
                    else
                    {
                        // Capped by the line's remaining volume still to cover. The destination
                        // advances only when its reservation reaches exactly 0, otherwise the same
                        // destination continues on the next line.
                        decimal newVolume = Math.Min(reserved[index].ReservedVolume, lineReservedVolume - volume);
                        newLines.Add(new()
                        {
                            LOTMIX_XE = mixing.LOTMIX_XE,
                            CODPRO_PR = mixing.CODPRO_PR,
                            CATMIX_PR = mixing.CATMIX_PR,
                            CODCUV_CU = reserved[index].Tank,
                            VOLUME_XD = (double)newVolume,
                            PRDCUV_XD = reserved[index].Product
                        });
                        reserved[index].ReservedVolume -= newVolume;

                        if (reserved[index].ReservedVolume == 0)
                        {
                            index++;
                        }
                        volume += newVolume;
                        mixing.VOLUME_XD -= (double)newVolume;
                        await manager.UpdateAsync(dal.Dal, mixing);
                    }
                }
            }
            return newLines;
        }

        /// <summary>
        /// For each origin tank, takes up to its DestinationReservedVolume from its open detail
        /// lines in order and moves each share to a new line on the single destination tank. With
        /// 60 to move and lines offering 40 and 50, the shares are 40 and 20, and the loop stops
        /// once volume reaches 0.
        /// </summary>
        private async Task<IList<mixtiond>> UpdateVolumeManyToOne(IList<MixingOriginTank> origin, MixingDestinationTank destination)
        {
            IMixingProjectDetailManager manager = ManagerFactory.GetManager<IMixingProjectDetailManager>();
            IList<mixtiond> newLines = [];
            foreach (MixingOriginTank originTank in origin)
            {
                decimal volume = originTank.DestinationReservedVolume;
                FindOptions findOptions = new FindOptions();
                findOptions.Where(Criteria.Equals(MixtiondFields.CODCUV_CU, originTank.Tank))
                .And(Criteria.Different(MixtiondFields.LMXTRM_XD, MappingTools.BoolToString(true)));
                findOptions.OrderBy([MixtiondFields.CODCUV_CU, MixtiondFields.CATMIX_PR, MixtiondFields.CODPRO_PR, MixtiondFields.LOTMIX_XE]);
                IList<mixtiond> mixings = await manager.GetAllAsync(dal.Dal, findOptions);
                foreach (mixtiond mixing in mixings)
                {
                    if (volume <= 0.0M)
                    {
                        break;
                    }
                    // The available volume is not clamped here; lines with nothing left are
                    // skipped explicitly instead.
                    decimal availableVolume = (decimal)(mixing.VOLUME_XD - mixing.VOLTRA_XD);
                    if (availableVolume <= 0.0M)
                    {
                        continue;
                    }
                    decimal newVolume = Math.Min(volume, availableVolume);
                    newLines.Add(new()
                    {
                        LOTMIX_XE = mixing.LOTMIX_XE,
                        CODPRO_PR = mixing.CODPRO_PR,
                        CATMIX_PR = mixing.CATMIX_PR,
                        CODCUV_CU = destination.Tank,
                        VOLUME_XD = (double)newVolume,
                        PRDCUV_XD = destination.Product
                    });
                    mixing.VOLUME_XD -= (double)newVolume;
                    
                    // An origin line is removed once both VOLUME_XD and VOLTRA_XD are at or below
                    // zero; otherwise it is saved with the reduced volume.
                    if (mixing.VOLUME_XD <= 0 && mixing.VOLTRA_XD <= 0)
                    {
                        await manager.DeleteAsync(dal.Dal, mixing);
                    }
                    else
                    {
                        await manager.UpdateAsync(dal.Dal, mixing);
                    }
                    volume -= newVolume;
                }
            }
            return newLines;
        }


        /// <summary>
        /// Merges each produced line into the detail table, keyed on LOTMIX_XE, CODPRO_PR,
        /// CATMIX_PR and CODCUV_CU. A new row starts with LMXTRM_XD as BoolToString(false) and
        /// PRDMOD_XD as BoolToString(true). A match instead gains the volume and takes the new
        /// PRDCUV_XD. The lookup does not filter on LMXTRM_XD, so a matching row is reused whatever
        /// that flag holds.
        /// </summary>
        private async Task CreateNewLines(IList<mixtiond> lines)
        {
            IMixingProjectDetailManager manager = ManagerFactory.GetManager<IMixingProjectDetailManager>();
            foreach (mixtiond line in lines)
            {
                FindOptions findOptions = new FindOptions();
                findOptions.Where(Criteria.Equals(MixtiondFields.LOTMIX_XE, line.LOTMIX_XE))
                    .And(Criteria.Equals(MixtiondFields.CODPRO_PR, line.CODPRO_PR))
                    .And(Criteria.Equals(MixtiondFields.CATMIX_PR, line.CATMIX_PR))
                    .And(Criteria.Equals(MixtiondFields.CODCUV_CU, line.CODCUV_CU));
                mixtiond? existingLine = await manager.GetQuery(dal.Dal, findOptions).FirstOrDefaultAsync();
                if (existingLine is null)
                {
                    line.LMXTRM_XD = MappingTools.BoolToString(false);
                    line.PRDMOD_XD = MappingTools.BoolToString(true);
                    await manager.CreateAsync(dal.Dal, line);
                    continue;
                }
                existingLine.VOLUME_XD += line.VOLUME_XD;
                existingLine.PRDCUV_XD = line.PRDCUV_XD;
                await manager.UpdateAsync(dal.Dal, existingLine);
            }
        }
    }
}

/*
 * Applies a recorded winery movement to mixing project detail lines, changing their transferred
 * volume according to sign, then refreshes each blend's LMXTRM_XD flag. Nothing happens when the
 * tenant's MixingProjects module is off. For each operation it reads the movement's lines with
 * TYPLIG_ML "N" and TYPORI_ML "K". It matches them to detail lines by mixing batch, blending
 * product, the source product's CATMIX_PR and the source tank, and updates VOLTRA_XD on each
 * match.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Manager.MixingProjects;
using Id.Cuverie.Data.Entities.Manager.Product;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Base;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Model.Movement.Winery;
using BriroDor.Base;

using Id.Common.Query;
using Id.Common.Query.Criteria;

namespace Id.Cuverie.Info.Business.Movement.Mixing
{
    public class MixingProjectUpdater
    {
        private readonly IDalCuverie dal;

        public MixingProjectUpdater(IDalCuverie dal)
        {
            this.dal = dal;
        }

        public async Task Update(MathSign sign, WineryMovementInfo movement)
        {
            var info = await ModulesManager.GetInstance(dal.Tenant);
            if (!info.Modules.MixingProjects)
            {
                return;
            }
            IMovementLineManager movementLineManager = ManagerFactory.GetManager<IMovementLineManager>();
            IProductManager productManager = ManagerFactory.GetManager<IProductManager>();
            IMixingProjectDetailManager mixingProjectDetailManager = ManagerFactory.GetManager<IMixingProjectDetailManager>();
            HashSet<string> mixtionCodes = [];

            foreach (var movementOperation in movement.Operations)
            {
                FindOptions findOptions = new FindOptions();
                findOptions.AddCriterion(Criteria.Equals(MvtligFields.NUMMVT_MV, movement.MovementNumber));
                findOptions.AddCriterion(Criteria.Equals(MvtligFields.NUMOPE_MO, movementOperation.Operation));
                findOptions.AddCriterion(Criteria.Equals(MvtligFields.TYPLIG_ML, "N"));
                findOptions.AddCriterion(Criteria.Equals(MvtligFields.TYPORI_ML, "K"));
                findOptions.AddToOrderBy([MvtligFields.NUMOPE_MO, MvtligFields.TYPLIG_ML, MvtligFields.NUMLIG_ML]);
                var movementLines = await movementLineManager.GetAllAsync(dal.Dal, findOptions);
                foreach (var movementLine in movementLines)
                {
                    // Operations without Blending change nothing, but the check sits inside the
                    // loop, so their movement lines are still read.
                    if (movementOperation.Blending is null)
                    {
                        continue;
                    }
                    // The category to match comes from the product named by PROORI_ML, trimmed
                    // before comparison.
                    produit p = await productManager.GetByCode(dal.Dal, new ProductPk { Code = movementLine.PROORI_ML }).GetObjectAsync();

                    var mixtionDetailOptions = new FindOptions();
                    mixtionDetailOptions.AddCriterion(Criteria.Equals(MixtiondFields.LOTMIX_XE, movementOperation.MixingBatch));
                    mixtionDetailOptions.AddCriterion(Criteria.Equals(MixtiondFields.CODPRO_PR, movementOperation.Blending.BlendingProduct));
                    mixtionDetailOptions.AddCriterion(Criteria.Equals(MixtiondFields.CATMIX_PR, p.CATMIX_PR.Trim()));
                    mixtionDetailOptions.AddCriterion(Criteria.Equals(MixtiondFields.CODCUV_CU, movementLine.CODORI_ML));
                    mixtionDetailOptions.AddToOrderBy([MixtiondFields.LOTMIX_XE, MixtiondFields.CODPRO_PR, MixtiondFields.CATMIX_PR, MixtiondFields.CODCUV_CU]);
                    var mixings = await mixingProjectDetailManager.GetAllAsync(dal.Dal, mixtionDetailOptions);
                    foreach (var mixing in mixings)
                    {
                        mixtionCodes.Add(mixing.NUMENR_XX.ToString());
                        // VOLUME_ML is scaled by (int)sign. A result below zero is clamped to 0,
                        // so removing more than was recorded leaves VOLTRA_XD at 0 rather than
                        // negative.
                        mixing.VOLTRA_XD += movementLine.VOLUME_ML * (int)sign;
                        if (mixing.VOLTRA_XD < 0)
                        {
                            mixing.VOLTRA_XD = 0;
                        }
                        await mixingProjectDetailManager.UpdateAsync(dal.Dal, mixing);
                    }
                }
                // Every detail line of the batch and blending product is reloaded here, across all
                // tanks and categories. A line counts as finished when VOLTRA_XD is positive and
                // at least VOLUME_XD. All lines get "O" only when every one is finished; otherwise
                // all get "N", so three lines with two finished all get "N". An empty result
                // changes nothing.
                if (movementOperation.Blending is not null)
                {
                    int tankCount = 0;
                    int termCount = 0;
                    FindOptions f = new FindOptions();
                    f.AddCriterion(Criteria.Equals(MixtiondFields.LOTMIX_XE, movementOperation.MixingBatch));
                    f.AddCriterion(Criteria.Equals(MixtiondFields.CODPRO_PR, movementOperation.Blending.BlendingProduct));
                    f.AddToOrderBy([MixtiondFields.LOTMIX_XE, MixtiondFields.CODPRO_PR, MixtiondFields.CATMIX_PR, MixtiondFields.CODCUV_CU]);
                    var d = await mixingProjectDetailManager.GetAllAsync(dal.Dal, f);
                    foreach (mixtiond mixing in d)
                    {
                        tankCount++;
                        if (mixing.VOLTRA_XD > 0 && mixing.VOLTRA_XD >= mixing.VOLUME_XD)
                        {
                            termCount++;
                        }
                    }
                    foreach (mixtiond mixing in d)
                    {
                        mixing.LMXTRM_XD = tankCount.Equals(termCount) ? "O" : "N";
                    }
                    await mixingProjectDetailManager.UpdateAllAsync(dal.Dal, d);
                }

            }
        }
    }
}

/*
 * Manages batches (lots) of palettes: it creates a validated batch, reads batches with their
 * palette identifiers, deletes a batch, moves single palettes in or out of a batch, and loads full
 * palette records into batches. A batch is a pmculot row keyed by year and identifier. Membership
 * is stored separately as pmculpa link rows, each tying one palette identifier to one batch
 * identifier. CreateBatch and AddPalette first delete any existing links for the palettes
 * involved, so those palettes end up linked only to the batch just written. Every read and write
 * goes through a manager from ManagerFactory, using the shared connection dal.Dal.
 */
using Id.Common.Exceptions.Data;
using System.Collections.Generic;
using System.Linq;
using CalreRex.Info.Business.HarvestFollowUp.Palettes;
using CalreRex.Info.Model.HarvestFollowUp;
using System.Threading.Tasks;

using Id.Common.Query.Criteria;
using BriroDor.Base;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Model;
using Id.Common.Validation;
using Id.Common.Tools;
using Id.Common.Query;
using Id.Common.Mapping;
using Id.Common.Mediator;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;

namespace CalreRex.Info.Business.HarvestFollowUp.Batches
{
    public class PaletteBatchWorker
    {
        /// <summary>
        /// Supplies the connection (dal.Dal) for every manager call, and is also passed as is to
        /// PaletteDeleter, PaletteReader and the validator.
        /// </summary>
        private IDalApports dal;
        /// <summary>
        /// Within this class it is used only to build the PaletteDeleter in DeleteBatch.
        /// </summary>
        private IMediator mediator;

        public PaletteBatchWorker(IDalApports dal, IMediator mediator)
        {
            this.dal = dal;
            this.mediator = mediator;
        }
        /// <summary>
        /// Validation runs before any write, so an invalid batch throws DataValidationException and
        /// nothing is stored.
        /// </summary>
        public async Task<BatchPalettesInfo> CreateBatch(BatchPalettesHeaderInfo header, IList<string> palettes)
        {
            var lotInfo = MapperFacade.Map<BatchPalettesHeaderInfo, BatchPalettesInfo>(header);
            lotInfo.PalettesIdentifiers = palettes;

            await ValidateBatch(lotInfo);

            var data = MapperFacade.Map<BatchPalettesInfo, pmculot>(lotInfo);

            var lotManager = ManagerFactory.GetManager<IPalettesBatchManager>();

            // The stored identifier is generated here, replacing whatever the mapping produced,
            // and the links below reuse it.
            data.IDTLOT_ML = IdGen.GetId();
            await lotManager.CreateAsync(dal.Dal,data);


            // Links for these palettes are deleted from whatever batch held them, so a palette
            // joining this batch leaves its previous one.
            var assocManager= ManagerFactory.GetManager<ILinkPaletteBatchManager>();
            var options = new FindOptions();
            options.AddCriterion(Criteria.In(nameof(pmculpa.IDTPAL_MP),palettes));

            await assocManager.DeleteAllAsync(dal.Dal,options);

            IList<pmculpa> newAssoc = new List<pmculpa>();
            // Each palette gets a link row with its own generated association identifier.
            new List<string>(palettes).ForEach(x =>
            {
                newAssoc.Add(new pmculpa()
                {
                    IDTASS_LP = IdGen.GetId(),
                    IDTLOT_ML = data.IDTLOT_ML,
                    IDTPAL_MP = x,
                });
            });
            await assocManager.CreateAllAsync(dal.Dal,newAssoc);

            // The batch is read back from storage, so the result reflects the saved rows;
            // FirstOrDefault gives null if the read finds nothing.
            return (await  GetFullBatches(data.ANNEEV_XX, new []{data.IDTLOT_ML})).FirstOrDefault();
        }

        /// <summary>
        /// Runs two queries, one for batches matching the year and identifiers and one for link
        /// rows matching the identifiers only, then attaches each link's palette identifier to its
        /// batch.
        /// </summary>
        public async Task<IList<BatchPalettesInfo>> GetFullBatches(string year, string[] idents)
        {
            var query = new FindOptions();
            query.AddCriterion(Criteria.Equals(nameof(pmculot.ANNEEV_XX),year));
            query.AddCriterion(Criteria.In(nameof(pmculot.IDTLOT_ML),idents));


            var lotMgr = ManagerFactory.GetManager<IPalettesBatchManager>();
            IList<pmculot> batches = await lotMgr.GetAllAsync(dal.Dal,query);

            var assocOptions = new FindOptions();
            assocOptions.AddCriterion(Criteria.In(nameof(pmculot.IDTLOT_ML), idents));

            var assocMgr= ManagerFactory.GetManager<ILinkPaletteBatchManager>();
            IList<pmculpa> assocs = await assocMgr.GetAllAsync(dal.Dal,assocOptions);

            IList<BatchPalettesInfo> infos = MapperFacade.MapList<pmculot, BatchPalettesInfo>(batches);
            // ToDictionary throws if two mapped batches share an Identifier.
            var mapIdToBatch = infos.ToDictionary(x => x.Identifier, x => x);

            foreach (var pal in assocs)
            {
                var batch = mapIdToBatch[pal.IDTLOT_ML];
                // A batch with no link rows keeps PalettesIdentifiers null rather than an empty
                // list.
                if (batch.PalettesIdentifiers == null)
                {
                    batch.PalettesIdentifiers = new List<string>();
                }
                batch.PalettesIdentifiers.Add(pal.IDTPAL_MP);
            }

            return infos;
        }

        /// <summary>
        /// The validator writes its findings into validationResult instead of throwing, so this
        /// method turns any invalid result into a DataValidationException.
        /// </summary>
        private async Task ValidateBatch(BatchPalettesInfo batch)
        {
            var validator = new BatchPalettesValidator(dal.Dal);
            var validationResult = new ValidationResult();

            await validator.Validate(batch,validationResult);

            if (!validationResult.IsValid)
            {
                throw new DataValidationException(validationResult);
            }
        }

        /// <summary>
        /// The steps run in this order: palettes are deleted if asked, then the batch's link rows,
        /// and last the batch row itself.
        /// </summary>
        public async Task DeleteBatch(string year, string idt, bool removePalettes)
        {
            // Loading the full batch checks that it exists and provides the palette identifiers
            // that PaletteDeleter needs.
            var full = (await GetFullBatches(year, new []{idt}))?.FirstOrDefault();
            if (full == null)
            {
                throw new DataValidationException("Le lot n'existe pas");
            }

            if (removePalettes)
            {
                await new PaletteDeleter(dal,mediator).Delete(year, full.PalettesIdentifiers);
            }
            var query = new FindOptions();
            query.AddCriterion(Criteria.Equals(nameof(pmculpa.IDTLOT_ML), idt));

            var assocMgr = ManagerFactory.GetManager<ILinkPaletteBatchManager>();
            await assocMgr.DeleteAllAsync(dal.Dal, query);
            var mgr = ManagerFactory.GetManager<IPalettesBatchManager>();

            pmculot toDelete = await mgr.GetByCode(dal.Dal, new PalettesBatchPk()
            {
                Year = year,
                Identifier = idt
            }).GetObjectAsync();
            await mgr.DeleteAsync(dal.Dal, toDelete);
        }

        /// <summary>
        /// Only the link matching both this batch and this palette is deleted. The palette row
        /// itself is left untouched.
        /// </summary>
        public async Task RemovePalette(string year, string idtBatch, string idtPalette)
        {
            var batchMgr = ManagerFactory.GetManager<IPalettesBatchManager>();

            var existingBatch = await batchMgr.GetByCode(dal.Dal, new PalettesBatchPk()
            {
                Year = year,
                Identifier = idtBatch
            }).GetObjectAsync();
            // An unknown year and batch pair throws DataNotFoundException before any link is
            // touched.
            if (existingBatch == null)
            {
                throw new DataNotFoundException("Lot inconnu "+idtBatch);
            }
            var query = new FindOptions();
            query.AddCriterion(Criteria.Equals(nameof(pmculpa.IDTLOT_ML), idtBatch));
            query.AddCriterion(Criteria.Equals(nameof(pmculpa.IDTPAL_MP), idtPalette));

            var linkMgr = ManagerFactory.GetManager<ILinkPaletteBatchManager>();
            await linkMgr.DeleteAllAsync(dal.Dal, query);
        }
        /// <summary>
        /// Moves a palette into a batch in one call. For example, if palette P is linked to batch
        /// A, AddPalette(year, "B", "P") deletes the A–P link and creates a B–P link.
        /// </summary>
        public async Task AddPalette(string year, string idtBatch, string idtPalette)
        {
            var batchMgr = ManagerFactory.GetManager<IPalettesBatchManager>();

            var existingBatch = await batchMgr.GetByCode(dal.Dal, new PalettesBatchPk()
            {
                Year = year,
                Identifier = idtBatch
            }).GetObjectAsync();
            if (existingBatch == null)
            {
                throw new DataNotFoundException("Lot inconnu "+idtBatch);
            }
            var query = new FindOptions();
            // This filter is on the palette alone, so links from any batch are removed, including
            // an existing link to this same batch.
            query.AddCriterion(Criteria.Equals(nameof(pmculpa.IDTPAL_MP), idtPalette));

            var linkManager = ManagerFactory.GetManager<ILinkPaletteBatchManager>();
            await linkManager.DeleteAllAsync(dal.Dal, query);

            var assoc = new pmculpa()
            {
                IDTASS_LP = IdGen.GetId(),
                IDTLOT_ML = idtBatch,
                IDTPAL_MP = idtPalette
            };
            await linkManager.CreateAsync(dal.Dal, assoc);
        }

        /// <summary>
        /// Fills each batch's Palettes from its PalettesIdentifiers. It fetches all the palettes in
        /// one query and can add their actions.
        /// </summary>
        public async Task RetrievePalettes(IList<BatchPalettesInfo> batches, bool withActions)
        {
            IDictionary<string,BatchPalettesInfo> mapPaletteToLot = new Dictionary<string, BatchPalettesInfo>();
            IList<string> palettesIds = new List<string>();
            foreach (var batch in batches)
            {
                foreach (var palettesIdentifier in batch.PalettesIdentifiers)
                {
                    // Dictionary.Add throws ArgumentException if the same palette identifier
                    // appears twice across the given batches.
                    mapPaletteToLot.Add(palettesIdentifier, batch);
                    palettesIds.Add(palettesIdentifier);
                }
                // Palettes is replaced by a new empty list, so anything it held before is
                // discarded.
                batch.Palettes = new List<PaletteInfo>();
            }

            var options = new FindOptions();
            options.AddCriterion(Criteria.In(nameof(pmcupal.IDTPAL_MP),palettesIds));

            IPaletteManager mgr =  ManagerFactory.GetManager<IPaletteManager>();
            IList<pmcupal> pals = await mgr.GetAllAsync(dal.Dal, options);

            IList<PaletteInfo> palettes = MapperFacade.MapList<pmcupal, PaletteInfo>(pals);

            if (withActions)
            {
                var reader = new PaletteReader(dal);
                await reader.PopulateActions(palettes);
            }

            // A palette identifier with no stored row leaves no entry in its batch.
            foreach (var pal in palettes)
            {
                mapPaletteToLot[pal.Identifier].Palettes.Add(pal);
            }
        }
    }
}

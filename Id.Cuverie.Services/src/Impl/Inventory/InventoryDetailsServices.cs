/*
 * Exposes HTTP endpoints over inventory detail lines: a filtered search, plus create, update and
 * delete keyed by inventory number and line number. Each call builds a new InventoryDetailWorker
 * on the injected data layer. Writes open a transaction before the worker call and commit it
 * afterwards, while the search runs without one. The search turns the optional fields of the
 * posted filter into equality criteria, so an absent field places no constraint.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Id.Cuverie.Model.Inventory;
using Id.Cuverie.Services.Inventory;

using Microsoft.AspNetCore.Mvc;

using Swashbuckle.AspNetCore.Annotations;
using Id.Common.Mapping;
using Id.Service.Base;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Info.Business.Inventory;
using Id.Common.Query;
using Id.Common.Query.Criteria;

namespace Id.Cuverie.Services.Impl.Inventory
{
    [ApiController]
    [Route("InventoryServices")]
    [ApiExplorerSettings(GroupName = "Inventory")]
    public class InventoryDetailsServices : ControllerBase, IInventoryDetailsServices
    {
        private IDalCuverie dal;

        public InventoryDetailsServices(IDalCuverie dal)
        {
            this.dal = dal;
        }

        [HttpPost]
        [Route("inventory/detail/find/")]
        public async Task<IList<InventoryDetailInfo>> FindDetail(InventoryDetailFilterModel filter)
        {
            InventoryDetailWorker worker = new(dal);
            // The posted model wraps the actual filter in its filter member. If that inner filter
            // is null, CreateFindOptions returns empty options and GetAll runs with no criteria.
            FindOptions options = CreateFindOptions(filter.filter);
            return await worker.GetAll(options);
        }

        /// <summary>
        /// Adds one criterion per non-null field. For example, a filter with only CodeLieu and
        /// Valide = true yields two criteria: one on the location column and one on VALIDE_ID. The
        /// null-conditional checks make a null filter produce empty options.
        /// </summary>
        private FindOptions CreateFindOptions(InventoryDetailFilter filter)
        {
            FindOptions options = new FindOptions();
            if (filter?.NumeroInventaire !=null)
            {
                options.AddCriterion(Criteria.Equals(InvcuvdFields.NUMINV_IE, filter.NumeroInventaire));
            }
            if (filter?.CodeLieu != null)
            {
                options.AddCriterion(Criteria.Equals(InvcuvdFields.CODLIE_LI, filter.CodeLieu));
            }
            if (filter?.CodeCuve != null)
            {
                options.AddCriterion(Criteria.Equals(InvcuvdFields.CODCUV_CU, filter.CodeCuve));
            }
            if (filter?.Valide != null)
            {
                if (filter.Valide != null)
                {
                    // The column is compared against the string form of the flag, so the bool is
                    // converted through MappingTools.BoolToString before building the criterion.
                    options.AddCriterion(Criteria.Equals(InvcuvdFields.VALIDE_ID, MappingTools.BoolToString(filter.Valide.Value)));
                }
            }
            return options;
        }

        [HttpPost]
        [Route("inventory/detail/")]
        public async Task<InventoryDetailInfo> Create(InventoryDetailInfo inventoryDetail)
        {
            await dal.Dal.OpenTransactionAsync();
            var result = await new InventoryDetailWorker(dal).Create(inventoryDetail);
            await dal.Dal.CommitTransactionAsync();
            return result;
        }

        [HttpPut]
        [Route("inventory/{numero}/detail/{numeroligne}/")]
        public async Task<InventoryDetailInfo> Update(string numero, string numeroLigne, InventoryDetailInfo inventoryDetail)
        {
            await dal.Dal.OpenTransactionAsync();
            // The route segment numeroligne binds to the numeroLigne parameter because ASP.NET
            // Core matches route values without regard to case. The two route values form the key
            // of the line to change, and the body carries its new content.
            var result = await new InventoryDetailWorker(dal).Update(new InventoryDetailKey() { Number = numero, Line = numeroLigne }, inventoryDetail);
            await dal.Dal.CommitTransactionAsync();
            return result;
        }

        [HttpDelete]
        [Route("inventory/{numero}/detail/{numeroligne}/")]
        public async Task Delete(string numero, string numeroLigne)
        {
            await dal.Dal.OpenTransactionAsync();
            // The same two route values identify the line to remove.
            await new InventoryDetailWorker(dal).Delete(new InventoryDetailKey() { Number = numero, Line = numeroLigne });
            await dal.Dal.CommitTransactionAsync();
        }
    }
}

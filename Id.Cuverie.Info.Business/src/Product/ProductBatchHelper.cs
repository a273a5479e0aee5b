using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Manager.OenologicalProduct;
using Id.Cuverie.Data.Entities.Model;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using System;

namespace Id.Cuverie.Info.Business.Product
{
    /// <summary>
    /// Helper permettant d'agir sur les lots de produit en fonction des mouvements
    /// </summary>
    public class ProductBatchHelper
    {
        #region Champs
        private IDalCuverie dal;

        #endregion

        #region Constructeur
        public ProductBatchHelper(IDalCuverie dal)
        {
            this.dal = dal;
            
        }
        #endregion

        #region Méthodes
        /// <summary>
        /// Supprime le lot de produit s'il n'est plus utilisé en détail de mouvement
        /// </summary>
        /// <param name="product">Le produit d'origine</param>
        /// <param name="batch">Le numéro de lot du produit</param>
        public async Task DeleteBatch(string product, string batch)
        {
            //on vérifie si le lot est utilisé dans les lignes de mouvement
            FindOptions options = new FindOptions();
            // Both criteria apply together, so only lines with this exact product and batch count
            // as a use.
            options.AddCriterion(Criteria.Equals(MvtligFields.PROORI_ML, product));
            options.AddCriterion(Criteria.Equals(MvtligFields.NUMLOT_ML, batch));
            var manager = ManagerFactory.GetManager<IMovementLineManager>();
            // The batch is deleted only when no movement line refers to it; otherwise nothing
            // happens.
            if (!await manager.CheckIfExistsAsync(dal.Dal, options))
            {
                // A fresh options object is needed because the movement-line criteria use fields
                // of another table.
                options = new FindOptions();
                options.AddCriterion(Criteria.Equals(ProlotFields.NUMLOT_PO, batch));
                options.AddCriterion(Criteria.Equals(ProlotFields.CODPRO_PR, product));
                var manager2 = ManagerFactory.GetManager<IOenologicalProductManager>();
                // Deletes every batch row matching this product and batch number, and does nothing
                // when none exists.
                await manager2.DeleteAllAsync(dal.Dal, options);
            }
        }
        #endregion

    }
}

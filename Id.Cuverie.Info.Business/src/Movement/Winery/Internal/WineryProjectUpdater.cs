/*
 * Keeps assembly-project volumes in step with a winery movement and removes assemblies tied to a
 * movement. Update walks the movement's blending operations of type "A" or "P". For each one it
 * finds the matching assembly header and the operation's movement lines with origin "K". It then
 * adds a signed volume to the transferred volume (VOLTRA_AB) of the matching detail rows through
 * UpdateProjectsDetail. After that it rewrites the header volume as the sum of its details'
 * VOLUME_AB. GroupingDelete separately deletes the header and detail rows of every "R" assembly
 * referenced by the movement's operations.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Model.Movement.Winery;
using BriroDor.Base;
using Id.Common.Text;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Cuverie.Data.Entities.Manager.Assembly;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Base;

namespace Id.Cuverie.Info.Business.Movement.Winery.Internal
{
    public class WineryProjectUpdater
    {
        private IDalCuverie dal;
        public WineryProjectUpdater(IDalCuverie dal)
        {
            this.dal = dal;
        }
        /// <summary>
        /// The sign decides whether volumes are added or removed. It is applied through its integer
        /// value.
        /// </summary>
        public async Task Update(MathSign sign, WineryMovementInfo? movement)
        {
            decimal volumeUpdate = 0;
            IAssemblyHeaderManager assemblyHeaderManager = ManagerFactory.GetManager<IAssemblyHeaderManager>();
            IAssemblyDetailManager assemblyDetailManager = ManagerFactory.GetManager<IAssemblyDetailManager>();
            IMovementLineManager movementLinetManager = ManagerFactory.GetManager<IMovementLineManager>();
            // An operation is kept only if it has a blending whose product is not "" and whose
            // type is "A" or "P". Kept operations are handled in ascending operation number.
            foreach (WineryMovementOperationInfo movementOperation in movement!.Operations.Where(x => x.Blending != null && x.Blending.BlendingProduct != "" && x.Blending.Type!.EqualsAny("A", "P")).OrderBy(x => x.Operation))
            {
                assembe? assemblyHeader = await assemblyHeaderManager.GetByCode(dal.Dal, new AssemblyHeaderPk
                {
                    Type = movementOperation.Blending!.Type,
                    Product = movementOperation.Blending.BlendingProduct,
                    Project = movementOperation.Blending.Project
                }).GetObjectAsync();
                // An operation whose header is not found is skipped entirely, including the
                // recalculation of the header volume.
                if (assemblyHeader != null)
                {
                    var findOptionsOrigin = new FindOptions();
                    findOptionsOrigin.AddCriterion(Criteria.Equals(MvtligFields.NUMMVT_MV, movement.MovementNumber));
                    findOptionsOrigin.AddCriterion(Criteria.Equals(MvtligFields.NUMOPE_MO, movementOperation.Operation));
                    findOptionsOrigin.AddCriterion(Criteria.Equals(MvtligFields.TYPORI_ML, "K"));
                    findOptionsOrigin.AddToOrderBy(MvtligFields.NUMOPE_MO, MvtligFields.TYPLIG_ML, MvtligFields.NUMLIG_ML);
                    IList<mvtlig> mvtligs = await movementLinetManager.GetAllAsync(dal.Dal, findOptionsOrigin);

                    foreach (var movementLine in mvtligs)
                    {
                        var findOptionsVolume = new FindOptions();
                        // This checks whether the line's origin product has its own "R"/"00"
                        // assembly. If it does, the line's volume is spread over that assembly's
                        // components instead of being booked to the origin directly.
                        findOptionsVolume.AddCriterion(Criteria.Equals(AssembeFields.TYPASS_AA, "R"));
                        findOptionsVolume.AddCriterion(Criteria.Equals(AssembeFields.CODPRO_AA, movementLine.PROORI_ML));
                        findOptionsVolume.AddCriterion(Criteria.Equals(AssembeFields.PROJET_AA, "00"));
                        assembe? assemblyHeaderVolume = await assemblyHeaderManager.GetQuery(dal.Dal, findOptionsVolume).FirstOrDefaultAsync();

                        if (assemblyHeaderVolume != null) // Réassemblage
                        {
                            var findOptionsProjet = new FindOptions();
                            findOptionsProjet.AddCriterion(Criteria.Equals(AssembdFields.TYPASS_AA, "R"));
                            findOptionsProjet.AddCriterion(Criteria.Equals(AssembdFields.CODPRO_AA, movementLine.PROORI_ML));
                            findOptionsProjet.AddCriterion(Criteria.Equals(AssembdFields.PROJET_AA, "00"));
                            IList<assembd> assemblyDetails = await assemblyDetailManager.GetAllAsync(dal.Dal, findOptionsProjet);
                            foreach (assembd assemblyDetail in assemblyDetails)
                            {
                                // The operation volume is split in proportion to each component
                                // and rounded to 2 decimals before the sign is applied. For
                                // example, an operation volume of 1000 with a component of 300 in
                                // a 1200 total gives 250.00.
                                volumeUpdate = Math.Round(movementOperation.Volume * (decimal)assemblyDetail.VOLUME_AB / (decimal)assemblyHeaderVolume.VOLUME_AA, 2) * (int)sign;
                                await UpdateProjectsDetail(assemblyHeader, assemblyDetail.CODCUV_CU, assemblyDetail.CODPRO_PR, (double)volumeUpdate);
                            }
                        }
                        else
                        {
                            // Without a sub-assembly, the line's own volume is booked against its
                            // origin tank and product.
                            volumeUpdate = (decimal)movementLine.VOLUME_ML * (int)sign;
                            await UpdateProjectsDetail(assemblyHeader, movementLine.CODORI_ML, movementLine.PROORI_ML, (double)volumeUpdate);
                        }
                    }

                    var findOptionsHeader = new FindOptions();
                    findOptionsHeader.AddCriterion(Criteria.Equals(AssembdFields.TYPASS_AA, assemblyHeader.TYPASS_AA!));
                    findOptionsHeader.AddCriterion(Criteria.Equals(AssembdFields.CODPRO_AA, assemblyHeader.CODPRO_AA!));
                    findOptionsHeader.AddCriterion(Criteria.Equals(AssembdFields.PROJET_AA, assemblyHeader.PROJET_AA!));
                    var assemblyDetailsHeader = await assemblyDetailManager.GetAllAsync(dal.Dal, findOptionsHeader);
                    // The header volume is recomputed from scratch, not adjusted. It sums
                    // VOLUME_AB, which Update does not change; the transferred volumes changed
                    // above are in VOLTRA_AB.
                    assemblyHeader.VOLUME_AA = 0;
                    foreach (var assemblyDetail in assemblyDetailsHeader)
                    {
                        assemblyHeader.VOLUME_AA += assemblyDetail.VOLUME_AB;
                    }
                    assemblyHeaderManager.Update(dal.Dal, assemblyHeader);
                }
            }
        }

        /// <summary>
        /// The detail row is picked within the header's project. Type "A" matches on product, "P"
        /// on tank, and any other type adds no extra criterion. Only the first matching row is
        /// changed; if none exists, nothing happens.
        /// </summary>
        private async Task UpdateProjectsDetail(assembe assemblyHeader, string tank, string product, double volume)
        {
            FindOptions findOptions = new FindOptions();
            findOptions.AddCriterion(Criteria.Equals(AssembdFields.TYPASS_AA, assemblyHeader.TYPASS_AA!));
            findOptions.AddCriterion(Criteria.Equals(AssembdFields.CODPRO_AA, assemblyHeader.CODPRO_AA!));
            findOptions.AddCriterion(Criteria.Equals(AssembdFields.PROJET_AA, assemblyHeader.PROJET_AA!));
            switch (assemblyHeader.TYPASS_AA)
            {
                case "A":
                    findOptions.AddCriterion(Criteria.Equals(AssembdFields.CODPRO_PR, product));
                    break;
                case "P":
                    findOptions.AddCriterion(Criteria.Equals(AssembdFields.CODCUV_CU, tank));
                    break;
            }
            IAssemblyDetailManager assemblyDetailManager = ManagerFactory.GetManager<IAssemblyDetailManager>();
            assembd? assemblyDetail = await assemblyDetailManager.GetQuery(dal.Dal, findOptions).FirstOrDefaultAsync();
            if (assemblyDetail != null)
            {
                assemblyDetail.VOLTRA_AB += volume;
                // The transferred volume is floored at zero. For example, 50 plus -80 gives -30,
                // which is stored as 0.
                if (assemblyDetail.VOLTRA_AB < 0)
                {
                    assemblyDetail.VOLTRA_AB = 0;
                }
                await assemblyDetailManager.UpdateAsync(dal.Dal, assemblyDetail);
            }
        }

        /// <summary>
        /// Only operations of type "R" with a non-empty assembly product are selected, ordered by
        /// movement and operation number.
        /// </summary>
        public async Task GroupingDelete(WineryMovementInfo? movement)
        {
            FindOptions findOptions = new FindOptions();
            findOptions.AddCriterion(Criteria.Equals(MvtopeFields.NUMMVT_MV, movement!.MovementNumber));
            findOptions.AddCriterion(Criteria.Equals(MvtopeFields.TYPASS_AA, "R"));
            findOptions.AddCriterion(Criteria.Different(MvtopeFields.CODPRO_AA, ""));
            findOptions.AddToOrderBy(MvtopeFields.NUMMVT_MV, MvtopeFields.NUMOPE_MO);
            IMovementOperationManager movementOperationManager = ManagerFactory.GetManager<IMovementOperationManager>();
            IList<mvtope> movementOperations = await movementOperationManager.GetAllAsync(dal.Dal, findOptions);
            foreach (var movementOperation in movementOperations)
            {
                // The operation list has already been loaded, so reusing findOptions here does not
                // affect the loop. One criteria set built on the detail fields is used for both
                // deletes below.
                findOptions = new FindOptions();
                findOptions.AddCriterion(Criteria.Equals(AssembdFields.TYPASS_AA, movementOperation.TYPASS_AA!));
                findOptions.AddCriterion(Criteria.Equals(AssembdFields.CODPRO_AA, movementOperation.CODPRO_AA!));
                findOptions.AddCriterion(Criteria.Equals(AssembdFields.PROJET_AA, movementOperation.PROJET_AA!));
                IAssemblyHeaderManager assemblyHeaderManager = ManagerFactory.GetManager<IAssemblyHeaderManager>();
                // Within each operation, the header rows are deleted before the detail rows.
                await assemblyHeaderManager.DeleteAllAsync(dal.Dal, findOptions);
                IAssemblyDetailManager assemblyDetailManager = ManagerFactory.GetManager<IAssemblyDetailManager>();
                await assemblyDetailManager.DeleteAllAsync(dal.Dal, findOptions);
            }
        }
    }
}

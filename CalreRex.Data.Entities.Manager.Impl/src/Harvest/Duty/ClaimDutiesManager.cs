/*
 * Builds one ClaimDuties record for each duty row, joined to a surface row when one matches.
 * GetDuties first reads the duty rows, then reads the pdrdoit rows through the nested
 * SurfaceDutiesReader using surfaceOptions, with both reads on the same dal. It then walks the
 * duties in the order they were read. For each duty, the tracking mode picks which of five
 * numbered column groups fills Duties. The surface is looked up in memory by comparing the duty's
 * NUMDOIT_XX with each surface's NUMENR_XX.
 */
using BriroDor.EntityFramework.Base;
using System.Collections;
using CalreRex.Data.Entities.Manager.Harvest.Duty;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using Id.Common.Query;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;

namespace CalreRex.Data.Entities.Manager.Impl.Harvest.Duty
{
    /// <summary>
    /// Implémentation du manager pour <see cref="pdrrevd"/>.
    /// </summary>
    public class ClaimDutiesManager : AbstractManager<pdrrevd, uint>, IClaimDutiesManager
    {
        /// <summary>
        /// The key is the record number NUMENR_XX, and a null entity yields 0.
        /// </summary>
        public override uint GetKey (pdrrevd? obj) => obj?.NUMENR_XX ?? 0;

        /// <summary>
        /// Récupère les droits (duty) d'une ou plusieurs réceptions sous forme de liste d'objets
        /// <see cref="ClaimDuties"/>.
        /// </summary>
        public async Task<IList<ClaimDuties>> GetDuties (ILanteNiaDal dal, ClaimTrackingMode mode, FindOptions? dutiesOptions = null, FindOptions? surfaceOptions = null)
        {
            var output = new List<ClaimDuties>();

            // dutiesOptions is the only thing that narrows or orders the duties read.
            var duties = await GetAllAsync(dal, dutiesOptions);

            // Surfaces are loaded once before the loop, so each duty's match comes from this
            // in-memory list. If a surfaceOptions filter leaves out a duty's surface, that item
            // simply gets no Surface.
            var surfaces = await new SurfaceDutiesReader().GetAllAsync(dal, surfaceOptions);

            foreach (var duty in duties)
            {
                ClaimDuties item = new ()
                {
                    DutyNumber = duty.NUMENR_XX,
                    Receipt = duty.NUMREC_X1,
                    DurableUniversity = duty.ETABDU_XX
                };

                // The mode selects the numbered column group: Mode3, for example, copies
                // DROITXX_3_XX, NBDROISX_3 and EXEM1_D3. A mode outside these five cases leaves
                // Duties unassigned.
                switch (mode)
                {
                    case ClaimTrackingMode.Mode1:
                        item.Duties = new ImmutableDutyData
                        {
                            PostureDuty = duty.DROITXX_1_XX,
                            NumberOfDuties = duty.NBDROISX_1,
                            SelectedSerials = duty.EXEM1_D1
                        };
                        break;

                    case ClaimTrackingMode.Mode2:
                        item.Duties = new ImmutableDutyData
                        {
                            PostureDuty = duty.DROITXX_2_XX,
                            NumberOfDuties = duty.NBDROISX_2,
                            SelectedSerials = duty.EXEM1_D2
                        };
                        break;

                    case ClaimTrackingMode.Mode3:
                        item.Duties = new ImmutableDutyData
                        {
                            PostureDuty = duty.DROITXX_3_XX,
                            NumberOfDuties = duty.NBDROISX_3,
                            SelectedSerials = duty.EXEM1_D3
                        };
                        break;

                    case ClaimTrackingMode.Mode4:
                        item.Duties = new ImmutableDutyData
                        {
                            PostureDuty = duty.DROITXX_4_XX,
                            NumberOfDuties = duty.NBDROISX_4,
                            SelectedSerials = duty.EXEM1_D4
                        };
                        break;

                    case ClaimTrackingMode.Mode5:
                        item.Duties = new ImmutableDutyData
                        {
                            PostureDuty = duty.DROITXX_5_XX,
                            NumberOfDuties = duty.NBDROISX_5,
                            SelectedSerials = duty.EXEM1_D5
                        };
                        break;
                }

                // If several surfaces share the number, the first one in read order wins. If none
                // matches, Surface stays unset.
                var surface = surfaces.FirstOrDefault(c => c.NUMENR_XX == duty.NUMDOIT_XX);
                if (surface != null)
                {
                    item.Surface = new ImmutableSurfaceData
                    {
                        Surface = surface.SURAIRE_X,
                        Country = surface.CODPAYS_X,
                        Department = surface.DEPT_XXX,
                    };
                }

                // One item is added per duty row, in read order, whether or not a surface was
                // found.
                output.Add(item);
            }

            return output;
        }

        /// <summary>
        /// Reads the <see cref="pdrdoit"/> surfaces with find options, as the managers do.
        /// </summary>
        private class SurfaceDutiesReader : AbstractManager<pdrdoit, uint>
        {
            /// <summary>
            /// Uses the same key rule as the outer manager, applied to the surface's own record
            /// number.
            /// </summary>
            public override uint GetKey(pdrdoit? obj) => obj?.NUMENR_XX ?? 0;
        }
    }
}

/*
 * Reads vineyard surface records through the Entity Framework context behind the DAL and maps them
 * to result objects. GetSurfaces lists one year's surfaces for the given thirds, with the grape
 * variety and town labels when they exist. GetSumUps joins surfaces to pprorec and sums three area
 * columns per group of year, company, third, rule, productivity code and weighing flag. Neither
 * method keeps state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CalreRex.Data.Entities.Manager.Surfaces;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Manager.Impl.Surfaces
{
    /// <summary>
    /// Gestionnaire des opérations liées aux surfaces.
    /// </summary>
    public class SurfaceManager : AbstractManager<psurfac, uint>, ISurfaceManager
    {
        /// <inheritdoc />
        public override uint GetKey(psurfac obj)
        {
            // A null object gets key 0.
            return obj?.NUMENR_XX ?? 0;
        }

        /// <summary>
        /// Surfaces of the year for the given thirds, with the labels of their grape variety and
        /// town when they exist.
        /// </summary>
        public async Task<IList<Surface>> GetSurfaces(ILanteNiaDal dal, IList<string> third, string year)
        {
            // A direct cast, so a DAL that is not an IEfDal throws InvalidCastException here.
            var context = ((IEfDal)dal).Context;
            // join…into with DefaultIfEmpty makes both joins left joins: a surface with no
            // matching variety or town is still returned, with a null label. A code matching two
            // rows returns the surface twice. An empty third list returns no rows.
            var query = from surface in context.Set<psurfac>()
                        where surface.ANNEEV_XX == year && third.Contains(surface.CODTIE_TI)
                        join variety in context.Set<pcepage>() on surface.CODCEP_CE equals variety.CODCEP_CE into varieties
                        from variety in varieties.DefaultIfEmpty()
                        join town in context.Set<pcommun>() on surface.CODCOM_CO equals town.CODCOM_CO into towns
                        from town in towns.DefaultIfEmpty()
                        select new Surface
                        {
                            // Codes are taken from the surface, so they are set even when the
                            // matching label is null.
                            GrapeVariety = surface.CODCEP_CE,
                            GrapeVarietyLabel = variety.LIBCEP_CE,
                            Town = surface.CODCOM_CO,
                            TownName = town.LIBCOM_CO,
                            ThirdCode = surface.CODTIE_TI,
                            Year = surface.ANNEEV_XX,
                            WorkedArea = surface.SURFEX_SU,
                            CommitmentRule = surface.CODRGL_RL,
                            CenterCode = surface.CNTPES_XX
                        };
            // A list, since callers cast the result to List<Surface>.
            return await query.ToListAsync();
        }
        
        /// <summary>
        /// Récupère les cumuls de surfaces pour une année, une entreprise, et des exploitants.
        /// </summary>
        public async Task<IList<SurfaceSumUp>> GetSumUps(
            ILanteNiaDal dal, string year, string company = null, IList<string> harvesters = null)
        {
            var efDal = dal as IEfDal;
            var query = efDal.Context.Set<psurfac>()
                .Where(x => x.ANNEEV_XX.Equals(year));

            // A null or empty company applies no company filter.
            if (!string.IsNullOrEmpty(company))
            {
                query = query.Where(x => x.CODSOC_SO.Equals(company));
            }

            // Unlike GetSurfaces, a null or empty harvester list applies no filter and keeps every
            // third.
            if (harvesters?.Count > 0)
            {
                query = query.Where(x => harvesters.Contains(x.CODTIE_TI));
            }

            var query2 = efDal.Context.Set<pprorec>();
            // Inner join: surfaces with no pprorec row matching RECDEN_SU are dropped, and a
            // surface matching two products is summed twice. The productivity code is part of the
            // group key, so one harvester's surfaces split into separate rows per code. Each sum
            // is rounded to 4 decimals, for example 1.23456 + 2.00001 = 3.23457, giving 3.2346.
            return await query.Join(
                query2,
                surface => surface.RECDEN_SU,
                product => product.CODDEN_DM,
                (surface, product) => new { surface, product })
                .GroupBy(x => new
                {
                    x.surface.ANNEEV_XX,
                    x.surface.CODSOC_SO,
                    x.surface.CODTIE_TI,
                    x.surface.CODRGL_RL,
                    x.product.CODRDT_RD,
                    x.surface.NPPESE_SU
                }, x => new
                {
                    x.surface,
                    x.product
                })
                .Select(newGroup => new SurfaceSumUp
                {
                    Year = newGroup.Key.ANNEEV_XX,
                    Company = newGroup.Key.CODSOC_SO,
                    Harvester = newGroup.Key.CODTIE_TI,
                    CommitmentRule = newGroup.Key.CODRGL_RL,
                    Productivity = newGroup.Key.CODRDT_RD,
                    IgnoreInWeighing = newGroup.Key.NPPESE_SU,
                    TotalArea = (decimal)Math.Round(newGroup.Sum(x => x.surface.SURFTT_SU), 4),
                    PartArea = (decimal)Math.Round(newGroup.Sum(x => x.surface.SURFCO_SU), 4),
                    HarvestArea = (decimal)Math.Round(newGroup.Sum(x => x.surface.SURFEX_SU), 4)
                })
                .ToListAsync();
        }
    }
}

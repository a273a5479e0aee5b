/*
 * Loads stock movement documents by joining each matching pmvtent row to its pmodstk row on
 * CODMOD_MS and its ptypcsk row on CODTYP_CS. It then attaches the lines returned by
 * IMovementManager.GetPieceLines for the entity's IDTMVT_ME. Both loaders cast the DAL to IEfDal
 * to reach the EF context, so they need an EF-backed DAL. Because both joins are inner, an entity
 * with no matching model or type row is left out of the results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using CalreRex.Data.Entities.Manager.Stocks;
using CalreRex.Data.Entities.Model;
using Id.Common.Query;
using Id.Common.Validation;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Manager.Impl.Stocks;

public class MovementPieceManager
    : AbstractManager<pmvtent, uint>, IMovementPieceManager
{
    /// <summary>PK pmvtent = NUMENR_XX (uint).</summary>
    public override uint GetKey(pmvtent obj) => obj?.NUMENR_XX ?? 0;

    /// <summary>
    /// Looks up one piece by its IDTMVT_ME identifier through the field-based overload.
    /// </summary>
    public async Task<Piece> LoadPiece(ILanteNiaDal dal, string idt)
    {
        return await LoadPiece(dal, "IDTMVT_ME", idt);
    }

    /// <summary>
    /// Filters on equality of a single field; if several rows match, only the first joined row is
    /// used, and no ordering is applied.
    /// </summary>
    public async Task<Piece> LoadPiece(ILanteNiaDal dal, string field, object value)
    {
        // Throws InvalidCastException when the DAL is not an IEfDal.
        var efDal = (IEfDal)dal;
        var options = new FindOptions();
        options.AddCriterion(Id.Common.Query.Criteria.Criteria.Equals(field, value));
        var query = CreateObjectQuery(dal, options, true);

        var ventes = efDal.Context.Set<pmodstk>();

        var join1 = query.Join(
            ventes,
            ent => ent.CODMOD_MS,
            mod => mod.CODMOD_MS,
            (ent, mod) => new { ent, mod });
        var typesCsk = efDal.Context.Set<ptypcsk>();

        var result = await join1.Join(
                typesCsk,
                h => h.ent.CODTYP_CS,
                typ => typ.CODTYP_CS,
                (h, typ) => new { h.ent, h.mod, typ })
            .FirstOrDefaultAsync();

        // Null means no entity matched, or the joins removed every match.
        if (result == null)
            return null;

        Piece piece = new Piece();
        piece.Bill = result.ent;
        piece.Model = result.mod;
        piece.CounterType = result.typ;

        var movementManager = ManagerFactory.GetManager<IMovementManager>();
        // Lines come from a separate query that runs after the join, keyed by the movement
        // identifier.
        piece.Lines = await movementManager.GetPieceLines(dal, result.ent.IDTMVT_ME);

        return piece;
    }

    /// <summary>
    /// Passing withMovements as false skips the per-piece line queries and leaves Lines unset.
    /// </summary>
    public async Task<IList<Piece>> LoadPieces(ILanteNiaDal dal, FindOptions options, bool withMovements = true)
    {
        var efDal = (IEfDal)dal;
        var query = CreateObjectQuery(dal, options, true);

        var ventes = efDal.Context.Set<pmodstk>();

        var join1 = query.Join(
            ventes,
            ent => ent.CODMOD_MS,
            mod => mod.CODMOD_MS,
            (ent, mod) => new { ent, mod });

        var typesCsk = efDal.Context.Set<ptypcsk>();

        var results = await join1.Join(
                typesCsk,
                h => h.ent.CODTYP_CS,
                typ => typ.CODTYP_CS,
                (h, typ) => new { h.ent, h.mod, typ })
            .ToListAsync();

        if (results == null)
            return null;

        var pieces = new List<Piece>();
        var movementManager = ManagerFactory.GetManager<IMovementManager>();

        // When withMovements is true, each piece awaits its own GetPieceLines call in turn, so N
        // pieces cost N extra queries.
        foreach (var result in results)
        {
            var piece = new Piece();
            piece.Bill = result.ent;
            piece.Model = result.mod;
            piece.CounterType = result.typ;

            if (withMovements)
            {
                piece.Lines = await movementManager.GetPieceLines(dal, result.ent.IDTMVT_ME);
            }

            pieces.Add(piece);
        }

        return pieces;
    }
}

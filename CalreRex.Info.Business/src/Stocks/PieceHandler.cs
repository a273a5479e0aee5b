/*
 * Loads, completes, validates, saves and deletes stock movement pieces, each made of a header
 * (Bill) and movement lines. SavePiece drives the main path: CompletePiece fills missing
 * identifiers, type, number and line defaults, then ControlPiece gathers every validation failure
 * and throws once. After that the header is created or updated and the stored lines are replaced
 * by the current ones. GetExistingPiece matches on whichever identifiers are supplied, and
 * GetPieces loads by a list of identifiers. Every manager call runs against the Dal of the wrapper
 * given to the constructor.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Stocks;
using CalreRex.Info.Business.Counter;
using CalreRex.Info.Model.Stocks;
using Id.Common.Exceptions.Data;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Tools;
using Id.Common.Validation;
using BriroDor;
using BriroDor.Base;
using CalreRex.Data.Entities.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CalreRex.Info.Business.Stocks;

public class PieceHandler
{
    private IDalApports dal;
    public PieceHandler(IDalApports dal)
    {
        this.dal = dal;
    }

    public async Task Validate(string idt)
    {
        // An unknown identifier raises DataNotFoundException instead of silently validating
        // nothing.
        var piece = await ManagerFactory.GetManager<IMovementPieceManager>().LoadPiece(dal.Dal, idt);
        if (piece == null)
        {
            throw new DataNotFoundException($"piece not found {idt}");
        }
        Validate(piece);
    }

    public void Validate(Piece piece)
    {
        // Overwrites every line's movement code from the piece's loaded Model: a movement code
        // typed "E" gets RELENT_MS, and any other type gets RELSOR_MS. Nothing is persisted here.
        foreach (var ml in piece.Lines)
        {
            if (ml.CodeMouvement.TYPEES_CM == "E")
            {
                ml.Ligne.CODCMV_CM = piece.Model.RELENT_MS;
            }
            else
            {
                ml.Ligne.CODCMV_CM = piece.Model.RELSOR_MS;
            }
        }
    }

    public async Task Delete(Piece piece)
    {
        // When CanBeDeleted returns false, the call returns without touching the store.
        if (!CanBeDeleted(piece))
        {
            return;
        }
        await DoDelete(piece);
    }

    /// <summary>
    /// Deletes lines and header in bulk, then lines again by IDTMVT_ME, which then finds none.
    /// </summary>
    private async Task DoDelete(Piece piece)
    {
        await Delete(new[] { piece.Bill.IDTMVT_ME });
        var mm = ManagerFactory.GetManager<IMovementManager>();
        FindOptions opts = new FindOptions();
        opts.AddCriterion(Criteria.Equals("IDTMVT_ME", piece.Bill.IDTMVT_ME));
        await mm.DeleteAllAsync(dal.Dal, opts);
    }
    
    public async Task Delete(IEnumerable<string> identifiers)
    {
        // An empty list returns before any query runs. The identifiers are enumerated by Any and
        // again by each query that uses them.
        if (!identifiers.Any())
        {
            return;
        }
        var mm = ManagerFactory.GetManager<IMovementManager>();
        // Line rows go first, then header rows, both deleted straight from the filtered query.
        await mm.GetQuery(dal.Dal)
            .Where(d => identifiers.Contains(d.IDTMVT_ME))
            .DeleteAsync();
        var pm = ManagerFactory.GetManager<IMovementPieceManager>();
        await pm.GetQuery(dal.Dal)
            .Where(h => identifiers.Contains(h.IDTMVT_ME))
            .DeleteAsync();
    }
    
    public bool CanBeDeleted(Piece piece)
    {
        return true;
    }

    /// <summary>
    /// Builds one criterion per supplied identifier: internal id, external id, and document type
    /// plus number (only when both are non-empty). Example: Identifier "A" and ExternalIdentifier
    /// "B" give IDTMVT_ME = A OR EXTIDT_ME = B. If these match two different pieces, the method
    /// throws.
    /// </summary>
    public async Task<Piece?> GetExistingPiece(StockMovementsPiece piece)
    {
        IList<IQueryCriterion> identifierCriteria = new List<IQueryCriterion>();
        if (!string.IsNullOrEmpty(piece.Identifier))
        {
            identifierCriteria.Add(Criteria.Equals("IDTMVT_ME", piece.Identifier));
        }
        if (!string.IsNullOrEmpty(piece.ExternalIdentifier))
        {
            identifierCriteria.Add(Criteria.Equals("EXTIDT_ME", piece.ExternalIdentifier));
        }
        if (!string.IsNullOrEmpty(piece.DocumentNumber) && !string.IsNullOrEmpty(piece.DocumentType))
        {
            identifierCriteria.Add(Criteria.And(Criteria.Equals("CODTYP_CS", piece.DocumentType),
                Criteria.Equals("NUMERO_ME", piece.DocumentNumber)));
        }

        // With nothing to match on, null is returned without a query.
        if (identifierCriteria.Count == 0)
        {
            return null;
        }

        FindOptions opts = new FindOptions();
        if (identifierCriteria.Count == 1)
        {
            opts.AddCriterion(identifierCriteria[0]);
        }
        else
        {
            // Two or three criteria are combined with Or, so a piece matching any one of them is
            // found.
            opts.AddCriterion(Criteria.Or(identifierCriteria));
        }
        var pieces = await ManagerFactory.GetManager<IMovementPieceManager>().LoadPieces(dal.Dal, opts);
        if (pieces is null || pieces.Count == 0)
        {
            return null;
        }
        if (pieces.Count > 1)
        {
            // Several matches mean the identifiers point at different pieces, so none is chosen.
            throw new DataException("Several pieces for given criteria");
        }

        return pieces[0];
    }
    
    public async Task<IList<Piece>> GetPieces(IEnumerable<string> identifiers, bool withMovements = true)
    {
        if (!identifiers.Any())
        {
            // No identifiers means no query. Otherwise LoadPieces receives withMovements
            // unchanged.
            return Array.Empty<Piece>();
        }
        var mm = ManagerFactory.GetManager<IMovementPieceManager>();
        FindOptions opts = new FindOptions();
        opts.AddCriterion(Criteria.In(PmvtentFields.IDTMVT_ME, identifiers));
        return await mm.LoadPieces(dal.Dal, opts, withMovements);
    }
    
    public async Task<Piece> SavePiece(Piece p)
    {
        // CompletePiece must run before ControlPiece, because it fills fields that are checked
        // there, such as line movement codes and centres. The header is written before the lines.
        // Lines are replaced wholesale: stored lines with this IDTMVT_ME are deleted and all
        // current lines are inserted, so a line removed from p.Lines disappears from the store.
        await CompletePiece(p);
        ControlPiece(p);
        await ManagerFactory.GetManager<IMovementPieceManager>().CreateOrUpdateAsync(dal.Dal, p.Bill);
        var mouvementManager = ManagerFactory.GetManager<IMovementManager>();
        if (!string.IsNullOrEmpty(p.Bill.IDTMVT_ME))
        {
            FindOptions opts = new FindOptions();
            opts.AddCriterion(Criteria.Equals("IDTMVT_ME", p.Bill.IDTMVT_ME));
            await mouvementManager.DeleteAllAsync(dal.Dal, opts);
        }
        await mouvementManager
            .CreateAllAsync(dal.Dal, p.Lines.Select(m => m.Ligne).ToList());
        return p;
    }
    
    private async Task CompletePiece(Piece p)
    {
        if (string.IsNullOrEmpty(p.Bill.IDTMVT_ME))
        {
            p.Bill.IDTMVT_ME = IdGen.GetId();
        }

        // The type is resolved before numbering because StockCounterProvider is built from
        // CODTYP_CS and CODSOC_SO. A number is drawn only when NUMERO_ME is empty, so a numbered
        // piece keeps its number on update.
        if (string.IsNullOrEmpty(p.Bill.CODTYP_CS))
        {
            p.Bill.CODTYP_CS = await GetPieceType(p.Bill);
        }

        if (string.IsNullOrEmpty(p.Bill.NUMERO_ME))
        {
            var cpProvider = new StockCounterProvider(dal, p.Bill.CODTYP_CS, p.Bill.CODSOC_SO);
            await cpProvider.Initialize();
            p.Bill.NUMERO_ME = await cpProvider.Next();
        }
        var modeleMgr = ManagerFactory.GetManager<IStockModelManager>();
        // If no model matches CODMOD_MS, model is null and the null-conditional reads assign no
        // default code. ControlMovements then reports the empty code.
        var model = (pmodstk)modeleMgr.GetByCode(dal.Dal, new StockModelPk { Code = p.Bill.CODMOD_MS });
        foreach (var line in p.Lines)
        {
            // Every line is bound to the header identifier, overriding any previous value, and
            // gets a generated IDTDET_MD when it has none.
            line.Ligne.IDTMVT_ME = p.Bill.IDTMVT_ME;
            if (string.IsNullOrEmpty(line.Ligne.IDTDET_MD))
            {
                line.Ligne.IDTDET_MD = IdGen.GetId();
            }

            // Only lines without a movement code get a default. The PREENT_MS/PRESOR_MS pair takes
            // precedence over RELENT_MS/RELSOR_MS, and within the chosen pair exactly one value
            // may be set. Example: PREENT_MS "X" alone gives "X". With both PRE values empty,
            // RELSOR_MS "Y" alone gives "Y". Two values in one pair throw ArgumentException.
            if (string.IsNullOrEmpty(line.Ligne.CODCMV_CM))
            {
                if (!string.IsNullOrEmpty(model?.PREENT_MS) || !string.IsNullOrEmpty(model?.PRESOR_MS))
                {
                    if (!string.IsNullOrEmpty(model?.PREENT_MS) && !string.IsNullOrEmpty(model?.PRESOR_MS))
                    {
                        throw new ArgumentException("A I/O stock model is provided. Mouvement code must be specified on movements.");
                    }

                    line.Ligne.CODCMV_CM = !string.IsNullOrEmpty(model?.PREENT_MS) ? model?.PREENT_MS : model?.PRESOR_MS;
                }
                else if (!string.IsNullOrEmpty(model?.RELENT_MS) || !string.IsNullOrEmpty(model?.RELSOR_MS))
                {
                    if (!string.IsNullOrEmpty(model?.RELENT_MS) && !string.IsNullOrEmpty(model?.RELSOR_MS))
                    {
                        throw new ArgumentException("A I/O stock model is provided. Mouvement code must be specified on movements.");
                    }

                    line.Ligne.CODCMV_CM = !string.IsNullOrEmpty(model?.RELENT_MS) ? model?.RELENT_MS : model?.RELSOR_MS;
                }
            }

            if (string.IsNullOrEmpty(line.Ligne.CODCEN_CN))
            {
                // A line without a centre inherits the header's CODCEN_CN.
                line.Ligne.CODCEN_CN = p.Bill.CODCEN_CN;
            }
        }
    }
    
    private async Task<string> GetPieceType(pmvtent bon)
    {
        var stockCounterTypeManager = ManagerFactory.GetManager<IStockCounterTypeManager>();
        // The type is looked up from "BMV" and the piece's stock model. A missing type raises a
        // DataValidationException on CODTYP_CS before any number is drawn.
        var typeCompteur =
            await stockCounterTypeManager.DetermineType(dal.Dal, "BMV", bon.CODMOD_MS);
        if (typeCompteur == null)
        {
            throw new Id.Common.Validation.DataValidationException(ValidationResult.Make("CODTYP_CS",
                "Pas de type de compteur pour les données du bon", FailureLevel.Error));
        }

        return typeCompteur.CODTYP_CS;
    }
    
    private void ControlPiece(Piece p)
    {
        // Header and line failures accumulate in one ValidationResult, and a single exception is
        // thrown at the end, so the caller sees every problem at once. TYPSTK_ME accepts only
        // "PHY" or "DRT".
        ValidationResult vr = new ValidationResult();
        if (string.IsNullOrEmpty(p.Bill.CODSOC_SO))
        {
            vr.AddFailure(new ValidationFailure("CODSOC_SO", p.Bill.CODSOC_SO, "La société est obligatoire"));
        }

        if (string.IsNullOrEmpty(p.Bill.CODCEN_CN))
        {
            vr.AddFailure(new ValidationFailure("CODCEN_CN", p.Bill.CODCEN_CN, "Le centre est obligatoire"));
        }

        if (string.IsNullOrEmpty(p.Bill.CODMOD_MS))
        {
            vr.AddFailure(new ValidationFailure("CODMOD_MS", p.Bill.CODMOD_MS, "Le modèle de stock est obligatoire"));
        }

        if (string.IsNullOrEmpty(p.Bill.LIBMVT_ME))
        {
            vr.AddFailure(new ValidationFailure("LIBMVT_ME", p.Bill.LIBMVT_ME, "Le libellé du bon obligatoire"));
        }

        if (p.Bill.TYPSTK_ME != "PHY" && p.Bill.TYPSTK_ME != "DRT")
        {
            vr.AddFailure(new ValidationFailure("TYPSTK_ME", p.Bill.TYPSTK_ME, "Le type de stock est invalide"));
        }

        if (p.Lines == null || p.Lines.Count == 0)
        {
            vr.AddFailure(new ValidationFailure("Lignes", null, "Le bon doit contenir au moins une ligne de mouvement"));
        }

        ControlMovements(p, vr);

        if (!vr.IsValid)
        {
            throw new DataValidationException(vr);
        }
    }
    
    private void ControlMovements(Piece p, ValidationResult vr)
    {
        foreach (var line in p.Lines)
        {
            // Each message ends with the line's NUMLIG_MD so the failing line can be identified.
            if (string.IsNullOrEmpty(line.Ligne.CODART_AR))
            {
                vr.AddFailure(new ValidationFailure("CODART_AR", line.Ligne.CODART_AR, "L'article est obligatoire pour la ligne " + line.Ligne.NUMLIG_MD));
            }

            if (string.IsNullOrEmpty(line.Ligne.CODCEN_CN))
            {
                vr.AddFailure(new ValidationFailure("CODCEN_CN", line.Ligne.CODCEN_CN, "Le dépôt est obligatoire pour la ligne " + line.Ligne.NUMLIG_MD));
            }

            if (string.IsNullOrEmpty(line.Ligne.CODCMV_CM))
            {
                vr.AddFailure(new ValidationFailure("CODCMV_CM", line.Ligne.CODCMV_CM, "Le code mouvement est obligatoire pour la ligne " + line.Ligne.NUMLIG_MD));
            }

            // A "DRT" header additionally requires CODTIE_TI on every line.
            if (p.Bill.TYPSTK_ME == "DRT" && string.IsNullOrEmpty(line.Ligne.CODTIE_TI))
            {
                vr.AddFailure(new ValidationFailure("CODTIE_TI", line.Ligne.CODTIE_TI, "Le livreur est obligatoire pour la ligne " + line.Ligne.NUMLIG_MD));
            }
        }
    }

}

/*
 * Declares the billing document contract over pcalent: a DocumentKind picks what GetDocuments
 * reads, and SetDocuments takes a list of BillingDocument back through the same DAL type.
 */
using System.Collections.Generic;
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities.Model;
using Id.Common.Query;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Facturation;

public enum DocumentKind
{
    Calcul,
    Commande,
    Facture
}

public interface IBillingDocumentManager : IManager<pcalent, uint>
{
    /// <summary>
    /// Only withDetails must be given; appendices and renewals are left out unless asked for.
    /// </summary>
    Task<IList<BillingDocument>> GetDocuments(ILanteNiaDal dal, DocumentKind kind, UserContext context, FindOptions options, bool withDetails,
        bool withAppendices = false, bool withRenewals = false);

    Task SetDocuments(ILanteNiaDal dal, IList<BillingDocument> listDocuments);
}

/*
 * Base class for payment-deadline readers. The constructor stores a data-access layer and a
 * company code once, and subclasses share them. CheckEntityRights checks the caller's access to
 * that stored company through DataAccessGuard. CreateFindOptions turns a PaymentDeadlineFindModel
 * into one FindOptions object, adding one criterion for each filter the model fills. It also adds
 * a company restriction whenever the current user's rights do not cover every company.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.Rights;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Security;
using CalreRex.Info.Model.Facturation.Dues;
using Id.Common.Exceptions.Data;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Tools;

namespace CalreRex.Info.Business.Facturation.Dues;

/// <inheritdoc />
public abstract class AbstractPaymentDeadlineReader
{
    /// <summary>
    /// Code société.
    /// </summary>
    protected readonly string company;

    /// <summary>
    /// Couche d'accès aux données.
    /// </summary>
    protected readonly IDalApports dal;


    /// <summary>
    /// Construction du reader.
    /// </summary>
    /// <param name="dal">Couche d'accès aux données.</param>
    /// <param name="company">Code société.</param>
    protected AbstractPaymentDeadlineReader(IDalApports dal, string company)
    {
        this.dal = dal;
        this.company = company;
    }

    /// <summary>
    /// Contrôle les droits sur la société
    /// </summary>
    protected async Task CheckEntityRights()
    {
        await DataAccessGuard.CheckCompanyAccess(dal, company);
    }

    /// <summary>
    /// Crée les options de recherche en tenant compte des droits d'accès.
    /// </summary>
    /// <param name="model">Critères de recherche.</param>
    /// <returns>Les options de recherche.</returns>
    protected async Task<FindOptions> CreateFindOptions(PaymentDeadlineFindModel model)
    {
        FindOptions options = new FindOptions();
        // A null or empty Company adds no company criterion from the model, but the rights check
        // below still runs.
        if (!string.IsNullOrEmpty(model.Company))
        {
            options.AddCriterion(Criteria.Equals(PechremFields.CODSOC_SO, model.Company));
        }

        // Rights come from a fresh user context on each call. A user limited to some companies
        // gets an In criterion on CODSOC_SO, which is added alongside any model company criterion
        // rather than replacing it.
        EntityRights rights = new EntityRights(dal.Dal, UserHelper.CreateUserContext());
        if (!await rights.HasAllCompanies())
        {
            IList<string> companies = await rights.GetAllCompanies();
            options.AddCriterion(Criteria.In(PechremFields.CODSOC_SO, companies));
        }

        if (model.Type != null)
        {
            // The enum is compared through its Description() text, so TYPECH_ER must hold that
            // text and not the numeric value.
            options.AddCriterion(Criteria.Equals(PechremFields.TYPECH_ER, model.Type.Value.Description()));
        }

        // Both date bounds are inclusive and independent. With only FromDate set, every deadline
        // dated on or after it matches.
        if (model.FromDate != null)
        {
            options.AddCriterion(Criteria.GreaterOrEquals(PechremFields.DATECH_ER, model.FromDate.Value));
        }

        if (model.ToDate != null)
        {
            options.AddCriterion(Criteria.LessOrEquals(PechremFields.DATECH_ER, model.ToDate.Value));
        }

        // InDeposit has three states: null adds no filter, true keeps rows whose IDTRDE_RD differs
        // from string.Empty, and false keeps rows equal to it.
        if (model.InDeposit != null)
        {
            if (model.InDeposit.Value)
            {
                options.AddCriterion(Criteria.Different(PechremFields.IDTRDE_RD, string.Empty));
            }
            else
            {
                options.AddCriterion(Criteria.Equals(PechremFields.IDTRDE_RD, string.Empty));
            }
        }

        // Buyer is matched against TIEACH_ER, and DueThird below against TIEECH_ER, both by exact
        // equality.
        if (!string.IsNullOrEmpty(model.Buyer))
        {
            options.AddCriterion(
                Criteria.Equals(PechremFields.TIEACH_ER, model.Buyer));
        }

        if (!string.IsNullOrEmpty(model.DueThird))
        {
            options.AddCriterion(
                Criteria.Equals(PechremFields.TIEECH_ER, model.DueThird));
        }

        return options;
    }
}

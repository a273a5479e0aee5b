/*
 * Reads due date notices for the calling user and applies company-level access rights before
 * querying. GetAll combines the caller's paging with paging taken from the HTTP context, limits
 * header criteria to the authorized companies unless the user sees all of them, maps the joined
 * notice rows, fills in company names from header records and then writes paging headers.
 * GetByCode and GetDocument first check the right to the single requested company and throw a
 * forbidden error if it is missing. They then return one record or throw not found.
 */
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Info.Business.Entities;
using CalreRex.Info.Model.Facturation.Deposit;
using BriroDor.Base;
using BriroDor.Mapping;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Facturation.Deposit;
using CalreRex.Data.Entities.Manager.Rights;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Security;
using Id.Common.Exceptions.Data;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Service.Base;
using Id.Service.WebApiCore.Tools;

namespace CalreRex.Info.Business.Facturation.Payment;

/// <summary>
/// The dal handle is passed to every manager query, rights check and mapping context in this class.
/// </summary>
public class DueDateNoticeReader(IDalApports dal)
{
    public async Task<IList<DueDateNoticeInfo>> GetAll(FindOptions noticeOptions, FindOptions headerOptions, CancellationToken cancellationToken = default)
    {
        var manager = ManagerFactory.GetManager<IDepositDetailManager>();

        var helper = new PaginationHelper(nameof(DueDateNoticeInfo), HttpHelper.HttpContext);
        var finalOptions = noticeOptions ?? new FindOptions();
        // Without caller paging, the helper's options from the request are used. Otherwise the
        // caller's paging replaces the helper's, so the headers written at the end describe the
        // page that was actually queried.
        if (finalOptions.Paging == null)
        {
            finalOptions.Paging = helper.Options;
        }
        else
        {
            helper.Options = finalOptions.Paging;
        }
        // A new instance is needed because a company criterion may be added below. A
        // caller-supplied headerOptions object receives that criterion directly.
        if (headerOptions == null) headerOptions = new FindOptions();

        var userContext = UserHelper.CreateUserContext();
        var rights = new EntityRights(dal.Dal, userContext);
        if (!await rights.HasAllCompanies())
        {
            // Restrict visibility to company headers granted to the caller.
            var authorizedCompanies = await rights.GetAuthorizedCompanies();
            headerOptions.AddCriterion(Criteria.In(PrementFields.CODSOC_SO, authorizedCompanies));
        }

        var result = await manager.GetFullDueDateNotices(dal.Dal, finalOptions, headerOptions).ConfigureAwait(false);

        var entities = MapperFacade.MapList<FullDueDateNotice, DueDateNoticeInfo>(result,
            new DalMappingContext(dal.Dal));

        // Company names come from the company header records.
        await ApplyCompanyHeader(entities);

        // Paging headers are written only after the query, mapping and header lookup succeed. An
        // exception earlier leaves them unset.
        helper.SetPagingHeaders();

        return entities;
    }

    private async Task ApplyCompanyHeader(IList<DueDateNoticeInfo> notices)
    {
        var helper = new CompanyHeaderHelper(dal);
        // Each notice is matched to a header by its company code and deposit date. The callback
        // then copies the header's company name onto the notice.
        await helper.ApplyHeaders(notices,
            n => n.Company.Code,
            n => n.DepositDate,
            (n, h) => n.Company.Name = h.Detail.NOMSOC_ES);
    }

    public async Task<DueDateNoticeInfo> GetByCode(string company,
        string third,
        DueDateNoticeKey key,
        CancellationToken cancellationToken = default)
    {
        var userContext = UserHelper.CreateUserContext();
        var hasCompany = await new EntityRights(dal.Dal, userContext).HasCompany(company);
        if (!hasCompany)
        {
            throw new DataForbiddenException();
        }

        var manager = ManagerFactory.GetManager<IDepositDetailManager>();

        var detailOptions = new FindOptions();
        // The detail filter selects the third party and the notice identifier. The company is
        // stored on the header, so it is filtered separately through headerOptions.
        detailOptions.Where(Criteria.Equals(PremdetFields.TIEECH_RD, third))
            .And(Criteria.Equals(PremdetFields.IDTRDE_RD, key.Identifier));

        var headerOptions = new FindOptions();
        headerOptions.Where(Criteria.Equals(PrementFields.CODSOC_SO, company));

        var result = await manager.GetFullDueDateNotices(dal.Dal, detailOptions, headerOptions).ConfigureAwait(false);
        // Only the first row is used. A null or empty result becomes a DataNotFoundException.
        var entity = result?.FirstOrDefault() ?? throw new DataNotFoundException();

        var notice = MapperFacade.Map<FullDueDateNotice, DueDateNoticeInfo>(entity,
            new DalMappingContext(dal.Dal));
        // The single notice is wrapped in a one-element collection so it can use the list-based
        // header lookup.
        await ApplyCompanyHeader([notice]);
        return notice;
    }

    /// <summary>
    /// Returns the document linked to the due date notice identified by
    /// the given reference.
    /// </summary>
    public async Task<prdtdoc> GetDocument(string company, string third, string id, string type,
        CancellationToken cancellationToken = default)
    {
        var userContext = UserHelper.CreateUserContext();
        var hasCompany = await new EntityRights(dal.Dal, userContext).HasCompany(company);
        if (!hasCompany)
        {
            throw new DataForbiddenException();
        }

        var manager = ManagerFactory.GetManager<IDepositDetailDocumentManager>();
        var detailManager = ManagerFactory.GetManager<IDepositDetailManager>();
        var headerManager = ManagerFactory.GetManager<IDepositManager>();
        // Documents are joined to details on IDTRDE_RD, then details to headers on IDTREM_RE. This
        // lets one query filter on the company from the header, the third party from the detail,
        // and the type and id from the document.
        var query = manager.GetQuery(dal.Dal).Join(detailManager.GetQuery(dal.Dal),
            doc => doc.IDTRDE_RD,
            det => det.IDTRDE_RD,
            (doc, det) => new { Document = doc, Detail = det })
            .Join(headerManager.GetQuery(dal.Dal),
                det => det.Detail.IDTREM_RE,
                hdr => hdr.IDTREM_RE,
                (det, hdr) => new { det.Document, det.Detail, Header = hdr })
            .Where(deposit => deposit.Header.CODSOC_SO.Equals(company)
                && deposit.Detail.TIEECH_RD.Equals(third)
                && deposit.Document.TYPDOC_RD.Equals(type)
                && deposit.Document.IDTRDE_RD.Equals(id))
            .Select(deposit => deposit.Document);

        var result = await query.FirstOrDefaultAsync();
        // If no document matches, a DataNotFoundException is thrown even though the company right
        // check passed.
        return result ?? throw new DataNotFoundException();
    }
}

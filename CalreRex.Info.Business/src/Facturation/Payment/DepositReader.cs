/*
 * Reads deposits for the current user, either as a paged list or as one deposit found by company
 * and identifier, and keeps results to companies the user may see. Both paths fetch full deposits
 * through the deposit manager, passing WithDetails, and map them to snapshot info. Each company
 * name is then filled in from a company header chosen by company code and deposit date. GetAll
 * also keeps its paging options in step with the HTTP pagination helper and writes the paging
 * headers after the query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Facturation.Deposit;
using CalreRex.Data.Entities.Manager.Rights;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Entities;
using CalreRex.Info.Business.Security;
using CalreRex.Info.Model.Facturation.Deposit;
using Id.Common.Exceptions.Data;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using BriroDor.Mapping;
using Id.Service.Base;
using Id.Service.WebApiCore.Tools;

namespace CalreRex.Info.Business.Facturation.Payment;

public class DepositReader
{
    private readonly IDalApports dal;

    /// <summary>
    /// Both read methods pass this to GetFullDeposits, so set it before calling them when deposit
    /// details are wanted.
    /// </summary>
    public bool WithDetails { get; set; }

    public DepositReader(IDalApports dal)
    {
        this.dal = dal;
    }

    public async Task<IList<DepositSnapshotInfo>> GetAll(FindOptions options, CancellationToken cancellationToken = default)
    {
        IDepositManager manager = ManagerFactory.GetManager<IDepositManager>();
        PaginationHelper helper = new(nameof(DepositSnapshotInfo), HttpHelper.HttpContext);

        var finalOptions = options ?? new FindOptions();
        // With no caller paging, the helper's options from the HTTP context are used; otherwise
        // the caller's paging is pushed into the helper so the headers it writes match the query.
        if (finalOptions.Paging == null)
        {
            finalOptions.Paging = helper.Options;
        }
        else
        {
            helper.Options = finalOptions.Paging;
        }

        var context = UserHelper.CreateUserContext();
        var rights = new EntityRights(dal.Dal, context);
        // A user without rights to all companies gets an extra IN criterion on the company code,
        // so only authorized companies are returned.
        if (!await rights.HasAllCompanies())
        {
            var authorizedCompanies = await rights.GetAuthorizedCompanies();
            finalOptions.AddCriterion(Criteria.In(PrementFields.CODSOC_SO, authorizedCompanies));
        }

        var ds = await manager.GetFullDeposits(dal.Dal, finalOptions, WithDetails).ConfigureAwait(false);
        var result = MapperFacade.MapList<FullDeposit, DepositSnapshotInfo>(ds,
            new DalMappingContext(dal.Dal));

        await ApplyCompanyHeader(result);

        helper.SetPagingHeaders();
        return result;
    }

    public async Task<DepositSnapshotInfo> GetByCode(string company, DepositKey key, CancellationToken cancellationToken = default)
    {
        var context = UserHelper.CreateUserContext();
        // Rights are checked before any query runs, so an unauthorized company gives
        // DataForbiddenException rather than not-found.
        if (!await new EntityRights(dal.Dal, context).HasCompany(company))
        {
            throw new DataForbiddenException();
        }

        IDepositManager manager = ManagerFactory.GetManager<IDepositManager>();
        FindOptions options = new();
        options
            .Where(Criteria.Equals(PrementFields.CODSOC_SO, company))
            .And(Criteria.Equals(PrementFields.IDTREM_RE, key.Identifier));

        var ds = await manager.GetFullDeposits(dal.Dal, options, WithDetails).ConfigureAwait(false);

        // Only the first match is kept; a null or empty result throws DataNotFoundException.
        var d = ds?.FirstOrDefault();

        if (d == null)
        {
            throw new DataNotFoundException();
        }

        var result = MapperFacade.Map<FullDeposit, DepositSnapshotInfo>(d,
            new DalMappingContext(dal.Dal));

        await ApplyCompanyHeader([result]);

        return result;
    }

    /// <summary>
    /// Finds each deposit's company header by company code and deposit date, and copies that
    /// header's company name into the snapshot.
    /// </summary>
    private async Task ApplyCompanyHeader(IEnumerable<DepositSnapshotInfo> deposits)
    {
        var helper = new CompanyHeaderHelper(dal);
        await helper.ApplyHeaders(
            deposits,
            d => d.Company.Code,
            d => d.DepositDate,
            (n, d) => n.Company.Name = d.Detail.NOMSOC_ES);
    }
}

/*
 * Exposes read access to user records over HTTP and narrows the results using Authorization.Check
 * on the code S_UT0000 together with the current user code from LoginValidation. Both actions read
 * through a ReadingServiceHelper that maps utilis rows to UserInfo over the shared dal.Dal.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business;
using Id.Cuverie.Info.Business.Common;
using Id.Cuverie.Info.Business.Security;
using Id.Cuverie.Model;
using Id.Cuverie.Model.Security;
using Id.Cuverie.Services.Security;
using Id.Common.Exceptions.Data;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Service.Base;
using Id.Security.Base;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Id.Cuverie.Services.Impl.Security;

[ApiController]
[Route("UserServices")]
[ApiExplorerSettings(GroupName = "Security")]
public class UserServices : ControllerBase, IUserServices
{
    private IDalCuverie dal;

    public UserServices(IDalCuverie dal)
    {
        this.dal = dal;
    }

    [HttpGet]
    [Route("{id}/")]
    public async Task<UserInfo> Get(string id)
    {
        // A caller may read their own record without the permission check. Any other id needs the
        // permission, and a refusal throws DataNotFoundException, the same as for a missing user,
        // so the response does not reveal whether that id exists.
        if (!LoginValidation.GetCurrentUserCode().Equals(id)
            && !await Authorization.Check(dal, "S_UT0000"))
        {
            throw new DataNotFoundException();
        }

        // Looks up by a UserKey with a string Code; the null check below turns an absent row into
        // the same DataNotFoundException that a refused read gets.
        ReadingServiceHelper<UserInfo, utilis, uint> reader = new ReadingServiceHelper<UserInfo, utilis, uint>();
        UserInfo dTO = await reader.GetByCode(dal.Dal, new UserKey() { Code = id });
        if (dTO == null)
        {
            throw new DataNotFoundException();
        }
        return dTO;
    }

    [HttpGet]
    [Route("")]
    public async Task<IList<UserInfo>> GetAll()
    {
        ReadingServiceHelper<UserInfo, utilis, uint> reader = new ReadingServiceHelper<UserInfo, utilis, uint>();
        FindOptions options = new FindOptions();
        try
        {
            // Only a true result counts as authorised and leaves the options unfiltered, so every
            // user is listed; a false result is restricted the same way as UnauthorizedException.
            if (!await Authorization.Check(dal, "S_UT0000"))
            {
                options.AddCriterion(Criteria.Equals("CODUTI_UT", LoginValidation.GetCurrentUserCode()));
            }
        }
        catch (UnauthorizedException)
        {
            options.AddCriterion(Criteria.Equals("CODUTI_UT", LoginValidation.GetCurrentUserCode()));
        }

        return await reader.GetAllWithOptions(dal.Dal, options);
    }
}

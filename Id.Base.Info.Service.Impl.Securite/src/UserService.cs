/*
 * Serves read-only HTTP endpoints under the UtilisateurServices route that return butilis records
 * as UserInfo. Both actions create a ReadingServiceHelper and hand it the DAL from the injected
 * IDalBase. Single-record reads go through UserKey, which turns the route code into a UserPk.
 */
using CalreRex.Data.Base;
using CalreRex.Data.Base.Manager;
using CalreRex.Data.Base.Model;
using Id.Base.Info.Model.Security;
using Id.Base.Info.Service.Security;
using Id.Common.Exceptions.Data;
using BriroDor.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Id.Base.Info.Service.Impl.Securite;

public class UserKey : AbstractCodeBusinessKey<butilis>
{
    public override IPrimaryKey<butilis> ToPrimaryKey()
    {
        return new UserPk { Code = this.Code };
    }
}

[ApiController]
[Route("UtilisateurServices")]
[ApiExplorerSettings(GroupName = "Security")]
public class UserServices : ControllerBase, IUserServices, IService
{
    private IDalBase dalBase;

    public UserServices(IDalBase dalBase)
    {
        this.dalBase = dalBase;
    }

    [HttpGet]
    [Route("{id}")]
    public async Task<UserInfo> Get([FromRoute] string id)
    {
        ReadingServiceHelper<UserInfo, butilis, uint> r = new();
        // The route id is wrapped in a UserKey, so the lookup goes by business code.
        UserInfo? q = await r.GetByCode(this.dalBase.Dal, new UserKey() { Code = id });
        // A missing code raises DataNotFoundException, so callers never receive a null user.
        if (q == null)
        {
            throw new DataNotFoundException();
        }
        return q;
    }

    [HttpGet]
    [Route("")]
    [SwaggerResponse(200)]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<UserInfo>> GetAll()
    {
        ReadingServiceHelper<UserInfo, butilis, uint> r = new();
        // No filter or paging is applied here.
        return await r.GetAll(this.dalBase.Dal);
    }
}

/*
 * Serves accountant identifiers of thirds over HTTP: list all of them, list those of one third
 * code, or search with a posted set of filters. Each action creates a user context, asks the
 * IThirdAccountIdentifierManager from ManagerFactory for ptieidt rows through the injected data
 * access object, and maps the rows to ThirdAccountantIdentifierInfo. The search action first turns
 * its options into a FindOptions through CreateFindOptions. No state is kept between requests
 * beyond the injected dal.
 */
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using CalreRex.Info.Business.Security;
using CalreRex.Info.Service.Impl.Base;
using CalreRex.Info.Service.MappingProfile;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Common;
using Id.Common.Mapping;
using BriroDor.Base;
using Id.Service.Base.Filtering;
using System.Collections.Generic;
using CalreRex.Info.Model.Entities;
using CalreRex.Info.Service.Entities;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Service.Base;
using CalreRex.Data.Base.Model;
using Microsoft.AspNetCore.Authorization;
using System.Threading.Tasks;
using System;
using CalreRex.Data.Base.Manager;
using CalreRex.Common.Tools;

namespace CalreRex.Info.Service.Impl.Entities
{
    [ApiController]
    [Route("IdentifiantComptableTiersServices")]
    [ApiExplorerSettings(GroupName = "Entities")]
    public class ThirdAccountantIdentifierServices : ControllerBase, IThirdAccountantIdentifierServices
    {
        #region Private and protected members

        /// <summary>
        /// Injected data access wrapper; only its Dal member is handed to each manager call.
        /// </summary>
        private IDalApports dal;

        #endregion        

        #region Constructors

        public ThirdAccountantIdentifierServices(IDalApports dal)
        {
            this.dal = dal;
        }
        #endregion
                
        #region Public methods

        [HttpGet]
        [Route("")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<ThirdAccountantIdentifierInfo>> GetAll()
        {
            // A fresh user context is built per request and passed with every manager query.
            var c = UserHelper.CreateUserContext();
            // Uses the GetAll overload without FindOptions, so no filter criteria are sent.
            var entities = await ManagerFactory.GetManager<IThirdAccountIdentifierManager>().GetAll(dal.Dal, c);
            return entities.MapList<ptieidt, ThirdAccountantIdentifierInfo>();
        }

        [HttpGet]
        [Route("{third}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<ThirdAccountantIdentifierInfo>> GetIdentifiers(string third)
        {
            var m = new FindOptions();
            // Matches rows whose CODTIE_TI equals the route value; a route segment cannot be empty
            // here, so a criterion is always added.
            m.AddCriterion(Criteria.Equals(PtieidtFields.CODTIE_TI, third));
            var c = UserHelper.CreateUserContext();

            var entities = await ManagerFactory.GetManager<IThirdAccountIdentifierManager>().GetAll(dal.Dal, m, c);
            return entities.MapList<ptieidt, ThirdAccountantIdentifierInfo>(); 
        }

        [HttpPost]
        [Route("find/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<ThirdAccountantIdentifierInfo>> Find(ThirdAccountantIdentifierFindOptions options)
        {
            var m = CreateFindOptions(options);
            var c = UserHelper.CreateUserContext();

            var entities = await ManagerFactory.GetManager<IThirdAccountIdentifierManager>().GetAll(dal.Dal, m, c);
            return entities.MapList<ptieidt, ThirdAccountantIdentifierInfo>();
        }

        /// <summary>
        /// Each filter that is set adds one equality criterion to the same FindOptions; with no
        /// filter set, the returned FindOptions has no criteria. options is dereferenced without a
        /// null check, so it must not be null.
        /// </summary>
        private FindOptions CreateFindOptions(ThirdAccountantIdentifierFindOptions options)
        {
            var m = new FindOptions();

            // ThirdCode counts as absent when null or empty, while Company and Model below count
            // as absent only when null; for example ThirdCode "" with Company set yields only the
            // CODSOC_SO criterion.
            if (!string.IsNullOrEmpty(options.ThirdCode))
            {
                m.AddCriterion(Criteria.Equals(PtieidtFields.CODTIE_TI, options.ThirdCode)); 
            }

            if (options.Company is not null)
            {
                m.AddCriterion(Criteria.Equals(PtieidtFields.CODSOC_SO, options.Company)); 
            }

            if (options.Model is not null)
            {
                m.AddCriterion(Criteria.Equals(PtieidtFields.CODMOD_MD, options.Model));
            }
            return m;
        }
        #endregion
    }
}

/*
 * Looks up a user for Windows single sign-on, but only when the SSO_TYPE parameter under code 01
 * is set to WIN.
 */
using System.Threading.Tasks;
using Id.Cuverie.Data.Entities.Manager.Parameter;
using Id.Cuverie.Data.Entities.Manager.User;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

namespace Id.Cuverie.Services.Auth
{
    internal class SsoWindowsCuveProUser
    {
        private ILanteNiaDal dal;

        public SsoWindowsCuveProUser(ILanteNiaDal dal)
        {
            this.dal = dal;
        }

        public async Task<global::Id.Cuverie.Data.Entities.Model.utilis> GetUser(string domain, string user)
        {
            var p = await ManagerFactory.GetManager<IParamcatManager>().GetParam(dal, "SSO_TYPE", "01");
            // A missing parameter, or any other value under the case-sensitive comparison,
            // disables the lookup and yields null.
            if (p == null || !p.VATEXT_PC.Equals("WIN"))
                return null;

            return await ManagerFactory.GetManager<ISsoWindowsManager>().GetUser(dal, domain, user);
        }
    }
}

/*
 * Checks Ldap sign-in end to end. The constructor points the settings at a local directory server,
 * rebuilds the global Autofac container with ParamcatManager and SsoWindowsManager, and reseeds
 * the cuverie database so that user H19LDAP is tied to the directory name Dn. Each test then calls
 * SignIn, which validates Dn with a password through LdapConnectionMembershipManager. The settings
 * and the container are statics, so the constructor rewrites them before every test.
 */
using System.Configuration;
using Autofac;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using BriroDor.EntityFramework.Core.Base;
using Id.Common.Tools;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Impl.Parameter;
using Id.Cuverie.Data.Entities.Manager.Impl.User;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Services.Auth;
using Id.Tests.BaseData;
using Id.Tests.Infrastructure;
using MySqlConnector;
using Xunit;

namespace Id.Tests.CuverieApi;

/// <summary>
/// Ldap sign-in against the local slapd of scripts/start-ldap.sh (simple bind of
/// cn=ldapuser,dc=cuverie,dc=test), the domain forced, the user found through cuverie.ssowin.
/// </summary>
[Collection(ManagersContainer.Name)]
public class LdapSignInTests
{
    /// <summary>
    /// The bind name sent to the server; the same value is stored in ssowin.WINUSR_XX, and the
    /// tests expect a good bind to resolve to H19LDAP through that row.
    /// </summary>
    private const string Dn = "cn=ldapuser,dc=cuverie,dc=test";

    public LdapSignInTests()
    {
        ConfigurationManager.AppSettings["LdapServer"] = "127.0.0.1:389";
        ConfigurationManager.AppSettings["LdapAuthenticationType"] = "1";
        ConfigurationManager.AppSettings["LdapForceDomainName"] = "CUVERIE";
        var builder = new ContainerBuilder();
        builder.RegisterType<ParamcatManager>().AsImplementedInterfaces();
        builder.RegisterType<SsoWindowsManager>().AsImplementedInterfaces();
        GlobalAutofacContainer.Container = builder.Build();
        // Dals over Entities take their connection string from this static; it points them at the
        // cuverie test database.
        AbstractEfMySqlDalWrapper<Entities>.ConnectionStringProvider = new TestConnections("cuverie");
        using var cn = new MySqlConnection(Db.ConnectionString("cuverie"));
        cn.Open();
        // Each DELETE runs before its INSERT, so reseeding for every test instance replaces the
        // rows instead of stacking them; the user is active ('O') with empty method and password.
        using var cmd = new MySqlCommand("DELETE FROM paramcat WHERE TYPCAT_PC = 'SSO_TYPE'; INSERT INTO paramcat (TYPCAT_PC, NUMERO_PC, VAMONE_PC, VATEXT_PC) VALUES ('SSO_TYPE', '01', 0, 'WIN');"
            + "DELETE FROM utilis WHERE CODUTI_UT = 'H19LDAP'; INSERT INTO utilis (CODUTI_UT, NOMUTI_UT, NOMTRI_UT, METHOD_XX, MOTPAS_UT, NIVEAU_UT, ACTIVE_XX) VALUES ('H19LDAP', 'Ldap user', 'LDAP', '', '', 0, 'O');"
            + "DELETE FROM ssowin WHERE CODUTI_UT = 'H19LDAP'; INSERT INTO ssowin (CODUTI_UT, DOMAIN_XX, WINUSR_XX) VALUES ('H19LDAP', 'CUVERIE', @dn)", cn);
        // Dn is passed as a parameter, which keeps its commas and equals signs out of the SQL
        // text.
        cmd.Parameters.AddWithValue("@dn", Dn);
        cmd.ExecuteNonQuery();
    }

    /// <summary>
    /// Returns null when the bind is refused, as WrongPasswordIsRefused expects; the dal is
    /// disposed once validation completes.
    /// </summary>
    private static async Task<UserDescription?> SignIn(string pass)
    {
        using var dal = new DalCuverie(new TenantInfo { Name = "tests" });
        return await new LdapConnectionMembershipManager().ValidateUser(dal, Dn, pass);
    }

    [Fact]
    public async Task RightPasswordGivesTheLinkedUser()
    {
        var user = await SignIn("ldappass");
        // The null-forgiving access makes a failed sign-in surface as a NullReferenceException
        // rather than as an assertion message.
        Assert.Equal("H19LDAP", user!.Identifier);
    }

    [Fact]
    public async Task WrongPasswordIsRefused()
    {
        Assert.Null(await SignIn("wrong"));
    }
}

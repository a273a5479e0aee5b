/*
 * Integration tests for Solrinex managers against the local "solrinex" database. Each test first
 * deletes its own marker rows with raw SQL, then seeds entities through the EF context, then reads
 * them back through a manager. Run gives each unit of work its own dal, transaction and commit, so
 * seeded rows are committed before a separate dal reads them.
 */
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using BriroDor.EntityFramework.Core.Base;
using CalreRex.Data.Solrinex;
using CalreRex.Data.Solrinex.Manager.Impl;
using CalreRex.Data.Solrinex.Model;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Tests.BaseData;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace Id.Tests.SolrinexData;

public class SolrinexManagersTests
{
    /// <summary>
    /// Assigns a static, so every AbstractEfMySqlDalWrapper&lt;Entities&gt; built later in the
    /// process uses the test database, not just this instance; it must run before NewDal.
    /// </summary>
    public SolrinexManagersTests()
    {
        AbstractEfMySqlDalWrapper<Entities>.ConnectionStringProvider = new TestConnections("solrinex");
    }

    internal static DalSolrinex NewDal() => new DalSolrinex(new TenantInfo { Name = "tests" });

    /// <summary>
    /// Opens a transaction, runs work, then commits; if work throws, the commit is skipped and the
    /// using still disposes the wrapper.
    /// </summary>
    internal static async Task Run(Func<ILanteNiaDal, Task> work)
    {
        using var wrapper = NewDal();
        await wrapper.Dal.OpenTransactionAsync();
        await work(wrapper.Dal);
        await wrapper.Dal.CommitTransactionAsync();
    }

    /// <summary>
    /// Rows are only added to the context here and reach the database when Run commits; rows of
    /// different entity types can be mixed in one call.
    /// </summary>
    internal static Task Insert(params object[] rows) => Run(dal =>
    {
        ((IEfDal)dal).Context.AddRange(rows);
        return Task.CompletedTask;
    });

    [Fact]
    public async Task NextIdStartsAtOneThenIncrementsTheStoredCounter()
    {
        // Clearing every counter whose code starts with NXT lets the first GetNextId return 1
        // whatever earlier runs stored.
        await Run(dal => ((IEfDal)dal).Context.Database.ExecuteSqlRawAsync("DELETE FROM gparam WHERE CODPAR_PG LIKE 'NXT%'"));
        var parameters = new ParameterManager();
        await Run(async dal => Assert.Equal(1m, await parameters.GetNextId(dal, "NXT_CPT")));
        await Run(async dal => Assert.Equal(2m, await parameters.GetNextId(dal, "NXT_CPT")));
        // "12a" is not an integer, so ReadIntParameter is expected to return its default of 7
        // instead of failing.
        await Insert(new gparam { CODPAR_PG = "NXT_BAD", VALEUR_PG = "12a" });

        using var wrapper = NewDal();
        Assert.Equal(7, await parameters.ReadIntParameter(wrapper.Dal, "NXT_BAD", 7));
        // After two calls the stored counter reads back as the string "2".
        Assert.Equal("2", await parameters.ReadStringParameter(wrapper.Dal, "NXT_CPT"));
    }

    [Fact]
    public async Task ThirdRelationsKeepOnlyExportedNaturesWhenAsked()
    {
        await Run(dal => ((IEfDal)dal).Context.Database.ExecuteSqlRawAsync(
            "DELETE FROM grelent WHERE TIEENT_RE = 'REL0'; DELETE FROM greldet WHERE IDRELT_RE LIKE 'REL%'; DELETE FROM gnatrel WHERE CODRNT_NR LIKE 'RN%'; DELETE FROM gtiersp WHERE CODTIE_TI LIKE 'REL%'"));
        await Insert(new gtiersp { CODTIE_TI = "REL0" }, new gtiersp { CODTIE_TI = "REL1", NOMTIE_TI = "Member" },
            new gnatrel { CODRNT_NR = "RNX", EXPORT_NR = true }, new gnatrel { CODRNT_NR = "RNN" },
            new grelent { IDRELT_RE = "RELA", CODRNT_NR = "RNX", TIEENT_RE = "REL0" },
            new grelent { IDRELT_RE = "RELB", CODRNT_NR = "RNN", TIEENT_RE = "REL0" },
            new greldet { IDRELT_RE = "RELA", CODTIE_TI = "REL1", VALEUR_RD = "50" });

        using var wrapper = NewDal();
        var manager = new ThirdRelationManager();
        // REL0 heads two relations: RELA of nature RNX, which is flagged for export, and RELB of
        // RNN. Without the flag both come back; with it only RELA does.
        Assert.Equal(2, (await manager.GetThirdRelations(wrapper.Dal, "REL0")).Count);
        var exported = Assert.Single(await manager.GetThirdRelations(wrapper.Dal, "REL0", true));
        Assert.Equal("RELA", exported.EnteteRelation!.IDRELT_RE);
        // RELA's single detail comes as a pair of the detail row and its third, whose name is read
        // from gtiersp REL1.
        var (detail, member) = Assert.Single(exported.TiersComposants);
        Assert.Equal(("50", "Member"), (detail.VALEUR_RD, member.NOMTIE_TI));
    }

    [Fact]
    public async Task TabficManagersReadOnlyTheirTableCode()
    {
        await Run(dal => ((IEfDal)dal).Context.Database.ExecuteSqlRawAsync("DELETE FROM gtabfic WHERE CODDON_GT = 'TABX'"));
        await Insert(new gtabfic { CODTAB_GT = "SOCIET", CODDON_GT = "TABX", LIBDON_GT = "Company" },
            new gtabfic { CODTAB_GT = "CIVILE", CODDON_GT = "TABX", LIBDON_GT = "Title" });

        using var wrapper = NewDal();
        // A fresh FindOptions per call keeps the criterion added for one manager from reaching the
        // other.
        FindOptions Options()
        {
            var options = new FindOptions();
            options.AddCriterion(Criteria.Equals("CODDON_GT", "TABX"));
            return options;
        }
        // Both rows share CODDON_GT TABX but differ in CODTAB_GT, so each manager returning
        // exactly one row shows it filters on its own table code.
        Assert.Equal("Company", Assert.Single(await new CompanyManager().GetAllAsync(wrapper.Dal, Options())).LIBDON_GT);
        Assert.Equal("Title", Assert.Single(await new TitleManager().GetAllAsync(wrapper.Dal, Options())).LIBDON_GT);
    }
}

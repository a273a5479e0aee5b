/*
 * Integration tests for the CalreRex base-data managers and the authorization evaluator, run
 * against a MySQL database through TestConnections. Each test first deletes rows left by earlier
 * runs under its own code prefix, then writes its data through Run or Insert, each of which
 * commits its own transaction before the checks read it back. Reads that must see committed data
 * use a fresh DalBase. The static connection provider and manager registration are set in the
 * constructor, which xUnit runs again for each test.
 */
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using BriroDor.EntityFramework.Core.Base;
using CalreRex.Data.Base;
using CalreRex.Data.Base.Business.Rights;
using CalreRex.Data.Base.Manager;
using CalreRex.Data.Base.Manager.Impl;
using CalreRex.Data.Base.Model;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Security.Base;
using Xunit;

namespace Id.Tests.BaseData;

/// <summary>
/// Every class naming ManagersContainer.Name joins one xUnit collection, so they run one after
/// another and never race on the static provider set below.
/// </summary>
[Collection(ManagersContainer.Name)]
public class BaseManagersTests
{
    public BaseManagersTests()
    {
        AbstractEfMySqlDalWrapper<Entities>.ConnectionStringProvider = new TestConnections("calrerex_base");
        ManagersContainer.Use(typeof(UserManager).Assembly);
    }

    private static DalBase NewDal() => new DalBase(new TenantInfo { Name = "tests" });

    /// <summary>
    /// Opens a transaction, runs the work and commits it. If the work throws, the commit is skipped
    /// and the exception reaches the test.
    /// </summary>
    private static async Task Run(Func<ILanteNiaDal, Task> work)
    {
        using var wrapper = NewDal();
        await wrapper.Dal.OpenTransactionAsync();
        await work(wrapper.Dal);
        await wrapper.Dal.CommitTransactionAsync();
    }

    /// <summary>
    /// Only adds the rows to the context. The tests rely on the commit in Run to write them.
    /// </summary>
    private static Task Insert(params object[] rows) => Run(dal =>
    {
        ((IEfDal)dal).Context.AddRange(rows);
        return Task.CompletedTask;
    });

    /// <summary>
    /// Clears every table the tests write, matching on the key prefix. With a distinct prefix per
    /// test (UMT, PMT, DUP, ART), one test's cleanup never removes another's rows.
    /// </summary>
    private static async Task Clean(string prefix)
    {
        await Run(dal =>
        {
            var context = ((IEfDal)dal).Context;
            context.RemoveRange(context.Set<butilis>().Where(x => x.CODUTI_UT.StartsWith(prefix)));
            context.RemoveRange(context.Set<butigrp>().Where(x => x.CODUTI_UT.StartsWith(prefix)));
            context.RemoveRange(context.Set<bprofil>().Where(x => x.PRFNUM_PF.StartsWith(prefix)));
            context.RemoveRange(context.Set<bparmenu>().Where(x => x.NOMOPT_PM.StartsWith(prefix)));
            context.RemoveRange(context.Set<bdroitac>().Where(x => x.NOMOPT_PM.StartsWith(prefix)));
            return Task.CompletedTask;
        });
    }

    private static butilis User(string code, sbyte level) => new() { CODUTI_UT = code, NOMUTI_UT = code, OBSERV_UT = "", NIVEAU_UT = level };

    [Fact]
    public async Task UserManagerCreatesFindsUpdatesAndDeletesUsersAndReadsTheirGroups()
    {
        await Clean("UMT");
        var users = new UserManager();
        await Run(async dal =>
        {
            await users.CreateAsync(dal, User("UMT1", 2));
            await users.CreateAsync(dal, User("UMT2", 3));
        });
        await Insert(new butigrp { CODUTI_UT = "UMT2", CODGRP_GR = "G1" });

        await Run(async dal =>
        {
            var options = new FindOptions();
            // Both criteria apply together: UMT1 has level 2, so only UMT2 matches and
            // Assert.Single passes.
            options.AddCriterion(Criteria.Equals("NIVEAU_UT", (sbyte)3));
            options.AddCriterion(Criteria.In("CODUTI_UT", "UMT1", "UMT2"));
            var found = Assert.Single(await users.GetAllAsync(dal, options));
            Assert.Equal("UMT2", found.CODUTI_UT);
            found.NOMUTI_UT = "Renamed";
            await users.UpdateAsync(dal, found);
            // Reads back the butigrp row inserted above.
            Assert.Equal(["G1"], await users.GetGroups(dal, "UMT2"));
        });

        await Run(async dal =>
        {
            // Runs in a new transaction, so the rename must already have been committed.
            var user = await users.GetByCode(dal, new UserPk { Code = "UMT2" }).GetObjectAsync();
            Assert.Equal("Renamed", user.NOMUTI_UT);
            await users.DeleteByCodeAsync(dal, new UserPk { Code = "UMT1" });
        });

        // UMT1 never had a group row. This checks that a deleted user gives an empty group list
        // rather than an error.
        using var check = NewDal();
        Assert.False(await users.CheckIfExistsAsync(check.Dal, new UserPk { Code = "UMT1" }));
        Assert.Empty(await users.GetGroups(check.Dal, "UMT1"));
    }

    [Fact]
    public async Task ProfileManagersSeeOnlyTheirProfileType()
    {
        await Clean("PMT");
        // Both rows share number PMT1 and differ only in PRFTYP_PF. Each manager must return just
        // its own type.
        await Insert(new bprofil { PRFTYP_PF = "CEMAIL", PRFNUM_PF = "PMT1", PRFDET_PF = "mail" },
            new bprofil { PRFTYP_PF = "CSMSML", PRFNUM_PF = "PMT1", PRFDET_PF = "sms" });

        using var wrapper = NewDal();
        var mail = await new MailProfilesManager().GetByCode(wrapper.Dal, new MailProfilePk { Number = "PMT1" }).GetObjectAsync();
        Assert.Equal("mail", mail.PRFDET_PF);
        var options = new FindOptions();
        options.AddCriterion(Criteria.Equals("PRFNUM_PF", "PMT1"));
        var sms = Assert.Single(await new SmsMailProfileManager().GetAllAsync(wrapper.Dal, options));
        Assert.Equal("sms", sms.PRFDET_PF);
    }

    [Fact]
    public async Task CreatingASecondUserWithTheSameCodeFails()
    {
        await Clean("DUP");
        await Run(async dal => await new UserManager().CreateAsync(dal, User("DUP1", 3)));

        using var wrapper = NewDal();
        await wrapper.Dal.OpenTransactionAsync();
        // The first DUP1 was committed, so a second create with the same code must raise
        // DalException.
        await Assert.ThrowsAsync<DalException>(() => new UserManager().CreateAsync(wrapper.Dal, User("DUP1", 3)));
    }

    [Fact]
    public async Task UserRightsHideGroupRightsAndLevelsAreChecked()
    {
        await Clean("ART");
        // The group right sets read and modify but not delete, which the next asserts check.
        await Insert(User("ART1", 3), new butigrp { CODUTI_UT = "ART1", CODGRP_GR = "ARTG" },
            new bparmenu { NOMAPP_XX = "APP", NOMOPT_PM = "ARTOPT", NIVEAU_PM = "U" },
            new bdroitac { TYPACC_AC = "G", CODACC_AC = "ARTG", NOMAPP_XX = "APP", TYPOPT_AC = "OPT", NOMOPT_PM = "ARTOPT", DLECTU_AC = true, DMODIF_AC = true });

        using var wrapper = NewDal();
        var evaluator = new AuthorizationEvaluator(wrapper);
        var access = await evaluator.GetOptionAccessRight("ART1", "APP", "ARTOPT");
        Assert.True(access.AccessRight && access.ModificationRight);
        Assert.False(access.DeletionRight);

        // A user-level row with REFUSE_AC set for the same option. It is read through a new DAL so
        // the evaluator sees it, and it must outweigh the group grant.
        await Insert(new bdroitac { TYPACC_AC = "U", CODACC_AC = "ART1", NOMAPP_XX = "APP", TYPOPT_AC = "OPT", NOMOPT_PM = "ARTOPT", DLECTU_AC = true, REFUSE_AC = true });
        using var after = NewDal();
        Assert.False(await new AuthorizationEvaluator(after).IsAccessGranted("ART1", "APP", "ARTOPT"));
        // ART1 was created with level 3. A check for UserLevel.SpecificRights is expected to throw
        // SecurityException.
        await Assert.ThrowsAsync<SecurityException>(() => new AuthorizationEvaluator(after).CheckMinimumUserLevel("ART1", UserLevel.SpecificRights));
    }
}

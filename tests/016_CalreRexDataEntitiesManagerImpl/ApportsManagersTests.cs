using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using BriroDor.EntityFramework.Core.Base;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.Impl.Base;
using CalreRex.Data.Entities.Manager.Impl.Harvest.Weighing;
using CalreRex.Data.Entities.Manager.Impl.Messaging;
using CalreRex.Data.Entities.Model;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Tests.BaseData;
using Xunit;

namespace Id.Tests.ApportsData;

[Collection(ManagersContainer.Name)]
public class ApportsManagersTests
{
    public ApportsManagersTests()
    {
        AbstractEfMySqlDalWrapper<Entities>.ConnectionStringProvider = new TestConnections("calrerex_apports");
    }

    private static DalApports NewDal() => new DalApports(new TenantInfo { Name = "tests" });

    private static async Task Run(Func<ILanteNiaDal, Task> work)
    {
        using var wrapper = NewDal();
        await wrapper.Dal.OpenTransactionAsync();
        await work(wrapper.Dal);
        await wrapper.Dal.CommitTransactionAsync();
    }

    private static Task Clean(string prefix) => Run(dal =>
    {
        var context = ((IEfDal)dal).Context;
        context.RemoveRange(context.Set<pcommun>().Where(x => x.CODCOM_CO.StartsWith(prefix)));
        context.RemoveRange(context.Set<pcommun_region>().Where(x => x.CODCOM_CO.StartsWith(prefix)));
        context.RemoveRange(context.Set<pregion>().Where(x => x.CODREG_RE.StartsWith(prefix)));
        context.RemoveRange(context.Set<ptabfic>().Where(x => x.CODDON_GT.StartsWith(prefix)));
        context.RemoveRange(context.Set<pmobmsg>().Where(x => x.IDTMSG_MM.StartsWith(prefix)));
        context.RemoveRange(context.Set<pbpesee>().Where(x => x.CNTPES_XX.StartsWith(prefix)));
        context.RemoveRange(context.Set<pbprapp>().Where(x => x.CNTPES_XX.StartsWith(prefix)));
        context.RemoveRange(context.Set<pbpvent>().Where(x => x.CNTPES_XX.StartsWith(prefix)));
        context.RemoveRange(context.Set<ptiersp>().Where(x => x.CODTIE_TI.StartsWith(prefix)));
        return Task.CompletedTask;
    });

    [Fact]
    public async Task TownAndRegionManagersCreateFindUpdateAndDelete()
    {
        await Clean("TRT");
        var towns = new TownManager();
        await Run(async dal =>
        {
            await new RegionManager().CreateAsync(dal, new pregion { CODREG_RE = "TRTR", LIBREG_RE = "Region" });
            await towns.CreateAsync(dal, new pcommun { CODCOM_CO = "TRT1", LIBCOM_CO = "Town", ORDRES_XX = 2 });
            ((IEfDal)dal).Context.Add(new pcommun_region { CODREG_RE = "TRTR", CODCOM_CO = "TRT1", CODCEP_CD = "PN" });
        });

        await Run(async dal =>
        {
            var options = new FindOptions();
            options.AddCriterion(Criteria.Equals("LIBCOM_CO", "Town"), Criteria.Equals("CODCOM_CO", "TRT1"));
            var town = Assert.Single(await towns.GetAllAsync(dal, options));
            town.LIBCOM_CO = "Renamed";
            await towns.UpdateAsync(dal, town);
            Assert.Equal("TRTR", (await towns.GetDefaultRegion(dal, "TRT1", "PN"))!.CODREG_RE);
            Assert.Null(await towns.GetDefaultRegion(dal, "TRT1", "CH"));
        });

        await Run(async dal =>
        {
            Assert.Equal("Renamed", (await towns.GetByCode(dal, new TownPk { Code = "TRT1" }).GetObjectAsync())!.LIBCOM_CO);
            await towns.DeleteByCodeAsync(dal, new TownPk { Code = "TRT1" });
        });

        using var check = NewDal();
        Assert.False(await towns.CheckIfExistsAsync(check.Dal, new TownPk { Code = "TRT1" }));
    }

    [Fact]
    public async Task TabficManagersSeeOnlyTheirTable()
    {
        await Clean("TFT");
        await Run(async dal =>
        {
            await new TitleManager().CreateAsync(dal, new ptabfic { CODTAB_GT = "CIVILE", CODDON_GT = "TFT1", LIBDON_GT = "Monsieur" });
            ((IEfDal)dal).Context.Add(new ptabfic { CODTAB_GT = "OTHER", CODDON_GT = "TFT2", LIBDON_GT = "Other" });
        });

        using var wrapper = NewDal();
        var options = new FindOptions();
        options.AddCriterion(Criteria.In("CODDON_GT", "TFT1", "TFT2"));
        var title = Assert.Single(await new TitleManager().GetAllAsync(wrapper.Dal, options));
        Assert.Equal("TFT1", title.CODDON_GT);
        Assert.Null(await new TitleManager().GetByCode(wrapper.Dal, new TitlePk { Code = "TFT2" }).GetObjectAsync());
    }

    [Fact]
    public async Task CreatingASecondTownWithTheSameCodeFails()
    {
        await Clean("DTT");
        await Run(async dal => await new TownManager().CreateAsync(dal, new pcommun { CODCOM_CO = "DTT1" }));

        using var wrapper = NewDal();
        await wrapper.Dal.OpenTransactionAsync();
        await Assert.ThrowsAsync<DalException>(() => new TownManager().CreateAsync(wrapper.Dal, new pcommun { CODCOM_CO = "DTT1" }));
    }

    [Fact]
    public async Task UserMessagesAreTheUsersAndTheBroadcastOnesStillValid()
    {
        await Clean("MST");
        var now = new DateTime(2026, 9, 15, 10, 0, 0);
        pmobmsg Message(string id, string user, int days) => new()
        {
            IDTMSG_MM = id, CODUTI_UT = user, MESSAG_MM = id, DATHEU_MM = now.AddDays(-1), FINVAL_MM = now.AddDays(days)
        };
        await Run(dal =>
        {
            ((IEfDal)dal).Context.AddRange(Message("MST1", "U1", 1), Message("MST2", "", 1), Message("MST3", "U2", 1), Message("MST4", "U1", -2));
            return Task.CompletedTask;
        });

        using var wrapper = NewDal();
        var messages = await new MessageManager().GetMessagesForUser(wrapper.Dal, "U1", now);
        Assert.Equal(["MST1", "MST2"], messages.Where(m => m.IDTMSG_MM.StartsWith("MST")).Select(m => m.IDTMSG_MM).Order());
    }

    [Fact]
    public async Task WeighingLinesJoinTheirPaletteBillAndHarvesterAndLeaveOutCorrectionBills()
    {
        await Clean("WLT");
        await Run(dal =>
        {
            ((IEfDal)dal).Context.AddRange(
                new ptiersp { CODTIE_TI = "WLTH", NOMTIE_TI = "Harvester" },
                new pbpesee { ANNEEV_XX = "2026", CNTPES_XX = "WLTC", NUMERO_BP = "B1", LIVREU_XX = "WLTH" },
                new pbprapp { ANNEEV_XX = "2026", CNTPES_XX = "WLTC", NUMERO_BP = "B1", IDTAPP_BP = "P1" },
                new pbpvent { ANNEEV_XX = "2026", CNTPES_XX = "WLTC", NUMERO_BP = "B1", IDTAPP_BP = "P1", PDSNET_BP = 120 },
                new pbpesee { ANNEEV_XX = "2026", CNTPES_XX = "WLTC", NUMERO_BP = "C1", LIVREU_XX = "WLTH" },
                new pbprapp { ANNEEV_XX = "2026", CNTPES_XX = "WLTC", NUMERO_BP = "C1", IDTAPP_BP = "P2" },
                new pbpvent { ANNEEV_XX = "2026", CNTPES_XX = "WLTC", NUMERO_BP = "C1", IDTAPP_BP = "P2", PDSNET_BP = -120 });
            return Task.CompletedTask;
        });

        using var wrapper = NewDal();
        var options = new FindOptions();
        options.AddCriterion(Criteria.Equals("CNTPES_XX", "WLTC"));
        var line = Assert.Single(await new WeighingVentilationManager().GetWeighings(wrapper.Dal, ventilationOptions: options).ToListAsync());
        Assert.Equal(120, line.Ventilation.PDSNET_BP);
        Assert.Equal("P1", line.Palette.IDTAPP_BP);
        Assert.Equal("Harvester", line.Harvester.ThirdName);
    }
}

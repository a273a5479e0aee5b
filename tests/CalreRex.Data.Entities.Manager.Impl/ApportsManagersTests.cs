/*
 * Exercises the apports managers against a shared database, within one test collection. Each test
 * first removes rows carrying its own code prefix through Clean, then seeds through Run, which
 * opens a transaction, runs the work and commits. Entities added straight to the context are
 * persisted by that commit. Assertions mostly use a fresh dal, so they read committed rows rather
 * than entities still tracked by the seeding context. Several cases trace worked numbers through
 * query joins, filters and sums.
 */
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using BriroDor.EntityFramework.Core.Base;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.CapitalShare;
using CalreRex.Data.Entities.Manager.Harvest.Duty;
using CalreRex.Data.Entities.Manager.Harvest.Weighing;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.Impl.Base;
using CalreRex.Data.Entities.Manager.Impl.Harvest;
using CalreRex.Data.Entities.Manager.Impl.Harvest.Duty;
using CalreRex.Data.Entities.Manager.Impl.Harvest.Weighing;
using CalreRex.Data.Entities.Manager.Impl.HarvestFollowUp;
using CalreRex.Data.Entities.Manager.Impl.Messaging;
using CalreRex.Data.Entities.Model;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Tests.BaseData;
using Xunit;

namespace Id.Tests.ApportsData;

/// <summary>
/// Tests in one xUnit collection never run in parallel with each other, which keeps the shared rows
/// and the static connection provider stable.
/// </summary>
[Collection(ManagersContainer.Name)]
public class ApportsManagersTests
{
    public ApportsManagersTests()
    {
        // Points every dal over Entities at the apports database. The provider is static, so each
        // test instance sets it again.
        AbstractEfMySqlDalWrapper<Entities>.ConnectionStringProvider = new TestConnections("calrerex_apports");
    }

    /// <summary>
    /// Each call gives a new wrapper with its own context and tracked entities.
    /// </summary>
    private static DalApports NewDal() => new DalApports(new TenantInfo { Name = "tests" });

    /// <summary>
    /// Commits only when the work completes. If the work throws, the commit is skipped and the
    /// wrapper is disposed.
    /// </summary>
    private static async Task Run(Func<ILanteNiaDal, Task> work)
    {
        using var wrapper = NewDal();
        await wrapper.Dal.OpenTransactionAsync();
        await work(wrapper.Dal);
        await wrapper.Dal.CommitTransactionAsync();
    }

    /// <summary>
    /// Removes from every table these tests write to the rows whose key starts with the prefix, so
    /// a rerun starts from an empty slice. Each test uses a distinct prefix, so the tests do not
    /// remove each other's rows.
    /// </summary>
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
        context.RemoveRange(context.Set<pdrvdgs>().Where(x => x.TIEEXB_SU.StartsWith(prefix)));
        context.RemoveRange(context.Set<psurfac>().Where(x => x.TIEEXB_SU.StartsWith(prefix)));
        context.RemoveRange(context.Set<pdrrevd>().Where(x => x.NUMREC_X1.StartsWith(prefix)));
        context.RemoveRange(context.Set<pdrdoit>().Where(x => x.CODPAYS_X.StartsWith(prefix)));
        context.RemoveRange(context.Set<pmcsent>().Where(x => x.IDTMCS_ME.StartsWith(prefix)));
        context.RemoveRange(context.Set<pmcsdet>().Where(x => x.IDTMCD_MD.StartsWith(prefix)));
        context.RemoveRange(context.Set<pcmvcso>().Where(x => x.IDTMCS_ME.StartsWith(prefix)));
        context.RemoveRange(context.Set<pprocso>().Where(x => x.CODPCS_PC.StartsWith(prefix)));
        context.RemoveRange(context.Set<pmcupal>().Where(x => x.IDTPAL_MP.StartsWith(prefix)));
        context.RemoveRange(context.Set<pmcutrf>().Where(x => x.IDTPAL_MP.StartsWith(prefix)));
        return Task.CompletedTask;
    });

    [Fact]
    public async Task TownAndRegionManagersCreateFindUpdateAndDelete()
    {
        await Clean("TRT");
        var towns = new TownManager();
        await Run(async dal =>
        {
            // The region and the town are created first, and the link row is then added to the
            // context. All three are saved by the commit that ends this Run.
            await new RegionManager().CreateAsync(dal, new pregion { CODREG_RE = "TRTR", LIBREG_RE = "Region" });
            await towns.CreateAsync(dal, new pcommun { CODCOM_CO = "TRT1", LIBCOM_CO = "Town", ORDRES_XX = 2 });
            ((IEfDal)dal).Context.Add(new pcommun_region { CODREG_RE = "TRTR", CODCOM_CO = "TRT1", CODCEP_CD = "PN" });
        });

        await Run(async dal =>
        {
            var options = new FindOptions();
            // Both equality criteria must hold for the town to be returned.
            options.AddCriterion(Criteria.Equals("LIBCOM_CO", "Town"), Criteria.Equals("CODCOM_CO", "TRT1"));
            var town = Assert.Single(await towns.GetAllAsync(dal, options));
            town.LIBCOM_CO = "Renamed";
            await towns.UpdateAsync(dal, town);
            // The default region is found through the link row for the town and CODCEP_CD. There
            // is no link for "CH", so that lookup gives null.
            Assert.Equal("TRTR", (await towns.GetDefaultRegion(dal, "TRT1", "PN"))!.CODREG_RE);
            Assert.Null(await towns.GetDefaultRegion(dal, "TRT1", "CH"));
        });

        await Run(async dal =>
        {
            // The rename committed in the previous Run is read back here before the delete.
            Assert.Equal("Renamed", (await towns.GetByCode(dal, new TownPk { Code = "TRT1" }).GetObjectAsync())!.LIBCOM_CO);
            await towns.DeleteByCodeAsync(dal, new TownPk { Code = "TRT1" });
        });

        // A separate dal with no transaction confirms that the delete was committed.
        using var check = NewDal();
        Assert.False(await towns.CheckIfExistsAsync(check.Dal, new TownPk { Code = "TRT1" }));
    }

    [Fact]
    public async Task TabficManagersSeeOnlyTheirTable()
    {
        await Clean("TFT");
        await Run(async dal =>
        {
            // TitleManager writes to the CIVILE table. The second row is added straight to the
            // context under another table code.
            await new TitleManager().CreateAsync(dal, new ptabfic { CODTAB_GT = "CIVILE", CODDON_GT = "TFT1", LIBDON_GT = "Monsieur" });
            ((IEfDal)dal).Context.Add(new ptabfic { CODTAB_GT = "OTHER", CODDON_GT = "TFT2", LIBDON_GT = "Other" });
        });

        using var wrapper = NewDal();
        var options = new FindOptions();
        options.AddCriterion(Criteria.In("CODDON_GT", "TFT1", "TFT2"));
        // Both codes are requested, yet only TFT1 comes back, because TitleManager limits its
        // queries to its own table code.
        var title = Assert.Single(await new TitleManager().GetAllAsync(wrapper.Dal, options));
        Assert.Equal("TFT1", title.CODDON_GT);
        // Lookup by code is limited to that table as well, so TFT2 is not found.
        Assert.Null(await new TitleManager().GetByCode(wrapper.Dal, new TitlePk { Code = "TFT2" }).GetObjectAsync());
    }

    [Fact]
    public async Task CreatingASecondTownWithTheSameCodeFails()
    {
        await Clean("DTT");
        // The first town is committed so that the second create hits the existing key.
        await Run(async dal => await new TownManager().CreateAsync(dal, new pcommun { CODCOM_CO = "DTT1" }));

        using var wrapper = NewDal();
        await wrapper.Dal.OpenTransactionAsync();
        // The duplicate key surfaces as a DalException. The transaction is never committed.
        await Assert.ThrowsAsync<DalException>(() => new TownManager().CreateAsync(wrapper.Dal, new pcommun { CODCOM_CO = "DTT1" }));
    }

    [Fact]
    public async Task UserMessagesAreTheUsersAndTheBroadcastOnesStillValid()
    {
        await Clean("MST");
        var now = new DateTime(2026, 9, 15, 10, 0, 0);
        // Each message was posted one day before now and expires the given number of days after
        // now. A negative count makes it already expired.
        pmobmsg Message(string id, string user, int days) => new()
        {
            IDTMSG_MM = id, CODUTI_UT = user, MESSAG_MM = id, DATHEU_MM = now.AddDays(-1), FINVAL_MM = now.AddDays(days)
        };
        // Expected outcome per message: MST1 belongs to U1 and is valid; MST2 has an empty user
        // and is valid; MST3 belongs to another user; MST4 belongs to U1 but expired two days ago.
        await Run(dal =>
        {
            ((IEfDal)dal).Context.AddRange(Message("MST1", "U1", 1), Message("MST2", "", 1), Message("MST3", "U2", 1), Message("MST4", "U1", -2));
            return Task.CompletedTask;
        });

        using var wrapper = NewDal();
        var messages = await new MessageManager().GetMessagesForUser(wrapper.Dal, "U1", now);
        // Other messages in the shared table may also match U1, so only this test's prefix is
        // compared.
        Assert.Equal(["MST1", "MST2"], messages.Where(m => m.IDTMSG_MM.StartsWith("MST")).Select(m => m.IDTMSG_MM).Order());
    }

    [Fact]
    public async Task WeighingLinesJoinTheirPaletteBillAndHarvesterAndLeaveOutCorrectionBills()
    {
        await Clean("WLT");
        // Bill B1 has a ventilation of 120 on palette P1. Bill C1 repeats the structure with -120
        // on P2. Only the B1 line is expected back.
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
        // The options filter the ventilation rows on the weighing center.
        var line = Assert.Single(await new WeighingVentilationManager().GetWeighings(wrapper.Dal, ventilationOptions: options).ToListAsync());
        Assert.Equal(120, line.Ventilation.PDSNET_BP);
        Assert.Equal("P1", line.Palette.IDTAPP_BP);
        // The harvester comes from the bill's LIVREU_XX, matched to the third's code.
        Assert.Equal("Harvester", line.Harvester.ThirdName);
    }

    [Fact]
    public async Task WeighingFirstAndLastTimesBreakOnTheHarvestersDeliveryType()
    {
        await Clean("MMT");
        // Both ventilations point at harvester MMTH, whose delivery type is R. Weighing dates are
        // yyyyMMdd strings and times are HHmm strings, so "0930" reads as 9:30.
        await Run(dal =>
        {
            ((IEfDal)dal).Context.AddRange(
                new ptiersp { CODTIE_TI = "MMTH", TYPLIV_TI = "R" },
                new pbpesee { ANNEEV_XX = "2026", CNTPES_XX = "MMTC", NUMERO_BP = "B1", DATPES_BP = "20260915", HEUPES_BP = "0800" },
                new pbpesee { ANNEEV_XX = "2026", CNTPES_XX = "MMTC", NUMERO_BP = "B2", DATPES_BP = "20260916", HEUPES_BP = "0930" },
                new pbprapp { ANNEEV_XX = "2026", CNTPES_XX = "MMTC", NUMERO_BP = "B1", IDTAPP_BP = "P1" },
                new pbprapp { ANNEEV_XX = "2026", CNTPES_XX = "MMTC", NUMERO_BP = "B2", IDTAPP_BP = "P2" },
                new pbpvent { ANNEEV_XX = "2026", CNTPES_XX = "MMTC", NUMERO_BP = "B1", IDTAPP_BP = "P1", CODTIE_TI = "MMTH" },
                new pbpvent { ANNEEV_XX = "2026", CNTPES_XX = "MMTC", NUMERO_BP = "B2", IDTAPP_BP = "P2", CODTIE_TI = "MMTH" });
            return Task.CompletedTask;
        });

        using var wrapper = NewDal();
        var options = new FindOptions();
        options.AddCriterion(Criteria.Equals("CNTPES_XX", "MMTC"));
        // Breaking on center and then delivery type puts both weighings in one group. Its Breaks
        // list holds the values in the requested order.
        var times = Assert.Single(await new WeighingVentilationManager().GetMinMaxDatetimes(wrapper.Dal, options,
            [WeighingLineBreakCriterion.Center, WeighingLineBreakCriterion.DeliveryType]));
        Assert.Equal(["MMTC", "R"], times.Breaks);
        // The minimum comes from bill B1 and the maximum from bill B2.
        Assert.Equal(new DateTime(2026, 9, 15, 8, 0, 0), times.MinDateTime);
        Assert.Equal(new DateTime(2026, 9, 16, 9, 30, 0), times.MaxDateTime);
    }

    [Fact]
    public async Task PendingPalettesAreThoseWithoutTransferOrWithAPendingOne()
    {
        await Clean("PPT");
        // PPT1 has no transfer, PPT2 has a transfer with P2WTCK_TR set, and PPT3 has one with it
        // cleared.
        await Run(dal =>
        {
            ((IEfDal)dal).Context.AddRange(
                new pmcupal { ANNEEV_XX = "2026", IDTPAL_MP = "PPT1" }, new pmcupal { ANNEEV_XX = "2026", IDTPAL_MP = "PPT2" },
                new pmcupal { ANNEEV_XX = "2026", IDTPAL_MP = "PPT3" },
                new pmcutrf { IDTPAL_MP = "PPT2", P2WTCK_TR = true }, new pmcutrf { IDTPAL_MP = "PPT3", P2WTCK_TR = false });
            return Task.CompletedTask;
        });

        using var wrapper = NewDal();
        // The predicate gets null for a palette without a transfer. It therefore keeps PPT1 and
        // PPT3 and drops PPT2.
        var pending = await new PaletteInterfaceTransferManager().GetPendingPalettesIdentifiers(wrapper.Dal, "2026",
            trf => trf == null || !trf.P2WTCK_TR, ["PPT1", "PPT2", "PPT3"]);
        Assert.Equal(["PPT1", "PPT3"], pending.Order());
    }

    /// <summary>
    /// User context passed to the duties managers. It is built once and shared by the tests.
    /// </summary>
    private static readonly CalreRex.Data.Base.Model.UserContext Admin = new(new CalreRex.Data.Base.Model.butilis { CODUTI_UT = "ADMIN", NIVEAU_UT = 1 });

    /// <summary>
    /// Seeds, for one harvester, a duty of 10 at 0.8 in town T1 and a surface of 5 at 1.2 in town
    /// T2, both with PSUR01_SU "M1".
    /// </summary>
    private static Task AddSurfaceDuties(string harvester) => Run(dal =>
    {
        ((IEfDal)dal).Context.AddRange(
            new pdrvdgs { ANNEEV_XX = "2026", TIEEXB_SU = harvester, CODCOM_CO = "T1", PSUR01_SU = "M1", QTEEXB_SU = 10, PSUEXB_SU = 0.8, RH_MOY = 0.8 },
            new psurfac { ANNEEV_XX = "2026", CODTIE_TI = harvester, IDENTP_SU = harvester, TIEEXB_SU = harvester, CODCOM_CO = "T2", PSUR01_SU = "M1", QTEEXB_SU = 5, PSUEXB_SU = 1.2 });
        return Task.CompletedTask;
    });

    [Fact]
    public async Task SurfaceDutiesUniteDutiesWithSurfacesAndAddTheSharedSurfaces()
    {
        await Clean("SDT");
        await AddSurfaceDuties("SDTH");

        using var wrapper = NewDal();
        // Groups the results by town only.
        var duties = await new HarvestSurfaceDutiesManager().GetDutiesWithBreaks(wrapper.Dal, [BreakCriterion.Town],
            new HarvestSurfaceDutiesFilter("2026") { Harvesters = ["SDTH"] }, Admin);

        // Quantity 15 is the duty's 10 plus the shared surface's 5.
        var duty = Assert.Single(duties, d => d.Breaks.SequenceEqual(["T1"]));
        Assert.Equal(15, duty.Quantity);
        // The duty's own 10 × 0.8 counts with the shared 5 × 1.2: 14 over 15.
        Assert.Equal(14, duty.WeightTons, 6);
        // Specific weight is tons over quantity: 14 / 15, about 0.9333.
        Assert.Equal(14 / 15.0, duty.SpecificWeight, 6);
        var surface = Assert.Single(duties, d => d.Breaks.SequenceEqual(["T2"]));
        Assert.Equal(0.24, surface.DRY_MATTER_AVG, 6);
        Assert.Equal(10, surface.Quantity);
    }

    [Fact]
    public async Task SurfaceDutiesBySharingModeSumRowsWithoutSharingModeOrRanking()
    {
        await Clean("SMT");
        await AddSurfaceDuties("SMTH");

        using var wrapper = NewDal();
        // Both returned rows carry the same totals as the town view: 15 in quantity and 14 tons.
        var duties = await new HarvestSurfaceDutiesManager().GetDutiesBySharingMode(wrapper.Dal,
            new HarvestSurfaceDutiesFilter("2026") { Harvesters = ["SMTH"] }, Admin);

        Assert.Equal(2, duties.Count);
        // Tons are rounded to six decimals so that the float products 10 × 0.8 + 5 × 1.2 compare
        // exactly.
        Assert.All(duties, d => Assert.Equal((15.0, 14.0), (d.Quantity, Math.Round(d.WeightTons, 6))));
    }

    [Fact]
    public async Task ClaimDutiesReadTheAskedColumnSetAndTheirSurface()
    {
        await Clean("CDT");
        await Run(async dal =>
        {
            var context = ((IEfDal)dal).Context;
            var surface = new pdrdoit { CODPAYS_X = "CDTFR", DEPT_XXX = "51", SURAIRE_X = 2.5 };
            context.Add(surface);
            // The surface is saved first because its NUMENR_XX is only assigned by the save, and
            // the claim row stores it in NUMDOIT_XX.
            await context.SaveChangesAsync();
            context.Add(new pdrrevd { NUMREC_X1 = "CDT1", ETABDU_XX = "E", NUMDOIT_XX = surface.NUMENR_XX, DROITXX_3_XX = 12.5m, NBDROISX_3 = 4, EXEM1_D3 = "S3" });
        });

        using var wrapper = NewDal();
        var options = new FindOptions();
        options.AddCriterion(Criteria.Equals("NUMREC_X1", "CDT1"));
        // Mode3 reads the duty columns whose names end in 3 in the seed, joined to the surface row
        // through NUMDOIT_XX.
        var claim = Assert.Single(await new ClaimDutiesManager().GetDuties(wrapper.Dal, ClaimTrackingMode.Mode3, options));
        Assert.Equal((12.5m, 4, "S3"), (claim.Duties.PostureDuty, claim.Duties.NumberOfDuties, claim.Duties.SelectedSerials));
        Assert.Equal(("CDTFR", 2.5), (claim.Surface.Country, claim.Surface.Surface));
    }

    [Fact]
    public async Task CapitalStateSumsSignedConvertedMovementsPerProductAndThird()
    {
        await Clean("CST");
        // Movement CSTB1 with sign "<" carries 100. Movement CSTB2 with sign ">" carries 20 and a
        // rate of 1.5, giving an output of 20 × 1.5 = 30, reported as -30.
        await Run(dal =>
        {
            ((IEfDal)dal).Context.AddRange(
                new pprocso { CODPCS_PC = "CSTP", LIBPCS_PC = "Parts", TYPGST_PC = "SUR" },
                new pmcsent { IDTMCS_ME = "CSTB1", CODSOC_SO = "CSTS", CODPCS_PC = "CSTP", SIGBIL_ME = "", SIGCAT_ME = "<", VALIDE_ME = true, DATMCS_ME = new DateOnly(2026, 1, 5) },
                new pmcsdet { IDTMCD_MD = "CSTD1", IDTMCS_ME = "CSTB1", CODTIE_TI = "CSTT", MOUMVT_MV = 100 },
                new pmcsent { IDTMCS_ME = "CSTB2", CODSOC_SO = "CSTS", CODPCS_PC = "CSTP", SIGBIL_ME = "S", SIGCAT_ME = ">", VALIDE_ME = true, DATMCS_ME = new DateOnly(2026, 2, 5) },
                new pmcsdet { IDTMCD_MD = "CSTD2", IDTMCS_ME = "CSTB2", CODTIE_TI = "CSTT", MOUMVT_MV = 20 },
                new pcmvcso { IDTMCS_ME = "CSTB2", TAUCHG_CH = 1.5m });
            return Task.CompletedTask;
        });

        // Computed twice on one context: the second computation reads the movements as stored.
        using var wrapper = NewDal();
        // The CapitalShare manager, named in full because of the Impl using directives.
        var manager = new CalreRex.Data.Entities.Manager.Impl.CapitalShare.MovementManager();
        var options = new CapitalStateOptions { Filters = new CapitalStateFilters { Company = "CSTS", Type = CapitalShareType.Share, StartDate = new DateTime(2026, 1, 1) } };
        await manager.ComputeState(wrapper.Dal, options);
        var state = Assert.Single(await manager.ComputeState(wrapper.Dal, options));
        Assert.Equal(("CSTP", "CSTT", CapitalShareType.Share), (state.Product.CODPCS_PC, state.Third, state.Type));
        Assert.Equal((100m, -30m), (state.RealAmount.Input, state.RealAmount.Output));
        // Both movement identifiers that fed the sum are listed, in this order.
        Assert.Equal(["CSTD1", "CSTD2"], state.IdtsMovements);
        // The tracked detail still holds 20, so the 1.5 rate is applied to the computed amounts
        // and not written into the entity.
        Assert.Equal(20m, ((IEfDal)wrapper.Dal).Context.Set<pmcsdet>().Local.Single(x => x.IDTMCD_MD == "CSTD2").MOUMVT_MV);
    }
}

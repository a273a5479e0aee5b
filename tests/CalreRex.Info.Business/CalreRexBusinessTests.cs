/*
 * Runs the harvest program's business workers against two real MySQL databases, one for apports
 * and one for base. The constructor rebuilds an Autofac container, a cache provider and a current
 * login before every test. Each test first calls Seed, which clears and re-inserts a fixed set of
 * rows for year 2091 and center H8, then drives a worker through Run. Run opens a DalApports, runs
 * the work in a transaction and commits. Sql and Insert are thin wrappers over Run, so seeding,
 * the worker call and each assertion read commit separately, and later calls see earlier writes.
 * The providers, container and login are static, so the collection attribute keeps these tests
 * from running in parallel with other tests in that collection.
 */
using Autofac;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using BriroDor.EntityFramework.Core.Base;
using CalreRex.Data.Base;
using CalreRex.Data.Base.Manager.Impl;
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Impl.Base;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Harvest.Batch;
using CalreRex.Info.Business.Harvest.Weighing;
using CalreRex.Info.Business.HarvestFollowUp.Dock;
using CalreRex.Info.Business.HarvestFollowUp.Palettes;
using CalreRex.Info.Business.Stocks;
using CalreRex.Info.Business.Surfaces;
using CalreRex.Info.Model.Stocks.Command;
using CalreRex.Info.Mapping.Harvest;
using CalreRex.Info.Model.Harvest;
using CalreRex.Info.Model.HarvestFollowUp;
using CalreRex.Info.Model.Surfaces;
using Id.Common.Tools;
using Id.Common.Validation;
using Id.Security.Base;
using Id.Service.Base;
using Id.Tests.BaseData;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Id.Tests.CalreRexBusiness;

/// <summary>
/// Business rules of the harvest program against the apports and base databases, with the
/// managers, mappers and named DAL wrappers registered as the host registers them, and user H8T
/// (level 0: every option granted).
/// </summary>
[Collection(ManagersContainer.Name)]
public class CalreRexBusinessTests
{
    /// <summary>
    /// Passed to every DalApports and DalBase and to the login, so all connections and the current
    /// user share one tenant.
    /// </summary>
    private static readonly TenantInfo Tenant = new() { Name = "tests" };

    /// <summary>
    /// xUnit creates a new instance for each test, so this runs before every test and overwrites
    /// the static providers, container and login each time.
    /// </summary>
    public CalreRexBusinessTests()
    {
        // Both DAL wrapper families read their connection string from these static providers, so
        // they must be set before any DalApports or DalBase is created.
        AbstractEfMySqlDalWrapper<CalreRex.Data.Entities.Model.Entities>.ConnectionStringProvider = new TestConnections("calrerex_apports");
        AbstractEfMySqlDalWrapper<CalreRex.Data.Base.Model.Entities>.ConnectionStringProvider = new TestConnections("calrerex_base");
        var builder = new ContainerBuilder();
        // Registers every non-abstract type with at least one public constructor from the three
        // assemblies, under each interface it implements. Static classes and abstract bases are
        // left out because Autofac could not build them.
        builder.RegisterAssemblyTypes(typeof(TownManager).Assembly, typeof(UserManager).Assembly, typeof(WeighingBillDataToInfo).Assembly)
            .Where(t => !t.IsAbstract && t.GetConstructors().Length > 0).AsImplementedInterfaces();
        // The keyed registrations let code that resolves IDalApports or IDalBase by these names
        // get the concrete wrappers.
        builder.RegisterType<DalApports>().Keyed<IDalApports>("DalApportsWrapper");
        builder.RegisterType<DalBase>().Keyed<IDalBase>("DalBaseWrapper");
        GlobalAutofacContainer.Container = builder.Build();
        var services = new ServiceCollection();
        // FusionCache lives in a separate Microsoft DI provider, reached through ServiceAccessor
        // by code that resolves services outside Autofac.
        services.AddFusionCache("tests");
        Id.Service.Base.ServiceProvider.ServiceAccessor = new ServiceAccessor(services.BuildServiceProvider());
        // Keepers is a static list that outlives test instances, so only one Keeper is added
        // however many times the constructor runs.
        if (!LoginValidation.Keepers.OfType<Keeper>().Any()) LoginValidation.Keepers.Add(new Keeper());
        // H8T is the user SeedUser writes with level 0 in the base database.
        LoginValidation.SetCurrent(new UserLogin { UserId = "H8T", Tenant = Tenant });
    }

    /// <summary>
    /// Holds whatever login SetCurrent stores and always reports itself usable.
    /// </summary>
    private sealed class Keeper : IUserLoginKeeper
    {
        public UserLogin CurrentLogin { get; set; } = null!;
        public bool IsUsable => true;
    }

    /// <summary>
    /// Awaits the work between opening and committing the transaction, then disposes the DAL. If
    /// the work throws, the commit is skipped and the exception reaches the caller; the
    /// Assert.ThrowsAsync tests rely on this to see validation failures.
    /// </summary>
    internal static async Task<T> Run<T>(Func<DalApports, Task<T>> work)
    {
        using var dal = new DalApports(Tenant);
        await dal.Dal.OpenTransactionAsync();
        var result = await work(dal);
        await dal.Dal.CommitTransactionAsync();
        return result;
    }

    /// <summary>
    /// Several statements separated by semicolons can go in one string, as Seed does, and all of
    /// them run inside the same transaction.
    /// </summary>
    internal static Task Sql(string sql) => Run(dal => ((IEfDal)dal.Dal).Context.Database.ExecuteSqlRawAsync(sql));

    /// <summary>
    /// The rows are only added to the context here. The Task.FromResult(0) exists only to fit Run's
    /// Func&lt;DalApports, Task&lt;T&gt;&gt; shape.
    /// </summary>
    internal static Task Insert(params object[] rows) => Run(dal =>
    {
        ((IEfDal)dal.Dal).Context.AddRange(rows);
        return Task.FromResult(0);
    });

    /// <summary>
    /// Works on the base database through its own DalBase, outside Run. Deleting H8T before adding
    /// it again lets the test run repeatedly without a duplicate key.
    /// </summary>
    private static async Task SeedUser()
    {
        using var dal = new DalBase(Tenant);
        var context = ((IEfDal)dal.Dal).Context;
        await context.Database.ExecuteSqlRawAsync("DELETE FROM butilis WHERE CODUTI_UT = 'H8T'");
        context.Add(new butilis { CODUTI_UT = "H8T", NOMUTI_UT = "H8T", OBSERV_UT = "", NIVEAU_UT = 0 });
        await context.SaveChangesAsync();
    }

    /// <summary>Year 2091, center H8: a bill B1 with palette P1 (one line shared lessor/sharecropper)
    /// and palette P2 deleted, on batch L1; an empty batch L2 and the center's transfer scale.</summary>
    private static async Task Seed()
    {
        // The pmcuact rows are found through a subquery on pmcupal, so this delete must run before
        // the loop removes the 2091 rows from pmcupal.
        await SeedUser();
        await Sql("DELETE FROM pmcuact WHERE IDTPAL_MP IN (SELECT IDTPAL_MP FROM pmcupal WHERE ANNEEV_XX = '2091')");
        // Year-scoped cleanup that makes every run start from the same rows.
        foreach (var table in new[] { "pbpesee", "pbprapp", "pbpvent", "pbplots", "pbplotd", "pmcupal", "pannees" })
            await Sql($"DELETE FROM {table} WHERE ANNEEV_XX = '2091'");
        // These rows are keyed by the H8 codes rather than by year. The ptslotd delete selects
        // through ptslote, so it comes before ptslote in the same batch.
        await Sql("DELETE FROM pbascul WHERE CODCEN_CN = 'H8'; DELETE FROM ptiersp WHERE CODTIE_TI = 'H8T1'; DELETE FROM psurfac WHERE ANNEEV_XX = '2091';" +
                  "DELETE FROM pcepage WHERE CODCEP_CE = 'H8V'; DELETE FROM pequipe WHERE CODEQU_EQ = 'H8E'; DELETE FROM pcentre WHERE CODCEN_CN = 'H8'; DELETE FROM putimcu WHERE CODUTI_UT = 'H8T';" +
                  "DELETE FROM ptypcsk WHERE CODTYP_CS = 'H8K'; DELETE FROM pcptstk WHERE CODTYP_CS = 'H8K'; DELETE FROM ptslotd WHERE IDTTRS_TE IN (SELECT IDTTRS_TE FROM ptslote WHERE ANNEEV_XX = '2091'); DELETE FROM ptslote WHERE ANNEEV_XX = '2091'");
        await Insert(
            new pbpesee { ANNEEV_XX = "2091", CNTPES_XX = "H8", NUMERO_BP = "B1", LIVREU_XX = "H8T1", DATBON_BP = "20910915", HEUBON_BP = "0800", PDSNET_BP = 1000 },
            Palette("P1", 0), Palette("P2", 1),
            Line("P1", "001", "B", 600, 0), Line("P1", "001", "M", 400, 0), Line("P2", "001", "B", 500, 1),
            Batch("L1", 2000), Batch("L2", 2000),
            new pbascul { CODBSC_BC = "H8B", CODCEN_CN = "H8", TRANSF_BC = true, ACTIVE_XX = true },
            new ptiersp { CODTIE_TI = "H8T1", NOMTIE_TI = "Harvester" },
            new pannees { ANNEEV_XX = "2091" }, new pcepage { CODCEP_CE = "H8V", ACTIVE_XX = true }, new pequipe { CODEQU_EQ = "H8E", ACTIVE_XX = true },
            new pcentre { CODCEN_CN = "H8", ACTIVE_XX = true, SCNPAL_CN = "" }, new putimcu { CODUTI_UT = "H8T", PROFIL_CU = "SUP" },
            new ptypcsk { CODTYP_CS = "H8K", CODTYP_TM = "H8M", TAINUM_CS = 6 },
            new psurfac { ANNEEV_XX = "2091", CODTIE_TI = "H8T1", IDENTP_SU = "H8S1", CODCOM_CO = "H8C", CODCEP_CE = "CH" });
    }

    /// <summary>
    /// The deleted flag goes into TRCNSU_BP. The palette identifier is stored both as IDTAPP_BP and
    /// as NUMLIG_BP.
    /// </summary>
    private static pbprapp Palette(string id, ushort deleted) => new()
    {
        ANNEEV_XX = "2091", CNTPES_XX = "H8", NUMERO_BP = "B1", IDTAPP_BP = id, NUMLIG_BP = id, TRCNSU_BP = deleted, PDSNET_BP = 1000, CODCEP_CE = "CH", SRFCTI_BP = "H8T1", SRFCID_BP = "H8S1"
    };

    /// <summary>
    /// Every line sits on batch L1 through LOTPES_BP, with delivery type C. The part code (B or M)
    /// selects lessor or sharecropper.
    /// </summary>
    private static pbpvent Line(string palette, string line, string part, double weight, ushort deleted) => new()
    {
        ANNEEV_XX = "2091", CNTPES_XX = "H8", NUMERO_BP = "B1", IDTAPP_BP = palette, NUMLIG_BP = line, TYPVTL_BP = part, TYPLIV_BP = "C",
        PDSNET_BP = weight, TRCNSU_BP = deleted, LOTPES_BP = "L1", CODTIE_TI = "H8T1", IDENTP_SU = "H8S1"
    };

    /// <summary>
    /// Builds a batch row of type L for center H8 and variety CH.
    /// </summary>
    private static pbplots Batch(string number, double capacity) => new()
    {
        ANNEEV_XX = "2091", CODCEN_CN = "H8", NUMLOT_LO = number, CAPACI_LO = capacity, CODCEP_CE = "CH", TYPLOT_LO = "L", TYPLIV_LO = ""
    };

    [Fact]
    public async Task WeighingBillComesWithItsPalettesAndOneVentilationPerLineWithoutTheDeletedOnes()
    {
        await Seed();
        var bill = await Run(dal => new WeighingBillWorker(dal) { WithDetails = true }.GetByCode(new WeighingBillKey("2091", "H8", "B1")));

        var palette = Assert.Single(bill.Palettes);
        var ventilation = Assert.Single(palette.Ventilations);
        Assert.Equal((600m, 400m), (ventilation.LessorPart.Destination.NetWeight, ventilation.SharecropperPart.Destination.NetWeight));
        Assert.Equal(new DateTime(2091, 9, 15, 8, 0, 0), bill.BillDateTime);

        // With WithDeletedLines set, P2 comes back, giving 2 palettes. A bill number absent from
        // the seed must throw DataNotFoundException instead of returning null.
        var history = await Run(dal => new WeighingBillWorker(dal) { WithDetails = true, WithDeletedLines = true }.GetByCode(new WeighingBillKey("2091", "H8", "B1")));
        Assert.Equal(2, history.Palettes.Count);
        await Assert.ThrowsAsync<Id.Common.Exceptions.Data.DataNotFoundException>(() => Run(dal => new WeighingBillWorker(dal).GetByCode(new WeighingBillKey("2091", "H8", "NONE"))));
    }

    [Fact]
    public async Task PartOfALineTransferredToAnotherBatchIsSplitAndTraced()
    {
        await Seed();
        // The base DAL is opened inside Run, so it lives only as long as this one transfer.
        var transfer = await Run(async dal =>
        {
            using var dalBase = new DalBase(Tenant);
            return await new BatchTransferWorker(dalBase, dal, null!).Transfer(new BatchTransferModel
            {
                Source = new GrapeBatchIdentifier { Year = "2091", Center = "H8", Number = "L1" },
                Destination = new GrapeBatchIdentifier { Year = "2091", Center = "H8", Number = "L2" },
                Lines = [new WeighingLineTransfer { BillNumber = "B1", WeighingPaletteIdentifier = "P1", LineNumber = 1, LineType = "B", Quantity = 200 }]
            });
        });

        var detail = Assert.Single(transfer.Details);
        Assert.Equal(("1", "L1"), (transfer.TransferNumber, transfer.OriginBatch));
        var lines = await Run(dal => ((IEfDal)dal.Dal).Context.Set<pbpvent>().Where(x => x.ANNEEV_XX == "2091" && x.IDTAPP_BP == "P1" && x.TYPVTL_BP == "B").OrderBy(x => x.NUMLIG_BP).ToListAsync());
        Assert.Equal([("001", "L1", 400.0), ("002", "L2", 200.0)], lines.Select(x => (x.NUMLIG_BP, x.LOTPES_BP, x.PDSNET_BP)));
        Assert.Equal(("L1", 2), (lines[1].ORGLOT_BP, detail.Destination.LineNumber));
    }

    [Fact]
    public async Task PaletteIsCreatedThenPreparedForACenterAndAnUnknownActionIsRefused()
    {
        await Seed();
        // A new palette starts in state CRE.
        var palette = await Run(dal => new PaletteCreator(dal, null!).Create(new PaletteHeaderInfo
        {
            Year = "2091", ExternalCode = "H8P1", GrapeVariety = "H8V", HarvestTeam = "H8E", CratesCount = 10
        }));
        Assert.Equal("CRE", palette.CurrentState);

        PaletteActionInfo Action(string type) => new() { ActionType = type, ActionDateTime = new DateTime(2091, 9, 15, 9, 0, 0), ArrivalCenter = "H8" };
        // A PRE action with arrival center H8 should update the palette row's state and arrival
        // center. A count of 2 action rows means creation also recorded an action.
        await Run(dal => new PaletteActionCreator(dal, null!).CreateAction("2091", palette.Identifier!, Action("PRE")));
        var stored = await Run(dal => ((IEfDal)dal.Dal).Context.Set<pmcupal>().SingleAsync(x => x.IDTPAL_MP == palette.Identifier));
        Assert.Equal(("PRE", "H8"), (stored.ETACRT_MP, stored.CENARR_MP));
        Assert.Equal(2, await Run(dal => ((IEfDal)dal.Dal).Context.Set<pmcuact>().CountAsync(x => x.IDTPAL_MP == palette.Identifier)));

        // An unknown action type is refused with a failure on the TypeAction field, not with a
        // generic exception.
        var refused = await Assert.ThrowsAsync<DataValidationException>(() => Run(dal => new PaletteActionCreator(dal, null!).CreateAction("2091", palette.Identifier!, Action("XXX"))));
        Assert.Contains(refused.Result.Failures, f => f.FieldName == "TypeAction");
    }

    [Fact]
    public async Task StockCommandOnAnUnknownCompanyAndModelIsRefusedByItsValidator()
    {
        await Seed();
        // Expects exactly three failures, in this order: company required, model required, and at
        // least one article line. The seed defines neither company H8S nor the model in the form
        // the validator needs, and Articles is empty.
        var refused = await Assert.ThrowsAsync<DataValidationException>(() => Run(async dal =>
        {
            using var dalBase = new DalBase(Tenant);
            return await new StockCommandWorker(dal, dalBase).Create(new StockCommandInfo
            {
                Company = "H8S", Model = "H8M", Label = "Command", CommandDate = new DateOnly(2091, 9, 15), MovementDate = new DateOnly(2091, 9, 16), Articles = []
            });
        }));
        Assert.Equal(["La société est obligatoire", "Le modèle est obligatoire", "Le bon doit comporter au moins une ligne d'article"],
            refused.Result.Failures.Select(f => f.Message));
    }

    [Fact]
    public async Task NewQuantityOnAStockLineWithoutDutyLinesReachesTheValidatorWhenDutyQuantitiesAreRecomputed()
    {
        await Seed();
        // Stock rows are cleared by their own codes before insertion, since Seed does not touch
        // these tables.
        await Sql("DELETE FROM pcstent WHERE IDTCSE_SE = 'H8C'; DELETE FROM pcstart WHERE IDTCSE_SE = 'H8C'; DELETE FROM particl WHERE CODART_AR = 'H8A'; DELETE FROM pfamart WHERE CODFAR_FA = 'H8F'; DELETE FROM punifac WHERE CODUNI_UF = 'H8U'");
        // The unit has 2 decimals. The command H8C is in state VAL and has one line of quantity 10
        // for article H8A.
        await Insert(new punifac { CODUNI_UF = "H8U", NBRDEC_UF = 2 }, new pfamart { CODFAR_FA = "H8F" }, new particl { CODART_AR = "H8A", CODFAR_FA = "H8F", CODUNI_UF = "H8U" },
            new pcstent { IDTCSE_SE = "H8C", CODSOC_SO = "H8S", CODMOD_MS = "H8M", ETATCD_SE = "VAL" }, new pcstart { IDTCSE_SE = "H8C", IDTCSA_SA = "H8L", CODART_AR = "H8A", NUMLIG_SA = 1, QUANTI_SA = 10 });

        // Raising the quantity from 10 to 12 with RecomputeQuantities should end with a single
        // failure saying the command is validated. This means the recompute path still reaches the
        // validator that refuses changes to a VAL command.
        var refused = await Assert.ThrowsAsync<DataValidationException>(() => Run(async dal =>
        {
            using var dalBase = new DalBase(Tenant);
            return await new StockCommandWorker(dal, dalBase) { DutyLinesBehavior = DutyArticlesBehavior.RecomputeQuantities }.Update("H8C", new StockCommandInfo
            {
                Company = "H8S", Model = "H8M", Label = "Command", CommandDate = new DateOnly(2091, 9, 15), MovementDate = new DateOnly(2091, 9, 16), Articles = [new StockCommandArticleInfo { Article = "H8A", Quantity = 12 }]
            });
        }));
        Assert.Equal(["La commande de stock est validée"], refused.Result.Failures.Select(f => f.Message));
    }

    [Fact]
    public async Task FreeSharingModeKeepsItsPropertyTypeAndLabelThroughCreateAndUpdate()
    {
        await Seed();
        // With an empty sql_mode, MySQL leaves strict mode, so the columns this raw INSERT omits
        // take implicit defaults instead of failing.
        await Sql("DELETE FROM pmexplo WHERE CODMEX_MX = 'H8W'; DELETE FROM pfairev WHERE CODFVA_FV = 'H8W';" +
                  "SET SESSION sql_mode = ''; INSERT INTO pfairev (CODFVA_FV, LIBFVA_FV, LIBRED_FV, ACTIVE_XX) VALUES ('H8W', 'Free mode', 'Free', 1)");
        SharingModeInfo Mode() => new() { PropertyType = "H8W", Type = SharingType.None, Computation = new SharingComputation() };
        // One DalBase is shared by every Run call in this test, while each call gets a fresh
        // DalApports.
        using var dalBase = new DalBase(Tenant);
        await Run(dal => new SharingModeWorker(dal, dalBase).Create(Mode()));

        await Run(dal => new SharingModeWorker(dal, dalBase).Update(new SharingModeKey { Code = "H8W" }, Mode()));

        // After both create and update, the row must still point to property type H8W and carry
        // the label LIBFVA_FV set on pfairev ("Free mode").
        var stored = await Run(dal => ((IEfDal)dal.Dal).Context.Set<pmexplo>().SingleAsync(x => x.CODMEX_MX == "H8W"));
        Assert.Equal(("H8W", "Free mode"), (stored.CODFVA_FV, stored.LIBMEX_MX));
    }

    [Fact]
    public async Task PercentSharingModesWithFractionalPercentagesGetDistinctCodes()
    {
        await Seed();
        await Sql("DELETE FROM pmexplo WHERE CODFVA_FV = 'H8X'; DELETE FROM pfairev WHERE CODFVA_FV = 'H8X';" +
                  "SET SESSION sql_mode = ''; INSERT INTO pfairev (CODFVA_FV, LIBFVA_FV, LIBRED_FV, ACTIVE_XX) VALUES ('H8X', 'Percent mode', 'Pct', 1)");
        SharingModeInfo Mode(double percentage) => new() { PropertyType = "H8X", Type = SharingType.Percent, Computation = new SharingComputation { Percentage = percentage } };
        using var dalBase = new DalBase(Tenant);
        // Two modes differing only in the first decimal must not collide.
        await Run(dal => new SharingModeWorker(dal, dalBase).Create(Mode(65.5)));
        await Run(dal => new SharingModeWorker(dal, dalBase).Create(Mode(65.6)));

        var codes = await Run(dal => ((IEfDal)dal.Dal).Context.Set<pmexplo>().Where(x => x.CODFVA_FV == "H8X").Select(x => x.CODMEX_MX).OrderBy(x => x).ToListAsync());
        // The code is the property type, then P, the integer part of the percentage, a dash and
        // two fraction digits: 65.5 gives H8XP65-50 and 65.6 gives H8XP65-60.
        Assert.Equal(["H8XP65-50", "H8XP65-60"], codes);
    }

    [Fact]
    public async Task QualityNotationIsDeactivatedByAnUpdate()
    {
        await Seed();
        await Sql("DELETE FROM pntqual WHERE CODNOT_NQ = 'H8N'");
        QualityNotationInfo Note(bool active) => new() { Code = "H8N", Label = "Note", ShortLabel = "N", ActiveData = active };
        using var dalBase = new DalBase(Tenant);
        // Creates the notation active, then updates only ActiveData to false.
        await Run(dal => new QualityNotationWorker(dal, dalBase).Create(Note(true)));

        await Run(dal => new QualityNotationWorker(dal, dalBase).Update(new QualityNotationKey { Code = "H8N" }, Note(false)));

        // Reads back through the worker's own GetByCode, so the check covers both the write and
        // the read mapping.
        Assert.False((await Run(dal => new QualityNotationWorker(dal, dalBase).GetByCode(new QualityNotationKey { Code = "H8N" }))).ActiveData);
    }
}

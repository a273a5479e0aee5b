/*
 * Integration tests that drive the winery workers for must entries, winery and cistern transfers,
 * bottling, tastings, analyses, samples and tank inventories against a real cuverie database, and
 * assert on what they return, refuse or store. The constructor sets up global state before each
 * test: the connection provider, the Autofac container, a service provider with a fusion cache,
 * and a login for user TESTS. Each test first calls Seed, which deletes and re-inserts the rows
 * whose codes start with B (sites, locations, tanks, operations, product, analysis type), and then
 * performs each step through Run. Run opens its own DAL and transaction per step, so a later step
 * reads what an earlier one committed. Mediator calls are captured by the Sent proxy instead of
 * being dispatched, and the tests that write to tables Seed does not clear delete those rows again
 * in a finally block.
 */
using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.Text.Json;
using Autofac;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using BriroDor.EntityFramework.Core.Base;
using Id.Common.Tools;
using Id.Common.Validation;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Impl.Tank;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Analysis;
using Id.Cuverie.Info.Business.External.Docadmin;
using Id.Cuverie.Info.Business.Inventory;
using Id.Cuverie.Info.Business.Movement;
using Id.Cuverie.Info.Business.Movement.InputOutput;
using Id.Cuverie.Info.Business.Movement.Transfer;
using Id.Cuverie.Info.Business.Movement.Tasting;
using Id.Cuverie.Info.Business.Movement.Winery;
using Id.Cuverie.Info.Business.Sample;
using Id.Cuverie.Info.Mapping.Movement;
using Id.Cuverie.Model.Inventory;
using Id.Cuverie.Model.Movement;
using Id.Cuverie.Model.Movement.InputOutput;
using Id.Cuverie.Model.Movement.Transfer;
using Id.Cuverie.Model.Movement.Winery;
using Id.Cuverie.Model.Sample;
using Id.Security.Base;
using Id.Service.Base;
using Id.Tests.BaseData;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Id.Tests.CuverieBusiness;

/// <summary>
/// Business rules of the winery against the cuverie database, with the managers, mappers and the
/// named DAL wrapper registered as the host registers them, and user TESTS (level administrator).
/// </summary>
[Collection(ManagersContainer.Name)]
public class CuverieBusinessTests
{
    /// <summary>
    /// One tenant is shared by the login, every DalCuverie opened in Run and the modules lookup, so
    /// all of them work on the same tenant data.
    /// </summary>
    private static readonly TenantInfo Tenant = new() { Name = "tests" };

    /// <summary>
    /// xUnit builds a new instance for each test, so this constructor runs before every test and
    /// replaces the global container and service accessor each time. The Collection attribute keeps
    /// these tests from running in parallel with each other, which matters because all of this
    /// state is static.
    /// </summary>
    public CuverieBusinessTests()
    {
        // The static connection provider has to be in place before any DalCuverie is created,
        // since every DAL built in Run reads its connection through it.
        AbstractEfMySqlDalWrapper<Entities>.ConnectionStringProvider = new TestConnections("cuverie");
        var builder = new ContainerBuilder();
        // Registers every non-abstract class with at least one public constructor from the two
        // assemblies under all the interfaces it implements. Types with no public constructor are
        // filtered out because Autofac could not build them.
        builder.RegisterAssemblyTypes(typeof(TankManager).Assembly, typeof(MovementDataToInfo).Assembly).Where(t => !t.IsAbstract && t.GetConstructors().Length > 0).AsImplementedInterfaces();
        // The DAL is registered only under the key "DalCuverieWrapper", so code resolving
        // IDalCuverie has to ask for that exact key.
        builder.RegisterType<DalCuverie>().Keyed<IDalCuverie>("DalCuverieWrapper");
        GlobalAutofacContainer.Container = builder.Build();
        var services = new ServiceCollection();
        // The fusion cache is registered under the name "tests" and reached through the static
        // ServiceAccessor, which is rebuilt for each test.
        services.AddFusionCache("tests");
        Id.Service.Base.ServiceProvider.ServiceAccessor = new ServiceAccessor(services.BuildServiceProvider());
        // Keepers is a static list that outlives each test instance, so the guard adds a Keeper
        // only once instead of once per constructor run.
        if (!LoginValidation.Keepers.OfType<Keeper>().Any()) LoginValidation.Keepers.Add(new Keeper());
        // User TESTS matches the utilis row that Seed inserts with level 1 and the situti rows
        // that grant that user sites BS1 and BS2.
        LoginValidation.SetCurrent(new UserLogin { UserId = "TESTS", Tenant = Tenant });
    }

    /// <summary>
    /// Minimal login keeper: it stores whatever login is assigned to it and always reports itself
    /// usable.
    /// </summary>
    private sealed class Keeper : IUserLoginKeeper
    {
        public UserLogin CurrentLogin { get; set; } = null!;
        public bool IsUsable => true;
    }

    /// <summary>Records what the workers send.</summary>
    public class Sent : DispatchProxy
    {
        /// <summary>
        /// Each intercepted call appends its first argument here, in call order. Tests count or
        /// inspect this list after casting the proxy back to Sent.
        /// </summary>
        public List<object> Requests { get; } = [];

        /// <summary>
        /// Handles every method of the proxied interface the same way. It requires each call to
        /// pass at least one argument, and it hands back a completed Task, so an awaited Send or
        /// Publish finishes at once without any handler running.
        /// </summary>
        protected override object? Invoke(MethodInfo? method, object?[]? args)
        {
            Requests.Add(args![0]!);
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// Opens a fresh DalCuverie for the shared tenant, runs the work inside one transaction and
    /// commits it. If the work throws, the commit is skipped, the DAL is disposed and the exception
    /// reaches the caller, which is how the Assert.ThrowsAsync checks receive a
    /// DataValidationException.
    /// </summary>
    private static async Task<T> Run<T>(Func<DalCuverie, Task<T>> work)
    {
        using var dal = new DalCuverie(Tenant);
        await dal.Dal.OpenTransactionAsync();
        var result = await work(dal);
        await dal.Dal.CommitTransactionAsync();
        return result;
    }

    /// <summary>
    /// Runs raw SQL through the EF context inside Run's transaction. Several statements may be
    /// joined by semicolons in one string, and the affected-row count is discarded.
    /// </summary>
    private static Task Sql(string sql) => Run(dal => ((IEfDal)dal.Dal).Context.Database.ExecuteSqlRawAsync(sql));

    /// <summary>
    /// The rows are only added to the EF context here; Run's commit is what must persist them,
    /// since later steps read them back in separate transactions.
    /// </summary>
    private static Task Insert(params object[] rows) => Run(dal =>
    {
        ((IEfDal)dal.Dal).Context.AddRange(rows);
        // The dummy 0 exists only because Run needs a Task of some result type.
        return Task.FromResult(0);
    });

    /// <summary>The user, two sites, a product, tanks, operations and an analysis type the tests work on.</summary>
    private static async Task Seed()
    {
        // Child tables are cleared first, selected through the movement numbers of headers on BS
        // sites. This has to happen before the mvtent headers are deleted below, or the subquery
        // would no longer find those movement numbers.
        foreach (var table in new[] { "mvtope", "mvtlig", "mvtcom", "mvtana", "mvtmod", "mvtpre", "mvtlcc" })
            await Sql($"DELETE FROM {table} WHERE NUMMVT_MV IN (SELECT NUMMVT_MV FROM mvtent WHERE CODSIT_SE LIKE 'BS%')");
        // Deletes every row these tests may have left behind: user TESTS, codes starting BS, BT,
        // BO, BL, product BP1, analysis BAL, group BG1 and tank inventories. Each test therefore
        // starts from the same data whatever ran before it.
        await Sql("DELETE FROM mvtent WHERE CODSIT_SE LIKE 'BS%'; DELETE FROM cuvope WHERE CODCUV_CU LIKE 'BT%';" +
                  "DELETE FROM utilis WHERE CODUTI_UT = 'TESTS'; DELETE FROM site WHERE CODSIT_SE LIKE 'BS%';" +
                  "DELETE FROM produit WHERE CODPRO_PR = 'BP1'; DELETE FROM cuve WHERE CODCUV_CU LIKE 'BT%';" +
                  "DELETE FROM operent WHERE CODOPE_OP LIKE 'BO%'; DELETE FROM situti WHERE CODUTI_UT = 'TESTS'; DELETE FROM lieu WHERE CODLIE_LI LIKE 'BL%';" +
                  "DELETE FROM anaechd WHERE CODANA_AT = 'BAL'; DELETE FROM anaeche WHERE CODCUV_CU LIKE 'BT%'; DELETE FROM anagrp WHERE CODANA_AG = 'BG1'; DELETE FROM anatyp WHERE CODANA_AT = 'BAL';" +
                  "DELETE FROM invcuve WHERE CODSIT_SE LIKE 'BS%'; DELETE FROM invcuvd WHERE CODCUV_CU LIKE 'BT%'");
        // BT1 and BT2 are placed at BS1/BL1 and BT3 at BS2/BL2, so the cross-site transfers have a
        // tank on each site. BAL is given a maximum of "20" with a blocking flag, which the sample
        // test relies on, and the group is passed through Blank so its unused numbered slots are
        // empty strings.
        await Insert(new utilis { CODUTI_UT = "TESTS", NIVEAU_UT = 1 },
            new situti { CODUTI_UT = "TESTS", CODSIT_SE = "BS1" }, new situti { CODUTI_UT = "TESTS", CODSIT_SE = "BS2" },
            new site { CODSIT_SE = "BS1", LIBSIT_SE = "Site" }, new lieu { CODLIE_LI = "BL1", CODSIT_SE = "BS1" },
            new site { CODSIT_SE = "BS2", LIBSIT_SE = "Other" }, new lieu { CODLIE_LI = "BL2", CODSIT_SE = "BS2" },
            new produit { CODPRO_PR = "BP1", LIBPRO_PR = "Product" },
            Tank("BT1"), Tank("BT2"), Tank("BT3", "BS2", "BL2"),
            Operation("BOE", 1), Operation("BOT", 3), Operation("BOS", 8),
            Blank(new anagrp { CODANA_AG = "BG1", LIBANA_AG = "Group", CODANA_01 = "BAL" }), new anatyp { CODANA_AT = "BAL", LIBANA_AT = "Alcohol", TYPANA_AT = 1, VALMAX_AT = "20", VALBLQ_AT = "O" });
    }

    /// <summary>Unused numbered slots hold "", never NULL (the mappers read them as text).</summary>
    private static T Blank<T>(T row)
    {
        // Uses reflection over T's public properties and sets every string property that is still
        // null to "". For example, the anagrp row above keeps its code, label and CODANA_01
        // values, and all its other string columns become "". Properties of other types are left
        // untouched.
        foreach (var p in typeof(T).GetProperties().Where(p => p.PropertyType == typeof(string) && p.GetValue(row) == null))
            p.SetValue(row, "");
        return row;
    }

    /// <summary>
    /// Every seeded tank has capacity 100 and starts with no volume set. The site and location
    /// default to BS1/BL1.
    /// </summary>
    private static cuve Tank(string code, string site = "BS1", string location = "BL1") =>
        new() { CODCUV_CU = code, CODSIT_SE = site, CODLIE_LI = location, CAPACI_CU = 100, FORMCU_CU = "", FERMOU_CU = "O" };

    /// <summary>
    /// All test operations share the same flags and origin/destination counts and differ only in
    /// code and type. The label is simply the code.
    /// </summary>
    private static operent Operation(string code, int type) =>
        new() { CODOPE_OP = code, LIBOPE_OP = code, TYPOPE_OP = type, TSUIVI_OP = "T", INIVOL_OP = "", TYPOFT_OP = "", ACTIVE_OP = "O", NBRORI_OP = 1, NBRDES_OP = 9 };

    /// <summary>
    /// A valid must entry at BS1 on 2024-09-10 08:00 through operation BOE, with one cistern
    /// compartment and one ending into BT1. Because it is dated before the movements of 09-11 and
    /// 09-12 in other tests, BT1 holds this volume when those movements draw from it.
    /// </summary>
    private static IoMovementInfo MustEntry(string product, decimal volume) => new()
    {
        MovementKind = IoMovementKind.MustEntry, OperationCode = "BOE", Site = "BS1", Year = "2024", Valid = true,
        MovementInstant = new DateTime(2024, 9, 10, 8, 0, 0), Presses = [],
        CisternCompartments = [new IoMovementCisternCompartmentInfo
        {
            // Type "K" is the same code the directly inserted mvtlig rows in this file use for
            // tank lines.
            CompartmentNumber = 1, Endings = [new IoMovementLineEnd { Type = "K", Code = "BT1", Product = product, TransferedVolume = volume }]
        }]
    };

    [Fact]
    public async Task MustEntryIsStoredWithTheTankVolumeAfterItAndAnUnknownProductIsRefused()
    {
        // BT1 is empty after Seed, so an entry of 30 should give a movement volume of 30 and a
        // final tank volume of 30. Exactly one request should reach the mediator.
        await Seed();
        var mediator = DispatchProxy.Create<Id.Common.Mediator.IMediator, Sent>();
        var created = await Run(dal => new IoMovementWorker(dal, mediator).Create(MustEntry("BP1", 30)));

        Assert.Equal(30, created.Volume);
        Assert.Equal(30, created.CisternCompartments.Single().Endings.Single().FinalVolume);
        Assert.Single(((Sent)(object)mediator).Requests);

        // The second entry uses a product code that Seed never inserted, so creation is refused.
        // The expected failure message says, in French, that the product does not exist.
        var refused = await Assert.ThrowsAsync<DataValidationException>(() => Run(dal => new IoMovementWorker(dal, mediator).Create(MustEntry("NOPE", 30))));
        Assert.Contains(refused.Result.Failures, f => f.Message == "[Mouvement de ligne] Le produit n'existe pas.");
    }

    [Fact]
    public async Task ValidMustEntryIsStoredWithItsAdminAndReservedVolumesMarkedAsApplied()
    {
        await Seed();
        var mediator = DispatchProxy.Create<Id.Common.Mediator.IMediator, Sent>();
        var created = await Run(dal => new IoMovementWorker(dal, mediator).Create(MustEntry("BP1", 30)));

        // The header is read back untracked in a separate transaction, so the test sees the
        // committed MJVREG_OP and MJVRES_OP flags rather than any in-memory copy.
        var flags = await Run(dal => ((IEfDal)dal.Dal).Context.Set<mvtent>().AsNoTracking().Where(m => m.NUMMVT_MV == created.MovementNumber).Select(m => new { m.MJVREG_OP, m.MJVRES_OP }).SingleAsync());
        Assert.Equal(("O", "O"), (flags.MJVREG_OP, flags.MJVRES_OP));
    }

    [Fact]
    public async Task DocumentsUnderTheMovementNumberStayAssociatedWhenNoPrefixApplies()
    {
        await Seed();
        // The fake outside service listens on a free local port; that URL is also stored below as
        // the document service base address.
        var url = $"http://127.0.0.1:{Id.Tests.CalreRexApi.CalreRexHost.FreePort()}";
        var documents = Path.GetTempFileName();
        // The service's data file holds one document, key 1, whose numFacture equals the movement
        // number B99950 used below.
        await File.WriteAllTextAsync(documents, "{\"docadmin/documents\":{\"1\":{\"cle\":1,\"numFacture\":\"B99950\",\"numDca\":\"\"}}}");
        // Starts OutsideServices.dll from the test output directory with its URL and data file.
        // The process is killed in the finally block.
        using var process = Process.Start(new ProcessStartInfo("dotnet", $"OutsideServices.dll --urls {url} --data {documents}") { WorkingDirectory = AppContext.BaseDirectory })!;
        using var client = new HttpClient();
        Task<HttpResponseMessage> Find() => client.PatchAsync(url + "/docadmin/DocumentServices/find", new StringContent("{\"filter\":{}}", Encoding.UTF8, "application/json"));
        // Polls up to 60 times at 250 ms intervals, about 15 seconds in all, until a find call
        // completes. Any HTTP response counts, since PatchAsync does not fault on an error status,
        // and .Result blocks on each attempt.
        for (var i = 0; i < 60 && !Find().ContinueWith(t => t.IsCompletedSuccessfully).Result; i++) await Task.Delay(250);
        // Removes the interface parameters, BOE's detail row and any suidoc rows for B99950. It
        // runs both before setup and in finally, so no run leaves document settings behind.
        const string clear = "DELETE FROM paramcat WHERE TYPCAT_PC IN ('DAC_INTERF', 'DAC_CTRLRC', 'DAC_BASURL'); DELETE FROM operdet WHERE CODOPE_OP = 'BOE'; DELETE FROM suidoc WHERE NUMMVT_MV = 'B99950';";
        // Switches the document interface on, points its base URL at the fake service, and gives
        // operation BOE a CTRLRC_OP detail so the compartment below is covered by that setting.
        await Sql(clear + $"INSERT INTO paramcat (TYPCAT_PC, NUMERO_PC, VAMONE_PC, VATEXT_PC) VALUES ('DAC_INTERF', '01', 1, ''), ('DAC_CTRLRC', '01', 1, ''), ('DAC_BASURL', '01', 0, '{url}/docadmin/');" +
                  "INSERT INTO operdet (CODOPE_OP, TYPDET_OD, CODDET_OD, VALNUM_OD) VALUES ('BOE', 'OXX', 'CTRLRC_OP', 1)");
        try
        {
            // The must entry is given number B99950 and compartment operation BOE, so the
            // documents it looks for are the ones keyed by that number.
            var entry = MustEntry("BP1", 30);
            entry.MovementNumber = "B99950";
            entry.CisternCompartments[0].Operation = "BOE";
            await Run(async dal => { await new DocadminInterfaceFacade(dal).AssociateDocuments(entry); return 0; });

            // Single requires the service to still return exactly one document. Its numFacture
            // staying B99950 shows the association kept the plain movement number.
            var document = JsonDocument.Parse(await (await Find()).Content.ReadAsStringAsync()).RootElement.EnumerateArray().Single();
            Assert.Equal("B99950", document.GetProperty("numFacture").GetString());
        }
        finally
        {
            await Sql(clear);
            // Kill(true) ends the whole process tree, so no child of the dotnet host keeps the
            // port open.
            process.Kill(true);
            File.Delete(documents);
        }
    }

    [Fact]
    public async Task WineryTransferMovesTheVolumeBetweenTwoTanks()
    {
        // The must entry first puts 30 of BP1 in BT1, so the transfer below has a volume to draw.
        await Seed();
        var mediator = DispatchProxy.Create<Id.Common.Mediator.IMediator, Sent>();
        await Run(dal => new IoMovementWorker(dal, mediator).Create(MustEntry("BP1", 30)));

        // Moves 10 from BT1 to BT2 through operation BOT, which Seed created with type 3.
        var created = await Run(dal => new WineryMovementWorker(dal, mediator).Create(new WineryMovementInfo
        {
            Site = "BS1", Label = "Transfer", Valid = true, MovementInstant = new DateTime(2024, 9, 11, 8, 0, 0), PlannedInstant = new DateTime(2024, 9, 11, 8, 0, 0),
            Operations = [new WineryMovementOperationInfo
            {
                Operation = "BOT",
                Source = new SingleTankEndingInfo { Tank = new TankEndingInfo { Tank = "BT1", TransferedVolume = 10 } },
                Destination = new MultipleTanksEndingInfo { Tanks = [new TankEndingInfo { Tank = "BT2", Product = "BP1", TransferedVolume = 10 }] }
            }]
        }));

        var operation = created.Operations.Single();
        // The test expects winery movement numbers to start with "M".
        Assert.StartsWith("M", created.MovementNumber);
        // BT1 goes from 30 to 20 after giving 10, and BT2 goes from empty to 10 of BP1.
        Assert.Equal(20, ((ITankEndingInfo)operation.Source).TankEndings().Single().FinalVolume);
        var destination = ((ITankEndingInfo)operation.Destination).TankEndings().Single();
        Assert.Equal(("BP1", 10m), (destination.Product, destination.FinalVolume));
    }

    [Fact]
    public async Task UpdatingAWineryTransferToAnotherTankEmptiesTheTankNoLongerFilled()
    {
        await Seed();
        // BT4 is the tank the updated transfer will redirect its volume into.
        await Insert(Tank("BT4"));
        var mediator = DispatchProxy.Create<Id.Common.Mediator.IMediator, Sent>();
        await Run(dal => new IoMovementWorker(dal, mediator).Create(MustEntry("BP1", 30)));
        // Builds the same transfer each time, differing only in the destination tank, so the
        // update changes nothing but where the 10 go.
        WineryMovementInfo Transfer(string tank) => new()
        {
            Site = "BS1", Label = "Transfer", Valid = true, MovementInstant = new DateTime(2024, 9, 11, 8, 0, 0), PlannedInstant = new DateTime(2024, 9, 11, 8, 0, 0),
            Operations = [new WineryMovementOperationInfo
            {
                Operation = "BOT",
                Source = new SingleTankEndingInfo { Tank = new TankEndingInfo { Tank = "BT1", TransferedVolume = 10 } },
                Destination = new MultipleTanksEndingInfo { Tanks = [new TankEndingInfo { Tank = tank, Product = "BP1", TransferedVolume = 10 }] }
            }]
        };
        var created = await Run(dal => new WineryMovementWorker(dal, mediator).Create(Transfer("BT2")));

        // The update runs in its own transaction against the committed movement, just as a
        // separate user request would.
        await Run(async dal => { await new WineryMovementWorker(dal, mediator).Update(created.MovementNumber, Transfer("BT4")); return 0; });

        // Reads the committed tank volumes directly. After the update, BT2 should no longer hold
        // the 10 and BT4 should hold them.
        var volumes = await Run(dal => ((IEfDal)dal.Dal).Context.Set<cuve>().AsNoTracking().Where(t => t.CODCUV_CU == "BT2" || t.CODCUV_CU == "BT4").ToDictionaryAsync(t => t.CODCUV_CU, t => t.VOLUME_CU));
        Assert.Equal((0.1, 10.0), (volumes["BT2"], volumes["BT4"])); // 0.1 is the stored "empty"
    }

    [Fact]
    public async Task ValidatedBottlingComparesTheDrawnVolumeWithTheBottledVolume()
    {
        await Seed();
        // Removes bottling lines of BS1 movements and bottle BF1. Seed covers neither table, so
        // this runs before and after the test.
        const string clear = "DELETE FROM mvttir WHERE NUMMVT_MV IN (SELECT NUMMVT_MV FROM mvtent WHERE CODSIT_SE = 'BS1'); DELETE FROM tabled WHERE CODTAB_TB = 'FLACON' AND CODTAB_TA = 'BF1'";
        await Sql(clear);
        // BOB gets type 6, and bottle BF1 gets a unit volume of 0.75, which is used to work out
        // the bottled volume.
        await Insert(Operation("BOB", 6), Blank(new tabled { CODTAB_TB = "FLACON", CODTAB_TA = "BF1", LIBTAB_TA = "Bottle", VOLUME_TA = 0.75 }));
        // Builds a bottling that draws 10 from BT1 into 1000 bottles of BF1 under batch BB1. Only
        // the valid flag changes between the draft and the validated call.
        WineryMovementInfo Bottling(bool valid) => new()
        {
            Site = "BS1", Label = "Bottling", Valid = valid, MovementInstant = new DateTime(2024, 9, 11, 8, 0, 0), PlannedInstant = new DateTime(2024, 9, 11, 8, 0, 0),
            Operations = [new WineryMovementOperationInfo
            {
                Operation = "BOB",
                Source = new MultipleTanksEndingInfo { Tanks = [new TankEndingInfo { Tank = "BT1", TransferedVolume = 10 }] },
                Destination = new BottlingEndingInfo { Bottling = [new BottlingRepartitionInfo { Bottling = "BF1", Number = 1000, BatchNumber = "BB1", Instant = new DateTime(2024, 9, 11, 8, 0, 0) }] }
            }]
        };
        try
        {
            var mediator = DispatchProxy.Create<Id.Common.Mediator.IMediator, Sent>();
            await Run(dal => new IoMovementWorker(dal, mediator).Create(MustEntry("BP1", 30)));

            // 10 HL drawn from BT1 and 1000 bottles of 0.75 bottled (7.5 HL). Created valid, the movement
            // is refused because no bottling lot is stored for it yet; the refusal carries every failure.
            var refused = await Assert.ThrowsAsync<DataValidationException>(() => Run(dal => new WineryMovementWorker(dal, mediator).Create(Bottling(true))));

            // A drawn total is present, so the failure about a null total must not appear among
            // the failures returned with the refusal.
            Assert.DoesNotContain(refused.Result.Failures, f => f.Message == "Le volume total tiré est null");
            // The gap between 10 drawn and 1000 × 0.75 = 7.5 bottled is reported at warning
            // priority; its message ends with the text about drawn and sampled volumes.
            Assert.Contains(refused.Result.Failures, f => f.Priority == FailureLevel.Warning && f.Message.EndsWith(" HL entre le volume prélevé et le volume tiré"));

            // Stored first with its lot, the bottling is then validated.
            var draft = await Run(dal => new WineryMovementWorker(dal, mediator).Create(Bottling(false)));
            await Run(async dal => { await new WineryMovementWorker(dal, mediator).Update(draft.MovementNumber, Bottling(true)); return 0; });
            var valid = await Run(dal => ((IEfDal)dal.Dal).Context.Set<mvtent>().AsNoTracking().Where(m => m.NUMMVT_MV == draft.MovementNumber).Select(m => m.VALIDE_MV).SingleAsync());
            Assert.Equal("O", valid);
        }
        finally
        {
            await Sql(clear);
        }
    }

    [Fact]
    public async Task TastingReservationOfASingleOriginIsCopiedToTheDestinationTank()
    {
        await Seed();
        const string clear = "DELETE FROM ydegres WHERE CODCUV_CU LIKE 'BT%'";
        await Sql(clear);
        // BOA is a second operation of type 3, separate from BOT, so its table flags apply only to
        // this test.
        var pumping = Operation("BOA", 3);
        (pumping.VCPASS_OP, pumping.VCPDEG_OP) = (1, 3); // no blending table update, tasting table on pumping
        // Writes movement M99960 straight into the tables, bypassing the workers. Its single line
        // moves 10 of BP1 from BT1 (final 20) to BT2 (final 10), and BT1 already has a tasting
        // reservation row of type "0".
        await Insert(pumping, Blank(new mvtent { NUMMVT_MV = "M99960", CODSIT_SE = "BS1", ANNEEV_MV = "2024", DATMVT_MV = "20240911" }),
            Blank(new mvtope { NUMMVT_MV = "M99960", NUMOPE_MO = "01", CODOPE_OP = "BOA" }),
            Blank(new mvtlig { NUMMVT_MV = "M99960", NUMOPE_MO = "01", NUMLIG_ML = "001", CODOPE_OP = "BOA", TYPORI_ML = "K", CODORI_ML = "BT1", PROORI_ML = "BP1", VOFORI_ML = 20, TYPDES_ML = "K", CODDES_ML = "BT2", PRODES_ML = "BP1", VOFDES_ML = 10, VOLUME_ML = 10 }),
            Blank(new ydegres { CODCUV_CU = "BT1", CODPRO_PR = "BP1", TYPRES_YD = "0" }));
        try
        {
            // The handler receives only the movement number, so everything it needs has to come
            // from the rows inserted above.
            await Run(async dal => { await new TastingAssemblyTableHandler(dal).UpdateTables(new WineryMovementInfo { MovementNumber = "M99960" }); return 0; });

            // Rows are ordered by tank code so the comparison with the expected list does not
            // depend on storage order.
            var reservations = await Run(dal => ((IEfDal)dal.Dal).Context.Set<ydegres>().AsNoTracking().Where(d => d.CODCUV_CU.StartsWith("BT")).OrderBy(d => d.CODCUV_CU).Select(d => new { d.CODCUV_CU, d.TYPRES_YD, d.CUVORI_YD }).ToListAsync());
            // BT1's row is expected unchanged with an empty origin. A new BT2 row of type "1"
            // should name BT1 as its origin.
            Assert.Equal([("BT1", "0", ""), ("BT2", "1", "BT1")], reservations.Select(d => (d.CODCUV_CU, d.TYPRES_YD, d.CUVORI_YD)));
        }
        finally
        {
            await Sql(clear);
        }
    }

    [Fact]
    public async Task ValidatedProductAdditionWarnsOfALaterInventoryOfItsOwnLotOnly()
    {
        await Seed();
        const string clear = "DELETE FROM invstkpo WHERE CODPRO_PR = 'BP1'";
        await Sql(clear);
        // Builds a validated inventory of BP1 at BS1/BL1 from vendor BV1 for one lot, numbered "B"
        // plus the lot code, with the given date and hour.
        invstkpo Inventory(string lot, string date, string hour) => Blank(new invstkpo { NUMINV_PE = "B" + lot, CODSIT_SE = "BS1", CODLIE_LI = "BL1", CODTIE_TI = "BV1", CODPRO_PR = "BP1", NUMLOT_PO = lot, DATINV_IV = date, HEUINV_IV = hour, VALIDE_IV = "O" });
        // The own lot's inventory is on a later day at an earlier hour than the movement (08:00).
        await Insert(Operation("BOL", 5), Inventory("BK1", "20240920", "0700"), Inventory("BK2", "20240925", "1000"));
        try
        {
            var mediator = DispatchProxy.Create<Id.Common.Mediator.IMediator, Sent>();
            // The must entry fills BT1 with 30, so the addition below has a tank of BP1 to go
            // into.
            await Run(dal => new IoMovementWorker(dal, mediator).Create(MustEntry("BP1", 30)));

            // The lot is not among the product's lots, so the movement is refused and its warnings
            // come back with the refusal.
            var refused = await Assert.ThrowsAsync<DataValidationException>(() => Run(dal => new WineryMovementWorker(dal, mediator).Create(new WineryMovementInfo
            {
                Site = "BS1", Label = "Addition", Valid = true, MovementInstant = new DateTime(2024, 9, 11, 8, 0, 0), PlannedInstant = new DateTime(2024, 9, 11, 8, 0, 0),
                Operations = [new WineryMovementOperationInfo
                {
                    Operation = "BOL",
                    Source = new ProductEndingInfo { Product = "BP1", BatchNumber = "BK1", OenologicalStockInfo = new OenologicalOriginInfo { Site = "BS1", Location = "BL1", Vendor = "BV1" }, Quantity = 1, TransferedVolume = 1 },
                    Destination = new MultipleTanksEndingInfo { Tanks = [new TankEndingInfo { Tank = "BT1", Product = "BP1", TransferedVolume = 1 }] }
                }]
            })));

            // Single with a predicate requires exactly one inventory warning. BK2's inventory,
            // though later, is for another lot and so must produce none.
            var warning = Assert.Single(refused.Result.Failures, f => f.Message.StartsWith("Il y a eu un inventaire"));
            // The date in the message is BK1's 20240920, which is later than the movement's
            // 20240911 even though its 0700 hour is earlier than 0800.
            Assert.Equal("Il y a eu un inventaire des produits oenologiques le 20240920 : la modification de ce mouvement peut avoir un impact sur votre gestion de stock", warning.Message);
        }
        finally
        {
            await Sql(clear);
        }
    }

    [Fact]
    public async Task UnvalidatedMovementWithoutOperationsIsRefused()
    {
        await Seed();
        var mediator = DispatchProxy.Create<Id.Common.Mediator.IMediator, Sent>();

        // The draft has neither operations nor a valid flag, yet it is still refused. The expected
        // failure says the movement contains no operation.
        var refused = await Assert.ThrowsAsync<DataValidationException>(() => Run(dal => new WineryMovementWorker(dal, mediator).Create(new WineryMovementInfo
        {
            Site = "BS1", Label = "Draft", PlannedInstant = new DateTime(2024, 9, 11, 8, 0, 0)
        })));
        Assert.Contains(refused.Result.Failures, f => f.Message == "Ce mouvement ne contient pas d'opération");
    }

    [Fact]
    public async Task ValidatedProductAdditionOfALotWithoutAPlannedInstantChecksTheLotStockAtTheMovementInstant()
    {
        await Seed();
        // Removes the stock start-date parameter and BP1's lots; both are outside Seed's cleanup.
        const string clear = "DELETE FROM paramcat WHERE TYPCAT_PC = 'DAT_STKPOE'; DELETE FROM prolot WHERE CODPRO_PR = 'BP1'";
        // Sets the stock start date parameter and switches BP1 to lot management through its type
        // and lot columns.
        await Sql(clear + "; INSERT INTO paramcat (TYPCAT_PC, NUMERO_PC, VAMONE_PC, VADATE_PC) VALUES ('DAT_STKPOE', '01', 0, '20240101');" +
                  "UPDATE produit SET TYPPRO_PR = 'PS', GESLOT_PR = 'O', PROFAB_PR = 'N', POCOEF_PR = 1 WHERE CODPRO_PR = 'BP1'");
        // Only the lot BK1 is inserted, active and from vendor BV1; no stock rows are added for
        // it.
        await Insert(Operation("BOL", 5), Blank(new prolot { CODPRO_PR = "BP1", NUMLOT_PO = "BK1", CODTIE_TI = "BV1", LOTACT_PO = "O" }));
        // The module flag is changed on the object GetInstance returns for the tenant, so its
        // previous value is kept here and restored in finally.
        var modules = (await Id.Cuverie.Info.Business.Parameters.ModulesManager.GetInstance(Tenant)).Modules;
        var stock = modules.OenologicalProductsStock;
        modules.OenologicalProductsStock = true;
        try
        {
            var mediator = DispatchProxy.Create<Id.Common.Mediator.IMediator, Sent>();
            // The movement has no PlannedInstant, so the lot stock check has to fall back to the
            // movement instant, 2024-09-11 08:00.
            var refused = await Assert.ThrowsAsync<DataValidationException>(() => Run(dal => new WineryMovementWorker(dal, mediator).Create(new WineryMovementInfo
            {
                Site = "BS1", Label = "Addition", Valid = true, MovementInstant = new DateTime(2024, 9, 11, 8, 0, 0),
                Operations = [new WineryMovementOperationInfo
                {
                    Operation = "BOL",
                    Source = new ProductEndingInfo { Product = "BP1", BatchNumber = "BK1", Tank = "", OenologicalStockInfo = new OenologicalOriginInfo { Site = "BS1", Location = "BL1", Vendor = "BV1" }, Quantity = 1, TransferedVolume = 1 },
                    Destination = new MultipleTanksEndingInfo { Tanks = [new TankEndingInfo { Tank = "BT1", Product = "BP1", Quantity = 1, TransferedVolume = 1 }] }
                }]
            })));

            // With no stock recorded for lot BK1, a quantity of 1 is expected to fail with the
            // message about insufficient stock for the identified lot.
            Assert.Contains(refused.Result.Failures, f => f.Message == "Le stock disponible est insuffisant pour le lot identifié");
        }
        finally
        {
            modules.OenologicalProductsStock = stock;
            await Sql(clear);
        }
    }

    [Fact]
    public async Task WineryTransferBetweenSitesWithoutATransitEntryIsRefusedUnderSiteControl()
    {
        await Seed();
        const string clear = "DELETE FROM paramcat WHERE TYPCAT_PC = 'PAR_TRASIT'; DELETE FROM interf WHERE CODINT_IT = 'PAR_TRANSIT';";
        // Turns on the PAR_TRASIT site control without any interf row allowing BS1 to BS2.
        await Sql(clear + "INSERT INTO paramcat (TYPCAT_PC, NUMERO_PC, VAMONE_PC) VALUES ('PAR_TRASIT', '01', 1)");
        try
        {
            var mediator = DispatchProxy.Create<Id.Common.Mediator.IMediator, Sent>();
            await Run(dal => new IoMovementWorker(dal, mediator).Create(MustEntry("BP1", 30)));

            // A draft transfer from BT1 at BS1 into BT3 at BS2. It is refused even without the
            // valid flag, and the message names both sites.
            var refused = await Assert.ThrowsAsync<DataValidationException>(() => Run(dal => new WineryMovementWorker(dal, mediator).Create(new WineryMovementInfo
            {
                Site = "BS1", Label = "Transfer", PlannedInstant = new DateTime(2024, 9, 11, 8, 0, 0),
                Operations = [new WineryMovementOperationInfo
                {
                    Operation = "BOT",
                    Source = new SingleTankEndingInfo { Tank = new TankEndingInfo { Tank = "BT1", TransferedVolume = 10 } },
                    Destination = new MultipleTanksEndingInfo { Tanks = [new TankEndingInfo { Tank = "BT3", Product = "BP1", TransferedVolume = 10 }] }
                }]
            })));
            Assert.Contains(refused.Result.Failures, f => f.Message == "Le transfert n'est pas autorisé entre les sites BS1 et BS2");
        }
        finally
        {
            await Sql(clear);
        }
    }

    [Fact]
    public async Task SearchByATankWithNoMovementFindsNothing()
    {
        await Seed();
        var mediator = DispatchProxy.Create<Id.Common.Mediator.IMediator, Sent>();
        await Run(dal => new IoMovementWorker(dal, mediator).Create(MustEntry("BP1", 30)));

        // Only BT1 has a movement, so filtering on BT2 from 2024-09-01 should find nothing. A null
        // result is treated as empty by the assertion.
        var found = await Run(dal => new MovementFinder(dal).FindMovements(new MovementFilter { Tank = "BT2", StartDate = new DateTime(2024, 9, 1) }, null, new DefaultHttpContext()));

        Assert.Empty(found ?? []);
    }

    [Fact]
    public async Task BelonResultIsCopiedToTheSameYearBelonMovementsOfTheSameDestinationOnly()
    {
        await Seed();
        // Three entries into BT1 of BP1 in year 2024: two numbered with prefix B and one with
        // prefix M.
        foreach (var number in new[] { "B99901", "B99902", "M99903" })
            await Insert(Blank(new mvtent { NUMMVT_MV = number, CODSIT_SE = "BS1", ANNEEV_MV = "2024", DATMVT_MV = "20240910" }),
                Blank(new mvtope { NUMMVT_MV = number, NUMOPE_MO = "01", CODOPE_OP = "BOE", VOLUME_MO = 10 }),
                Blank(new mvtlig { NUMMVT_MV = number, NUMOPE_MO = "01", NUMLIG_ML = "001", CODOPE_OP = "BOE", TYPDES_ML = "K", CODDES_ML = "BT1", PRODES_ML = "BP1", VOLUME_ML = 10 }));
        // M99903 already holds a BAL value of "1", which must survive the import.
        await Insert(Blank(new mvtana { NUMMVT_MV = "M99903", NUMOPE_MO = "01", CODANA_AT = "BAL", VALANA_MA = "1" }));

        await Run(async dal =>
        {
            // The sample points at movement B99901 through its prefix "B", number 99901 and
            // compartment "01". Its BAL value is 12.5.
            await new AnalysisImporter(dal).ImportAnalysis([new SampleAnalysis { PrelevPrefixe = "B", PrelevDocument = 99901, PrelevCompart = "01", CodeAnalyse = "BAL", Valeur = "12.5", DateCreation = "20240911" }], true);
            return 0;
        });

        var values = await Run(dal => ((IEfDal)dal.Dal).Context.Set<mvtana>().AsNoTracking().Where(a => a.NUMMVT_MV == "B99902" || a.NUMMVT_MV == "M99903").ToDictionaryAsync(a => a.NUMMVT_MV, a => a.VALANA_MA));
        // B99902, the other B movement of the same year and destination, receives 12.5, while
        // M99903 keeps "1".
        Assert.Equal(("12.5", "1"), (values["B99902"], values["M99903"]));
    }

    [Fact]
    public async Task TransferByCisternTakesFromTheExpeditionSiteTankAndFillsTheOtherSiteTank()
    {
        await Seed();
        var mediator = DispatchProxy.Create<Id.Common.Mediator.IMediator, Sent>();
        await Run(dal => new IoMovementWorker(dal, mediator).Create(MustEntry("BP1", 30)));

        // Unlike the other workers, TransferMovementWorker is built without a mediator.
        var created = await Run(dal => new TransferMovementWorker(dal).Create(CisternTransfer()));

        var compartment = created.CisternCompartments.Single();
        // The compartment takes its operation from the movement's OperationCode, BOS.
        Assert.Equal("BOS", compartment.Operation);
        // BT1 holds 30 from the must entry, so giving 10 leaves 20. BT3 at the other site goes
        // from empty to 10 of BP1.
        Assert.Equal(("BP1", 20m), (compartment.Origins.Single().Product, compartment.Origins.Single().FinalVolume));
        Assert.Equal(("BP1", 10m), (compartment.Destinations.Single().Product, compartment.Destinations.Single().FinalVolume));
    }

    /// <summary>10 of BT1 at site BS1 carried by cistern into BT3 at site BS2.</summary>
    private static TransferMovementInfo CisternTransfer() => new()
    {
        ExpeditionSite = "BS1", Site = "BS2", Cistern = "BC1", Driver = "BD1", OperationCode = "BOS", Valid = true,
        MovementInstant = new DateTime(2024, 9, 12, 8, 0, 0),
        CisternCompartments = [new TransferMovementCisternCompartmentInfo
        {
            // Each call returns a new object, so tests can change it, for example by adding a lap
            // number or products, without affecting other tests.
            CompartmentNumber = 1,
            Origins = [new OriginTransferEndingInfo { Tank = "BT1", TransferedVolume = 10 }],
            Destinations = [new TransferEndingInfo { Tank = "BT3", Product = "BP1", TransferedVolume = 10 }]
        }]
    };

    [Fact]
    public async Task TransferByCisternIsRefusedBetweenSitesForbiddenInTheOtherDirection()
    {
        await Seed();
        var mediator = DispatchProxy.Create<Id.Common.Mediator.IMediator, Sent>();
        await Run(dal => new IoMovementWorker(dal, mediator).Create(MustEntry("BP1", 30)));
        const string clear = "DELETE FROM paramcat WHERE TYPCAT_PC = 'PAR_TRASIT'; DELETE FROM interf WHERE CODINT_IT = 'PAR_TRASIT';";
        // Turns on site control and adds one interf row for the pair in BS2-then-BS1 order. The
        // transfer goes from BS1 to BS2, and the test expects that row to cause a refusal.
        await Sql(clear + "INSERT INTO paramcat (TYPCAT_PC, NUMERO_PC, VAMONE_PC) VALUES ('PAR_TRASIT', '01', 1);" +
                  "INSERT INTO interf (CODINT_IT, CODE01_IT, CODE02_IT, CORR01_IT) VALUES ('PAR_TRASIT', 'BS2', 'BS1', '1')");
        try
        {
            var refused = await Assert.ThrowsAsync<DataValidationException>(() => Run(dal => new TransferMovementWorker(dal).Create(CisternTransfer())));
            Assert.Contains(refused.Result.Failures, f => f.Message == "Le transfert par citerne n'est pas autorisé entre ces sites");
        }
        finally
        {
            await Sql(clear);
        }
    }

    [Fact]
    public async Task TransferByCisternWithAnOenologicalProductAndNoPlannedInstantChecksItsStock()
    {
        await Seed();
        var mediator = DispatchProxy.Create<Id.Common.Mediator.IMediator, Sent>();
        await Run(dal => new IoMovementWorker(dal, mediator).Create(MustEntry("BP1", 30)));
        var transfer = CisternTransfer();
        // Adds 2 units of BP1 lot BK1 from BS1/BL1 and vendor BV1 to the compartment. No stock
        // exists for that lot, and the transfer has no PlannedInstant.
        transfer.CisternCompartments[0].OenologicalProductAddings = [new TransferOenologicalProductAddingInfo { Product = "BP1", Batch = "BK1", Site = "BS1", Location = "BL1", Third = "BV1", Quantity = 2 }];

        var refused = await Assert.ThrowsAsync<DataValidationException>(() => Run(dal => new TransferMovementWorker(dal).Create(transfer)));
        Assert.Contains(refused.Result.Failures, f => f.Message.StartsWith("Le produit BP1 ne dispose pas d'un stock suffisant."));
    }

    [Fact]
    public async Task TransferByCisternIsRefusedIntoATankOfALaterMovementAndSkipsTripsWithoutANumber()
    {
        await Seed();
        var mediator = DispatchProxy.Create<Id.Common.Mediator.IMediator, Sent>();
        await Run(dal => new IoMovementWorker(dal, mediator).Create(MustEntry("BP1", 30)));
        const string clear = "DELETE FROM paramcat WHERE TYPCAT_PC = 'PAR_CTLVOY'";
        // PAR_CTLVOY turns on the check of later movements for the same cistern.
        await Sql(clear + "; INSERT INTO paramcat (TYPCAT_PC, NUMERO_PC, VAMONE_PC) VALUES ('PAR_CTLVOY', '01', 1)");
        // A movement of the same cistern and day, with no trip number, that fills BT3 the next day.
        await Insert(Blank(new mvtent { NUMMVT_MV = "M99970", CODSIT_SE = "BS2", ANNEEV_MV = "2024", DATMVT_MV = "20240912", CODCIT_CI = "BC1" }),
            Blank(new mvtlig { NUMMVT_MV = "M99970", NUMOPE_MO = "01", NUMLIG_ML = "001", CODOPE_OP = "BOT", VALIDE_ML = "O", TYPDES_ML = "K", CODDES_ML = "BT3", PRODES_ML = "BP1", VOLUME_ML = 5, DATOPE_MO = "20240913", HEUOPE_MO = "0800" }));
        try
        {
            // Lap number 1 is set on the new transfer, while the inserted M99970 has none, so that
            // one falls under trips without a number.
            var transfer = CisternTransfer();
            transfer.LapNumber = 1;
            var refused = await Assert.ThrowsAsync<DataValidationException>(() => Run(dal => new TransferMovementWorker(dal).Create(transfer)));
            // BT3 is listed because M99970 fills it on 2024-09-13, after this transfer's
            // 2024-09-12 08:00.
            Assert.Contains(refused.Result.Failures, f => f.Message == "Attention les cuves suivantes sont déjà présentes sur des mouvements postérieurs : BT3");
        }
        finally
        {
            await Sql(clear);
        }
    }

    [Fact]
    public async Task SampleIsStoredWithItsAnalysesAndAValueAboveABlockingMaximumIsRefused()
    {
        await Seed();
        // Builds a sample of BT1's BP1 at BS1 under group BG1, with a single BAL detail whose
        // value is the argument.
        SampleInfo Sample(string value) => new()
        {
            Site = "BS1", WineTank = "BT1", Product = "BP1", AnalysisGroup = "BG1", Volume = 1,
            Details = [new SampleDetailInfo { Analysis = "BAL", Value = value }]
        };
        var created = await Run(dal => new LaboratorySampleWorker(dal).Create(Sample("12.5")));

        // WithDetails has to be set for the analysis lines to be loaded with the sample.
        var read = await Run(dal => new LaboratorySampleWorker(dal) { WithDetails = true }.GetByCode(new LaboratorySampleKey { Identifier = created.SampleNumber }));
        // Sample numbers are expected to start with "E".
        Assert.StartsWith("E", read.SampleNumber);
        var detail = Assert.Single(read.Details!);
        // The detail comes back numbered "01", the slot in which group BG1 holds BAL.
        Assert.Equal(("BAL", "01", "12.5"), (detail.Analysis, detail.AnalysisNumber, detail.Value));

        // A value of 25 is above BAL's maximum of 20, which Seed marked as blocking, so creation
        // is refused with a message quoting that maximum.
        var refused = await Assert.ThrowsAsync<DataValidationException>(() => Run(dal => new LaboratorySampleWorker(dal).Create(Sample("25"))));
        Assert.Contains(refused.Result.Failures, f => f.Message == "La valeur saisie est supérieure au maximum autorisé 20");
    }

    [Fact]
    public async Task NewTankInventoryIsRefusedForATankInAnOpenInventoryOfTheSameType()
    {
        await Seed();
        // An open inventory BJ1 of type M, status CRE, at BS1, whose unvalidated line already
        // holds BT1.
        await Insert(new invcuve { NUMINV_IE = "BJ1", CODSIT_SE = "BS1", TYPINV_IE = "M", STAINV_IE = "CRE" },
            new invcuvd { NUMINV_IE = "BJ1", NUMLIG_ID = "001", CODCUV_CU = "BT1", VALIDE_ID = "N" });

        // A new manual inventory on BT1 collides with BJ1. The expected reason is carried on the
        // exception's message itself rather than in the failure list.
        var refused = await Assert.ThrowsAsync<DataValidationException>(() => Run(dal => new InventoryHeaderWorker(dal).Create(new InventoryHeaderInfo
        {
            Site = "BS1", Creator = "TESTS", Operator = "TESTS", InventoryInstant = new DateTime(2024, 9, 30, 18, 0, 0), Type = InventoryHeaderInfo.InventoryType.Manual,
            InventoryDetails = [new InventoryDetailInfo { Location = "BL1", Tank = "BT1", Observations = "-", RealInstant = new DateTime(2024, 9, 30, 18, 0, 0) }]
        })));
        Assert.Equal("Des cuves sont déjà utilisées dans des inventaires en cours de même type.", refused.Message);
    }
}

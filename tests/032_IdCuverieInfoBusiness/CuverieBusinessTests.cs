using System.Reflection;
using Autofac;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using BriroDor.EntityFramework.Core.Base;
using Id.Common.Tools;
using Id.Common.Validation;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Impl.Tank;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Movement.InputOutput;
using Id.Cuverie.Info.Mapping.Movement;
using Id.Cuverie.Model.Movement.InputOutput;
using Id.Security.Base;
using Id.Service.Base;
using Id.Tests.BaseData;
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
    private static readonly TenantInfo Tenant = new() { Name = "tests" };

    public CuverieBusinessTests()
    {
        AbstractEfMySqlDalWrapper<Entities>.ConnectionStringProvider = new TestConnections("cuverie");
        var builder = new ContainerBuilder();
        builder.RegisterAssemblyTypes(typeof(TankManager).Assembly, typeof(MovementDataToInfo).Assembly).Where(t => !t.IsAbstract && t.GetConstructors().Length > 0).AsImplementedInterfaces();
        builder.RegisterType<DalCuverie>().Keyed<IDalCuverie>("DalCuverieWrapper");
        GlobalAutofacContainer.Container = builder.Build();
        var services = new ServiceCollection();
        services.AddFusionCache("tests");
        Id.Service.Base.ServiceProvider.ServiceAccessor = new ServiceAccessor(services.BuildServiceProvider());
        if (!LoginValidation.Keepers.OfType<Keeper>().Any()) LoginValidation.Keepers.Add(new Keeper());
        LoginValidation.SetCurrent(new UserLogin { UserId = "TESTS", Tenant = Tenant });
    }

    private sealed class Keeper : IUserLoginKeeper
    {
        public UserLogin CurrentLogin { get; set; } = null!;
        public bool IsUsable => true;
    }

    /// <summary>Records what the workers send.</summary>
    public class Sent : DispatchProxy
    {
        public List<object> Requests { get; } = [];

        protected override object? Invoke(MethodInfo? method, object?[]? args)
        {
            Requests.Add(args![0]!);
            return Task.CompletedTask;
        }
    }

    private static async Task<T> Run<T>(Func<DalCuverie, Task<T>> work)
    {
        using var dal = new DalCuverie(Tenant);
        await dal.Dal.OpenTransactionAsync();
        var result = await work(dal);
        await dal.Dal.CommitTransactionAsync();
        return result;
    }

    private static Task Sql(string sql) => Run(dal => ((IEfDal)dal.Dal).Context.Database.ExecuteSqlRawAsync(sql));

    private static Task Insert(params object[] rows) => Run(dal =>
    {
        ((IEfDal)dal.Dal).Context.AddRange(rows);
        return Task.FromResult(0);
    });

    /// <summary>The user, a site, a product and a tank the movements below work on.</summary>
    private static async Task Seed()
    {
        foreach (var table in new[] { "mvtope", "mvtlig", "mvtcom", "mvtana", "mvtmod", "mvtpre", "mvtlcc" })
            await Sql($"DELETE FROM {table} WHERE NUMMVT_MV IN (SELECT NUMMVT_MV FROM mvtent WHERE CODSIT_SE LIKE 'BS%')");
        await Sql("DELETE FROM mvtent WHERE CODSIT_SE LIKE 'BS%'; DELETE FROM cuvope WHERE CODCUV_CU LIKE 'BT%';" +
                  "DELETE FROM utilis WHERE CODUTI_UT = 'TESTS'; DELETE FROM site WHERE CODSIT_SE = 'BS1';" +
                  "DELETE FROM produit WHERE CODPRO_PR = 'BP1'; DELETE FROM cuve WHERE CODCUV_CU LIKE 'BT%';" +
                  "DELETE FROM operent WHERE CODOPE_OP = 'BOE'; DELETE FROM situti WHERE CODUTI_UT = 'TESTS'; DELETE FROM lieu WHERE CODLIE_LI = 'BL1'");
        await Insert(new utilis { CODUTI_UT = "TESTS", NIVEAU_UT = 1 }, new situti { CODUTI_UT = "TESTS", CODSIT_SE = "BS1" },
            new site { CODSIT_SE = "BS1", LIBSIT_SE = "Site" }, new lieu { CODLIE_LI = "BL1", CODSIT_SE = "BS1" },
            new produit { CODPRO_PR = "BP1", LIBPRO_PR = "Product" },
            new cuve { CODCUV_CU = "BT1", CODSIT_SE = "BS1", CODLIE_LI = "BL1", CODPRO_PR = "BP1", CAPACI_CU = 100, FORMCU_CU = "", FERMOU_CU = "O" },
            Operation("BOE", 1));
    }

    private static operent Operation(string code, int type) =>
        new() { CODOPE_OP = code, LIBOPE_OP = code, TYPOPE_OP = type, TSUIVI_OP = "T", INIVOL_OP = "", TYPOFT_OP = "", ACTIVE_OP = "O" };

    private static IoMovementInfo MustEntry(string product, decimal volume) => new()
    {
        MovementKind = IoMovementKind.MustEntry, OperationCode = "BOE", Site = "BS1", Year = "2024",
        MovementInstant = new DateTime(2024, 9, 10, 8, 0, 0), Presses = [],
        CisternCompartments = [new IoMovementCisternCompartmentInfo
        {
            CompartmentNumber = 1, Endings = [new IoMovementLineEnd { Type = "K", Code = "BT1", Product = product, TransferedVolume = volume }]
        }]
    };

    [Fact]
    public async Task MustEntryIsStoredWithTheTankVolumeAfterItAndAnUnknownProductIsRefused()
    {
        await Seed();
        var mediator = DispatchProxy.Create<Id.Common.Mediator.IMediator, Sent>();
        var created = await Run(dal => new IoMovementWorker(dal, mediator).Create(MustEntry("BP1", 30)));

        Assert.Equal(30, created.Volume);
        Assert.Equal(30, created.CisternCompartments.Single().Endings.Single().FinalVolume);
        Assert.Single(((Sent)(object)mediator).Requests);

        var refused = await Assert.ThrowsAsync<DataValidationException>(() => Run(dal => new IoMovementWorker(dal, mediator).Create(MustEntry("NOPE", 30))));
        Assert.Contains(refused.Result.Failures, f => f.Message == "[Mouvement de ligne] Le produit n'existe pas.");
    }
}

/*
 * Integration tests for the entity managers against the MySQL test database, reached through the
 * data layer wrapper. Each test first deletes rows carrying its own code prefix, so a rerun starts
 * clean. It then writes through Run, which opens a transaction, does the work and commits. Finally
 * it reads back through a fresh wrapper that has no transaction open.
 */
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using BriroDor.EntityFramework.Core.Base;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Base;
using Id.Cuverie.Data.Entities.Manager.Impl.Base;
using Id.Cuverie.Data.Entities.Manager.Impl.OenologicalProduct;
using Id.Cuverie.Data.Entities.Manager.Impl.Tank;
using Id.Cuverie.Data.Entities.Manager.Tank;
using Id.Cuverie.Data.Entities.Model;
using Id.Tests.BaseData;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace Id.Tests.CuverieData;

public class CuverieManagersTests
{
    public CuverieManagersTests()
    {
        // Set in the constructor, which xUnit runs for each test; the setting is a static on the
        // wrapper type, so every wrapper NewDal creates uses it.
        AbstractEfMySqlDalWrapper<Entities>.ConnectionStringProvider = new TestConnections("cuverie");
    }

    private static DalCuverie NewDal() => new DalCuverie(new TenantInfo { Name = "tests" });

    /// <summary>
    /// The wrapper is disposed when Run ends; if work throws, the commit is skipped.
    /// </summary>
    private static async Task Run(Func<ILanteNiaDal, Task> work)
    {
        using var wrapper = NewDal();
        await wrapper.Dal.OpenTransactionAsync();
        await work(wrapper.Dal);
        await wrapper.Dal.CommitTransactionAsync();
    }

    /// <summary>
    /// Casts the data layer to its Entity Framework form to run raw SQL with positional arguments
    /// inside the transaction Run opens.
    /// </summary>
    private static Task Sql(string sql, params object[] args) => Run(dal => ((IEfDal)dal).Context.Database.ExecuteSqlRawAsync(sql, args));

    /// <summary>
    /// Only adds the rows to the context; the tests read them back afterwards, so they rely on the
    /// commit in Run to store them.
    /// </summary>
    private static Task Insert(params object[] rows) => Run(dal =>
    {
        ((IEfDal)dal).Context.AddRange(rows);
        return Task.CompletedTask;
    });

    [Fact]
    public async Task TankManagerCreatesFindsUpdatesAndDeletesTanks()
    {
        await Sql("DELETE FROM cuve WHERE CODCUV_CU LIKE 'TMT%'");
        var tanks = new TankManager();
        // Holds the key CreateAsync returns for TMT1 in the first transaction, so the second
        // transaction can read that tank back by key.
        uint key = 0;
        await Run(async dal =>
        {
            key = await tanks.CreateAsync(dal, new cuve { CODCUV_CU = "TMT1", CODSIT_SE = "S1", CAPACI_CU = 100 }, FlushMode.Flush);
            await tanks.CreateAsync(dal, new cuve { CODCUV_CU = "TMT2", CODSIT_SE = "S2", CAPACI_CU = 50 });
        });

        await Run(async dal =>
        {
            Assert.Equal("TMT1", (await tanks.GetAsync(dal, key)).CODCUV_CU);
            var options = new FindOptions();
            options.AddCriterion(Criteria.Equals(nameof(cuve.CODSIT_SE), "S2"));
            options.AddCriterion(Criteria.StartsWith(nameof(cuve.CODCUV_CU), "TMT"));
            // Only TMT2 has site S2 among the TMT rows, so exactly one match is expected; its
            // capacity change and the TMT1 delete are committed together.
            var found = Assert.Single(await tanks.GetAllAsync(dal, options));
            found.CAPACI_CU = 75;
            await tanks.UpdateAsync(dal, found);
            await tanks.DeleteByCodeAsync(dal, new TankPk { Code = "TMT1" });
        });

        using var check = NewDal();
        Assert.Equal(75, (await tanks.GetByCode(check.Dal, new TankPk { Code = "TMT2" }).GetObjectAsync()).CAPACI_CU);
        Assert.False(await tanks.CheckIfExistsAsync(check.Dal, new TankPk { Code = "TMT1" }));
    }

    [Fact]
    public async Task CreatingASecondTankWithTheSameCodeFails()
    {
        await Sql("DELETE FROM cuve WHERE CODCUV_CU = 'DUP1'");
        await Run(async dal => await new TankManager().CreateAsync(dal, new cuve { CODCUV_CU = "DUP1" }));

        using var wrapper = NewDal();
        await wrapper.Dal.OpenTransactionAsync();
        // The second create with code DUP1 is expected to raise DalException; this transaction is
        // never committed.
        await Assert.ThrowsAsync<DalException>(() => new TankManager().CreateAsync(wrapper.Dal, new cuve { CODCUV_CU = "DUP1" }));
    }

    [Fact]
    public async Task LastEmptyDateIsTheLatestValidLineLeavingTheTankEmpty()
    {
        await Sql("DELETE FROM mvtlig WHERE NUMMVT_MV LIKE 'LED%'");
        // Builds one movement line leaving tank LEDT for tank LEDU, with the given final volume
        // and a validity flag that defaults to "O".
        mvtlig Line(string movement, string date, string time, double finalVolume, string valid = "O") => new()
        {
            NUMMVT_MV = movement, NUMOPE_MO = "01", TYPLIG_ML = "L", NUMLIG_ML = "001", DATOPE_MO = date, HEUOPE_MO = time,
            TYPORI_ML = "K", CODORI_ML = "LEDT", TYPDES_ML = "K", CODDES_ML = "LEDU", VALIDE_ML = valid, VOLUME_ML = 10, VOFORI_ML = finalVolume
        };
        // Three lines leave LEDT with a final volume of 0 and one with 5, and one of the empty
        // lines is flagged "N". The expected result is the date of the empty line with an empty
        // time, followed by 2359. So that line must win over the invalid line and the non-empty
        // line, both dated later, and an empty time is expected to count as the end of the day.
        await Insert(Line("LED1", "20240102", "", 0), Line("LED2", "20240101", "1000", 0),
            Line("LED3", "20240105", "0800", 0, "N"), Line("LED4", "20240106", "0900", 5));

        using var wrapper = NewDal();
        Assert.Equal("202401022359", await new TankManager().GetLastEmptyDateAndTime(wrapper.Dal, "LEDT"));
        // LEDU is only ever a destination, so no line leaves it empty and an empty string is
        // expected.
        Assert.Equal("", await new TankManager().GetLastEmptyDateAndTime(wrapper.Dal, "LEDU"));
    }

    [Fact]
    public async Task TabledManagersReadOnlyTheirOwnKindOfRows()
    {
        await Sql("DELETE FROM tabled WHERE CODTAB_TA LIKE 'TBL%'");
        var units = new UnitManager();
        await Run(async dal =>
        {
            await units.CreateAsync(dal, new tabled { CODTAB_TB = "UNITES", CODTAB_TA = "TBL1", LIBTAB_TA = "Litre" });
            // The second row uses another manager's table code, so the unit manager is expected to
            // return only TBL1 even though both rows match the TBL prefix.
            await new ColorGrapeManager().CreateAsync(dal, new tabled { CODTAB_TB = new ColorGrapeManager().EntityName, CODTAB_TA = "TBL2" });
        });

        using var wrapper = NewDal();
        var options = new FindOptions();
        options.AddCriterion(Criteria.StartsWith(nameof(tabled.CODTAB_TA), "TBL"));
        Assert.Equal("TBL1", Assert.Single(await units.GetAllAsync(wrapper.Dal, options)).CODTAB_TA);
        Assert.Equal("Litre", (await units.GetByCode(wrapper.Dal, new UnitPk { Code = "TBL1" }).GetObjectAsync()).LIBTAB_TA);
    }

    [Fact]
    public async Task ProductQuantitiesAddInputsAndTakeOffOutputsPerPlace()
    {
        await Sql("DELETE FROM mvtlot WHERE CODPRO_PR = 'PQT'; DELETE FROM prolot WHERE CODPRO_PR = 'PQT'; DELETE FROM produit WHERE CODPRO_PR = 'PQT'");
        mvtlot Move(string io, double quantity, string site) => new()
        {
            CODPRO_PR = "PQT", NUMLOT_PO = "L1", CODTIE_TI = "T1", CODSIT_SE = site, CODLIE_LI = "P", TYPEES_ME = io, QTREEL_ME = quantity, DATMVT_ME = "20240101"
        };
        await Insert(new produit { CODPRO_PR = "PQT", POUNIS_PR = "KG" }, new prolot { CODPRO_PR = "PQT", NUMLOT_PO = "L1", CODTIE_TI = "T1", LOTACT_PO = "O" },
            Move("E", 10, "S1"), Move("S", 4, "S1"), Move("E", 3, "S2"));

        using var wrapper = NewDal();
        var quantities = (await new OenologicalProductManager().GetProductsWithQuantities(wrapper.Dal))
            .Where(q => q.CODPRO_PR == "PQT").OrderBy(q => q.CODSIT_SE).ToList();
        // Quantities are grouped per site: at S1, 10 in minus 4 out gives 6, and at S2 the single
        // input gives 3. Rows marked E add and rows marked S subtract.
        Assert.Equal([6d, 3d], quantities.Select(q => q.QTREEL_ME));
        Assert.All(quantities, q => Assert.Equal("KG", q.POUNIS_PR));
    }
}

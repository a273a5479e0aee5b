/*
 * Tests ThirdIntegrator against the solrinex database. The constructor points dals at solrinex,
 * loads the manager and mapping assemblies into the shared managers container, and sets a current
 * login with user id TESTS. The first test clears and seeds parameter rows, then creates third
 * ITG1 with one address. It expects one link and an export file in a temporary directory. The
 * second test expects CheckDataTiers to reject an unknown title.
 */
using BriroDor.EntityFramework.Base;
using BriroDor.EntityFramework.Core.Base;
using CalreRex.Data.Solrinex.Manager.Impl;
using CalreRex.Data.Solrinex.Model;
using Id.Common.Validation;
using Id.Security.Base;
using Id.Solrinex.Info.Business.Entities.Integration;
using Id.Solrinex.Info.Mapping.Entities;
using Id.Solrinex.Info.Model.Entities;
using Id.Tests.BaseData;
using Id.Tests.SolrinexData;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace Id.Tests.SolrinexBusiness;

[Collection(ManagersContainer.Name)]
public class ThirdIntegratorTests
{
    public ThirdIntegratorTests()
    {
        AbstractEfMySqlDalWrapper<Entities>.ConnectionStringProvider = new TestConnections("solrinex");
        ManagersContainer.Use(typeof(ThirdManager).Assembly, typeof(ThirdInfoToData).Assembly);
        // Gives the managers a current user, with id TESTS, for the whole test class.
        LoginValidation.SetCurrent(new UserLogin { UserId = "TESTS" });
    }

    [Fact]
    public async Task NewThirdGetsItsAddressAndCategoryLinksAndIsExported()
    {
        // A new temporary directory for each run becomes the export directory of ITGAPP below, so
        // the file read later can only come from this run.
        var directory = Directory.CreateTempSubdirectory().FullName;
        // Removes every row this test inserts or causes, keyed by ITG codes, so reruns start
        // clean; the SYNCHR settings and the two gparam codes are cleared as a whole.
        await SolrinexManagersTests.Run(dal => ((IEfDal)dal).Context.Database.ExecuteSqlRawAsync(
            "DELETE FROM gtiersp WHERE CODTIE_TI = 'ITG1'; DELETE FROM gtiersa WHERE CODTIE_TI = 'ITG1'; DELETE FROM gtiersl WHERE CODTIE_TI = 'ITG1';" +
            "DELETE FROM gtabfic WHERE CODDON_GT LIKE 'ITG%'; DELETE FROM gparcat WHERE CODDON_GT = 'ITGC'; DELETE FROM gapplic WHERE CODAPL_AP = 'ITGAPP';" +
            "DELETE FROM gpardiv WHERE TYPPAR_PH = 'SYNCHR'; DELETE FROM gparam WHERE CODPAR_PG IN ('SYNCHR_ACTIVE', 'TIERS_NUM_AUTO')"));
        // The seeded rows chain by shared codes. Category ITGC maps through gparcat to society
        // ITGS and type ITGT. The SYNCHR row for ITGAPP, ITGT and ITGS carries suffix SFX and
        // address type ITGA, and SYNCHR_ACTIVE is O.
        await SolrinexManagersTests.Insert(new gparam { CODPAR_PG = "SYNCHR_ACTIVE", VALEUR_PG = "O" },
            new gtabfic { CODTAB_GT = "CATEGO", CODDON_GT = "ITGC", CHTXT1_GT = "DEF" },
            new gtabfic { CODTAB_GT = "TYPADR", CODDON_GT = "ITGA" },
            new gtabfic { CODTAB_GT = "SOCIET", CODDON_GT = "ITGS", LIBDON_GT = "Company" },
            new gparcat { CODDON_GT = "ITGC", SOCIET_TL = "ITGS", TYPTIE_TI = "ITGT" },
            new gapplic { CODAPL_AP = "ITGAPP", REPEXP_AP = directory },
            new gpardiv { TYPPAR_PH = "SYNCHR", CODPA3_PH = "ITGAPP", CODPA1_PH = "ITGT", CODPA2_PH = "ITGS", VALPA1_PH = "SFX", VALPA2_PH = "ITGA", VALPA3_PH = "N", VALPA4_PH = "N", VALPA5_PH = "STD" });

        // Integration runs on its own dal through Run; the results are read back afterwards
        // through a new dal.
        await SolrinexManagersTests.Run(dal => new ThirdIntegrator(dal).Integrate(new ThirdPatch
        {
            Code = "ITG1",
            ThirdData = new ThirdInfo { Name = "Third", Category = "ITGC" },
            Addresses = [new Patch<AddressInfo> { Operation = PatchOperation.Create, Data = new AddressInfo { AddressType = "ITGA", Town = "Reims" } }]
        }));

        using var wrapper = SolrinexManagersTests.NewDal();
        var link = Assert.Single(await new ThirdLinkManager().GetLinks(wrapper.Dal, "ITG1"));
        // The society and type of the single link are the ones that gparcat gives for category
        // ITGC.
        Assert.Equal(("ITGS", "ITGT"), (link.SOCIET_TL, link.TYPTIE_TL));
        // The file name holds ITGAPP, the third code ITG1 and the suffix SFX taken from the SYNCHR
        // row.
        var file = File.ReadAllText(Path.Combine(directory, "BRT_TIERS#ITGAPPC#ITG1#SFX.txt"));
        Assert.Contains("@NOMTIE_TI=Third", file);
        // The export contains the address section and the Reims address. It also contains
        // LIBDON_GT of society ITGS, a value seeded only in gtabfic, not passed in the patch.
        Assert.Contains("#GTIERSA", file);
        Assert.Contains("@NVILLE_XX=Reims", file);
        Assert.Contains("@LIBDON_GT=Company", file);
    }

    [Fact]
    public async Task UnknownTitleIsRefused()
    {
        using var wrapper = SolrinexManagersTests.NewDal();
        var patch = new ThirdPatch { Code = "ITG2", ThirdData = new ThirdInfo { Name = "Third", Title = "NOPE" } };
        // The title check alone is run, and the title NOPE must raise a DataValidationException.
        await Assert.ThrowsAsync<DataValidationException>(() => new ThirdIntegrator(wrapper.Dal).CheckDataTiers(patch));
    }
}

/*
 * Checks IContractsManager.GetContracts, resolved from the shared global container, against
 * contract headers and thirds seeded for year 2091. The seeding, SQL and Run helpers come from
 * CalreRexBusinessTests, and that class's constructor supplies the setup.
 */
using BriroDor.Base;
using CalreRex.Data.Entities.Manager.Contracts;
using CalreRex.Data.Entities.Model;
using Id.Tests.BaseData;
using Xunit;

namespace Id.Tests.CalreRexBusiness;

/// <summary>Contract reading through the 016 managers and stock commands, set up as in <see cref="CalreRexBusinessTests"/>.</summary>
[Collection(ManagersContainer.Name)]
public class CalreRexContractStockTests
{
    /// <summary>
    /// The CalreRexBusinessTests instance is built only for its constructor's setup and is then
    /// discarded.
    /// </summary>
    public CalreRexContractStockTests() => _ = new CalreRexBusinessTests();

    private static pcttent Header(string company, string number, bool active) => new()
    {
        ACTIVE_XX = active, ANNEEV_XX = "2091", CODSOC_SO = company, CODTIE_TI = "H8T1", NUMCTT_TT = number, INDCTT_TT = "1", LIBCTT_TT = " Label ", DESCTT_TT = "Designation "
    };

    private static pctttie Third(string company, string number, string third, string type) => new()
    {
        ANNEEV_XX = "2091", CODSOC_SO = company, CODTIE_TI = third, NUMCTT_TT = number, INDCTT_TT = "1", TYPTIE_TT = type
    };

    [Fact]
    public async Task HarvesterContractsOfAYearAreTheActiveOnesOfTheCompanyJoinedToTheirInvoicedThird()
    {
        await CalreRexBusinessTests.Sql("DELETE FROM pcttent WHERE ANNEEV_XX = '2091'; DELETE FROM pctttie WHERE ANNEEV_XX = '2091'");
        // H8T1 gets four contracts: C1 active in H8S, C2 inactive, C3 active in H8X, and C4 active
        // in H8S but without a third row of empty type. For H8S only C1 is expected.
        await CalreRexBusinessTests.Insert(
            Header("H8S", "C1", true), Third("H8S", "C1", "H8T1", "L"), Third("H8S", "C1", "H8T2", ""),
            Header("H8S", "C2", false), Third("H8S", "C2", "H8T1", "L"), Third("H8S", "C2", "H8T2", ""),
            Header("H8X", "C3", true), Third("H8X", "C3", "H8T1", "L"), Third("H8X", "C3", "H8T2", ""),
            Header("H8S", "C4", true), Third("H8S", "C4", "H8T1", "L"));
        var manager = ManagerFactory.GetManager<IContractsManager>();

        var contracts = await CalreRexBusinessTests.Run(dal => manager.GetContracts(dal.Dal, ["H8T1"], "H8S", "2091", null!));
        var contract = Assert.Single(contracts);
        // The label and designation were seeded with surrounding spaces and are expected back
        // trimmed.
        Assert.Equal(("C1", "Label", "Designation", "H8T1"), (contract.ContractNumber, contract.ContractLabel, contract.ContractDesignation, contract.ThirdUser.ThirdId));
        // With a null company no company filter applies, so both active contracts C1 and C3 come
        // back; sorting makes the check independent of order.
        var everyCompany = await CalreRexBusinessTests.Run(dal => manager.GetContracts(dal.Dal, ["H8T1"], null!, "2091", null!));
        Assert.Equal(["C1", "C3"], everyCompany.Select(c => c.ContractNumber).Order());
    }
}

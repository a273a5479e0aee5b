/*
 * Copies one gtiersa address row into a new AddressInfo field for field, without conversion; the
 * mapping context is not read.
 */
using CalreRex.Data.Solrinex.Model;
using Id.Common.Mapping;
using Id.Solrinex.Info.Model.Entities;

namespace Id.Solrinex.Info.Mapping.Entities;

public class AddressDataToInfo : AbstractGenericMapper<gtiersa, AddressInfo>
{
    protected override AddressInfo DoTransformation(gtiersa source, IMappingContext? context)
    {
        AddressInfo result = new AddressInfo();
        // Number and AddressType are carried over so that AddressInfoToData can write them back to
        // NUMADR_TI and TYPADR_TI.
        result.Number = source.NUMADR_TI;
        result.AddressType = source.TYPADR_TI;
        result.Address1 = source.ADRES1_XX;
        result.Address2 = source.ADRES2_XX;
        result.Address3 = source.ADRES3_XX;
        result.PostalCode = source.CODPOS_XX;
        result.Town = source.NVILLE_XX;
        result.Country = source.CODPAY_PY;
        result.InseeNumber = source.NINSEE_XX;
        result.Cellphone = source.TELPOR_XX;
        result.Phone1 = source.TELEP1_XX;
        result.Phone2 = source.TELEP2_XX;
        result.Fax = source.TELECO_XX;
        result.Email = source.EMAIL1_XX;
        // The row's ACTIVE_XX flag feeds ActiveData; AddressInfoToData writes it back with a
        // default of true when creating.
        result.ActiveData = source.ACTIVE_XX;
        result.Order = source.ORDRES_XX;
        result.CreationTrace = source.QCREAT_XX;
        result.ModificationTrace = source.QMODIF_XX;
        return result;
    }
}

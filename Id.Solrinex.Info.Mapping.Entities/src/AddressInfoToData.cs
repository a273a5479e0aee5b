/*
 * Writes an AddressInfo into a gtiersa row, either a new one or the row carried by an update
 * context. Each string goes through GetStringValue, the active flag through GetBooleanValue and
 * the order through GetUintValue. As a result, on update a null source value leaves the stored
 * column as it was.
 */
using CalreRex.Data.Solrinex.Model;
using Id.Common.Mapping;
using Id.Solrinex.Info.Model.Entities;

namespace Id.Solrinex.Info.Mapping.Entities;

public class AddressInfoToData : AbstractUpdateMapper<AddressInfo, gtiersa>
{
    protected override gtiersa DoTransformation(AddressInfo source, IMappingContext? context)
    {
        // GetResult must come first, because on update it yields the context's row, whose current
        // columns are the originals passed to every helper below.
        gtiersa result = GetResult(context);
        bool update = IsUpdate(context);
        result.NUMADR_TI = GetStringValue(result.NUMADR_TI, source.Number, update);
        result.TYPADR_TI = GetStringValue(result.TYPADR_TI, source.AddressType, update);
        // These two columns are blanked in both modes, whatever the source or the stored row
        // holds.
        result.CIVILE_XX = ""; //Field is not used in Address
        result.NOMTIE_TI = ""; //Field is not used in Address
        result.ADRES1_XX = GetStringValue(result.ADRES1_XX, source.Address1, update);
        result.ADRES2_XX = GetStringValue(result.ADRES2_XX, source.Address2, update);
        result.ADRES3_XX = GetStringValue(result.ADRES3_XX, source.Address3, update);
        result.CODPOS_XX = GetStringValue(result.CODPOS_XX, source.PostalCode, update);
        result.NVILLE_XX = GetStringValue(result.NVILLE_XX, source.Town, update);
        result.CODPAY_PY = GetStringValue(result.CODPAY_PY, source.Country, update);
        result.NINSEE_XX = GetStringValue(result.NINSEE_XX, source.InseeNumber, update);
        result.TELPOR_XX = GetStringValue(result.TELPOR_XX, source.Cellphone, update);
        result.TELEP1_XX = GetStringValue(result.TELEP1_XX, source.Phone1, update);
        result.TELEP2_XX = GetStringValue(result.TELEP2_XX, source.Phone2, update);
        result.TELECO_XX = GetStringValue(result.TELECO_XX, source.Fax, update);
        result.EMAIL1_XX = GetStringValue(result.EMAIL1_XX, source.Email, update);
        // On create, a null ActiveData makes the address active, and a null Order on the next line
        // becomes 0.
        result.ACTIVE_XX = GetBooleanValue(result.ACTIVE_XX, source.ActiveData, update, true);
        result.ORDRES_XX = GetUintValue(result.ORDRES_XX, source.Order, update);
        result.QCREAT_XX = GetStringValue(result.QCREAT_XX, source.CreationTrace, update);
        result.QMODIF_XX = GetStringValue(result.QMODIF_XX, source.ModificationTrace, update);
        return result;
    }
}

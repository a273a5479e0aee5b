/*
 * Writes a ContactInfo into a gtiersc row, either new or taken from an update context, through the
 * shared update helpers. On update, any null source value keeps the stored column.
 */
using CalreRex.Data.Solrinex.Model;
using Id.Common.Mapping;
using Id.Solrinex.Info.Model.Entities;

namespace Id.Solrinex.Info.Mapping.Entities;

public class ContactInfoToData : AbstractUpdateMapper<ContactInfo, gtiersc>
{
    protected override gtiersc DoTransformation(ContactInfo source, IMappingContext? context)
    {
        // On create the row starts as a new gtiersc, and NUMCNT_TI stays as that instance has it
        // because no line here assigns it.
        gtiersc result = GetResult(context);
        bool update = IsUpdate(context);
        result.CIVILE_XX = GetStringValue(result.CIVILE_XX, source.Title, update);
        result.NOMPRE_TI = GetStringValue(result.NOMPRE_TI, source.Name, update);
        // On create, a null WithPhoto gives false while a null ActiveData below gives true, so a
        // new contact is active and has no photo unless the source says otherwise.
        result.APHOTO_XX = GetBooleanValue(result.APHOTO_XX, source.WithPhoto, update, false);
        result.NPHOTO_XX = GetStringValue(result.NPHOTO_XX, source.PhotoFile, update);
        result.TELPOR_XX = GetStringValue(result.TELPOR_XX, source.Cellphone, update);
        result.TELEP1_XX = GetStringValue(result.TELEP1_XX, source.Phone1, update);
        result.TELEP2_XX = GetStringValue(result.TELEP2_XX, source.Phone2, update);
        result.TELECO_XX = GetStringValue(result.TELECO_XX, source.Fax, update);
        result.EMAIL1_XX = GetStringValue(result.EMAIL1_XX, source.Email, update);
        result.FONCTI_TI = GetStringValue(result.FONCTI_TI, source.Function, update);
        result.SERVIC_TI = GetStringValue(result.SERVIC_TI, source.Service, update);
        result.ORDRES_XX = GetUintValue(result.ORDRES_XX, source.Order, update);
        result.ACTIVE_XX = GetBooleanValue(result.ACTIVE_XX, source.ActiveData, update, true);
        result.QCREAT_XX = GetStringValue(result.QCREAT_XX, source.CreationTrace, update);
        result.QMODIF_XX = GetStringValue(result.QMODIF_XX, source.ModificationTrace, update);
        return result;
    }
}

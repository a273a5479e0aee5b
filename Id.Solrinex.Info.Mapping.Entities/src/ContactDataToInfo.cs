/*
 * Copies one gtiersc contact row into a new ContactInfo field for field, without conversion; the
 * mapping context is not read.
 */
using CalreRex.Data.Solrinex.Model;
using Id.Common.Mapping;
using Id.Solrinex.Info.Model.Entities;

namespace Id.Solrinex.Info.Mapping.Entities;

public class ContactDataToInfo : AbstractGenericMapper<gtiersc, ContactInfo>
{
    protected override ContactInfo DoTransformation(gtiersc source, IMappingContext? context)
    {
        ContactInfo result = new ContactInfo();

        // Number is read here, but ContactInfoToData does not write NUMCNT_TI, so the contact
        // number flows only from row to info.
        result.Number = source.NUMCNT_TI;
        result.Title = source.CIVILE_XX;
        result.Name = source.NOMPRE_TI;
        result.WithPhoto = source.APHOTO_XX;
        result.PhotoFile = source.NPHOTO_XX;
        result.Cellphone = source.TELPOR_XX;
        result.Phone1 = source.TELEP1_XX;
        result.Phone2 = source.TELEP2_XX;
        result.Fax = source.TELECO_XX;
        result.Email = source.EMAIL1_XX;
        result.Function = source.FONCTI_TI;
        result.Service = source.SERVIC_TI;
        // ActiveData comes from ACTIVE_XX, as it does for addresses.
        result.ActiveData = source.ACTIVE_XX;
        result.Order = source.ORDRES_XX;
        result.CreationTrace = source.QCREAT_XX;
        result.ModificationTrace = source.QMODIF_XX;
        return result;
    }
}

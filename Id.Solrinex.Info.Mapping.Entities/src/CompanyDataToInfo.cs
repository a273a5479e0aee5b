/*
 * Copies a gtabfic table entry into a new CompanyInfo; the code, labels, active flag, order and
 * traces are taken as they are, and the context is ignored.
 */
using CalreRex.Data.Solrinex.Model;
using Id.Common.Mapping;
using Id.Solrinex.Info.Model.Entities;

namespace Id.Solrinex.Info.Mapping.Entities;

public class CompanyDataToInfo : AbstractGenericMapper<gtabfic, CompanyInfo>
{
    protected override CompanyInfo DoTransformation(gtabfic source, IMappingContext? context)
    {
        CompanyInfo result = new CompanyInfo();
        result.Code = source.CODDON_GT;
        result.Label = source.LIBDON_GT;
        result.ShortLabel = source.LIBRED_GT;
        // The external code is read from CHTXT1_GT.
        result.ExterneCode = source.CHTXT1_GT;
        result.ActiveData = source.ACTIVE_XX;
        result.Order = source.ORDRES_XX;
        result.CreationTrace = source.QCREAT_XX;
        result.ModificationTrace = source.QMODIF_XX;
        return result;
    }
}

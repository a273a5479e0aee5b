/*
 * Projects a gtiersp row onto a small ProspectInfo holding its code, name, VAT, SIRET and EVV
 * columns.
 */
using CalreRex.Data.Solrinex.Model;
using Id.Common.Mapping;
using Id.Solrinex.Info.Model.Entities;

namespace Id.Solrinex.Info.Mapping.Entities;

public class ProspectDataToInfo : AbstractGenericMapper<gtiersp, ProspectInfo>
{
    protected override ProspectInfo DoTransformation(gtiersp source, IMappingContext? context)
    {
        ProspectInfo result = new ProspectInfo();
        result.EntityCode = source.CODTIE_TI;
        result.Label = source.NOMTIE_TI;
        // CivcNumber and DeclarationTown have no column in the row, so each is set to an empty
        // string.
        result.CivcNumber = "";
        result.VatInfo = source.NUMTVA_XX;
        result.Siret = source.NSIRET_XX;
        result.Evv = source.NUMEVV_XX;
        result.DeclarationTown = "";
        return result;
    }
}

/*
 * Writes a ThirdInfo into a gtiersp row, either a new row or the one carried by an
 * UpdateMappingContext. Every column goes through an AbstractUpdateMapper helper matched to its
 * type. On update, a null source value leaves the stored column alone; on create, it falls back to
 * zero, false, a given default or whatever MappingTools produces. The code and creation trace are
 * set only when creating, and every column that AbstractThirdDataToInfo reads is written back
 * here.
 */
using CalreRex.Data.Solrinex.Model;
using Id.Common.Mapping;
using Id.Solrinex.Info.Model.Entities;

namespace Id.Solrinex.Info.Mapping.Entities;

public class ThirdInfoToData : AbstractUpdateMapper<ThirdInfo, gtiersp>
{
    protected override gtiersp DoTransformation(ThirdInfo source, IMappingContext? context)
    {
        // GetResult has to run before the helpers, since on update its row supplies the stored
        // values they fall back to.
        gtiersp result = GetResult(context);
        bool update = IsUpdate(context);

        // On update the code and creation trace are not touched, so the record keeps its key and
        // creation trace even if the source carries different ones. On create, a null Code goes to
        // MappingTools.HandleString like any other string.
        if (!update)
        {
            result.CODTIE_TI = GetStringValue(result.CODTIE_TI, source.Code, update);
            result.QCREAT_XX = GetStringValue(result.QCREAT_XX, source.CreationTrace, update);
        }

        result.CIVILE_XX = GetStringValue(result.CIVILE_XX, source.Title, update);
        result.NOMTIE_TI = GetStringValue(result.NOMTIE_TI, source.Name, update);
        result.NOMABR_TI = GetStringValue(result.NOMABR_TI, source.ShortName, update);
        result.PRENOM_XX = GetStringValue(result.PRENOM_XX, source.AttentionOf, update);
        result.NOMJFL_TI = GetStringValue(result.NOMJFL_TI, source.MaidenName, update);
        // Prospect and WithPhoto default to false on create, while TACTIF_TI further down defaults
        // to true.
        result.PROSPE_TI = GetBooleanValue(result.PROSPE_TI, source.Prospect, update, false);
        result.APHOTO_XX = GetBooleanValue(result.APHOTO_XX, source.WithPhoto, update, false);
        result.NPHOTO_XX = GetStringValue(result.NPHOTO_XX, source.PhotoFile, update);
        result.CATEGO_TI = GetStringValue(result.CATEGO_TI, source.Category, update);
        result.SECTAF_TI = GetStringValue(result.SECTAF_TI, source.Sector, update);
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
        result.NSIRET_XX = GetStringValue(result.NSIRET_XX, source.SiretNumber, update);
        result.NSIREN_XX = GetStringValue(result.NSIREN_XX, source.SirenNumber, update);
        result.CODAPE_XX = GetStringValue(result.CODAPE_XX, source.ApeCode, update);
        result.NUMTVA_XX = GetStringValue(result.NUMTVA_XX, source.VatNumber, update);
        result.ACCISE_XX = GetStringValue(result.ACCISE_XX, source.ExciseNumber, update);
        result.NCARTE_XX = GetStringValue(result.NCARTE_XX, source.CardNumber, update);
        result.EAN13G_XX = GetStringValue(result.EAN13G_XX, source.Ean13, update);
        result.CODREC_TI = GetStringValue(result.CODREC_TI, source.HarvesterCode, update);
        result.NUMEVV_XX = GetStringValue(result.NUMEVV_XX, source.FarmerNumber, update);
        // The GetDateValue overload is chosen by the column's type; on update a null source date
        // keeps the stored value.
        result.DATNAI_TI = GetDateValue(result.DATNAI_TI, source.DateOfBirth, update);
        result.DATENT_TI = GetDateValue(result.DATENT_TI, source.DateOfEntry, update);
        result.DATSOR_TI = GetDateValue(result.DATSOR_TI, source.ReleaseDate, update);
        result.INFO01_TI = GetStringValue(result.INFO01_TI, source.CustomData1, update);
        result.INFO02_TI = GetStringValue(result.INFO02_TI, source.CustomData2, update);
        result.INFO03_TI = GetStringValue(result.INFO03_TI, source.CustomData3, update);
        result.INFO04_TI = GetStringValue(result.INFO04_TI, source.CustomData4, update);
        result.INFO05_TI = GetStringValue(result.INFO05_TI, source.CustomData5, update);
        result.INFO06_TI = GetStringValue(result.INFO06_TI, source.CustomData6, update);
        result.INFO07_TI = GetStringValue(result.INFO07_TI, source.CustomData7, update);
        result.INFO08_TI = GetStringValue(result.INFO08_TI, source.CustomData8, update);
        result.INFO09_TI = GetStringValue(result.INFO09_TI, source.CustomData9, update);
        result.INFO10_TI = GetStringValue(result.INFO10_TI, source.CustomData10, update);
        result.CODEXT_TI = GetStringValue(result.CODEXT_TI, source.ExternCode, update);
        // Coordinates are whole numbers here. Example: with a null Latitude and CRTLAT_XX at 12,
        // the result is 12 on update and 0 on create.
        result.CRTLAT_XX = GetLongValue(result.CRTLAT_XX, source.Latitude, update);
        result.CRTLON_XX = GetLongValue(result.CRTLON_XX, source.Longitude, update);
        result.TACTIF_TI = GetBooleanValue(result.TACTIF_TI, source.ActiveData, update, true);
        result.ORDRES_XX = GetUintValue(result.ORDRES_XX, source.Order, update);
        // The modification and deletion traces are written in both modes, unlike the creation
        // trace above.
        result.QMODIF_XX = GetStringValue(result.QMODIF_XX, source.ModificationTrace, update);
        result.QSUPPR_XX = GetStringValue(result.QSUPPR_XX, source.DeletionTrace, update);
        return result;
    }
}

/*
 * Builds a ThirdInfo-family object from one gtiersp row by copying its columns one by one onto a
 * new T. Most columns are assigned as they are, and only the three date columns pass through
 * MappingTools.ToDateTime. The mapping context is accepted but never read, so the same row always
 * yields the same field values. Derived mappers only choose T and inherit this body unchanged.
 */
using CalreRex.Data.Solrinex.Model;
using Id.Common.Mapping;
using Id.Solrinex.Info.Model.Entities;

namespace Id.Solrinex.Info.Mapping.Entities;

public abstract class AbstractThirdDataToInfo<T> : AbstractGenericMapper<gtiersp, T>
    where T : ThirdInfo, new()
{
    protected override T DoTransformation(gtiersp source, IMappingContext? context)
    {
        // The new() constraint lets the generic body create T directly. When T is a subtype of
        // ThirdInfo, only the members assigned below are filled, and any members it adds keep the
        // values its constructor gives them.
        T result = new T();
        result.Code = source.CODTIE_TI;
        result.Title = source.CIVILE_XX;
        result.Name = source.NOMTIE_TI;
        result.ShortName = source.NOMABR_TI;
        result.AttentionOf = source.PRENOM_XX;
        result.MaidenName = source.NOMJFL_TI;
        result.Prospect = source.PROSPE_TI;
        result.WithPhoto = source.APHOTO_XX;
        result.PhotoFile = source.NPHOTO_XX;
        result.Category = source.CATEGO_TI;
        result.Sector = source.SECTAF_TI;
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
        result.SiretNumber = source.NSIRET_XX;
        result.SirenNumber = source.NSIREN_XX;
        result.ApeCode = source.CODAPE_XX;
        result.VatNumber = source.NUMTVA_XX;
        result.ExciseNumber = source.ACCISE_XX;
        result.CardNumber = source.NCARTE_XX;
        result.Ean13 = source.EAN13G_XX;
        result.HarvesterCode = source.CODREC_TI;
        result.FarmerNumber = source.NUMEVV_XX;
        // Birth, entry and release dates are the only converted columns; ThirdInfoToData writes
        // them back through GetDateValue.
        result.DateOfBirth = MappingTools.ToDateTime(source.DATNAI_TI);
        result.DateOfEntry = MappingTools.ToDateTime(source.DATENT_TI);
        result.ReleaseDate = MappingTools.ToDateTime(source.DATSOR_TI);
        result.CustomData1 = source.INFO01_TI;
        result.CustomData2 = source.INFO02_TI;
        result.CustomData3 = source.INFO03_TI;
        result.CustomData4 = source.INFO04_TI;
        result.CustomData5 = source.INFO05_TI;
        result.CustomData6 = source.INFO06_TI;
        result.CustomData7 = source.INFO07_TI;
        result.CustomData8 = source.INFO08_TI;
        result.CustomData9 = source.INFO09_TI;
        result.CustomData10 = source.INFO10_TI;
        result.ExternCode = source.CODEXT_TI;
        result.Latitude = source.CRTLAT_XX;
        result.Longitude = source.CRTLON_XX;
        // The active flag comes from TACTIF_TI here, whereas the address and contact mappers read
        // ACTIVE_XX.
        result.ActiveData = source.TACTIF_TI;
        result.Order = source.ORDRES_XX;
        result.CreationTrace = source.QCREAT_XX;
        result.ModificationTrace = source.QMODIF_XX;
        result.DeletionTrace = source.QSUPPR_XX;
        return result;
    }
}

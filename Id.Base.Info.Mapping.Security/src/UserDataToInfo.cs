/*
 * Builds a new UserInfo from a butilis record by copying each column into its matching model
 * property, with only Level and Order needing an explicit numeric cast.
 */
using CalreRex.Data.Base.Model;
using Id.Base.Info.Model.Security;
using Id.Common.Mapping;

namespace Id.Base.Info.Mapping.Security;

public class UserDataToInfo : AbstractGenericMapper<butilis, UserInfo>
{
    /// <summary>
    /// Each call creates a fresh UserInfo. The source is not null-checked, so a null source throws
    /// on the first field read.
    /// </summary>
    protected override UserInfo DoTransformation(butilis source, IMappingContext context)
    {
        UserInfo userInfo = new UserInfo();

        userInfo.Code               = source.CODUTI_UT;
        userInfo.UserName           = source.NOMUTI_UT;
        userInfo.ShortName          = source.NOMTRI_UT;
        // The stored password is copied unchanged, together with its storage method, so a consumer
        // can tell how to interpret it.
        userInfo.Password           = source.MOTPAS_UT;
        userInfo.PasswordStorageMethod = source.METHOD_XX;
        userInfo.PasswordChangeDate = source.DATMMP_UT;
        // Explicit cast converts the stored numeric value to the model's int. Order below is
        // converted to long the same way.
        userInfo.Level              = (int)source.NIVEAU_UT;
        userInfo.WithPhoto          = source.APHOTO_XX;
        userInfo.PhotoFile          = source.NPHOTO_XX;
        userInfo.Address1           = source.ADRES1_UT;
        userInfo.Address2           = source.ADRES2_UT;
        userInfo.Address3           = source.ADRES3_UT;
        userInfo.PostalCode         = source.CODPOS_UT;
        userInfo.Town               = source.NVILLE_UT;
        userInfo.Phone1             = source.TELEP1_UT;
        userInfo.Phone2             = source.TELEP2_UT;
        userInfo.FaxNumber          = source.TELECO_UT;
        userInfo.Cellphone          = source.TELPOR_UT;
        userInfo.Email              = source.AEMAIL_UT;
        userInfo.Function           = source.FONCTI_UT;
        userInfo.Observations       = source.OBSERV_UT;
        userInfo.SendFax            = source.ENVFAX_UT;
        userInfo.SendMail           = source.ENVEMA_UT;
        userInfo.IsInSolrinex            = source.VISGRT_UT;
        userInfo.Order              = (long)source.ORDRES_XX;
        userInfo.ActiveData         = source.ACTIVE_XX;
        // Creation and modification traces are passed through as-is.
        userInfo.CreationTrace      = source.QCREAT_XX;
        userInfo.ModificationTrace  = source.QMODIF_XX;
        
        return userInfo;
    }
}

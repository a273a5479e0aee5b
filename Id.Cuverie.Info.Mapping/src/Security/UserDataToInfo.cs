/*
 * Fills a UserInfo from one utilis row. Most columns, including MotDePasse and MethodeStockage,
 * are copied unchanged. DateChangementMdp goes through MappingTools.StringToDate, and the three
 * flags AdministrateurSites, AvertirSurModificationPlan and DonneeActive go through
 * MappingTools.StringToBool.
 */
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Security;

namespace Id.Cuverie.Info.Mapping.Security
{
    /// <summary>utilis -> UserInfo.</summary>
    public class UserDataToInfo : AbstractGenericMapper<utilis, UserInfo>
    {
        protected override UserInfo DoTransformation(utilis source, IMappingContext context)
        {
            // The context argument is not read, so each call yields a fresh UserInfo that depends
            // only on the row; text columns that are null stay null.
            return new UserInfo
            {
                Code = source.CODUTI_UT,
                NomUtilisateur = source.NOMUTI_UT,
                NomReduit = source.NOMTRI_UT,
                MotDePasse = source.MOTPAS_UT,
                MethodeStockage = source.METHOD_XX,
                DateChangementMdp = MappingTools.StringToDate(source.DATMMP_UT),
                Niveau = source.NIVEAU_UT,
                Groupe = source.CODGRP_GR,
                Adresse1 = source.ADRES1_UT,
                Adresse2 = source.ADRES2_UT,
                CodePostal = source.CODPOS_UT,
                Ville = source.NVILLE_UT,
                Telephone1 = source.TELEP1_UT,
                Telephone2 = source.TELEP2_UT,
                NumeroFax = source.TELECO_UT,
                Email = source.AEMAIL_UT,
                Fonction = source.FONCTI_UT,
                Observations = source.OBSERV_UT,
                AdministrateurSites = MappingTools.StringToBool(source.ADMSIT_UT),
                AvertirSurModificationPlan = MappingTools.StringToBool(source.MSGPLA_XX),
                Transporteur = source.CODTRA_TR,
                DonneeActive = MappingTools.StringToBool(source.ACTIVE_XX),
                Ordre = source.ORDRES_XX
            };
        }
    }
}

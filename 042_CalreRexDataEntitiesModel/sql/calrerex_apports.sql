-- Schema of the apports database (calrerex_apports), matching CalreRex.Data.Entities.Model.Entities.

CREATE TABLE `palgrib` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `DESTIN_AR` tinyint(1) NOT NULL,
    `MODFAC_AR` tinyint(1) NOT NULL,
    `NUMALG_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VNTRIB_AR` tinyint(1) NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pannees` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ECOURS_AE` tinyint(1) NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `panxdet` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANX_AN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODART_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `EDTTOT_AN` tinyint(1) NOT NULL,
    `ORDCOL_AN` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `panxent` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `ANNEEV_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANX_AN` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `EDTMNT_AN` tinyint(1) NOT NULL,
    `LIBANX_AN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBRED_AN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `panxrub` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANX_AN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODRUB_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `COLREF_AN` double NOT NULL,
    `PRXFAC_AN` double NOT NULL,
    `PRXMOD_AN` tinyint(1) NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `papient` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CLEAPI_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODAPI_AP` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `PASSWD_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `URLAPI_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `USERNM_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `papihdr` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODAPI_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOMHDR_AD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VALHDR_AD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pappell` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CLASSM_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODAPP_AP` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DEPASS_AP` tinyint(1) NOT NULL,
    `LIBAPP_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBRED_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `REGAPP_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPAPP_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pappoar` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODART_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GENOPE_TO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LLDENO_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PRODEC_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PSAPPL_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PSCEPA_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PSDENO_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PSDEST_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SDCOMM_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `papport` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODART_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCEN_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDENTI_PP` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `INDCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LLCEPA_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LLDENO_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PRODEC_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PSAPPL_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PSCEPA_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PSDENO_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QUANTI_PP` double NOT NULL,
    `SCCEPA_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SCIDEN_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SDCEPA_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SDCOMM_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SDIDEN_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SDMEXP_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SDREGL_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SOCIET_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPLIG_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `papptre` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODAPP_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `papxemt` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `ADRAPI_EA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CLEAPI_EA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODEMT_EA` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTEMT_EA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBEDT_EA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBEMT_EA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBRED_EA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOMFIC_EA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `REPEXP_EA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPEXC_EA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `papximp` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `ANNCTT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODART_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCEN_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODDBL_DB` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODLIE_LP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODOPE_AO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPRE_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODREG_RE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATAPP_PP` date NULL,
    `IDENTI_PP` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTAPP_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTORG_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTPRE_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `INDCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIESTK_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LLCEPA_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LLDENO_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOMARC_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NPGSDR_PP` tinyint(1) NOT NULL,
    `NUMCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMLOT_LO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMTRA_AT` int unsigned NOT NULL,
    `PART01_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART02_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART03_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART04_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART05_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PRIXHT_PP` double NOT NULL,
    `PRODEC_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PSAPPL_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PSCEPA_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PSDENO_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PSDEST_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QTEC01_PP` double NOT NULL,
    `QTEC02_PP` double NOT NULL,
    `QTEC03_PP` double NOT NULL,
    `QTEC04_PP` double NOT NULL,
    `QTEC05_PP` double NOT NULL,
    `QUANTI_PP` double NOT NULL,
    `SCCEPA_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SCCOMM_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SCIDEN_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SCPRT1_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SCPRT2_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SCPRT3_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SCPRT4_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SCPRT5_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SCREX2_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SCREXT_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SDCEPA_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SDCOMM_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SDIDEN_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SDMEXP_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SDPRT1_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SDPRT2_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SDPRT3_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SDPRT4_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SDPRT5_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SDREGL_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SDREX2_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SDREXT_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SDTPTG_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SOCIET_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPLIG_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPREB_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VALIDE_XX` tinyint(1) NOT NULL,
    `VCRQ01_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VCRQ02_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VCRQ03_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VCRQ04_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VCRQ05_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VCRQ06_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VCRQ07_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VCRQ08_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VCRQ09_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VCRQ10_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VOLBRT_PP` double NOT NULL,
    `VOLNET_PP` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `papxrcd` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `C01EMT_RC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `C01REC_RC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `C02EMT_RC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `C02REC_RC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODREC_RA` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPDON_RC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `papxrec` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODREC_RA` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTEMT_EA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBREC_RA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBRED_RA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `papxrpt` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODREC_RA` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMEMT_RP` int NOT NULL,
    `NUMREC_RP` int NOT NULL,
    `TYPDON_RP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `partass` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ARTDRT_AA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ARTPHY_AA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `partcnv` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ARTDST_AC` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ARTSRC_AC` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODART_AR_DST` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODART_AR_SRC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DIVISE_AC` double NOT NULL,
    `MULTIP_AC` double NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VCNVERS_VC` double NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `particl` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `ANNDRT_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ANNPHY_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CNTPRS_AR` tinyint(1) NOT NULL,
    `CODAPP_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODART_AR` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCAA_CA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODDEN_DM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODEMP_EM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODFAR_FA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODGTR_GT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSTD_SD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODUNI_UF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `FACTUR_AR` tinyint(1) NOT NULL,
    `GSTCSO_AR` tinyint(1) NOT NULL,
    `LIBART_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBFAC_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBRED_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LOTDRT_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LOTPHY_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `PART01_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART02_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART03_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART04_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART05_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART06_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART07_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART08_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART09_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART10_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART11_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART12_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART13_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART14_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART15_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PDSBRT_AR` double NOT NULL,
    `PDSNET_AR` double NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `STDART_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `patsdoc` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DOCUME_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPATS_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pavctrf` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTTRF_AT` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTVTK_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `P2WAVC_AT` tinyint(1) NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pbanque` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODBIC_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODBNQ_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pbascul` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODBSC_BC` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCEN_CN` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODDVC_DS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSPD_SP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBBSC_BC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBRED_BC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SCNPAL_BC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TRANSF_BC` tinyint(1) NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pbnqsoc` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CBANQU_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CGUICH_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CLERIB_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODBNQ_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODMOD_MF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODVNT_VR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CPTSOC_BQ` int NOT NULL,
    `DEFSOC_BQ` tinyint(1) NOT NULL,
    `DEFTIE_BQ` tinyint(1) NOT NULL,
    `DOMIC1_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DOMIC2_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `EMTLCR_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `EMTPRE_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `EMTVIR_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IBAN01_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IBAN02_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IBAN03_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDCREA_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBELL_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMCPT_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pbnqtie` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODBNQ_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODMOD_MF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODRGA_RA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CPTTIE_BQ` int NOT NULL,
    `DEFCOU_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DEFDST_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DEFLIV_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DEFPRE_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DEFTIE_BQ` tinyint(1) NOT NULL,
    `IBAN01_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IBAN02_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IBAN03_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pbpcrqu` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCRQ_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VALCRQ_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pbpesee` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CNTPES_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODBSC_BC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODUTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODVEH_VH` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CPTLIV_BP` int unsigned NOT NULL,
    `CPTPES_BP` int unsigned NOT NULL,
    `DATBON_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATPES_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUBON_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUPES_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIVREU_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NBRCAI_BP` smallint unsigned NOT NULL,
    `NUMERO_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMREF_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMVEH_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBSBP1_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBSBP2_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART01_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART02_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART03_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART04_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART05_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PDSNET_BP` double NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TRCDAT_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TRCHEU_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TRCOBS_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TRCUTI_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pbplotd` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCEN_CN` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DESTIN_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMLOT_LO` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QTEPRE_XX` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pbplots` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `Batch` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CAPACI_LO` double NOT NULL,
    `CODBSC_BC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCEN_CN` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCEP_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCOM_CO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODDEN_DM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODNOT_NQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODRGC_RC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATFIN_LO` date NULL,
    `DATLOT_LO` date NULL,
    `HEUFIN_LO` time(6) NULL,
    `HEULOT_LO` time(6) NULL,
    `LEDITE_LO` tinyint(1) NOT NULL,
    `LIBLOT_LO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIGTRV_LQ` smallint unsigned NOT NULL,
    `MAJDST_LO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOMARC_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMLIG_LQ` smallint unsigned NOT NULL,
    `NUMLOT_LO` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART01_LO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART02_LO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART03_LO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART04_LO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART05_LO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QTECAI_LO` int unsigned NOT NULL,
    `QTELIV_LO` double NOT NULL,
    `REFLOT_LO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPLIV_LO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPLOT_LO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pbprapp` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CNTPES_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCEP_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODEQU_EQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `COMETQ_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATCTT_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUCTT_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTAPP_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTPAL_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIGTMP_BP` tinyint(1) NOT NULL,
    `NBRCAI_BP` smallint unsigned NOT NULL,
    `NBRPAL_BP` smallint unsigned NOT NULL,
    `NUMCHR_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMERO_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMLIG_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMPAL_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMSAI_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PDSATR_BP` double NOT NULL,
    `PDSBRT_BP` double NOT NULL,
    `PDSNET_BP` double NOT NULL,
    `SRFCID_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SRFCTI_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TRCDAT_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TRCHEU_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TRCNSU_BP` smallint unsigned NOT NULL,
    `TRCOBS_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TRCTYP_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TRCUTI_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPCAI_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPPAL_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pbpsdoc` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CNTPES_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DOCUME_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HASHDC_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMERO_BP` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pbpvent` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CNTPES_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODAPP_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODDEN_DM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODRGL_RL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DESTIN_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDENTP_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTAPP_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LOTPES_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NBRCAI_BP` int NOT NULL,
    `NOMARC_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMERO_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMLIG_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMPAL_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORGBON_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORGBSC_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORGCNT_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORGLOT_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORGNSA_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORGUTI_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PDSNET_BP` double NOT NULL,
    `TRCNSU_BP` smallint unsigned NOT NULL,
    `TYPLIV_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPVTL_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcaldet` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNAPP_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ANNCTT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ANNPRX_CD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ASJTIE_CD` tinyint(1) NOT NULL,
    `CODAPP_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODART_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCAR_RC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCEN_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCEP_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCOM_CO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODDEN_DM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODECH_EC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODGLA_GA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODLOT_LS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODRUB_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTVA_TV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODUNI_UF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DESTIN_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DOCVAL_CD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTACP_CD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTCAL_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTCDE_CD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `INDCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBEL1_CD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MNTTVA_CD` double NOT NULL,
    `MONTHT_CD` double NOT NULL,
    `NUMCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMLIG_CD` double NOT NULL,
    `PRIXHT_CD` double NOT NULL,
    `PUHTRT_CD` double NOT NULL,
    `QTEFAC_CD` double NOT NULL,
    `REPACO_CD` tinyint(1) NOT NULL,
    `SUTTIE_CD` tinyint(1) NOT NULL,
    `TRCCAL_CD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TVARET_CD` double NOT NULL,
    `TVTAUX_TV` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcaldoc` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `DOCPDF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HASHDC_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTCAL_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcalech` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACOMPT_CH` tinyint(1) NOT NULL,
    `DATECH_CH` date NOT NULL,
    `IDTCAL_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBECH_CH` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MHTARF_CH` double NOT NULL,
    `MHTASJ_CH` double NOT NULL,
    `MHTNRF_CH` double NOT NULL,
    `MHTSUT_CH` double NOT NULL,
    `TOTRET_CH` double NOT NULL,
    `TOTTVA_CH` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcalent` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `AVOIRX_CE` tinyint(1) NOT NULL,
    `CODCPT_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODMOD_MF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATDOC_CE` date NOT NULL,
    `IDTCAL_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBEL1_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBEL2_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMDOC_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMORF_OF` int unsigned NOT NULL,
    `TIEACH_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TIEFAC_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TIEPRS_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPEAV_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPTIE_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcalrib` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `DATECH_CH` date NOT NULL,
    `IDTCAL_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTETI_CR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcatapp` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODAPP_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCAA_CA` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODDEN_DM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GSTEQD_CA` tinyint(1) NOT NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcentre` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `ADRES1_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ADRES1_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ADRES2_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ADRES2_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ADRES3_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ADRES3_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ANBBON_CN` tinyint(1) NOT NULL,
    `ANCLOT_CN` tinyint(1) NOT NULL,
    `APHOTO_XX` tinyint(1) NOT NULL,
    `APTPDC_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `BPDPLC_CN` tinyint(1) NOT NULL,
    `CAMPLO_CN` tinyint(1) NOT NULL,
    `CAPPRS_CN` tinyint(1) NOT NULL,
    `CENDDT_CN` tinyint(1) NOT NULL,
    `CENDEP_CN` tinyint(1) NOT NULL,
    `CENDPH_CN` tinyint(1) NOT NULL,
    `CENEXT_CN` tinyint(1) NOT NULL,
    `CENPES_CN` tinyint(1) NOT NULL,
    `CENPRE_CN` tinyint(1) NOT NULL,
    `CENSTK_CN` tinyint(1) NOT NULL,
    `CODCEN_CN` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCOM_CO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODETQ_EP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODEXT_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPAY_PY` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPOS_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPOS_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSPD_SP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CPTBPS_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CRPPES_CN` tinyint(1) NOT NULL,
    `CRPQUA_CN` tinyint(1) NOT NULL,
    `CRQAUT_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CRTLAT_XX` double NOT NULL,
    `CRTLON_XX` double NOT NULL,
    `CTIERS_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `EDTPLO_CN` tinyint(1) NOT NULL,
    `EMAIL1_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ENVBPS_CN` tinyint(1) NOT NULL,
    `ESTCUV_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GESCHR_CN` tinyint(1) NOT NULL,
    `GESDCT_CN` tinyint(1) NOT NULL,
    `GESTEQ_CN` tinyint(1) NOT NULL,
    `GFACOD_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRLNQL_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRTCOD_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GSTNQL_CN` tinyint(1) NOT NULL,
    `IDCIVC_CP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IMPCUV_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LOIDUN_CN` tinyint(1) NOT NULL,
    `LOTCRA_CN` tinyint(1) NOT NULL,
    `LOTRPT_CN` double NOT NULL,
    `LOTVIS_CN` smallint NOT NULL,
    `LOTVLQ_CN` tinyint(1) NOT NULL,
    `LQGDEP_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LQGEST_CN` tinyint(1) NOT NULL,
    `LQINF2_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LQINF3_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LQINFO_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LQMDEP_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MAFRAC_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MAJCRU_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MAPRES_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MCUCNF_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NBEXBA_CN` double NOT NULL,
    `NBEXBP_CN` double NOT NULL,
    `NBEXPL_CN` double NOT NULL,
    `NBEXPM_CN` double NOT NULL,
    `NBEXTK_CN` double NOT NULL,
    `NLOMAN_CN` tinyint(1) NOT NULL,
    `NOCIVC_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOMCEN_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOMCPL_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOMREC_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOMRED_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NPHOTO_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMAGR_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMEVV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NVILLE_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NVILLE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBSBP1_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBSBP2_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `PALNEX_CN` tinyint(1) NOT NULL,
    `PCEN01_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PCEN02_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PCEN03_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PCEN04_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PCEN05_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PLMCHG_CN` tinyint(1) NOT NULL,
    `PLMCOM_CN` tinyint(1) NOT NULL,
    `PLMFMD_CN` tinyint(1) NOT NULL,
    `PLMFMP_CN` tinyint(1) NOT NULL,
    `PLMREB_CN` tinyint(1) NOT NULL,
    `PLMRGC_CN` tinyint(1) NOT NULL,
    `PLMTFR_CN` tinyint(1) NOT NULL,
    `PLOCHG_CN` tinyint(1) NOT NULL,
    `PLOCOM_CN` tinyint(1) NOT NULL,
    `PLODEB_CN` tinyint(1) NOT NULL,
    `PLOETA_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PLOFIN_CN` tinyint(1) NOT NULL,
    `PLOMA1_CN` tinyint unsigned NOT NULL,
    `PLOMA2_CN` tinyint unsigned NOT NULL,
    `PLOMA3_CN` tinyint unsigned NOT NULL,
    `PLOMA4_CN` tinyint unsigned NOT NULL,
    `PLOMA5_CN` tinyint unsigned NOT NULL,
    `PLORGC_CN` tinyint(1) NOT NULL,
    `PLOTCA_CN` double NOT NULL,
    `PLOTCE_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PLOTCO_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PLOTDN_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PLOTDS_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PLOTER_CN` tinyint(1) NOT NULL,
    `PLOTRS_CN` tinyint(1) NOT NULL,
    `PLOTTL_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PLOTTP_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PMCMAX_CN` double NOT NULL,
    `PMCMIN_CN` double NOT NULL,
    `PMCMOD_CN` double NOT NULL,
    `PRCMOD_CN` tinyint(1) NOT NULL,
    `PRSCTL_CN` tinyint(1) NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `REBENL_CN` tinyint(1) NOT NULL,
    `REBIGR_CN` tinyint(1) NOT NULL,
    `REBREP_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `REBRML_CN` double NOT NULL,
    `RETRFM_CN` double NOT NULL,
    `SCNPAL_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TELECO_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TELEP1_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TELEP2_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TELPOR_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TRIOPT_CN` tinyint(1) NOT NULL,
    `TRTCUV_CN` double NOT NULL,
    `TRVGST_CN` tinyint(1) NOT NULL,
    `TYPEXP_CN` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcepage` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODCEP_CE` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODVTK_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `COURAI_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBCEP_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBRED_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOREFT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcmvcso` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `TAUCHG_CH` decimal(65,30) NOT NULL,
    `IDTMCS_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcodmvt` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCMV_CM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPEES_CM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPPRE_CM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcommun` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODCOM_CO` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODDEN_DM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPAY_PY` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODRGC_RC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CRUCOM_CO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ECHBLC_CE` int NOT NULL,
    `ECHNOI_CE` int NOT NULL,
    `LIBCOM_CO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBRED_CO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NINSEE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `RGNBLC_CO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `RGNNOI_CO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcompro` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCEP_CE` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCOM_CO` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODDAP_DC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODDEN_DM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODRGC_RC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcomvaa` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCOM_CO` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODDAP_DC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcpteur` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCP1_CP` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCP2_CP` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCP3_CP` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCP4_CP` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPCPT_CP` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VALEUR_CP` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcptfac` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTYP_TC` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VALCPT_CF` decimal(18,0) NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcptstk` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODSOC_SO` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTYP_CS` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `POSSOC_CS` int NOT NULL,
    `VALCPT_CS` int NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcritqu` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODCRQ_CQ` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `INICHG_CQ` tinyint(1) NOT NULL,
    `LIBCRQ_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBRED_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LONDEC_CQ` tinyint unsigned NOT NULL,
    `LONENT_CQ` tinyint unsigned NOT NULL,
    `MCUOBL_CQ` tinyint(1) NOT NULL,
    `MCUSAI_CQ` tinyint(1) NOT NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `ORDTAB_XX` int unsigned NOT NULL,
    `PRFMCU_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPDON_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VALBLQ_CQ` tinyint(1) NOT NULL,
    `VALMAX_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VALMIN_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcritva` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCRQ_CQ` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODVAL_CQ` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBVAL_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcstart` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODART_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODEMP_EM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODLOT_LS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTCSA_SA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTCSE_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBELL_SA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMLIG_SA` smallint unsigned NOT NULL,
    `PRIXHT_SA` double NOT NULL,
    `QUANTI_SA` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcstcmp` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODART_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODEMP_EM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODLOT_LS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTCSC_SC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTCSE_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBELL_SC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMLIG_SC` smallint unsigned NOT NULL,
    `QUANTI_SC` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcstdrt` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODART_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODLOT_LS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTCSA_SA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTCSD_SD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMLIG_SD` smallint unsigned NOT NULL,
    `QUANTI_SD` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcstent` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `BLEDIT_SE` tinyint(1) NOT NULL,
    `BPEDIT_SE` tinyint(1) NOT NULL,
    `CODMOD_MS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTYP_CS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATCSE_SE` date NOT NULL,
    `DATMVT_SE` date NOT NULL,
    `DEPDRT_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DEPPHY_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ETATCD_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ETATFA_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTCSE_SE` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTMCM_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTMDR_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTMVT_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBCSE_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMERO_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QVALID_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `REFEXT_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TIEANX_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcstexp` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODFOM_EC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODUTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATHEU_XX` datetime(6) NOT NULL,
    `IDTCSE_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcstfac` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNFAC_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODECH_EC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTCAL_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTCSE_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SOCFAC_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPTIE_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcstliv` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODTRS_TS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTCSE_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMDSA_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMVEH_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBSERV_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBSPRE_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPADR_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcttcnf` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ALERTE_XX` tinyint(1) NOT NULL,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `INDCNF_XX` int NOT NULL,
    `INDCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIMITE_XX` double NOT NULL,
    `NUMCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SEUIL1_XX` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcttdoc` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DOCPDF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HASHDC_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `INDCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcttent` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `ANNDEB_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ANNFIN_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `BECGARMA_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `BECGARM_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODNAC_NC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODRSP_RP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATDBVG_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATFNVG_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATSIG_TT` date NOT NULL,
    `DBCONREC_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DESCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DESTIN_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DURCTT_TT` double NOT NULL,
    `FNCONREC_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GENLIG_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `INDCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PPAV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PRIMAXI_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PRIMINI_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PROPADE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SURFEN_TT` double NOT NULL,
    `TTCIVC_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TTIFAC_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPCDI_TT` tinyint(1) NOT NULL,
    `TYPDOC_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `UNIVOLUM_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcttrib` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODMOD_MF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODMRG_MR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CPTTIE_BQ` int NOT NULL,
    `INDCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `POURCE_TT` double NOT NULL,
    `TIERIB_TR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPTIE_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pctttie` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODMOD_MF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `INDCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MRGACH_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MRGVTE_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PRCMNT_TT` double NOT NULL,
    `SUTACH_TT` tinyint(1) NOT NULL,
    `SUTVTE_TT` tinyint(1) NOT NULL,
    `TYPTIE_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pdemtir` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODLOT_LS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTDEM_DE` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pdetret` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODTYP_TC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATSAI_DR` date NOT NULL,
    `DATVRS_DR` date NOT NULL,
    `ECHREF_DR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTDRT_DR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBEDT_DR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBRET_DR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MNTTOT_DR` double NOT NULL,
    `NUMDOC_DR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pdockcq` (
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCEN_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NBRBOB_QC` double NOT NULL,
    `NUMERQ_LQ` smallint unsigned NOT NULL,
    `NUMLOT_LO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pdosdet` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCRQ_CQ` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODDOS_DO` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pdosent` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODDOS_DO` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pdrcdoc` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DOCPDF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pdrcont` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODAPP_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODRGL_RL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `INDCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `KILDRO_DR` double NOT NULL,
    `KILLIV_DR` double NOT NULL,
    `LIVREU_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SOCIET_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SURFCO_SU` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pdrdcue` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODDON_DC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPRF_DC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DRTACC_DC` tinyint(1) NOT NULL,
    `IDTDRD_DC` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pdrdest` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODAPP_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODDEN_DM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODRGL_RL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DESTIN_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `KILDRO_DR` double NOT NULL,
    `KILEXT_DR` double NOT NULL,
    `KILLIV_DR` double NOT NULL,
    `LIVREU_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SURFCO_SU` double NOT NULL,
    `TYPENG_EN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pdrdoit` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `SURAIRE_X` double NOT NULL,
    `CODPAYS_X` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DEPT_XXX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pdrecde` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `MODFVA_DC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pdrecsu` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `MODFVA_DC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pdrrevd` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODAPP_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDENTP_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIVREU_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PROLOT_DR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PROSRF_DR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMREC_X1` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ETABDU_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMDOIT_XX` int unsigned NOT NULL,
    `DROITXX_1_XX` decimal(65,30) NOT NULL,
    `NBDROISX_1` int NOT NULL,
    `EXEM1_D1` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DROITXX_2_XX` decimal(65,30) NOT NULL,
    `NBDROISX_2` int NOT NULL,
    `EXEM1_D2` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DROITXX_3_XX` decimal(65,30) NOT NULL,
    `NBDROISX_3` int NOT NULL,
    `EXEM1_D3` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DROITXX_4_XX` decimal(65,30) NOT NULL,
    `NBDROISX_4` int NOT NULL,
    `EXEM1_D4` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DROITXX_5_XX` decimal(65,30) NOT NULL,
    `NBDROISX_5` int NOT NULL,
    `EXEM1_D5` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pdrvdgs` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODAPP_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODFAM_FD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PTGMEX_MX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIVREU_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DRTIER_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCOM_CO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCEP_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODDEN_DM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSYS_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `RECFPR_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `RECDEN_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CNTPES_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODRGL_RL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDENTP_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDENTR_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PSUR01_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PSUR02_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PSUR03_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PSUR04_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PSUR05_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TIEEXB_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PSUEXB_SU` double NOT NULL,
    `PSUEXD_SU` double NOT NULL,
    `QTEEXB_SU` double NOT NULL,
    `CODNOT_DG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `RH_MOY` double NOT NULL,
    `SRHQTS_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pechent` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODECH_EC` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pechrem` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODMRG_MR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODVNT_VR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CPTSOC_BQ` int NOT NULL,
    `CPTTIE_BQ` int NOT NULL,
    `DATECH_ER` date NOT NULL,
    `ECHRGL_ER` tinyint(1) NOT NULL,
    `IDTDRT_DR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTECR_ER` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTETI_CR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTRDE_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MNTNET_ER` double NOT NULL,
    `TIEACH_ER` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TIEECH_ER` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TIEFAC_ER` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TIEPRS_ER` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPEAV_ER` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPECH_ER` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPTIE_ER` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pengctt` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODRDT_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODRGL_RL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DESTIN_EN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DESTIN_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `INDCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIVREU_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NPPESE_SU` tinyint(1) NOT NULL,
    `NUMCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `POURCE_TT` double NOT NULL,
    `SOCIET_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `penglig` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODRDT_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODRGL_RL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DESTIN_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIVREU_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NPPESE_SU` tinyint(1) NOT NULL,
    `SURFAC_EN` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pengsli` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `APPDES_EN` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODRDT_RD` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODRGL_RL` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSOC_SO` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DESTIN_EN` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DESTIN_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIVREU_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NPPESE_SU` tinyint(1) NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pequipe` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODEQU_EQ` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODRSP_RP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBEQU_EQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBRED_EQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pescmpt` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODTVA_TV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTDRT_DR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ITTAUX_ES` double NOT NULL,
    `MHTFRA_ES` double NOT NULL,
    `MNTTVA_ES` double NOT NULL,
    `NBJINT_ES` double NOT NULL,
    `TVTAUX_TV` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `petadet` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODETA_EE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPRM_ED` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VALEUR_EE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `petaent` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODETA_EE` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MEMENT_EE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MEMPIE_EE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NATURE_EE` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pexpdaa` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCEN_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DESTIN_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DSTENG_CC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTDAA_EX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIVREU_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMDAA_EX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMENL_EX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPENL_EX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pexpent` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCEN_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCIT_EX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATENL_EX` date NOT NULL,
    `HEUENL_EX` time(6) NOT NULL,
    `IDTCUV_EX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMENL_EX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `RESERV_EX` tinyint(1) NOT NULL,
    `TYPENL_EX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pexplig` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODAPP_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCEN_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODDEN_DM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTFR_TF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATPRE_EX` date NULL,
    `DESTIN_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUPRE_EX` time(6) NULL,
    `IDTDAA_EX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `KILENL_EX` int NOT NULL,
    `NOMARC_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMENL_EX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMLOT_LO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPENL_EX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VOLENL_EX` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pfairev` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CALCRG_FV` tinyint(1) NOT NULL,
    `CDROIT_FV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODFVA_FV` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CPARTG_FV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `EXPMET_FV` tinyint(1) NOT NULL,
    `LIBFVA_FV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBRED_FV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SAIEXT_FV` tinyint(1) NOT NULL,
    `SAITIE_FV` tinyint(1) NOT NULL,
    `TYPFVA_FV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPPTG_FV` tinyint unsigned NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pfamart` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODFAR_FA` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GSTSTK_FA` tinyint(1) NOT NULL,
    `LIBFAR_FA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NATURE_FA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pfampro` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODFAM_FD` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODRDT_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBFAM_FD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBRED_FD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pfavdon` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODDON_FD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODUTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTFAV_FD` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPDON_FD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pfoimpe` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCEN_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TOLVOL_FI` double NOT NULL,
    `TYPSUP_FI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pfracti` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODFRA_FR` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBFRA_FR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBRED_FR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TOTFRA_FR` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pfratyp` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODTFR_TF` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GENTFR_TF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GESREV_TF` tinyint(1) NOT NULL,
    `LIBRED_TF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBTFR_TF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pfraval` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODFRA_FR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTFR_TF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VALFRA_FR` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pgnqdet` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODGNQ_GN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODNOT_NQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pgnqent` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODGNQ_GN` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBGNQ_GN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBRED_GN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `phiscsa` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODACT_HA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODUTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `COMMNT_HA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATHEU_HA` datetime(6) NOT NULL,
    `IDTCSA_HA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTCSE_HE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `phiscsd` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODMOD_MS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTYP_TM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATCSE_SE` date NOT NULL,
    `DATMVT_SE` date NOT NULL,
    `IDTCSA_HA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTCSD_HD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBCSE_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `phiscse` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTYP_CS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTCSE_HE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMERO_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `phislot` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CNTDES_HL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CNTPES_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODUTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTPAL_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `INSTAN_XX` datetime(6) NOT NULL,
    `LIGTRV_LQ` smallint unsigned NOT NULL,
    `LOTDES_HL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMLOT_LO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QTEPAL_PL` double NOT NULL,
    `TYPACT_HL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pindliv` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIVREU_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SURFMD_IL` tinyint(1) NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `plivsoc` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `plot` (
    `grape_variety` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `town` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `year` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `plotstk` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `ANNEEV_LS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODLOT_LS` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBLOT_LS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBRED_LS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NATURE_LS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `plquais` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CAPACI_LQ` double NOT NULL,
    `CODCEN_CN` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `Dock` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MULTIP_LQ` tinyint(1) NOT NULL,
    `NUMAFF_LQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMLIG_LQ` smallint unsigned NOT NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `TYPLIG_LQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmbacnt` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODUTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATINF_MA` datetime(6) NOT NULL,
    `INDCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TEXTE1_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TITRE1_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TRAITE_MA` tinyint(1) NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmbatie` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODUTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATINF_MA` datetime(6) NOT NULL,
    `TEXTE1_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TITRE1_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TRAITE_MA` tinyint(1) NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmcsdet` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTMCD_MD` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MOUMVT_MV` decimal(65,30) NOT NULL,
    `IDTMCS_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmcsent` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODPCS_PC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODMOD_MC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTYP_TM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATMCS_ME` date NOT NULL,
    `IDTMCS_ME` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SIGBIL_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SIGCAT_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VALIDE_ME` tinyint(1) NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmcuact` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CENARR_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CENDEP_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCEP_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCOM_CO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODDEN_DM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODEQU_EQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODNOT_NQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODUTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODVEH_VH` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATCUE_MA` date NULL,
    `DATHEU_MA` datetime(6) NOT NULL,
    `HORODA_MA` datetime(6) NOT NULL,
    `IDTACT_MA` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTLOT_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTPAL_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NBRCAI_MA` smallint unsigned NOT NULL,
    `NPARCL_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART01_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART02_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART03_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART04_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART05_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPACT_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmcuavc` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `AVANCE_MA` double NOT NULL,
    `CODEQU_EQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODUTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATCUE_MA` date NOT NULL,
    `DATSAI_MA` datetime(6) NOT NULL,
    `IDENTP_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTAVC_MA` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTVTK_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmcublq` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODEQU_EQ` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATBLQ_MB` date NOT NULL,
    `PALBLQ_MB` tinyint(1) NOT NULL,
    `PESBLQ_MB` tinyint(1) NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmcucrq` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCRQ_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTMCE_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTMCQ_MC` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTPAL_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VALEUR_MC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmcuecq` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODUTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATHEU_ME` datetime(6) NOT NULL,
    `IDTMCE_ME` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTPAL_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmcueta` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDENTP_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTETA_ME` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTVTK_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TERMIN_ME` tinyint(1) NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmculot` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCEN_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTLOT_ML` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmculpa` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `IDTASS_LP` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTLOT_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTPAL_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmcupal` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CENARR_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CENDEP_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCEP_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCOM_CO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCUEI_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODDEN_DM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODEQU_EQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODEXT_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODNOT_NQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATCRPL_MP` date NOT NULL,
    `DATCUE_MP` date NOT NULL,
    `DERVEH_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DTHARR_MP` datetime(6) NOT NULL,
    `DTHDEP_MP` datetime(6) NOT NULL,
    `DT_QLIB1_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DT_QLIB2_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DT_QLIB3_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DT_QLIB4_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DT_QLIB5_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ETACRT_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `EXPVTK_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDENTP_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTPAL_MP` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTSUP_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTVTK_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBCENT_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBCEPA_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBCOMM_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBVEHI_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LOTRECO_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NBCAGE_MP` int NOT NULL,
    `NBRCAI_MP` smallint unsigned NOT NULL,
    `NPARCL_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART01_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART02_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART03_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART04_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART05_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `POIDSNE_MP` double NOT NULL,
    `QUALITE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VEHCRT_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmcupes` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `IDTACT_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTPES_PP` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IGNPRE_PP` tinyint(1) NOT NULL,
    `NBRCAI_PP` smallint unsigned NOT NULL,
    `NBRPAL_BP` smallint unsigned NOT NULL,
    `PDSBRT_PP` double NOT NULL,
    `PDSNET_PP` double NOT NULL,
    `TYPCAI_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPPAL_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmcutrf` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `IDTPAL_MP` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `P2WTCK_ID` double NOT NULL,
    `P2WTCK_TR` tinyint(1) NOT NULL,
    `VTKPES_ID` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VTKPES_TR` tinyint(1) NOT NULL,
    `VTKTRP_ID` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VTKTRP_TR` tinyint(1) NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmelang` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `DST001_MG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DST002_MG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DST003_MG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORG001_MG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORG002_MG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORG003_MG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORG004_MG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPDON_MG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmexplo` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODFVA_FV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODMEX_MX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DRCARR_MX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DRCODE_MX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBMEX_MX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIDRED_MX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIVDVD_MX` int NOT NULL,
    `LIVDVS_MX` int NOT NULL,
    `LIVPRC_MX` double NOT NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `PTGCOD_MX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PTGDVD_MX` int NOT NULL,
    `PTGDVS_MX` int NOT NULL,
    `PTGPRC_MX` double NOT NULL,
    `TYPLIG_MX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPPTG_MX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmobmsg` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODUTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATHEU_MM` datetime(6) NOT NULL,
    `FINVAL_MM` datetime(6) NOT NULL,
    `IDTMSG_MM` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MESSAG_MM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NIVEAU_MM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPMSG_MM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmodcso` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODMOD_MC` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmodreg` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODETA_EE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODMOP_MF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODMRG_MR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `EDTLET_MR` tinyint(1) NOT NULL,
    `EDTRIB_MR` tinyint(1) NOT NULL,
    `EDTRSO_MR` tinyint(1) NOT NULL,
    `GSTCMP_MR` tinyint(1) NOT NULL,
    `LIBECH_MR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBMRG_MR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBRED_MR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TRFECR_MR` tinyint(1) NOT NULL,
    `TYPEFF_MR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPMRG_MR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmodstk` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `BLEVOL_MS` tinyint(1) NOT NULL,
    `CODMOD_MS` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTYP_TM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `FACTUR_MS` tinyint(1) NOT NULL,
    `MAJDRT_MS` tinyint(1) NOT NULL,
    `MAJPHY_MS` tinyint(1) NOT NULL,
    `PREENT_MS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PRESOR_MS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `RELENT_MS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `RELSOR_MS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `RGIACT_MS` tinyint(1) NOT NULL,
    `RGIDSA_MS` tinyint(1) NOT NULL,
    `RGITRS_MS` tinyint(1) NOT NULL,
    `RGIVEH_MS` tinyint(1) NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmvtdet` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_MD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODART_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCEN_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCLI_MD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCMV_CM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODEMP_EM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODLOT_LS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `EXTNLI_MD` int unsigned NOT NULL,
    `IDTDET_MD` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTMVT_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOMCLI_MD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMLIG_MD` int unsigned NOT NULL,
    `QUANTI_MD` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmvtent` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCEN_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODMOD_MS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTYP_CS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATMVT_ME` date NOT NULL,
    `EXTIDT_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTMVT_ME` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBMVT_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMERO_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPSTK_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pntqual` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODNOT_NQ` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBNOT_NQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBRED_NQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pordfac` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODAPP_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ppallot` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CNTPES_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTPAL_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `INSTAN_PL` datetime(6) NOT NULL,
    `NUMLOT_LO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QTEPAL_PL` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ppaltrd` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `IDTDET_TD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTPAL_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTTRE_TE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QUANTI_TD` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ppaltre` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DSTCEN_TE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DSTLOT_TE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTTRE_TE` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMTRS_TE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORICEN_TE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORILOT_TE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pparacc` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODACC_AC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODDON_AC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPACC_AC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPDON_AC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ppargen` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPAR_PG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODUTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VALEUR_PG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ppmarac` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCEN_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOMARC_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ppmarcs` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CAPACI_MA` bigint NOT NULL,
    `CODAPP_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCEN_CN` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCEP_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCOM_CO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODDEN_DM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODFRA_FR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODNOT_NQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPRE_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATDBR_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATDEB_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATDPS_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATFIN_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATFPS_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DEGREM_MA` double NOT NULL,
    `EDIFMA_MA` tinyint(1) NOT NULL,
    `ETATMA_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUDBR_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUDEB_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUDPS_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUFIN_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUFPS_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBMAR_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LOTREF_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MAJDEN_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MAJDST_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MODCRU_MA` tinyint(1) NOT NULL,
    `NOMARC_MA` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART01_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART02_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART03_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART04_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART05_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QTECAI_LO` bigint NOT NULL,
    `QTELIV_LO` bigint NOT NULL,
    `REFMAR_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPLIV_LO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VOLBRB_MA` double NOT NULL,
    `VOLMAR_MA` double NOT NULL,
    `VOLREB_MA` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pprocso` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODPCS_PC` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBPCS_PC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPGST_PC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pprorec` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODDEN_DM` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODFAM_FD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODFRA_FR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPRO_SY` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODRDT_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `COUMOU_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBDEN_DM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBRED_DM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `RECDEN_DM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `RECFPR_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `REVBLQ_DM` tinyint(1) NOT NULL,
    `REVEND_DM` tinyint(1) NOT NULL,
    `REVLDR_DM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `REVLIB_DM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `REVMAX_DM` smallint unsigned NOT NULL,
    `REVMIN_DM` smallint unsigned NOT NULL,
    `REVTYP_DM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SKIPPED` tinyint(1) NOT NULL,
    `TYPDEN_DM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pprovaa` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODDEN_DM` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DEGMAX_XX` double NOT NULL,
    `DEGMIN_XX` double NOT NULL,
    `HLCNET_XX` double NOT NULL,
    `PBBMAX_XX` double NOT NULL,
    `PBBMIN_XX` double NOT NULL,
    `PDSMAX_XX` double NOT NULL,
    `PDSMIN_XX` double NOT NULL,
    `PRBMAX_XX` double NOT NULL,
    `PRBMIN_XX` double NOT NULL,
    `PRCLIE_XX` double NOT NULL,
    `RDTBUT_XX` double NOT NULL,
    `RDTJKG_XX` smallint unsigned NOT NULL,
    `RDTJLT_XX` smallint unsigned NOT NULL,
    `RDTVKG_XX` smallint unsigned NOT NULL,
    `RDTVLT_XX` smallint unsigned NOT NULL,
    `REVBLQ_XX` tinyint(1) NOT NULL,
    `TYPEDR_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pprovac` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCEN_CN` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODDEN_DM` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PRBMAX_XX` double NOT NULL,
    `PRBMIN_XX` double NOT NULL,
    `PRCBRB_XX` double NOT NULL,
    `PRCREB_XX` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pquotas` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `prdtdoc` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `DOCUME_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTDOC_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTRDE_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPDOC_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `preflmd` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODREF_RL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `EDTPLO_RD` tinyint(1) NOT NULL,
    `MODCAL_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOMCHP_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMTRI_RD` smallint unsigned NOT NULL,
    `TAICHP_RD` double NOT NULL,
    `TYPCHG_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `WDCODE_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `preflme` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODREF_RL` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LGMAXI_RL` double NOT NULL,
    `LIBRED_RL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBREF_RL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SEPARA_RL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pregcru` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODRGC_RC` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBRED_RC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBRGC_RC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pregion` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODREG_RE` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL,
    `LIBREG_RE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`),
    CONSTRAINT `AK_pregion_CODREG_RE` UNIQUE (`CODREG_RE`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `premdet` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `AVIEDT_RD` tinyint(1) NOT NULL,
    `CPTTIE_BQ` int NOT NULL,
    `IDTRDE_RD` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTREM_RE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LETEDT_RD` tinyint(1) NOT NULL,
    `MNTREM_RD` double NOT NULL,
    `MODMAN_RD` tinyint(1) NOT NULL,
    `TIEECH_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TIEFAC_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TIEPRS_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPTRF_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `prement` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ARFDEC_RE` tinyint(1) NOT NULL,
    `CODMOD_MF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODMRG_MR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPRB_PB` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTYP_TC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CPTSOC_BQ` int NOT NULL,
    `DATBUT_RE` date NOT NULL,
    `DATDEB_RE` date NOT NULL,
    `DATREM_RE` date NOT NULL,
    `DATVAL_RE` date NOT NULL,
    `ETATRM_RE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `EXTFIC_RE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTREM_RE` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBEDT_RE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBREM_RE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MTSEPA_RE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOMFIC_RE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMDOC_RE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PFXFIC_RE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `REMBNQ_RE` tinyint(1) NOT NULL,
    `TIEACH_RE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPEAV_RE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `prendtd` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODAPP_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `prendte` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODRDT_RD` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `preplps` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ARTDRT_RL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ARTPHY_RL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCEN_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTYP_CS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATREP_RL` date NULL,
    `IDTCAL_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTGRP_RL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTRLE_RL` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NPDEDR_RL` tinyint(1) NOT NULL,
    `NUMERO_RL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBSERV_RL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QTEDRT_RL` double NOT NULL,
    `QTEPHY_RL` double NOT NULL,
    `REFEXT_RL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `presocomvaa` (
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCEP_CD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCOM_CO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPAPR_GR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `prespon` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODRSP_RP` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODRST_S_RE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODRST_S_VC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `EMAIL1_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOMRED_RP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOMRSP_RP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `RSPCNT_RP` tinyint(1) NOT NULL,
    `RSPEQU_RP` tinyint(1) NOT NULL,
    `TELPOR_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPTIE_VC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `prglend` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODRGL_RL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CPTARR_RL` tinyint(1) NOT NULL,
    `DESTIN_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `POURCE_RL` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `prglene` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODCEN_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODRGL_RL` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBRED_RL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBRGL_RL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SOCFAC_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `prspmbc` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODETA_EE` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODRSP_RP` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `prubcat` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `ASJTIE_RC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCAR_RC` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DAPGST_RC` tinyint(1) NOT NULL,
    `DAPTQT_RC` tinyint(1) NOT NULL,
    `DETCNT_RC` tinyint(1) NOT NULL,
    `EDTAVT_RC` tinyint(1) NOT NULL,
    `EDTLIB_RC` tinyint(1) NOT NULL,
    `EDTQTE_RC` tinyint(1) NOT NULL,
    `EDTSTO_RC` tinyint(1) NOT NULL,
    `EDTTOQ_RC` tinyint(1) NOT NULL,
    `LIBCAR_RC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBRED_RC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MNTENT_RC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MNTFIN_RC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NATOPE_RC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `PUMOCG_RC` tinyint(1) NOT NULL,
    `PUMOGL_RC` tinyint(1) NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QTEREF_RC` tinyint(1) NOT NULL,
    `TOTQTE_RC` tinyint(1) NOT NULL,
    `TVARBF_RC` tinyint(1) NOT NULL,
    `TYPCOU_RC` tinyint(1) NOT NULL,
    `TYPRET_RC` tinyint(1) NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `prubriq` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `ANNEEV_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CALTVA_RU` tinyint(1) NOT NULL,
    `CODCAR_RC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODECH_EC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODMOD_MF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODRGP_RF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODRUB_RU` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTAX_TX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTVA_TV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODUNI_UC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DAPGST_RU` tinyint(1) NOT NULL,
    `DEBVAL_RU` date NOT NULL,
    `DTLAPP_RU` tinyint(1) NOT NULL,
    `DTLART_RU` tinyint(1) NOT NULL,
    `DTLCEP_RU` tinyint(1) NOT NULL,
    `DTLCOM_RU` tinyint(1) NOT NULL,
    `DTLDST_RU` tinyint(1) NOT NULL,
    `DTLGLA_RU` tinyint(1) NOT NULL,
    `DTLPRO_RU` tinyint(1) NOT NULL,
    `EDTANN_RU` tinyint(1) NOT NULL,
    `EDTAVT_RU` tinyint(1) NOT NULL,
    `FCPMHT_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `FCPTVA_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `FINVAL_RU` date NOT NULL,
    `FLCAPP_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `FLCART_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `FLCCEP_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `FLCCOM_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `FLCDST_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `FLCGLA_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `FLCPRO_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GENLIG_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBEDT_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBRED_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBRUB_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MNTENT_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MNTFIN_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MODCAL_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NATOPE_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `ORGCEP_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORGCOM_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORGPRO_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORGPSU_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART01_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART02_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART03_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART04_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PART05_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PRXANX_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PRXFAC_RU` double NOT NULL,
    `PRXGRL_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PRXORI_RU` tinyint(1) NOT NULL,
    `PRXTYP_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QTEEDT_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QTEFAC_RU` double NOT NULL,
    `QTETYP_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `RUBAPP_RU` tinyint(1) NOT NULL,
    `TTIFAC_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPCAL_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPEAV_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `WDCODE_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `psaiatd` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `IDTDRT_DR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pseqdet` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODEQU_EQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODUTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATSUI_SE` date NOT NULL,
    `HEUDEB_SE` time(6) NOT NULL,
    `HEUFIN_SE` time(6) NULL,
    `IDENTI_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTDET_SE` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `INSTAN_XX` datetime(6) NOT NULL,
    `NBPERS_SE` tinyint unsigned NOT NULL,
    `TYPACT_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pseqent` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDENTI_SE` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `psocend` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODESO_ES` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATDEB_ES` tinyint(1) NULL,
    `DATFIN_ES` tinyint(1) NULL,
    `NOMSOC_ES` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `psocene` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODESO_ES` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DEFAUT_ES` tinyint(1) NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `psociet` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACCISE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ACHDEF_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `ADRES1_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ADRES2_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ADRES3_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `APHOTO_XX` tinyint(1) NOT NULL,
    `CNTACH_SO` tinyint(1) NOT NULL,
    `CODAPE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCOM_CO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODFOR_EP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPAY_PY` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPOS_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSOC_SO` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `COUENT_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CTLRIB_SO` tinyint(1) NOT NULL,
    `DAPCEP_SO` tinyint(1) NOT NULL,
    `DAPDST_SO` tinyint(1) NOT NULL,
    `DAPGST_SO` tinyint(1) NOT NULL,
    `DAPPRO_SO` tinyint(1) NOT NULL,
    `DEMXML_SO` tinyint(1) NOT NULL,
    `DSTENT_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `EDIBAN_SO` tinyint(1) NOT NULL,
    `EDICPU_SO` tinyint(1) NOT NULL,
    `EDTCOT_SO` tinyint(1) NOT NULL,
    `EDTORI_SO` tinyint(1) NOT NULL,
    `EDTPAI_SO` tinyint(1) NOT NULL,
    `EDTRIB_SO` tinyint(1) NOT NULL,
    `EMAIL1_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `FACHDT_SO` double NOT NULL,
    `FACPOL_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `FACTPO_SO` double NOT NULL,
    `FOBPOL_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `FOBTPO_SO` double NOT NULL,
    `GPECMD_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRTCOD_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GSTVIS_SO` tinyint(1) NOT NULL,
    `LCOLIB_SO` double NOT NULL,
    `LCOMNT_SO` double NOT NULL,
    `LCOPUH_SO` double NOT NULL,
    `LCOQTE_SO` double NOT NULL,
    `LCOTVA_SO` double NOT NULL,
    `LCOUNI_SO` double NOT NULL,
    `LIBCA1_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBCA2_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBCV1_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBCV2_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBRED_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIVENT_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MDTFAC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MNTASU_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MNTENT_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MNTFIN_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MNTVSU_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NBEXFA_SO` double NOT NULL,
    `NBEXFR_SO` double NOT NULL,
    `NBJAES_SO` double NOT NULL,
    `NDECPU_SO` double NOT NULL,
    `NINSEE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOCIVC_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOMCPL_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOMRED_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOMSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NPHOTO_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NSIREN_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NSIRET_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMAGR_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMEVV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMTVA_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NVILLE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `PREENT_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PRSDEF_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PSOC01_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PSOC02_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PSOC03_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PSOC04_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PSOC05_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SOCGES_SO` tinyint(1) NOT NULL,
    `SOCPAI_SO` tinyint(1) NOT NULL,
    `SVCIMP_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TELECO_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TELEP1_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TELEP2_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TELPOR_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TIENAP_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TIENDV_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TOTNDV_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TVAESC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TXTREF_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `psocstk` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODSOC_SO` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DEBSTK_SO` date NOT NULL,
    `QTESTK_SO` tinyint(1) NOT NULL,
    `TIESTK_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pspoids` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODSPD_SP` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBRED_SP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBSPD_SP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `PGNPAL_SP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PGNPVT_SP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PNBCAI_SP` smallint unsigned NOT NULL,
    `PNBPAD_SP` tinyint unsigned NOT NULL,
    `PSNBPA_SP` tinyint(1) NOT NULL,
    `PSPDSB_SP` tinyint(1) NOT NULL,
    `PTYCAI_SP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PTYPAL_SP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pstdstk` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODSTD_SD` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GSTSTK_SD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBSTD_SD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NATURE_SD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `psuimsg` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODUTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATHEU_SM` datetime(6) NOT NULL,
    `IDTMSG_MM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `psurfac` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CALCRG_FV` tinyint(1) NOT NULL,
    `CNTPES_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCEP_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCOM_CO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODDEN_DM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODEX1_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODFAM_FD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODFVA_FV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODMEX_MX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODNOT_DG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODRGL_RL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSYS_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATARR_SU` date NULL,
    `DATPLA_SU` date NULL,
    `DRCODE_MX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DRTIER_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDENTP_SU` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDENTR_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBELL_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NFEUIL_SU` smallint unsigned NOT NULL,
    `NPCSOC_SU` tinyint(1) NOT NULL,
    `NPDREC_SU` tinyint(1) NOT NULL,
    `NPPESE_SU` tinyint(1) NOT NULL,
    `OFFDEN_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PSUEXB_SU` double NOT NULL,
    `PSUR01_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PSUR02_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PSUR03_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PSUR04_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PSUR05_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PSUEXD_SU` double NOT NULL,
    `PTGMEX_MX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QTEEXB_SU` double NOT NULL,
    `QUANT1_SU` double NOT NULL,
    `QUANT2_SU` double NOT NULL,
    `QUANT3_SU` double NOT NULL,
    `QUANT4_SU` double NOT NULL,
    `QUANT5_SU` double NOT NULL,
    `RECDEN_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `RECFPR_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `REFEX2_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `REFEXT_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SRHQTS_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SUREXT_SU` double NOT NULL,
    `SURFCO_SU` double NOT NULL,
    `SURFEX_SU` double NOT NULL,
    `SURFTT_SU` double NOT NULL,
    `TIEEXB_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPEVG_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPLIG_MX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPPTG_FV` tinyint unsigned NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `psurfcu` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `COD001_TS` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `COD002_TS` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSOC_SO` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NPPESE_SU` tinyint(1) NOT NULL,
    `SURFAC_EN` double NOT NULL,
    `SURFCO_SU` double NOT NULL,
    `SURFEX_SU` double NOT NULL,
    `SURFTT_SU` double NOT NULL,
    `TYPCUM_TS` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `psurfpa` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCEP_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODMEX_MX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ptabfic` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CHTXT1_GT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODDON_GT` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTAB_GT` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBDON_GT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBRED_GT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ptieidt` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODIDT_ID` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODMOD_MD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODMOD_MF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CPTIDT_ID` double NOT NULL,
    `LIBELL_ID` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ptiersa` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `ADRES1_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ADRES2_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ADRES3_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CIVILE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPAY_PY` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPOS_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `EMAIL1_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOMTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMADR_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NVILLE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TELECO_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TELEP1_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TELEP2_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TELPOR_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPADR_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ptiersc` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `APHOTO_XX` tinyint(1) NOT NULL,
    `CIVILE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `EMAIL1_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `FONCTI_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MBGAEC_TI` tinyint(1) NOT NULL,
    `NOMPRE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NPHOTO_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMCNT_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SERVIC_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TELECO_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TELEP1_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TELEP2_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TELPOR_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ptiersp` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACCISE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `ADRES1_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ADRES2_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ADRES3_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ALTCOU_TI` tinyint(1) NOT NULL,
    `ALTDST_TI` tinyint(1) NOT NULL,
    `ALTLIV_TI` tinyint(1) NOT NULL,
    `ALTPRE_TI` tinyint(1) NOT NULL,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `APHOTO_XX` tinyint(1) NOT NULL,
    `ASJAND_TI` date NOT NULL,
    `ASJMOD_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ASJSUT_TI` tinyint(1) NOT NULL,
    `ASJTVA_TI` tinyint(1) NOT NULL,
    `BPTKQJ_TI` tinyint(1) NOT NULL,
    `CAIDEF_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CDPRBA_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CIVILE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CNTPES_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODAPE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCOM_CO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODEQU_EQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODGLA_GA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODGPD_GD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPAY_PY` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPOS_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODRST_S_VC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTLI_TL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTRS_TS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `COUASD_TI` date NOT NULL,
    `COUASJ_TI` tinyint(1) NOT NULL,
    `COUASM_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `COUCCP_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `COUMRA_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `COUMRV_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `COUPAU_TI` tinyint(1) NOT NULL,
    `COUSUT_TI` tinyint(1) NOT NULL,
    `CRTLAT_XX` double NOT NULL,
    `CRTLON_XX` double NOT NULL,
    `DATENT_TI` date NOT NULL,
    `DATNAI_TI` date NOT NULL,
    `DATSOR_TI` date NOT NULL,
    `DSTACH_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DSTASD_TI` date NOT NULL,
    `DSTASJ_TI` tinyint(1) NOT NULL,
    `DSTASM_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DSTAST_TI` tinyint(1) NOT NULL,
    `DSTCAF_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DSTCCP_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DSTCNT_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DSTCOU_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DSTCUV_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DSTENG_TI` tinyint(1) NOT NULL,
    `DSTENL_TI` tinyint(1) NOT NULL,
    `DSTEVV_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DSTEXT_TI` tinyint(1) NOT NULL,
    `DSTFRD_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DSTLOT_TI` tinyint(1) NOT NULL,
    `DSTLPH_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DSTMAR_TI` tinyint(1) NOT NULL,
    `DSTMRA_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DSTMRV_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DSTPAU_TI` tinyint(1) NOT NULL,
    `DSTRBB_TI` tinyint(1) NOT NULL,
    `DSTRDR_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DSTREF_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DSTRGL_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DSTRGV_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DSTSOC_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DSTSUT_TI` tinyint(1) NOT NULL,
    `DSTTEN_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DSTTRI_TI` int unsigned NOT NULL,
    `DSTTRP_TI` int unsigned NOT NULL,
    `DSTTYP_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `EDITDR_TI` tinyint(1) NOT NULL,
    `EMAIL1_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ETOTDR_TI` tinyint(1) NOT NULL,
    `EXCCSO_TI` tinyint(1) NOT NULL,
    `EXTCOD_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `FAMLIV_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GESCHR_TI` tinyint(1) NOT NULL,
    `GESEQU_TI` tinyint(1) NOT NULL,
    `GFACOD_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRTCOD_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GSTPAN_TI` tinyint(1) NOT NULL,
    `INDCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIGCO_L_CO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIVCCP_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIVCMA_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIVCMV_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIVDTM_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIVMDT_TI` tinyint(1) NOT NULL,
    `LIVMRA_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIVMRV_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIVNPM_TI` tinyint(1) NOT NULL,
    `LIVPAU_TI` tinyint(1) NOT NULL,
    `MAILBA_TI` tinyint(1) NOT NULL,
    `MAILBP_TI` tinyint(1) NOT NULL,
    `MNTFIN_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NBEXBA_TI` double NOT NULL,
    `NBEXBP_TI` double NOT NULL,
    `NBEXTK_TI` double NOT NULL,
    `NBVOIX_TI` double NOT NULL,
    `NOCIVC_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOMCPL_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOMCPS_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOMJFL_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOMRED_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOMTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NPHOTO_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NSIREN_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NSIRET_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMAGR_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMEVV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMRCS_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMREC_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMTVA_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NVEHCR_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NVILLE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBSBP1_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBSBP2_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `PALDEF_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PARCEL_TI` tinyint(1) NOT NULL,
    `PREAGQ_TI` tinyint(1) NOT NULL,
    `PREASD_TI` date NOT NULL,
    `PREASJ_TI` tinyint(1) NOT NULL,
    `PREASM_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PRECCP_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PRECIV_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PRECMA_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PRECMV_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PRECOM_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PRECTG_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PREDTM_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PREEVV_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PREMDT_TI` tinyint(1) NOT NULL,
    `PREMRA_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PREMRV_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PREPAU_TI` tinyint(1) NOT NULL,
    `PRERSP_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PRESEC_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PRESUT_TI` tinyint(1) NOT NULL,
    `PRETYP_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PTIE01_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PTIE02_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PTIE03_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PTIE04_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PTIE05_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PTIE06_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PTIE07_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PTIE08_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PTIE09_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PTIE10_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QSYNCH_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SVCIMP_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TELECO_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TELEP1_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TELEP2_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TELPOR_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TIEASU_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TIECCP_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TIECOU_TI` tinyint(1) NOT NULL,
    `TIEDST_TI` tinyint(1) NOT NULL,
    `TIELIV_TI` tinyint(1) NOT NULL,
    `TIEPRE_TI` tinyint(1) NOT NULL,
    `TRCSYN_TI` datetime(6) NOT NULL,
    `TRNSDR_TI` tinyint(1) NOT NULL,
    `TYPLIV_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPTIE_VC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ptiesop` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ptlicrq` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCRQ_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ptransp` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODTRS_TS` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ptrscod` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `COD001_TC` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `COD002_TC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `COD003_TC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPDON_TC` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `XCLE01_TC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ptslotd` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `DSTIDT_TD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DSTNBP_TD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DSTNLI_TD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DSTTVT_TD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTDET_TD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTTRS_TE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORIIDT_TD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORINBP_TD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORINLI_TD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORITVT_TD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ptslote` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DSTCEN_TE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DSTLOT_TE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTTRS_TE` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMTRS_TE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORICEN_TE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORILOT_TE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ptypcpt` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `AVOIR_TC` tinyint(1) NOT NULL,
    `CODMOD_MF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODREF_TC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTYP_TC` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBEDT_TC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBTYP_TC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NATURE_TC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `POSANN_TC` int NOT NULL,
    `POSSOC_TC` int NOT NULL,
    `POSTFA_TC` int NOT NULL,
    `TAIANN_TC` int NOT NULL,
    `TAITFA_TC` int NOT NULL,
    `TXTFIX_TC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPEAV_TC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ptypcsk` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODREF_CS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTYP_CS` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTYP_TM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `POSSOC_CS` double NOT NULL,
    `TAINUM_CS` double NOT NULL,
    `TAISOC_CS` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ptypliv` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODTLI_TL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ptypmcs` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODTYP_TM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ptypmos` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODTYP_TM` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `FCTSTK_TM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPGRP_TM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `punicnv` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODUNI_UF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `COEFFI_UF` double NULL,
    `DIVISE_UC` double NOT NULL,
    `MULTIP_UC` double NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `UNIDST_UC` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `UNIREC_UF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `UNISRC_UC` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `punifac` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODUNI_UF` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBRED_UF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBUNI_UF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NBRDEC_UF` tinyint unsigned NOT NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `punites` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODUNI_UC` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBRED_UC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBUNI_UC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOMBRE_UC` smallint unsigned NOT NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `PDSKIL_UC` double NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPUNI_UC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `putimcu` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CENDEP_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CENPRS_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODUTI_UT` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CPTSRV_CU` tinyint(1) NOT NULL,
    `DEFEQU_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DEFVEH_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ECROPT_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IDTOPT_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PROFIL_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SAIAVC_CU` tinyint(1) NOT NULL,
    `SECTEU_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPENV_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VISAVC_CU` tinyint(1) NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `putiprf` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODUTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PROFIL_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pvehicu` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODVEH_VH` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IMMATR_VH` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBRED_VH` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBVEH_VH` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcommun_region` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCEP_CD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCOM_CO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODREG_RE` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`),
    CONSTRAINT `FK_pcommun_region_pregion_CODREG_RE` FOREIGN KEY (`CODREG_RE`) REFERENCES `pregion` (`CODREG_RE`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE UNIQUE INDEX `KPANNEES1` ON `pannees` (`ANNEEV_XX`);

CREATE UNIQUE INDEX `KPANXENT1` ON `panxent` (`ANNEEV_XX`, `CODANX_AN`);

CREATE UNIQUE INDEX `KPAPIENT1` ON `papient` (`CODAPI_AP`);

CREATE UNIQUE INDEX `KPAPPELL1` ON `pappell` (`CODAPP_AP`);

CREATE UNIQUE INDEX `KPAPPORT1` ON `papport` (`IDENTI_PP`);

CREATE UNIQUE INDEX `KPAPXEMT1` ON `papxemt` (`CODEMT_EA`);

CREATE UNIQUE INDEX `KPAPXIMP1` ON `papximp` (`IDENTI_PP`);

CREATE UNIQUE INDEX `KPAPXRCD1` ON `papxrcd` (`CODREC_RA`);

CREATE UNIQUE INDEX `KPAPXREC1` ON `papxrec` (`CODREC_RA`);

CREATE UNIQUE INDEX `KPAPXRPT1` ON `papxrpt` (`CODREC_RA`);

CREATE UNIQUE INDEX `KPARTCNV1` ON `partcnv` (`ARTSRC_AC`, `ARTDST_AC`);

CREATE UNIQUE INDEX `KPARTICL1` ON `particl` (`CODART_AR`);

CREATE UNIQUE INDEX `KPAVCTRF1` ON `pavctrf` (`IDTTRF_AT`);

CREATE UNIQUE INDEX `KPBASCUL1` ON `pbascul` (`CODCEN_CN`, `CODBSC_BC`);

CREATE UNIQUE INDEX `KPBPLOTD1` ON `pbplotd` (`ANNEEV_XX`, `CODCEN_CN`, `NUMLOT_LO`, `DESTIN_XX`);

CREATE UNIQUE INDEX `KPBPLOTS1` ON `pbplots` (`ANNEEV_XX`, `CODCEN_CN`, `NUMLOT_LO`);

CREATE UNIQUE INDEX `KPBPSDOC1` ON `pbpsdoc` (`ANNEEV_XX`, `CNTPES_XX`, `NUMERO_BP`);

CREATE UNIQUE INDEX `KPCATAPP1` ON `pcatapp` (`CODCAA_CA`);

CREATE UNIQUE INDEX `KPCENTRE1` ON `pcentre` (`CODCEN_CN`);

CREATE UNIQUE INDEX `KPCEPAGE1` ON `pcepage` (`CODCEP_CE`);

CREATE UNIQUE INDEX `KPCOMMUN1` ON `pcommun` (`CODCOM_CO`);

CREATE INDEX `IX_pcommun_region_CODREG_RE` ON `pcommun_region` (`CODREG_RE`);

CREATE UNIQUE INDEX `KPCOMPRO1` ON `pcompro` (`CODCOM_CO`, `CODCEP_CE`, `ANNEEV_XX`);

CREATE UNIQUE INDEX `KPCOMVAA1` ON `pcomvaa` (`CODCOM_CO`, `ANNEEV_XX`);

CREATE UNIQUE INDEX `KPCPTEUR1` ON `pcpteur` (`TYPCPT_CP`, `CODCP1_CP`, `CODCP2_CP`, `CODCP3_CP`, `CODCP4_CP`);

CREATE UNIQUE INDEX `KPCPTFAC1` ON `pcptfac` (`CODTYP_TC`, `ANNEEV_XX`);

CREATE UNIQUE INDEX `KPCPTSTK1` ON `pcptstk` (`CODTYP_CS`, `CODSOC_SO`);

CREATE UNIQUE INDEX `KPCRITQU1` ON `pcritqu` (`CODCRQ_CQ`);

CREATE UNIQUE INDEX `KPCRITVA1` ON `pcritva` (`CODCRQ_CQ`, `CODVAL_CQ`);

CREATE UNIQUE INDEX `KPCSTENT1` ON `pcstent` (`IDTCSE_SE`);

CREATE UNIQUE INDEX `KPDEMTIR1` ON `pdemtir` (`IDTDEM_DE`);

CREATE UNIQUE INDEX `KPDOSDET1` ON `pdosdet` (`CODDOS_DO`, `CODCRQ_CQ`);

CREATE UNIQUE INDEX `KPDOSENT1` ON `pdosent` (`CODDOS_DO`);

CREATE UNIQUE INDEX `KPDRDCUE1` ON `pdrdcue` (`IDTDRD_DC`);

CREATE UNIQUE INDEX `KPECHENT1` ON `pechent` (`CODECH_EC`, `ANNEEV_XX`);

CREATE UNIQUE INDEX `KPECHREM1` ON `pechrem` (`IDTECR_ER`);

CREATE UNIQUE INDEX `KPENGSLI1` ON `pengsli` (`ANNEEV_XX`, `LIVREU_XX`, `CODSOC_SO`, `CODRGL_RL`, `CODRDT_RD`, `NPPESE_SU`, `DESTIN_XX`, `DESTIN_EN`, `APPDES_EN`);

CREATE UNIQUE INDEX `KPEQUIPE1` ON `pequipe` (`CODEQU_EQ`);

CREATE UNIQUE INDEX `KPETAENT1` ON `petaent` (`NATURE_EE`, `CODETA_EE`);

CREATE UNIQUE INDEX `KPFAIREV1` ON `pfairev` (`CODFVA_FV`);

CREATE UNIQUE INDEX `KPFAMART1` ON `pfamart` (`CODFAR_FA`);

CREATE UNIQUE INDEX `KPFAMPRO1` ON `pfampro` (`CODFAM_FD`);

CREATE UNIQUE INDEX `KPFAVDON1` ON `pfavdon` (`IDTFAV_FD`);

CREATE UNIQUE INDEX `KPFRACTI1` ON `pfracti` (`CODFRA_FR`);

CREATE UNIQUE INDEX `KPFRATYP1` ON `pfratyp` (`CODTFR_TF`);

CREATE UNIQUE INDEX `KPGNQENT1` ON `pgnqent` (`CODGNQ_GN`);

CREATE UNIQUE INDEX `KPLOTSTK1` ON `plotstk` (`CODLOT_LS`);

CREATE UNIQUE INDEX `KPLQUAIS1` ON `plquais` (`CODCEN_CN`, `NUMLIG_LQ`);

CREATE UNIQUE INDEX `KPMCSDET1` ON `pmcsdet` (`IDTMCD_MD`);

CREATE UNIQUE INDEX `KPMCSENT1` ON `pmcsent` (`IDTMCS_ME`);

CREATE UNIQUE INDEX `KPMCUACT1` ON `pmcuact` (`IDTACT_MA`);

CREATE UNIQUE INDEX `KPMCUAVC1` ON `pmcuavc` (`IDTAVC_MA`);

CREATE UNIQUE INDEX `KPMCUBLQ1` ON `pmcublq` (`DATBLQ_MB`, `CODEQU_EQ`);

CREATE UNIQUE INDEX `KPMCUCRQ1` ON `pmcucrq` (`IDTMCQ_MC`);

CREATE UNIQUE INDEX `KPMCUECQ1` ON `pmcuecq` (`IDTMCE_ME`);

CREATE UNIQUE INDEX `KPMCUETA1` ON `pmcueta` (`IDTETA_ME`);

CREATE UNIQUE INDEX `KPMCULOT1` ON `pmculot` (`ANNEEV_XX`, `IDTLOT_ML`);

CREATE UNIQUE INDEX `KPMCULPA1` ON `pmculpa` (`IDTASS_LP`);

CREATE UNIQUE INDEX `KPMCUPAL1` ON `pmcupal` (`IDTPAL_MP`);

CREATE UNIQUE INDEX `KPMCUPES1` ON `pmcupes` (`IDTPES_PP`);

CREATE UNIQUE INDEX `KPMCUTRF1` ON `pmcutrf` (`IDTPAL_MP`);

CREATE UNIQUE INDEX `KPMEXPLO1` ON `pmexplo` (`CODMEX_MX`);

CREATE UNIQUE INDEX `KPMOBMSG1` ON `pmobmsg` (`IDTMSG_MM`);

CREATE UNIQUE INDEX `KPMODCSO1` ON `pmodcso` (`CODMOD_MC`);

CREATE UNIQUE INDEX `KPMODSTK1` ON `pmodstk` (`CODMOD_MS`);

CREATE UNIQUE INDEX `KPMVTDET1` ON `pmvtdet` (`IDTDET_MD`);

CREATE UNIQUE INDEX `KPMVTENT1` ON `pmvtent` (`IDTMVT_ME`);

CREATE UNIQUE INDEX `KPNTQUAL1` ON `pntqual` (`CODNOT_NQ`);

CREATE UNIQUE INDEX `KPPALTRE1` ON `ppaltre` (`IDTTRE_TE`);

CREATE UNIQUE INDEX `KPPMARCS1` ON `ppmarcs` (`ANNEEV_XX`, `CODCEN_CN`, `NOMARC_MA`);

CREATE UNIQUE INDEX `KPPROCSO1` ON `pprocso` (`CODPCS_PC`);

CREATE UNIQUE INDEX `KPPROREC1` ON `pprorec` (`CODDEN_DM`);

CREATE UNIQUE INDEX `KPPROVAA1` ON `pprovaa` (`CODDEN_DM`, `ANNEEV_XX`);

CREATE UNIQUE INDEX `KPPROVAC1` ON `pprovac` (`CODDEN_DM`, `CODCEN_CN`, `ANNEEV_XX`);

CREATE UNIQUE INDEX `KPREFLME1` ON `preflme` (`CODREF_RL`);

CREATE UNIQUE INDEX `KPREGCRU1` ON `pregcru` (`CODRGC_RC`);

CREATE UNIQUE INDEX `KPREGION1` ON `pregion` (`CODREG_RE`);

CREATE UNIQUE INDEX `KPREMDET1` ON `premdet` (`IDTRDE_RD`);

CREATE UNIQUE INDEX `KPREMENT1` ON `prement` (`IDTREM_RE`);

CREATE UNIQUE INDEX `KPRENDTE1` ON `prendte` (`CODRDT_RD`);

CREATE UNIQUE INDEX `KPREPLPS1` ON `preplps` (`IDTRLE_RL`);

CREATE UNIQUE INDEX `KPRESPON1` ON `prespon` (`CODRSP_RP`);

CREATE UNIQUE INDEX `KPRGLENE1` ON `prglene` (`CODRGL_RL`);

CREATE UNIQUE INDEX `KPRSPMBC1` ON `prspmbc` (`CODRSP_RP`, `CODETA_EE`);

CREATE UNIQUE INDEX `KPRUBCAT1` ON `prubcat` (`CODCAR_RC`);

CREATE UNIQUE INDEX `KPRUBRIQ1` ON `prubriq` (`CODRUB_RU`, `ANNEEV_XX`);

CREATE UNIQUE INDEX `KPSEQDET1` ON `pseqdet` (`IDTDET_SE`);

CREATE UNIQUE INDEX `KPSEQENT1` ON `pseqent` (`IDENTI_SE`);

CREATE UNIQUE INDEX `KPSOCIET1` ON `psociet` (`CODSOC_SO`);

CREATE UNIQUE INDEX `KPSOCSTK1` ON `psocstk` (`CODSOC_SO`);

CREATE UNIQUE INDEX `KPSPOIDS1` ON `pspoids` (`CODSPD_SP`);

CREATE UNIQUE INDEX `KPSTDSTK1` ON `pstdstk` (`CODSTD_SD`);

CREATE UNIQUE INDEX `KPSURFAC1` ON `psurfac` (`ANNEEV_XX`, `CODTIE_TI`, `IDENTP_SU`);

CREATE UNIQUE INDEX `KPSURFCU1` ON `psurfcu` (`ANNEEV_XX`, `CODTIE_TI`, `CODSOC_SO`, `TYPCUM_TS`, `COD001_TS`, `COD002_TS`, `NPPESE_SU`);

CREATE UNIQUE INDEX `KPTABFIC1` ON `ptabfic` (`CODTAB_GT`, `CODDON_GT`);

CREATE UNIQUE INDEX `KPTIERSP1` ON `ptiersp` (`CODTIE_TI`);

CREATE UNIQUE INDEX `KPTRANSP1` ON `ptransp` (`CODTRS_TS`);

CREATE UNIQUE INDEX `KPTRSCOD1` ON `ptrscod` (`TYPDON_TC`, `ANNEEV_XX`, `COD001_TC`);

CREATE UNIQUE INDEX `KPTSLOTE1` ON `ptslote` (`IDTTRS_TE`);

CREATE UNIQUE INDEX `KPTYPCPT1` ON `ptypcpt` (`CODTYP_TC`);

CREATE UNIQUE INDEX `KPTYPCSK1` ON `ptypcsk` (`CODTYP_CS`);

CREATE UNIQUE INDEX `KPTYPMOS1` ON `ptypmos` (`CODTYP_TM`);

CREATE UNIQUE INDEX `KPUNICNV1` ON `punicnv` (`UNISRC_UC`, `UNIDST_UC`);

CREATE UNIQUE INDEX `KPUNIFAC1` ON `punifac` (`CODUNI_UF`);

CREATE UNIQUE INDEX `KPUNITES1` ON `punites` (`CODUNI_UC`);

CREATE UNIQUE INDEX `KPUTIMCU1` ON `putimcu` (`CODUTI_UT`);

CREATE UNIQUE INDEX `KPVEHICU1` ON `pvehicu` (`CODVEH_VH`);

-- Average weight of a quantity (weight over quantity, 0 for no quantity), called by the surface
-- duty queries (HarvestSurfaceDutiesManager) as UDFAvgWeight.
CREATE FUNCTION `UDFAvgWeight`(weight DOUBLE, quantity DOUBLE) RETURNS DOUBLE DETERMINISTIC
    RETURN IF(quantity = 0, 0, weight / quantity);

-- Schema of the apports database (calrerex_apports), matching CalreRex.Data.Entities.Model.Entities.

CREATE TABLE `palgrib` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `DESTIN_AR` tinyint(1) NOT NULL,
    `MODFAC_AR` tinyint(1) NOT NULL,
    `NUMALG_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `VNTRIB_AR` tinyint(1) NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pannees` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ECOURS_AE` tinyint(1) NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `panxdet` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODANX_AN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODART_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `EDTTOT_AN` tinyint(1) NOT NULL,
    `ORDCOL_AN` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `panxent` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `ANNEEV_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANX_AN` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `EDTMNT_AN` tinyint(1) NOT NULL,
    `LIBANX_AN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBRED_AN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `panxrub` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODANX_AN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODRUB_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `COLREF_AN` double NOT NULL,
    `PRXFAC_AN` double NOT NULL,
    `PRXMOD_AN` tinyint(1) NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `papient` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CLEAPI_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODAPI_AP` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ORDRES_XX` int unsigned NOT NULL,
    `PASSWD_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `URLAPI_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `USERNM_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `papihdr` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODAPI_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NOMHDR_AD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `VALHDR_AD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pappell` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CLASSM_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODAPP_AP` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DEPASS_AP` tinyint(1) NOT NULL,
    `LIBAPP_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBRED_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `REGAPP_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPAPP_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pappoar` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODART_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `GENOPE_TO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LLDENO_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORDCON_OA` int unsigned NOT NULL DEFAULT 0,
    `PRODEC_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PSAPPL_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PSCEPA_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PSDENO_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PSDEST_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SDCOMM_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `papport` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODART_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODCEN_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDENTI_PP` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `INDCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIESTK_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LLCEPA_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LLDENO_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PRODEC_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PSAPPL_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PSCEPA_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PSDENO_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QUANTI_PP` double NOT NULL,
    `SCCEPA_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SCIDEN_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SDCEPA_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SDCOMM_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SDIDEN_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SDMEXP_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SDREGL_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SOCIET_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPLIG_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `papptre` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODAPP_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `papxemt` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `ADRAPI_EA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CLEAPI_EA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODEMT_EA` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `IDTEMT_EA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBEDT_EA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBEMT_EA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBRED_EA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NOMFIC_EA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `REPEXP_EA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPEXC_EA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `papximp` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `ANNCTT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODART_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODCEN_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODDBL_DB` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODLIE_LP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODOPE_AO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODPRE_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODREG_RE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DATAPP_PP` date NULL,
    `IDENTI_PP` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `IDTAPP_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTORG_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTPRE_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `INDCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIESTK_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LLCEPA_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LLDENO_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NOMARC_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NPGSDR_PP` tinyint(1) NOT NULL,
    `NUMCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMLOT_LO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMTRA_AT` int unsigned NOT NULL,
    `PART01_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART02_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART03_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART04_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART05_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PRIXHT_PP` double NOT NULL,
    `PRODEC_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PSAPPL_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PSCEPA_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PSDENO_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PSDEST_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QTEC01_PP` double NOT NULL,
    `QTEC02_PP` double NOT NULL,
    `QTEC03_PP` double NOT NULL,
    `QTEC04_PP` double NOT NULL,
    `QTEC05_PP` double NOT NULL,
    `QUANTI_PP` double NOT NULL,
    `SCCEPA_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SCCOMM_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SCIDEN_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SCMEXP_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SCPRT1_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SCPRT2_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SCPRT3_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SCPRT4_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SCPRT5_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SCREX2_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SCREXT_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SCTPTG_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SDCEPA_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SDCOMM_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SDIDEN_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SDMEXP_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SDPRT1_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SDPRT2_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SDPRT3_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SDPRT4_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SDPRT5_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SDREGL_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SDREX2_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SDREXT_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SDTPTG_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SOCIET_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPLIG_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPREB_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `VALIDE_XX` tinyint(1) NOT NULL,
    `VCRQ01_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `VCRQ02_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `VCRQ03_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `VCRQ04_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `VCRQ05_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `VCRQ06_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `VCRQ07_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `VCRQ08_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `VCRQ09_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `VCRQ10_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `VOLBRT_PP` double NOT NULL,
    `VOLNET_PP` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `papxrcd` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `C01EMT_RC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `C01REC_RC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `C02EMT_RC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `C02REC_RC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODREC_RA` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPDON_RC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `papxrec` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODREC_RA` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `IDTEMT_EA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBREC_RA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBRED_RA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `papxrpt` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODREC_RA` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMEMT_RP` int NOT NULL,
    `NUMREC_RP` int NOT NULL,
    `TYPDON_RP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `partass` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ARTDRT_AA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ARTPHY_AA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `partcnv` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ARTDST_AC` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ARTSRC_AC` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODART_AR_DST` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODART_AR_SRC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DIVISE_AC` double NOT NULL,
    `MULTIP_AC` double NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `VCNVERS_VC` double NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `particl` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `ANNDRT_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ANNPHY_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CNTPRS_AR` tinyint(1) NOT NULL,
    `CODAPP_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODART_AR` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCAA_CA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODDEN_DM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODEMP_EM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODFAR_FA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODGTR_GT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODSTD_SD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODUNI_UF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `FACTUR_AR` tinyint(1) NOT NULL,
    `GSTCSO_AR` tinyint(1) NOT NULL,
    `LIBART_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBFAC_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBRED_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LOTDRT_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LOTPHY_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORDRES_XX` int unsigned NOT NULL,
    `PART01_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART02_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART03_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART04_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART05_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART06_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART07_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART08_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART09_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART10_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART11_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART12_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART13_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART14_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART15_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PDSBRT_AR` double NOT NULL,
    `PDSNET_AR` double NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `STDART_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `patsdoc` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DOCUME_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPATS_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pavctrf` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTTRF_AT` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `IDTVTK_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `P2WAVC_AT` tinyint(1) NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pbanque` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODBIC_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODBNQ_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORDRES_XX` int unsigned NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pbascul` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODBSC_BC` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCEN_CN` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODDVC_DS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODSPD_SP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBBSC_BC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBRED_BC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SCNPAL_BC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TRANSF_BC` tinyint(1) NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pbnqsoc` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CBANQU_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CGUICH_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CLERIB_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODBNQ_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODMOD_MF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODVNT_VR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CPTSOC_BQ` int NOT NULL,
    `DEFSOC_BQ` tinyint(1) NOT NULL,
    `DEFTIE_BQ` tinyint(1) NOT NULL,
    `DOMIC1_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DOMIC2_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `EMTLCR_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `EMTPRE_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `EMTVIR_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IBAN01_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IBAN02_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IBAN03_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDCREA_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBELL_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMCPT_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pbnqtie` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODBNQ_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODMOD_MF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODRGA_RA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CPTTIE_BQ` int NOT NULL,
    `DEFCOU_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DEFDST_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DEFLIV_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DEFPRE_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DEFTIE_BQ` tinyint(1) NOT NULL,
    `IBAN01_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IBAN02_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IBAN03_BQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pbpcrqu` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCRQ_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `VALCRQ_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pbpesee` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CNTPES_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODBSC_BC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODUTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODVEH_VH` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CPTLIV_BP` int unsigned NOT NULL,
    `CPTPES_BP` int unsigned NOT NULL,
    `DATBON_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DATPES_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `HEUBON_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `HEUPES_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIVREU_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NBRCAI_BP` smallint unsigned NOT NULL,
    `NUMERO_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMREF_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMVEH_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `OBSBP1_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `OBSBP2_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART01_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART02_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART03_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART04_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART05_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PDSNET_BP` double NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TRCDAT_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TRCHEU_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TRCOBS_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TRCUTI_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pbplotd` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCEN_CN` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DESTIN_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMLOT_LO` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `QTEPRE_XX` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pbplots` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `Batch` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CAPACI_LO` double NOT NULL,
    `CODBSC_BC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODCEN_CN` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCEP_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODCOM_CO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODDEN_DM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODNOT_NQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODRGC_RC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DATFIN_LO` date NULL,
    `DATLOT_LO` date NULL,
    `HEUFIN_LO` time(6) NULL,
    `HEULOT_LO` time(6) NULL,
    `LEDITE_LO` tinyint(1) NOT NULL,
    `LIBLOT_LO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIGTRV_LQ` smallint unsigned NOT NULL,
    `MAJDST_LO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NOMARC_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMLIG_LQ` smallint unsigned NOT NULL,
    `NUMLOT_LO` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `PART01_LO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART02_LO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART03_LO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART04_LO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART05_LO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QTECAI_LO` int unsigned NOT NULL,
    `QTELIV_LO` double NOT NULL,
    `REFLOT_LO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPLIV_LO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPLOT_LO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pbprapp` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CNTPES_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODCEP_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODEQU_EQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `COMETQ_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DATCTT_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `HEUCTT_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTAPP_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTPAL_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIGTMP_BP` tinyint(1) NOT NULL,
    `NBRCAI_BP` smallint unsigned NOT NULL,
    `NBRPAL_BP` smallint unsigned NOT NULL,
    `NUMCHR_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMERO_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMLIG_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMPAL_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMSAI_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PDSATR_BP` double NOT NULL,
    `PDSBRT_BP` double NOT NULL,
    `PDSNET_BP` double NOT NULL,
    `SRFCID_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SRFCTI_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TRCDAT_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TRCHEU_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TRCNSU_BP` smallint unsigned NOT NULL,
    `TRCOBS_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TRCTYP_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TRCUTI_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPCAI_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPPAL_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pbpsdoc` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CNTPES_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DOCUME_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `HASHDC_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMERO_BP` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pbpvent` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CNTPES_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODAPP_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODDEN_DM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODRGL_RL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DESTIN_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDENTP_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTAPP_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LOTPES_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NBRCAI_BP` int NOT NULL,
    `NOMARC_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMERO_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMLIG_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMPAL_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORGBON_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORGBSC_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORGCNT_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORGLOT_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORGNSA_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORGUTI_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PDSNET_BP` double NOT NULL,
    `TRCNSU_BP` smallint unsigned NOT NULL,
    `TYPLIV_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPVTL_BP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcaldet` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNAPP_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ANNCTT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ANNPRX_CD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ASJTIE_CD` tinyint(1) NOT NULL,
    `CODAPP_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODART_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODCAR_RC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODCEN_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODCEP_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODCOM_CO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODDEN_DM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODECH_EC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODGLA_GA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODLOT_LS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODRUB_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTVA_TV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODUNI_UF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DESTIN_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DOCVAL_CD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTACP_CD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTCAL_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTCDE_CD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `INDCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBEL1_CD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `MNTTVA_CD` double NOT NULL,
    `MONTHT_CD` double NOT NULL,
    `NUMCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMLIG_CD` double NOT NULL,
    `PRIXHT_CD` double NOT NULL,
    `PUHTRT_CD` double NOT NULL,
    `QTEFAC_CD` double NOT NULL,
    `REPACO_CD` tinyint(1) NOT NULL,
    `SUTTIE_CD` tinyint(1) NOT NULL,
    `TRCCAL_CD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TVARET_CD` double NOT NULL,
    `TVTAUX_TV` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcaldoc` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `DOCPDF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `HASHDC_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTCAL_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcalech` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACOMPT_CH` tinyint(1) NOT NULL,
    `DATECH_CH` date NOT NULL,
    `IDTCAL_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBECH_CH` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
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
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `AVOIRX_CE` tinyint(1) NOT NULL,
    `CODCPT_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODMOD_MF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DATDOC_CE` date NOT NULL,
    `IDTCAL_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBEL1_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBEL2_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMDOC_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMORF_OF` int unsigned NOT NULL,
    `TIEACH_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TIEFAC_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TIEPRS_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPEAV_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPTIE_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcalrib` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `DATECH_CH` date NOT NULL,
    `IDTCAL_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTETI_CR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcatapp` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODAPP_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODCAA_CA` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODDEN_DM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `GSTEQD_CA` tinyint(1) NOT NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcentre` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `ADRES1_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ADRES1_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ADRES2_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ADRES2_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ADRES3_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ADRES3_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ANBBON_CN` tinyint(1) NOT NULL,
    `ANCLOT_CN` tinyint(1) NOT NULL,
    `APHOTO_XX` tinyint(1) NOT NULL,
    `APTPDC_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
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
    `CODCEN_CN` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCOM_CO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODETQ_EP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODEXT_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODPAY_PY` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODPOS_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODPOS_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODSPD_SP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CPTBPS_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CRPPES_CN` tinyint(1) NOT NULL,
    `CRPQUA_CN` tinyint(1) NOT NULL,
    `CRQAUT_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CRTLAT_XX` double NOT NULL,
    `CRTLON_XX` double NOT NULL,
    `CTIERS_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `EDTPLO_CN` tinyint(1) NOT NULL,
    `EMAIL1_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ENVBPS_CN` tinyint(1) NOT NULL,
    `ESTCUV_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `GESCHR_CN` tinyint(1) NOT NULL,
    `GESDCT_CN` tinyint(1) NOT NULL,
    `GESTEQ_CN` tinyint(1) NOT NULL,
    `GFACOD_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `GRLNQL_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `GRTCOD_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `GSTNQL_CN` tinyint(1) NOT NULL,
    `IDCIVC_CP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IMPCUV_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LOIDUN_CN` tinyint(1) NOT NULL,
    `LOTCRA_CN` tinyint(1) NOT NULL,
    `LOTRPT_CN` double NOT NULL,
    `LOTVIS_CN` smallint NOT NULL,
    `LOTVLQ_CN` tinyint(1) NOT NULL,
    `LQGDEP_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LQGEST_CN` tinyint(1) NOT NULL,
    `LQINF2_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LQINF3_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LQINFO_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LQMDEP_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `MAFRAC_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `MAJCRU_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `MAPRES_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `MCUCNF_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NBEXBA_CN` double NOT NULL,
    `NBEXBP_CN` double NOT NULL,
    `NBEXPL_CN` double NOT NULL,
    `NBEXPM_CN` double NOT NULL,
    `NBEXTK_CN` double NOT NULL,
    `NLOMAN_CN` tinyint(1) NOT NULL,
    `NOCIVC_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NOMCEN_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NOMCPL_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NOMREC_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NOMRED_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NPHOTO_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMAGR_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMEVV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NVILLE_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NVILLE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `OBSBP1_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `OBSBP2_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORDRES_XX` int unsigned NOT NULL,
    `PALNEX_CN` tinyint(1) NOT NULL,
    `PCEN01_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PCEN02_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PCEN03_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PCEN04_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PCEN05_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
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
    `PLOETA_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PLOFIN_CN` tinyint(1) NOT NULL,
    `PLOMA1_CN` tinyint unsigned NOT NULL,
    `PLOMA2_CN` tinyint unsigned NOT NULL,
    `PLOMA3_CN` tinyint unsigned NOT NULL,
    `PLOMA4_CN` tinyint unsigned NOT NULL,
    `PLOMA5_CN` tinyint unsigned NOT NULL,
    `PLORGC_CN` tinyint(1) NOT NULL,
    `PLOTCA_CN` double NOT NULL,
    `PLOTCE_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PLOTCO_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PLOTDN_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PLOTDS_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PLOTER_CN` tinyint(1) NOT NULL,
    `PLOTRS_CN` tinyint(1) NOT NULL,
    `PLOTTL_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PLOTTP_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PMCMAX_CN` double NOT NULL,
    `PMCMIN_CN` double NOT NULL,
    `PMCMOD_CN` double NOT NULL,
    `PRCMOD_CN` tinyint(1) NOT NULL,
    `PRSCTL_CN` tinyint(1) NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `REBENL_CN` tinyint(1) NOT NULL,
    `REBIGR_CN` tinyint(1) NOT NULL,
    `REBREP_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `REBRML_CN` double NOT NULL,
    `RETRFM_CN` double NOT NULL,
    `SCNPAL_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TELECO_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TELEP1_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TELEP2_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TELPOR_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TRIOPT_CN` tinyint(1) NOT NULL,
    `TRTCUV_CN` double NOT NULL,
    `TRVGST_CN` tinyint(1) NOT NULL,
    `TYPEXP_CN` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcepage` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODCEP_CE` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODVTK_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `COURAI_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBCEP_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBRED_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NOREFT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcmvcso` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `TAUCHG_CH` decimal(65,30) NOT NULL,
    `IDTMCS_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcodmvt` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCMV_CM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPEES_CM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPPRE_CM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcommun` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODCOM_CO` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODDEN_DM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODPAY_PY` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODRGC_RC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CRUCOM_CO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ECHBLC_CE` int NOT NULL,
    `ECHNOI_CE` int NOT NULL,
    `LIBCOM_CO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBRED_CO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NINSEE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `RGNBLC_CO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `RGNNOI_CO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcompro` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCEP_CE` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCOM_CO` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODDAP_DC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODDEN_DM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODRGC_RC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcomvaa` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCOM_CO` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODDAP_DC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcpteur` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCP1_CP` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCP2_CP` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCP3_CP` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCP4_CP` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPCPT_CP` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VALEUR_CP` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcptfac` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTYP_TC` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VALCPT_CF` decimal(18,0) NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcptstk` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODSOC_SO` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTYP_CS` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `POSSOC_CS` int NOT NULL,
    `VALCPT_CS` int NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcritqu` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODCRQ_CQ` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `INICHG_CQ` tinyint(1) NOT NULL,
    `LIBCRQ_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBRED_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LONDEC_CQ` tinyint unsigned NOT NULL,
    `LONENT_CQ` tinyint unsigned NOT NULL,
    `MCUOBL_CQ` tinyint(1) NOT NULL,
    `MCUSAI_CQ` tinyint(1) NOT NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `ORDTAB_XX` int unsigned NOT NULL,
    `PRFMCU_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPDON_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `VALBLQ_CQ` tinyint(1) NOT NULL,
    `VALMAX_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `VALMIN_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcritva` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCRQ_CQ` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODVAL_CQ` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBVAL_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORDRES_XX` int unsigned NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcstart` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODART_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODEMP_EM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODLOT_LS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTCSA_SA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTCSE_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBELL_SA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMLIG_SA` smallint unsigned NOT NULL,
    `PRIXHT_SA` double NOT NULL,
    `QUANTI_SA` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcstcmp` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODART_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODEMP_EM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODLOT_LS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTCSC_SC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTCSE_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBELL_SC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMLIG_SC` smallint unsigned NOT NULL,
    `QUANTI_SC` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcstdrt` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODART_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODLOT_LS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTCSA_SA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTCSD_SD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMLIG_SD` smallint unsigned NOT NULL,
    `QUANTI_SD` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcstent` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `BLEDIT_SE` tinyint(1) NOT NULL,
    `BPEDIT_SE` tinyint(1) NOT NULL,
    `CODMOD_MS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTYP_CS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DATCSE_SE` date NOT NULL,
    `DATMVT_SE` date NOT NULL,
    `DEPDRT_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DEPPHY_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ETATCD_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ETATFA_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTCSE_SE` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `IDTMCM_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTMDR_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTMVT_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBCSE_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMERO_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QVALID_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `REFEXT_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TIEANX_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcstexp` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODFOM_EC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODUTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DATHEU_XX` datetime(6) NOT NULL,
    `IDTCSE_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcstfac` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNFAC_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODECH_EC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTCAL_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTCSE_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SOCFAC_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPTIE_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcstliv` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODTRS_TS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTCSE_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMDSA_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMVEH_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `OBSERV_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `OBSPRE_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPADR_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcttcnf` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ALERTE_XX` tinyint(1) NOT NULL,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `INDCNF_XX` int NOT NULL,
    `INDCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIMITE_XX` double NOT NULL,
    `NUMCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SEUIL1_XX` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcttdoc` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DOCPDF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `HASHDC_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `INDCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcttent` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `ANNDEB_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ANNFIN_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `BECGARMA_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `BECGARM_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODNAC_NC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODRSP_RP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DATDBVG_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DATFNVG_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DATSIG_TT` date NOT NULL,
    `DBCONREC_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DESCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DESTIN_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DURCTT_TT` double NOT NULL,
    `FNCONREC_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `GENLIG_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `INDCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PPAV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PRIMAXI_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PRIMINI_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PROPADE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SURFEN_TT` double NOT NULL,
    `TTCIVC_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TTIFAC_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPCDI_TT` tinyint(1) NOT NULL,
    `TYPDOC_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `UNIVOLUM_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcttrib` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODMOD_MF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODMRG_MR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTIE_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CPTTIE_BQ` int NOT NULL,
    `INDCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `POURCE_TT` double NOT NULL,
    `TIERIB_TR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPTIE_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcttrsp` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODRST_S_VC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTIE_TI` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `INDCTT_TT` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIGCO_L_CO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMCTT_TT` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPTIE_VC` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pctttie` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODMOD_MF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTIE_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `INDCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `MRGACH_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `MRGVTE_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PRCMNT_TT` double NOT NULL,
    `SUTACH_TT` tinyint(1) NOT NULL,
    `SUTVTE_TT` tinyint(1) NOT NULL,
    `TYPTIE_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pdemtir` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODLOT_LS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTDEM_DE` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pdetret` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODTYP_TC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DATSAI_DR` date NOT NULL,
    `DATVRS_DR` date NOT NULL,
    `ECHREF_DR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTDRT_DR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBEDT_DR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBRET_DR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `MNTTOT_DR` double NOT NULL,
    `NUMDOC_DR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pdockcq` (
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODCEN_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NBRBOB_QC` double NOT NULL,
    `NUMERQ_LQ` smallint unsigned NOT NULL,
    `NUMLOT_LO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT ('')
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pdosdet` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCRQ_CQ` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODDOS_DO` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pdosent` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODDOS_DO` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ORDRES_XX` int unsigned NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pdrcdoc` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DOCPDF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pdrcont` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODAPP_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODRGL_RL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `INDCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `KILDRO_DR` double NOT NULL,
    `KILLIV_DR` double NOT NULL,
    `LIVREU_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SOCIET_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SURFCO_SU` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pdrdcue` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODDON_DC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODPRF_DC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DRTACC_DC` tinyint(1) NOT NULL,
    `IDTDRD_DC` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pdrdest` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODAPP_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODDEN_DM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODRGL_RL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DESTIN_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `KILDRO_DR` double NOT NULL,
    `KILEXT_DR` double NOT NULL,
    `KILLIV_DR` double NOT NULL,
    `LIVREU_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SURFCO_SU` double NOT NULL,
    `TYPENG_EN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pdrdoit` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `SURAIRE_X` double NOT NULL,
    `CODPAYS_X` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DEPT_XXX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pdrecde` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `MODFVA_DC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pdrecsu` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `MODFVA_DC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pdrrevd` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODAPP_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDENTP_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIVREU_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PROLOT_DR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PROSRF_DR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMREC_X1` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ETABDU_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMDOIT_XX` int unsigned NOT NULL,
    `DROITXX_1_XX` decimal(65,30) NOT NULL,
    `NBDROISX_1` int NOT NULL,
    `EXEM1_D1` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DROITXX_2_XX` decimal(65,30) NOT NULL,
    `NBDROISX_2` int NOT NULL,
    `EXEM1_D2` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DROITXX_3_XX` decimal(65,30) NOT NULL,
    `NBDROISX_3` int NOT NULL,
    `EXEM1_D3` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DROITXX_4_XX` decimal(65,30) NOT NULL,
    `NBDROISX_4` int NOT NULL,
    `EXEM1_D4` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DROITXX_5_XX` decimal(65,30) NOT NULL,
    `NBDROISX_5` int NOT NULL,
    `EXEM1_D5` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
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
    `ANNEEV_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODECH_EC` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pechrem` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODMRG_MR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODVNT_VR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CPTSOC_BQ` int NOT NULL,
    `CPTTIE_BQ` int NOT NULL,
    `DATECH_ER` date NOT NULL,
    `ECHRGL_ER` tinyint(1) NOT NULL,
    `IDTDRT_DR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTECR_ER` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `IDTETI_CR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTRDE_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `MNTNET_ER` double NOT NULL,
    `TIEACH_ER` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TIEECH_ER` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TIEFAC_ER` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TIEPRS_ER` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPEAV_ER` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPECH_ER` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPTIE_ER` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pengctt` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODRDT_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODRGL_RL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DESTIN_EN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DESTIN_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `INDCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIVREU_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NPPESE_SU` tinyint(1) NOT NULL,
    `NUMCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `POURCE_TT` double NOT NULL,
    `SOCIET_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `penglig` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODRDT_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODRGL_RL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DESTIN_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIVREU_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NPPESE_SU` tinyint(1) NOT NULL,
    `SURFAC_EN` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pengsli` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `APPDES_EN` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODRDT_RD` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODRGL_RL` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODSOC_SO` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DESTIN_EN` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DESTIN_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIVREU_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NPPESE_SU` tinyint(1) NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pequipe` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODEQU_EQ` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODRSP_RP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBEQU_EQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBRED_EQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pescmpt` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODTVA_TV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTDRT_DR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ITTAUX_ES` double NOT NULL,
    `MHTFRA_ES` double NOT NULL,
    `MNTTVA_ES` double NOT NULL,
    `NBJINT_ES` double NOT NULL,
    `TVTAUX_TV` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `petadet` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODETA_EE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODPRM_ED` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `VALEUR_EE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `petaent` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODETA_EE` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `MEMENT_EE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `MEMPIE_EE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NATURE_EE` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ORDRES_XX` int unsigned NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pexpdaa` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODCEN_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DESTIN_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DSTENG_CC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTDAA_EX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIVREU_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMDAA_EX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMENL_EX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPENL_EX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pexpent` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODCEN_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODCIT_EX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DATENL_EX` date NOT NULL,
    `HEUENL_EX` time(6) NOT NULL,
    `IDTCUV_EX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMENL_EX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `RESERV_EX` tinyint(1) NOT NULL,
    `TYPENL_EX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pexplig` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODAPP_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODCEN_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODDEN_DM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTFR_TF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DATPRE_EX` date NULL,
    `DESTIN_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `HEUPRE_EX` time(6) NULL,
    `IDTDAA_EX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `KILENL_EX` int NOT NULL,
    `NOMARC_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMENL_EX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMLOT_LO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPENL_EX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `VOLENL_EX` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pfairev` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CALCRG_FV` tinyint(1) NOT NULL,
    `CDROIT_FV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODFVA_FV` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CPARTG_FV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `EXPMET_FV` tinyint(1) NOT NULL,
    `LIBFVA_FV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBRED_FV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SAIEXT_FV` tinyint(1) NOT NULL,
    `SAITIE_FV` tinyint(1) NOT NULL,
    `TYPFVA_FV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPPTG_FV` tinyint unsigned NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pfamart` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODFAR_FA` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GSTSTK_FA` tinyint(1) NOT NULL,
    `LIBFAR_FA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NATURE_FA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORDRES_XX` int unsigned NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pfampro` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODFAM_FD` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODRDT_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBFAM_FD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBRED_FD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pfavdon` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODDON_FD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODUTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTFAV_FD` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPDON_FD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pfoimpe` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCEN_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TOLVOL_FI` double NOT NULL,
    `TYPSUP_FI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pfracti` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODFRA_FR` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBFRA_FR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBRED_FR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TOTFRA_FR` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pfratyp` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODTFR_TF` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GENTFR_TF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `GESREV_TF` tinyint(1) NOT NULL,
    `LIBRED_TF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBTFR_TF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pfraval` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODFRA_FR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTFR_TF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `VALFRA_FR` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pgnqdet` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `C01COD_GN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `C01DEB_GN` double NOT NULL,
    `C01FIN_GN` double NOT NULL,
    `C02COD_GN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `C02DEB_GN` double NOT NULL,
    `C02FIN_GN` double NOT NULL,
    `C03COD_GN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `C03DEB_GN` double NOT NULL,
    `C03FIN_GN` double NOT NULL,
    `C04COD_GN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `C04DEB_GN` double NOT NULL,
    `C04FIN_GN` double NOT NULL,
    `C05COD_GN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `C05DEB_GN` double NOT NULL,
    `C05FIN_GN` double NOT NULL,
    `C06COD_GN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `C06DEB_GN` double NOT NULL,
    `C06FIN_GN` double NOT NULL,
    `C07COD_GN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `C07DEB_GN` double NOT NULL,
    `C07FIN_GN` double NOT NULL,
    `C08COD_GN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `C08DEB_GN` double NOT NULL,
    `C08FIN_GN` double NOT NULL,
    `CODGNQ_GN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODNOT_NQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pgnqent` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `C01TYP_GN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `C02TYP_GN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `C03TYP_GN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `C04TYP_GN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `C05TYP_GN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `C06TYP_GN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `C07TYP_GN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `C08TYP_GN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODGNQ_GN` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBGNQ_GN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBRED_GN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `phiscsa` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODACT_HA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODUTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `COMMNT_HA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DATHEU_HA` datetime(6) NOT NULL,
    `IDTCSA_HA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTCSE_HE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `phiscsd` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODMOD_MS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTYP_TM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DATCSE_SE` date NOT NULL,
    `DATMVT_SE` date NOT NULL,
    `IDTCSA_HA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTCSD_HD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBCSE_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `phiscse` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTYP_CS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTCSE_HE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMERO_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `phislot` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CNTDES_HL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CNTPES_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODUTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTPAL_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `INSTAN_XX` datetime(6) NOT NULL,
    `LIGTRV_LQ` smallint unsigned NOT NULL,
    `LOTDES_HL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMLOT_LO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QTEPAL_PL` double NOT NULL,
    `TYPACT_HL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pindliv` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIVREU_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SURFMD_IL` tinyint(1) NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `plivsoc` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `plot` (
    `grape_variety` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `town` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `year` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT ('')
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `plotstk` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `ANNEEV_LS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODLOT_LS` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBLOT_LS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBRED_LS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NATURE_LS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `plquais` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CAPACI_LQ` double NOT NULL,
    `CODCEN_CN` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `Dock` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `MULTIP_LQ` tinyint(1) NOT NULL,
    `NUMAFF_LQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMLIG_LQ` smallint unsigned NOT NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `TYPLIG_LQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmbacnt` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODUTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DATINF_MA` datetime(6) NOT NULL,
    `INDCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMCTT_TT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TEXTE1_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TITRE1_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TRAITE_MA` tinyint(1) NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmbatie` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODUTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DATINF_MA` datetime(6) NOT NULL,
    `TEXTE1_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TITRE1_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TRAITE_MA` tinyint(1) NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmcsdet` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTMCD_MD` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `MOUMVT_MV` decimal(65,30) NOT NULL,
    `IDTMCS_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmcsent` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODPCS_PC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODMOD_MC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTYP_TM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DATMCS_ME` date NOT NULL,
    `IDTMCS_ME` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `SIGBIL_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SIGCAT_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `VALIDE_ME` tinyint(1) NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmcuact` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CENARR_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CENDEP_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODCEP_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODCOM_CO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODDEN_DM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODEQU_EQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODNOT_NQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODUTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODVEH_VH` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DATCUE_MA` date NULL,
    `DATHEU_MA` datetime(6) NOT NULL,
    `HORODA_MA` datetime(6) NOT NULL,
    `IDTACT_MA` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `IDTLOT_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTPAL_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NBRCAI_MA` smallint unsigned NOT NULL,
    `NPARCL_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART01_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART02_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART03_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART04_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART05_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPACT_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmcuavc` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `AVANCE_MA` double NOT NULL,
    `CODEQU_EQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODUTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DATCUE_MA` date NOT NULL,
    `DATSAI_MA` datetime(6) NOT NULL,
    `IDENTP_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTAVC_MA` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `IDTVTK_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmcublq` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODEQU_EQ` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATBLQ_MB` date NOT NULL,
    `PALBLQ_MB` tinyint(1) NOT NULL,
    `PESBLQ_MB` tinyint(1) NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmcucrq` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCRQ_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTMCE_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTMCQ_MC` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `IDTPAL_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `VALEUR_MC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmcuecq` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODUTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DATHEU_ME` datetime(6) NOT NULL,
    `IDTMCE_ME` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `IDTPAL_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmcueta` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDENTP_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTETA_ME` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `IDTVTK_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TERMIN_ME` tinyint(1) NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmculot` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCEN_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTLOT_ML` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmculpa` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `IDTASS_LP` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `IDTLOT_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTPAL_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmcupal` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CENARR_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CENDEP_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODCEP_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODCOM_CO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODDEN_DM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODEQU_EQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODEXT_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODNOT_NQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DATCRPL_MP` date NOT NULL,
    `DATCUE_MP` date NOT NULL,
    `DERVEH_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DTHARR_MP` datetime(6) NOT NULL,
    `DTHDEP_MP` datetime(6) NOT NULL,
    `ETACRT_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `EXPVTK_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDENTP_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTPAL_MP` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `IDTVTK_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NBRCAI_MP` smallint unsigned NOT NULL,
    `NPARCL_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART01_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART02_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART03_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART04_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART05_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `VEHCRT_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmcupes` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `IDTACT_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTPES_PP` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `IGNPRE_PP` tinyint(1) NOT NULL,
    `NBRCAI_PP` smallint unsigned NOT NULL,
    `NBRPAL_BP` smallint unsigned NOT NULL,
    `PDSBRT_PP` double NOT NULL,
    `PDSNET_PP` double NOT NULL,
    `TYPCAI_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPPAL_PP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmcutrf` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `IDTPAL_MP` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `P2WTCK_ID` double NOT NULL,
    `P2WTCK_TR` tinyint(1) NOT NULL,
    `VTKPES_ID` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `VTKPES_TR` tinyint(1) NOT NULL,
    `VTKTRP_ID` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `VTKTRP_TR` tinyint(1) NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmelang` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `DST001_MG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DST002_MG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DST003_MG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORG001_MG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORG002_MG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORG003_MG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORG004_MG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPDON_MG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmexplo` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODFVA_FV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODMEX_MX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DRCARR_MX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DRCODE_MX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBMEX_MX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIDRED_MX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIVDVD_MX` int NOT NULL,
    `LIVDVS_MX` int NOT NULL,
    `LIVPRC_MX` double NOT NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `PTGCOD_MX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PTGDVD_MX` int NOT NULL,
    `PTGDVS_MX` int NOT NULL,
    `PTGPRC_MX` double NOT NULL,
    `TYPLIG_MX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPPTG_MX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmobmsg` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODUTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DATHEU_MM` datetime(6) NOT NULL,
    `FINVAL_MM` datetime(6) NOT NULL,
    `IDTMSG_MM` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `MESSAG_MM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NIVEAU_MM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPMSG_MM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmodcso` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODMOD_MC` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmodreg` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODETA_EE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODMOP_MF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODMRG_MR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `EDTLET_MR` tinyint(1) NOT NULL,
    `EDTRIB_MR` tinyint(1) NOT NULL,
    `EDTRSO_MR` tinyint(1) NOT NULL,
    `GSTCMP_MR` tinyint(1) NOT NULL,
    `LIBECH_MR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBMRG_MR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBRED_MR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TRFECR_MR` tinyint(1) NOT NULL,
    `TYPEFF_MR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPMRG_MR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmodstk` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `BLEVOL_MS` tinyint(1) NOT NULL,
    `CODMOD_MS` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTYP_TM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `FACTUR_MS` tinyint(1) NOT NULL,
    `MAJDRT_MS` tinyint(1) NOT NULL,
    `MAJPHY_MS` tinyint(1) NOT NULL,
    `PREENT_MS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PRESOR_MS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `RELENT_MS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `RELSOR_MS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `RGIACT_MS` tinyint(1) NOT NULL,
    `RGIDSA_MS` tinyint(1) NOT NULL,
    `RGITRS_MS` tinyint(1) NOT NULL,
    `RGIVEH_MS` tinyint(1) NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmvtdet` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_MD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODART_AR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODCEN_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODCLI_MD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODCMV_CM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODEMP_EM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODLOT_LS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `EXTNLI_MD` int unsigned NOT NULL,
    `IDTDET_MD` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `IDTMVT_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NOMCLI_MD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMLIG_MD` int unsigned NOT NULL,
    `QUANTI_MD` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pmvtent` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCEN_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODMOD_MS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTYP_CS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DATMVT_ME` date NOT NULL,
    `EXTIDT_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTMVT_ME` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBMVT_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMERO_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPSTK_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pntqual` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODNOT_NQ` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBNOT_NQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBRED_NQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pordfac` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODAPP_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ppallot` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CNTPES_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTPAL_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `INSTAN_PL` datetime(6) NOT NULL,
    `NUMLOT_LO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QTEPAL_PL` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ppaltrd` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `IDTDET_TD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTPAL_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTTRE_TE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QUANTI_TD` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ppaltre` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DSTCEN_TE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DSTLOT_TE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTTRE_TE` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMTRS_TE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORICEN_TE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORILOT_TE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pparacc` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODACC_AC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODDON_AC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPACC_AC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPDON_AC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ppargen` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODPAR_PG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODUTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `VALEUR_PG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ppmarac` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODCEN_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NOMARC_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ppmarcs` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CAPACI_MA` bigint NOT NULL,
    `CODAPP_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODCEN_CN` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCEP_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODCOM_CO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODDEN_DM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODFRA_FR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODNOT_NQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODPRE_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DATDBR_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DATDEB_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DATDPS_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DATFIN_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DATFPS_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DEGREM_MA` double NOT NULL,
    `EDIFMA_MA` tinyint(1) NOT NULL,
    `ETATMA_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `HEUDBR_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `HEUDEB_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `HEUDPS_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `HEUFIN_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `HEUFPS_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBMAR_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LOTREF_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `MAJDEN_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `MAJDST_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `MODCRU_MA` tinyint(1) NOT NULL,
    `NOMARC_MA` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `PART01_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART02_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART03_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART04_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART05_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QTECAI_LO` bigint NOT NULL,
    `QTELIV_LO` bigint NOT NULL,
    `REFMAR_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPLIV_LO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `VOLBRB_MA` double NOT NULL,
    `VOLMAR_MA` double NOT NULL,
    `VOLREB_MA` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pprocso` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODPCS_PC` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBPCS_PC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPGST_PC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pprorec` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODDEN_DM` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODFAM_FD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODFRA_FR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODPRO_SY` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODRDT_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `COUMOU_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBDEN_DM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBRED_DM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `RECDEN_DM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `RECFPR_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `REVBLQ_DM` tinyint(1) NOT NULL,
    `REVEND_DM` tinyint(1) NOT NULL,
    `REVLDR_DM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `REVLIB_DM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `REVMAX_DM` smallint unsigned NOT NULL,
    `REVMIN_DM` smallint unsigned NOT NULL,
    `REVTYP_DM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SKIPPED` tinyint(1) NOT NULL,
    `TYPDEN_DM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pprovaa` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODDEN_DM` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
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
    `TYPEDR_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pprovac` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCEN_CN` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODDEN_DM` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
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
    `DOCUME_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTDOC_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTRDE_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPDOC_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `preflmd` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODREF_RL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `EDTPLO_RD` tinyint(1) NOT NULL,
    `MODCAL_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NOMCHP_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMTRI_RD` smallint unsigned NOT NULL,
    `TAICHP_RD` double NOT NULL,
    `TYPCHG_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `WDCODE_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `preflme` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODREF_RL` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LGMAXI_RL` double NOT NULL,
    `LIBRED_RL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBREF_RL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SEPARA_RL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pregcru` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODRGC_RC` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBRED_RC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBRGC_RC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pregion` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODREG_RE` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBREG_RE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`),
    CONSTRAINT `AK_pregion_CODREG_RE` UNIQUE (`CODREG_RE`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `premdet` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `AVIEDT_RD` tinyint(1) NOT NULL,
    `CPTTIE_BQ` int NOT NULL,
    `IDTRDE_RD` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `IDTREM_RE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LETEDT_RD` tinyint(1) NOT NULL,
    `MNTREM_RD` double NOT NULL,
    `MODMAN_RD` tinyint(1) NOT NULL,
    `TIEECH_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TIEFAC_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TIEPRS_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPTRF_RD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `prement` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ARFDEC_RE` tinyint(1) NOT NULL,
    `CODMOD_MF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODMRG_MR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODPRB_PB` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTYP_TC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CPTSOC_BQ` int NOT NULL,
    `DATBUT_RE` date NOT NULL,
    `DATDEB_RE` date NOT NULL,
    `DATREM_RE` date NOT NULL,
    `DATVAL_RE` date NOT NULL,
    `ETATRM_RE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `EXTFIC_RE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTREM_RE` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBEDT_RE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBREM_RE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `MTSEPA_RE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NOMFIC_RE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMDOC_RE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PFXFIC_RE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `REMBNQ_RE` tinyint(1) NOT NULL,
    `TIEACH_RE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPEAV_RE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `prendtd` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODAPP_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `prendte` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODRDT_RD` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `preplps` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ARTDRT_RL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ARTPHY_RL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODCEN_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTYP_CS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DATREP_RL` date NULL,
    `IDTCAL_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTGRP_RL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTRLE_RL` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NPDEDR_RL` tinyint(1) NOT NULL,
    `NUMERO_RL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `OBSERV_RL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QTEDRT_RL` double NOT NULL,
    `QTEPHY_RL` double NOT NULL,
    `REFEXT_RL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `presocomvaa` (
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODCEP_CD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODCOM_CO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `GRPAPR_GR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT ('')
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `prespon` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODRSP_RP` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODRST_S_RE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODRST_S_VC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `EMAIL1_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NOMRED_RP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NOMRSP_RP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `RSPCNT_RP` tinyint(1) NOT NULL,
    `RSPEQU_RP` tinyint(1) NOT NULL,
    `TELPOR_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPTIE_VC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `prglend` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODRGL_RL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CPTARR_RL` tinyint(1) NOT NULL,
    `DESTIN_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `POURCE_RL` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `prglene` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODCEN_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODRGL_RL` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBRED_RL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBRGL_RL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SOCFAC_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `prspmbc` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODETA_EE` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODRSP_RP` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `prubcat` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `ASJTIE_RC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODCAR_RC` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DAPGST_RC` tinyint(1) NOT NULL,
    `DAPTQT_RC` tinyint(1) NOT NULL,
    `DETCNT_RC` tinyint(1) NOT NULL,
    `EDTAVT_RC` tinyint(1) NOT NULL,
    `EDTLIB_RC` tinyint(1) NOT NULL,
    `EDTQTE_RC` tinyint(1) NOT NULL,
    `EDTSTO_RC` tinyint(1) NOT NULL,
    `EDTTOQ_RC` tinyint(1) NOT NULL,
    `LIBCAR_RC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBRED_RC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `MNTENT_RC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `MNTFIN_RC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NATOPE_RC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORDRES_XX` int unsigned NOT NULL,
    `PUMOCG_RC` tinyint(1) NOT NULL,
    `PUMOGL_RC` tinyint(1) NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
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
    `ANNEEV_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CALTVA_RU` tinyint(1) NOT NULL,
    `CODCAR_RC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODECH_EC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODMOD_MF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODRGP_RF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODRUB_RU` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTAX_TX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTVA_TV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODUNI_UC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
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
    `FCPMHT_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `FCPTVA_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `FINVAL_RU` date NOT NULL,
    `FLCAPP_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `FLCART_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `FLCCEP_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `FLCCOM_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `FLCDST_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `FLCGLA_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `FLCPRO_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `GENLIG_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBEDT_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBRED_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBRUB_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `MNTENT_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `MNTFIN_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `MODCAL_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NATOPE_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORDRES_XX` int unsigned NOT NULL,
    `ORGCEP_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORGCOM_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORGPRO_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORGPSU_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART01_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART02_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART03_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART04_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PART05_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PRXANX_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PRXFAC_RU` double NOT NULL,
    `PRXGRL_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PRXORI_RU` tinyint(1) NOT NULL,
    `PRXTYP_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QTEEDT_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QTEFAC_RU` double NOT NULL,
    `QTETYP_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `RUBAPP_RU` tinyint(1) NOT NULL,
    `TTIFAC_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPCAL_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPEAV_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `WDCODE_RU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `psaiatd` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `IDTDRT_DR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pseqdet` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODEQU_EQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODUTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DATSUI_SE` date NOT NULL,
    `HEUDEB_SE` time(6) NOT NULL,
    `HEUFIN_SE` time(6) NULL,
    `IDENTI_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTDET_SE` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `INSTAN_XX` datetime(6) NOT NULL,
    `NBPERS_SE` tinyint unsigned NOT NULL,
    `TYPACT_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pseqent` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDENTI_SE` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `psocend` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODESO_ES` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DATDEB_ES` date NULL,
    `DATFIN_ES` date NULL,
    `NOMSOC_ES` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `psocene` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODESO_ES` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DEFAUT_ES` tinyint(1) NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `psociet` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACCISE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ACHDEF_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `ADRES1_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ADRES2_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ADRES3_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `APHOTO_XX` tinyint(1) NOT NULL,
    `CNTACH_SO` tinyint(1) NOT NULL,
    `CODAPE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODCOM_CO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODFOR_EP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODPAY_PY` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODPOS_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODSOC_SO` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `COUENT_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CTLRIB_SO` tinyint(1) NOT NULL,
    `DAPCEP_SO` tinyint(1) NOT NULL,
    `DAPDST_SO` tinyint(1) NOT NULL,
    `DAPGST_SO` tinyint(1) NOT NULL,
    `DAPPRO_SO` tinyint(1) NOT NULL,
    `DEMXML_SO` tinyint(1) NOT NULL,
    `DSTENT_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `EDIBAN_SO` tinyint(1) NOT NULL,
    `EDICPU_SO` tinyint(1) NOT NULL,
    `EDTCOT_SO` tinyint(1) NOT NULL,
    `EDTORI_SO` tinyint(1) NOT NULL,
    `EDTPAI_SO` tinyint(1) NOT NULL,
    `EDTRIB_SO` tinyint(1) NOT NULL,
    `EMAIL1_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `FACHDT_SO` double NOT NULL,
    `FACPOL_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `FACTPO_SO` double NOT NULL,
    `FOBPOL_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `FOBTPO_SO` double NOT NULL,
    `GPECMD_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `GRTCOD_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `GSTVIS_SO` tinyint(1) NOT NULL,
    `LCOLIB_SO` double NOT NULL,
    `LCOMNT_SO` double NOT NULL,
    `LCOPUH_SO` double NOT NULL,
    `LCOQTE_SO` double NOT NULL,
    `LCOTVA_SO` double NOT NULL,
    `LCOUNI_SO` double NOT NULL,
    `LIBCA1_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBCA2_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBCV1_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBCV2_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBRED_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIVENT_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `MDTFAC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `MNTASU_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `MNTENT_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `MNTFIN_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `MNTVSU_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NBEXFA_SO` double NOT NULL,
    `NBEXFR_SO` double NOT NULL,
    `NBJAES_SO` double NOT NULL,
    `NDECPU_SO` double NOT NULL,
    `NINSEE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NOCIVC_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NOMCPL_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NOMRED_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NOMSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NPHOTO_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NSIREN_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NSIRET_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMAGR_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMEVV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMTVA_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NVILLE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORDRES_XX` int unsigned NOT NULL,
    `PREENT_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PRSDEF_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PSOC01_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PSOC02_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PSOC03_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PSOC04_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PSOC05_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SOCGES_SO` tinyint(1) NOT NULL,
    `SOCPAI_SO` tinyint(1) NOT NULL,
    `SVCIMP_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TELECO_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TELEP1_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TELEP2_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TELPOR_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TIENAP_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TIENDV_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TOTNAP_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TOTNDV_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TVAESC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TXTREF_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `psocstk` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODSOC_SO` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DEBSTK_SO` date NOT NULL,
    `QTESTK_SO` tinyint(1) NOT NULL,
    `TIESTK_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pspoids` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODSPD_SP` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBRED_SP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBSPD_SP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORDRES_XX` int unsigned NOT NULL,
    `PGNPAL_SP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PGNPVT_SP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PNBCAI_SP` smallint unsigned NOT NULL,
    `PNBPAD_SP` tinyint unsigned NOT NULL,
    `PSNBPA_SP` tinyint(1) NOT NULL,
    `PSPDSB_SP` tinyint(1) NOT NULL,
    `PTYCAI_SP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PTYPAL_SP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pstdstk` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODSTD_SD` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GSTSTK_SD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBSTD_SD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NATURE_SD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORDRES_XX` int unsigned NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `psuimsg` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODUTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DATHEU_SM` datetime(6) NOT NULL,
    `IDTMSG_MM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `psurfac` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CALCRG_FV` tinyint(1) NOT NULL,
    `CNTPES_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODCEP_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODCOM_CO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODDEN_DM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODEX1_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODFAM_FD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODFVA_FV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODMEX_MX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODNOT_DG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODRGL_RL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODSYS_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTIE_TI` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATARR_SU` date NULL,
    `DATPLA_SU` date NULL,
    `DRCODE_MX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DRTIER_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDENTP_SU` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `IDENTR_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBELL_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NFEUIL_SU` smallint unsigned NOT NULL,
    `NPCSOC_SU` tinyint(1) NOT NULL,
    `NPDREC_SU` tinyint(1) NOT NULL,
    `NPPESE_SU` tinyint(1) NOT NULL,
    `OFFDEN_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PSUEXB_SU` double NOT NULL,
    `PSUR01_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PSUR02_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PSUR03_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PSUR04_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PSUR05_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PSUEXD_SU` double NOT NULL,
    `PTGMEX_MX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QTEEXB_SU` double NOT NULL,
    `QUANT1_SU` double NOT NULL,
    `QUANT2_SU` double NOT NULL,
    `QUANT3_SU` double NOT NULL,
    `QUANT4_SU` double NOT NULL,
    `QUANT5_SU` double NOT NULL,
    `RECDEN_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `RECFPR_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `REFEX2_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `REFEXT_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SRHQTS_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SUREXT_SU` double NOT NULL,
    `SURFCO_SU` double NOT NULL,
    `SURFEX_SU` double NOT NULL,
    `SURFTT_SU` double NOT NULL,
    `TIEEXB_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPEVG_SU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPLIG_MX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPPTG_FV` tinyint unsigned NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `psurfcu` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `COD001_TS` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `COD002_TS` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODSOC_SO` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTIE_TI` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NPPESE_SU` tinyint(1) NOT NULL,
    `SURFAC_EN` double NOT NULL,
    `SURFCO_SU` double NOT NULL,
    `SURFEX_SU` double NOT NULL,
    `SURFTT_SU` double NOT NULL,
    `TYPCUM_TS` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `psurfpa` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCEP_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODMEX_MX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ptabfic` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CHTXT1_GT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODDON_GT` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTAB_GT` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBDON_GT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBRED_GT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ptieidt` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODIDT_ID` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODMOD_MD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODMOD_MF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CPTIDT_ID` double NOT NULL,
    `LIBELL_ID` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ptiersa` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `ADRES1_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ADRES2_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ADRES3_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CIVILE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODPAY_PY` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODPOS_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `EMAIL1_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NOMTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMADR_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NVILLE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TELECO_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TELEP1_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TELEP2_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TELPOR_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPADR_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ptiersc` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `APHOTO_XX` tinyint(1) NOT NULL,
    `CIVILE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `EMAIL1_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `FONCTI_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `MBGAEC_TI` tinyint(1) NOT NULL,
    `NOMPRE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NPHOTO_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMCNT_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SERVIC_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TELECO_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TELEP1_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TELEP2_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TELPOR_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ptiersp` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACCISE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `ADRES1_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ADRES2_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ADRES3_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ALTCOU_TI` tinyint(1) NOT NULL,
    `ALTDST_TI` tinyint(1) NOT NULL,
    `ALTLIV_TI` tinyint(1) NOT NULL,
    `ALTPRE_TI` tinyint(1) NOT NULL,
    `APHOTO_XX` tinyint(1) NOT NULL,
    `ASJAND_TI` date NOT NULL,
    `ASJMOD_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ASJSUT_TI` tinyint(1) NOT NULL,
    `ASJTVA_TI` tinyint(1) NOT NULL,
    `BPTKQJ_TI` tinyint(1) NOT NULL,
    `CAIDEF_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CDPRBA_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CIVILE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CNTPES_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODAPE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODCOM_CO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODEQU_EQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODGLA_GA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODGPD_GD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODPAY_PY` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODPOS_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTIE_TI` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTLI_TL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTRS_TS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `COUASD_TI` date NOT NULL,
    `COUASJ_TI` tinyint(1) NOT NULL,
    `COUASM_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `COUCCP_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `COUMRA_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `COUMRV_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `COUPAU_TI` tinyint(1) NOT NULL,
    `COUSUT_TI` tinyint(1) NOT NULL,
    `CRTLAT_XX` double NOT NULL,
    `CRTLON_XX` double NOT NULL,
    `DATENT_TI` date NOT NULL,
    `DATNAI_TI` date NOT NULL,
    `DATSOR_TI` date NOT NULL,
    `DSTACH_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DSTASD_TI` date NOT NULL,
    `DSTASJ_TI` tinyint(1) NOT NULL,
    `DSTASM_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DSTAST_TI` tinyint(1) NOT NULL,
    `DSTCAF_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DSTCCP_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DSTCNT_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DSTCOU_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DSTCUV_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DSTENG_TI` tinyint(1) NOT NULL,
    `DSTENL_TI` tinyint(1) NOT NULL,
    `DSTEVV_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DSTEXT_TI` tinyint(1) NOT NULL,
    `DSTFRD_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DSTLOT_TI` tinyint(1) NOT NULL,
    `DSTLPH_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DSTMAR_TI` tinyint(1) NOT NULL,
    `DSTMRA_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DSTMRV_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DSTPAU_TI` tinyint(1) NOT NULL,
    `DSTRBB_TI` tinyint(1) NOT NULL,
    `DSTRDR_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DSTREF_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DSTRGL_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DSTRGV_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DSTSOC_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DSTSUT_TI` tinyint(1) NOT NULL,
    `DSTTEN_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DSTTRI_TI` int unsigned NOT NULL,
    `DSTTRP_TI` int unsigned NOT NULL,
    `DSTTYP_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `EDITDR_TI` tinyint(1) NOT NULL,
    `EMAIL1_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ETOTDR_TI` tinyint(1) NOT NULL,
    `EXCCSO_TI` tinyint(1) NOT NULL,
    `EXTCOD_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `FAMLIV_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `GESCHR_TI` tinyint(1) NOT NULL,
    `GESEQU_TI` tinyint(1) NOT NULL,
    `GFACOD_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `GRTCOD_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `GSTPAN_TI` tinyint(1) NOT NULL,
    `LIVCCP_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIVCMA_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIVCMV_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIVDTM_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIVMDT_TI` tinyint(1) NOT NULL,
    `LIVMRA_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIVMRV_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIVNPM_TI` tinyint(1) NOT NULL,
    `LIVPAU_TI` tinyint(1) NOT NULL,
    `MAILBA_TI` tinyint(1) NOT NULL,
    `MAILBP_TI` tinyint(1) NOT NULL,
    `MNTFIN_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NBEXBA_TI` double NOT NULL,
    `NBEXBP_TI` double NOT NULL,
    `NBEXTK_TI` double NOT NULL,
    `NBVOIX_TI` double NOT NULL,
    `NOCIVC_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NOMCPL_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NOMCPS_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NOMJFL_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NOMRED_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NOMTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NPHOTO_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NSIREN_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NSIRET_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMAGR_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMEVV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMRCS_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMREC_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NUMTVA_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NVEHCR_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NVILLE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `OBSBP1_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `OBSBP2_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORDRES_XX` int unsigned NOT NULL,
    `PALDEF_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PARCEL_TI` tinyint(1) NOT NULL,
    `PREAGQ_TI` tinyint(1) NOT NULL,
    `PREASD_TI` date NOT NULL,
    `PREASJ_TI` tinyint(1) NOT NULL,
    `PREASM_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PRECCP_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PRECIV_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PRECMA_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PRECMV_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PRECOM_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PRECTG_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PREDTM_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PREEVV_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PREMDT_TI` tinyint(1) NOT NULL,
    `PREMRA_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PREMRV_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PREPAU_TI` tinyint(1) NOT NULL,
    `PRERSP_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PRESEC_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PRESUT_TI` tinyint(1) NOT NULL,
    `PRETYP_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PTIE01_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PTIE02_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PTIE03_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PTIE04_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PTIE05_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PTIE06_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PTIE07_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PTIE08_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PTIE09_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PTIE10_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QSYNCH_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SVCIMP_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TELECO_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TELEP1_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TELEP2_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TELPOR_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TIEASU_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TIECCP_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TIECOU_TI` tinyint(1) NOT NULL,
    `TIEDST_TI` tinyint(1) NOT NULL,
    `TIELIV_TI` tinyint(1) NOT NULL,
    `TIEPRE_TI` tinyint(1) NOT NULL,
    `TRCSYN_TI` datetime(6) NOT NULL,
    `TRNSDR_TI` tinyint(1) NOT NULL,
    `TYPLIV_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ptiesop` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ptlicrq` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCRQ_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ptransp` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODTRS_TS` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ptrscod` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `COD001_TC` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `COD002_TC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `COD003_TC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPDON_TC` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `XCLE01_TC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ptslotd` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `DSTIDT_TD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DSTNBP_TD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DSTNLI_TD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DSTTVT_TD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTDET_TD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTTRS_TE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORIIDT_TD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORINBP_TD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORINLI_TD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORITVT_TD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ptslote` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DSTCEN_TE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DSTLOT_TE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTTRS_TE` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMTRS_TE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORICEN_TE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORILOT_TE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ptypcpt` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `AVOIR_TC` tinyint(1) NOT NULL,
    `CODMOD_MF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODREF_TC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTYP_TC` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBEDT_TC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBTYP_TC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NATURE_TC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `POSANN_TC` int NOT NULL,
    `POSSOC_TC` int NOT NULL,
    `POSTFA_TC` int NOT NULL,
    `TAIANN_TC` int NOT NULL,
    `TAITFA_TC` int NOT NULL,
    `TXTFIX_TC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPEAV_TC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ptypcsk` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODREF_CS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODTYP_CS` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTYP_TM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `POSSOC_CS` double NOT NULL,
    `TAINUM_CS` double NOT NULL,
    `TAISOC_CS` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ptypliv` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODTLI_TL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORDRES_XX` int unsigned NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ptypmcs` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODTYP_TM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `ptypmos` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODTYP_TM` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `FCTSTK_TM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPGRP_TM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `punicnv` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODUNI_UF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `COEFFI_UF` double NULL,
    `DIVISE_UC` double NOT NULL,
    `MULTIP_UC` double NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `UNIDST_UC` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `UNIREC_UF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `UNISRC_UC` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `punifac` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODUNI_UF` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBRED_UF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBUNI_UF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NBRDEC_UF` tinyint unsigned NOT NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `punites` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODUNI_UC` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBRED_UC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBUNI_UC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `NOMBRE_UC` smallint unsigned NOT NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `PDSKIL_UC` double NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPUNI_UC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `putimcu` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CENDEP_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CENPRS_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODUTI_UT` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CPTSRV_CU` tinyint(1) NOT NULL,
    `DEFEQU_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `DEFVEH_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ECROPT_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `IDTOPT_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PROFIL_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `SAIAVC_CU` tinyint(1) NOT NULL,
    `SECTEU_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `TYPENV_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `VISAVC_CU` tinyint(1) NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `putiprf` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODUTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `PROFIL_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pvehicu` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` tinyint(1) NOT NULL,
    `CODVEH_VH` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `IMMATR_VH` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBRED_VH` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `LIBVEH_VH` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `QMODIF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;

CREATE TABLE `pcommun_region` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCEP_CD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODCOM_CO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT (''),
    `CODREG_RE` varchar(64) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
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

CREATE UNIQUE INDEX `KPCTTRSP1` ON `pcttrsp` (`CODTIE_TI`, `ANNEEV_XX`, `NUMCTT_TT`, `INDCTT_TT`, `TYPTIE_VC`);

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

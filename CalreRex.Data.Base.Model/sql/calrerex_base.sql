-- Base database of CalreRex (users, rights, parameters), generated from the model of 014_CalreRexDataBaseModel.
ALTER DATABASE CHARACTER SET latin1;


CREATE TABLE `bapplic` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `ACCAUT_XX` char(1) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `INTGRT_XX` char(1) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBAPP_XX` varchar(40) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NOMAPP_XX` varchar(15) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ORDRES_XX` int(9) unsigned NOT NULL,
    `QCREAT_XX` varchar(22) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `QMODIF_XX` varchar(22) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `bdroitac` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `CODACC_AC` varchar(10) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DLECTU_AC` char(1) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DMODIF_AC` char(1) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DSUPPR_AC` char(1) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NOMAPP_XX` varchar(15) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NOMDBA_XX` varchar(30) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NOMOPT_PM` varchar(30) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `REFUSE_AC` char(1) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPACC_AC` char(1) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPOPT_AC` char(3) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `bdrtwdg` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `ACCAUT_XX` char(1) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ACCREF_XX` char(1) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODACC_DW` varchar(10) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `IDTDRW_DW` varchar(15) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `IDTWDG_WG` varchar(15) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPACC_DW` char(1) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `bgroupe` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` char(1) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODGRP_GR` varchar(10) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NOMGRP_GR` varchar(40) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ORDRES_XX` int(9) unsigned NOT NULL,
    `QCREAT_XX` varchar(22) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `QMODIF_XX` varchar(22) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `QSUPPR_XX` varchar(22) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `bhiscon` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `CODUTI_UT` varchar(10) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATCNX_HC` varchar(8) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATDNX_HC` varchar(40) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DBDATA_HC` varchar(40) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HEUCNX_HC` varchar(40) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HEUDNX_HC` varchar(40) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `IDTHIS_HC` varchar(15) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `IDTORD_HC` varchar(40) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `IDTRES_HC` varchar(40) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `INSTAN_XX` int(9) unsigned NOT NULL,
    `NOMAPP_XX` varchar(15) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `SRCDON_HC` varchar(40) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `bhismdp` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `CODUTI_UT` varchar(10) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATMMP_UT` varchar(8) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `METHOD_XX` char(3) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `MOTPAS_UT` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `bidtcon` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` char(1) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODIDC_IC` varchar(10) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBIDC_IC` varchar(40) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ORDRES_XX` int(9) unsigned NOT NULL,
    `QCREAT_XX` varchar(22) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `QMODIF_XX` varchar(22) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `QSUPPR_XX` varchar(22) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `blockjet` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `NOMAPP_XX` varchar(15) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NOMDBA_XX` varchar(30) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `blockman` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `CODUTI_UT` varchar(10) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATHEU_BG` varchar(14) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `INSTAN_XX` int(9) unsigned NOT NULL,
    `NLIGNE_BG` int(9) unsigned NOT NULL,
    `NOMAPP_XX` varchar(15) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NOMDBA_XX` varchar(30) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NTABLE_BG` varchar(15) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `blstcon` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `CNXPID_LS` varchar(15) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODUTI_UT` varchar(10) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATCNX_LS` varchar(8) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DBDATA_LS` varchar(40) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `FENETR_LS` varchar(15) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HEUCNX_LS` varchar(4) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `IDTORD_LS` varchar(30) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `IDTRES_LS` varchar(30) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `INSTAN_XX` int(9) unsigned NOT NULL,
    `NOMAPP_XX` varchar(15) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `SIGNAT_LS` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `SRCDON_LS` varchar(40) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `bparetat` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `CISO1D_PE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CISO1G_PE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CISO2D_PE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CISO2G_PE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CISO3D_PE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CISO3G_PE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CISO4D_PE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CISO4G_PE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `IMPISO_PE` char(1) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `MULDES_PE` char(1) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NOMAPP_XX` varchar(15) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NOMETA_PE` varchar(30) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ORDRES_XX` int(9) unsigned NOT NULL,
    `QCREAT_XX` varchar(22) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `QMODIF_XX` varchar(22) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `QSUPPR_XX` varchar(22) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TITETA_PE` varchar(255) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPDES_PE` char(1) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPETA_PE` char(1) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `bpargen` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `CODPAR_PG` varchar(20) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DBDATA_PG` varchar(60) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VALEUR_PG` varchar(255) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `bparmench` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `CHEMIN_PM` varchar(255) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NOMAPP_XX` varchar(15) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NOMOPT_PM` varchar(30) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `bparmenu` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `DMODIF_PM` char(1) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DSUPPR_PM` char(1) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBOPT_PM` varchar(255) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `MULFEN_PM` char(1) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NIVEAU_PM` char(1) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NOMAPP_XX` varchar(15) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NOMDBA_XX` varchar(30) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NOMOPT_PM` varchar(30) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ORDRES_XX` int(9) unsigned NOT NULL,
    `QCREAT_XX` varchar(22) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `QMODIF_XX` varchar(22) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `QSUPPR_XX` varchar(22) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `bparpost` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `CODIDC_IC` varchar(10) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODMTC_PP` varchar(30) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODSEC_PP` varchar(20) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODUTI_UT` varchar(10) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `INDICE_PP` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NOMAPP_XX` varchar(15) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VALEUR_PP` varchar(255) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `bparutil` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `CODUTI_UT` varchar(10) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NOMFEN_XX` varchar(20) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NOMPRM_XX` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VALMEM_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL,
    `VALTXT_XX` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `bparwdg` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `CODACC_PW` varchar(10) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `IDTPAR_PW` varchar(15) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NOMPRM_PW` varchar(20) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPACC_PW` char(1) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VALEUR_PW` varchar(255) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `bprofas` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `CODIDC_IC` varchar(10) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODUTI_UT` varchar(10) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `PRFNUM_PF` varchar(15) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `PRFTYP_PF` varchar(6) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `bprofil` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` char(1) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODUTI_UT` varchar(10) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ORDRES_XX` int(9) unsigned NOT NULL,
    `PRFDET_PF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL,
    `PRFLIB_PF` varchar(40) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `PRFNUM_PF` varchar(15) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `PRFTYP_PF` varchar(6) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `QCREAT_XX` varchar(22) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `QMODIF_XX` varchar(22) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `QSUPPR_XX` varchar(22) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `brcepag` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `CODCEP_XX` varchar(10) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `COULEU_XX` char(2) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBCEP_XX` varchar(40) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `QCREAT_XX` varchar(22) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `QMODIF_XX` varchar(22) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `brcommu` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `CINSEE_XX` varchar(10) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODPOS_XX` varchar(8) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ECHBLC_XX` tinyint(3) unsigned NOT NULL,
    `ECHNOI_XX` tinyint(3) unsigned NOT NULL,
    `NVILLE_XX` varchar(40) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `QCREAT_XX` varchar(22) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `QMODIF_XX` varchar(22) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `brpgref` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `CODPGR_XX` varchar(10) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBPGF_XX` varchar(40) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `QCREAT_XX` varchar(22) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `QMODIF_XX` varchar(22) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `bssowin` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `CODUTI_UT` varchar(10) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DOMAIN_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `WINUSR_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `butiact` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `CODACT_UA` char(3) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODUTI_UT` varchar(10) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NOMAPP_XX` varchar(15) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TIMEST_UA` datetime NOT NULL DEFAULT '0000-00-00 00:00:00',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `butigrp` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `CODGRP_GR` varchar(10) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODUTI_UT` varchar(10) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `butilis` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` char(1) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ADRES1_UT` varchar(40) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ADRES2_UT` varchar(40) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ADRES3_UT` varchar(40) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `AEMAIL_UT` varchar(128) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `APHOTO_XX` char(1) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODPOS_UT` varchar(10) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODUTI_UT` varchar(10) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATMMP_UT` varchar(8) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ENVEMA_UT` char(1) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ENVFAX_UT` char(1) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `FONCTI_UT` varchar(5) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `METHOD_XX` char(3) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `MOTPAS_UT` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NIVEAU_UT` tinyint(3) NOT NULL,
    `NOMTRI_UT` varchar(10) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NOMUTI_UT` varchar(40) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NPHOTO_XX` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NVILLE_UT` varchar(40) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBSERV_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL,
    `ORDRES_XX` int(9) unsigned NOT NULL,
    `QCREAT_XX` varchar(22) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `QMODIF_XX` varchar(22) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `QSUPPR_XX` varchar(22) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TELECO_UT` varchar(20) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TELEP1_UT` varchar(20) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TELEP2_UT` varchar(20) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TELPOR_UT` varchar(20) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VISGRT_UT` char(1) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `butiprm` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `CODUTI_UT` varchar(10) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NOMPRM_UP` varchar(20) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VALEUR_UP` varchar(255) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `bversion` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `NOMAPP_XX` varchar(15) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TRCWDD_VS` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VRSAPP_XX` varchar(15) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `bwidget` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `GROUPE_WG` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `IDTWDG_WG` varchar(15) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBWDG_WG` varchar(255) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `MODULE_WG` varchar(20) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NIVEAU_WG` char(1) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NOMAPP_XX` varchar(15) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NOMFEN_WG` varchar(20) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NOMWDG_WG` varchar(15) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `version` (
    `NOMAPP_XX` varchar(15) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TRCWDD_VS` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VRSAPP_XX` varchar(15) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT ''
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE UNIQUE INDEX `NOMAPP_XX` ON `bapplic` (`NOMAPP_XX`);


CREATE INDEX `ORDRES_XX` ON `bapplic` (`ORDRES_XX`);


CREATE UNIQUE INDEX `KBDROITAC1` ON `bdroitac` (`TYPACC_AC`, `CODACC_AC`, `NOMAPP_XX`, `TYPOPT_AC`, `NOMOPT_PM`, `NOMDBA_XX`);


CREATE UNIQUE INDEX `IDTDRW_DW` ON `bdrtwdg` (`IDTDRW_DW`);


CREATE INDEX `IDTWDG_WG` ON `bdrtwdg` (`IDTWDG_WG`);


CREATE UNIQUE INDEX `CODGRP_GR` ON `bgroupe` (`CODGRP_GR`);


CREATE INDEX `ORDRES_XX1` ON `bgroupe` (`ORDRES_XX`);


CREATE UNIQUE INDEX `IDTHIS_HC` ON `bhiscon` (`IDTHIS_HC`);


CREATE INDEX `KBHISCON1` ON `bhiscon` (`INSTAN_XX`, `CODUTI_UT`, `NOMAPP_XX`);


CREATE INDEX `CODUTI_UT` ON `bhismdp` (`CODUTI_UT`);


CREATE UNIQUE INDEX `CODIDC_IC` ON `bidtcon` (`CODIDC_IC`);


CREATE INDEX `ORDRES_XX2` ON `bidtcon` (`ORDRES_XX`);


CREATE INDEX `KBLOCKJET1` ON `blockjet` (`NOMAPP_XX`, `NOMDBA_XX`);


CREATE INDEX `CODUTI_UT1` ON `blockman` (`CODUTI_UT`);


CREATE UNIQUE INDEX `KBLOCKMAN1` ON `blockman` (`NOMAPP_XX`, `NOMDBA_XX`, `NTABLE_BG`, `NLIGNE_BG`);


CREATE INDEX `NOMAPP_XX1` ON `blockman` (`NOMAPP_XX`);


CREATE UNIQUE INDEX `SIGNAT_LS` ON `blstcon` (`SIGNAT_LS`);


CREATE UNIQUE INDEX `KBPARETAT1` ON `bparetat` (`NOMAPP_XX`, `NOMETA_PE`);


CREATE INDEX `ORDRES_XX3` ON `bparetat` (`ORDRES_XX`);


CREATE UNIQUE INDEX `KBPARGEN1` ON `bpargen` (`CODPAR_PG`, `DBDATA_PG`);


CREATE UNIQUE INDEX `KBPARMENCH1` ON `bparmench` (`NOMAPP_XX`, `NOMOPT_PM`);


CREATE INDEX `KBPARMENU1` ON `bparmenu` (`NOMAPP_XX`, `NOMOPT_PM`, `NOMDBA_XX`);


CREATE INDEX `ORDRES_XX4` ON `bparmenu` (`ORDRES_XX`);


CREATE UNIQUE INDEX `KBPARUTIL1` ON `bparpost` (`CODUTI_UT`, `CODIDC_IC`, `NOMAPP_XX`, `CODSEC_PP`, `CODMTC_PP`, `INDICE_PP`);


CREATE INDEX `CODUTI_UT2` ON `bparutil` (`CODUTI_UT`);


CREATE UNIQUE INDEX `KBPARUTIL11` ON `bparutil` (`CODUTI_UT`, `NOMFEN_XX`, `NOMPRM_XX`);


CREATE UNIQUE INDEX `IDTPAR_PW` ON `bparwdg` (`IDTPAR_PW`);


CREATE INDEX `KBPROFAS1` ON `bprofas` (`CODUTI_UT`, `CODIDC_IC`, `PRFTYP_PF`, `PRFNUM_PF`);


CREATE INDEX `KBPROFENT1` ON `bprofil` (`PRFTYP_PF`, `PRFNUM_PF`);


CREATE INDEX `ORDRES_XX5` ON `bprofil` (`ORDRES_XX`);


CREATE UNIQUE INDEX `CODCEP_XX` ON `brcepag` (`CODCEP_XX`);


CREATE INDEX `CINSEE_XX` ON `brcommu` (`CINSEE_XX`);


CREATE INDEX `CODPOS_XX` ON `brcommu` (`CODPOS_XX`);


CREATE INDEX `NVILLE_XX` ON `brcommu` (`NVILLE_XX`);


CREATE UNIQUE INDEX `CODPGR_XX` ON `brpgref` (`CODPGR_XX`);


CREATE UNIQUE INDEX `CODUTI_UT3` ON `bssowin` (`CODUTI_UT`);


CREATE UNIQUE INDEX `KBSSOWIN1` ON `bssowin` (`DOMAIN_XX`, `WINUSR_XX`);


CREATE INDEX `CODUTI_UT4` ON `butiact` (`CODUTI_UT`);


CREATE INDEX `NOMAPP_XX2` ON `butiact` (`NOMAPP_XX`);


CREATE INDEX `KBUTIGRP1` ON `butigrp` (`CODUTI_UT`, `CODGRP_GR`);


CREATE UNIQUE INDEX `CODUTI_UT5` ON `butilis` (`CODUTI_UT`);


CREATE INDEX `ORDRES_XX6` ON `butilis` (`ORDRES_XX`);


CREATE INDEX `CODUTI_UT6` ON `butiprm` (`CODUTI_UT`);


CREATE UNIQUE INDEX `KBUTIPRM1` ON `butiprm` (`CODUTI_UT`, `NOMPRM_UP`);


CREATE INDEX `NOMAPP_XX3` ON `bversion` (`NOMAPP_XX`);


CREATE UNIQUE INDEX `IDTWDG_WG1` ON `bwidget` (`IDTWDG_WG`);


CREATE INDEX `NOMAPP_XX4` ON `bwidget` (`NOMAPP_XX`);


CREATE INDEX `NOMAPP_XX` ON `version` (`NOMAPP_XX`);




-- Solrinex database (thirds, companies, lookup tables), generated from the model of 019_CalreRexDataSolrinexModel.
ALTER DATABASE CHARACTER SET latin1;


CREATE TABLE `gaffaire` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gaffdet` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gapplic` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `CODAPL_AP` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBAPL_AP` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `REPEXP_AP` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gcatlet` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gdecisde` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `TYPDEC_DC` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMDEC_DC` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPPAR_DD` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPAR_DD` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gdecisen` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gdetexp` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gdetimp` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gdonpar` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `CODDON_DP` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODONG_OT` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPDON_DP` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gdonval` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gdrtdon` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gentexp` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gentimp` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gevent` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gextdet` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gextent` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `ggpeeve` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `glettyp` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `glstade` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gmtrapp` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gmtrcat` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gmtrdom` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gmtrdon` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gmtrtdo` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gnatdet` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gnatrel` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `CODRNT_NR` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `EXPORT_NR` char(1) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gongdet` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `CODONG_OT` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPTIE_TL` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gongtie` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `CODONG_OT` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ACTIVE_XX` char(1) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gparam` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `CODPAR_PG` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VALEUR_PG` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gparcat` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `CODDON_GT` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SOCIET_TL` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPTIE_TI` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gpardiv` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `TYPPAR_PH` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPA1_PH` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPA2_PH` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPA3_PH` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VALPA1_PH` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VALPA2_PH` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VALPA3_PH` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VALPA4_PH` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VALPA5_PH` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gparuti` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gpays` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `CODPAY_PY` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `greldet` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `IDRELT_RE` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VALEUR_RD` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `grelent` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `IDRELT_RE` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODRNT_NR` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TIEENT_RE` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VALEUR_RE` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gtabfic` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `CODTAB_GT` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODDON_GT` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBDON_GT` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBRED_GT` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CHTXT1_GT` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ACTIVE_XX` char(1) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gtieptc` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `CODTIE_TI` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODEXT_TI` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TSTAMP_TP` datetime(6) NOT NULL,
    `QTRACE_TP` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TRAITE_TP` char(1) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL,
    `TPATCH_TP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gtiersa` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `CODTIE_TI` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMADR_TI` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPADR_TI` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CIVILE_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOMTIE_TI` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ADRES1_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ADRES2_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ADRES3_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPOS_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NVILLE_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPAY_PY` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NINSEE_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TELPOR_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TELEP1_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TELEP2_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TELECO_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `EMAIL1_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ACTIVE_XX` char(1) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gtiersc` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `CODTIE_TI` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMCNT_TI` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CIVILE_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOMPRE_TI` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `APHOTO_XX` char(1) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL,
    `NPHOTO_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TELPOR_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TELEP1_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TELEP2_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TELECO_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `EMAIL1_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `FONCTI_TI` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SERVIC_TI` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ACTIVE_XX` char(1) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gtiersd` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `CODTIE_TI` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODDON_DP` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VALCOD_DP` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VALNUM_DP` double NOT NULL,
    `VALTXT_DP` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gtiersl` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `CODTIE_TI` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPTIE_TL` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SOCIET_TL` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gtierso` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `CODTIE_TI` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIGOBS_TI` int unsigned NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gtiersp` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `CODTIE_TI` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CIVILE_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOMTIE_TI` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOMABR_TI` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PRENOM_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOMJFL_TI` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PROSPE_TI` char(1) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL,
    `APHOTO_XX` char(1) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL,
    `NPHOTO_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CATEGO_TI` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SECTAF_TI` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ADRES1_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ADRES2_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ADRES3_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPOS_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NVILLE_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPAY_PY` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NINSEE_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TELPOR_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TELEP1_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TELEP2_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TELECO_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `EMAIL1_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NSIRET_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NSIREN_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODAPE_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMTVA_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ACCISE_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NCARTE_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `EAN13G_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODREC_TI` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMEVV_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATNAI_TI` varchar(8) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATENT_TI` varchar(8) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATSOR_TI` varchar(8) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `INFO01_TI` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `INFO02_TI` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `INFO03_TI` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `INFO04_TI` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `INFO05_TI` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `INFO06_TI` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `INFO07_TI` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `INFO08_TI` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `INFO09_TI` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `INFO10_TI` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODEXT_TI` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CRTLAT_XX` bigint NOT NULL,
    `CRTLON_XX` bigint NOT NULL,
    `TACTIF_TI` char(1) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL,
    `ORDRES_XX` int unsigned NOT NULL,
    `QCREAT_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QMODIF_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QSUPPR_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TRCMOD_TI` datetime(6) NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gtiersr` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gtypafd` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gtypaff` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gtypeve` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gversion` (
    `NUMENR_XX` int(10) unsigned NOT NULL AUTO_INCREMENT,
    `NOMAPP_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VRSAPP_XX` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TRCWDD_VS` varchar(100) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;




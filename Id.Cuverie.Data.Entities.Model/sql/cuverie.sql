-- Cuverie database of IdCuverie (tanks, movements, samples, inventories...), generated from the model of 041_IdCuverieDataEntitiesModel.
-- MariaDB takes a default on longtext columns, which the generator leaves out: their DEFAULT '' is added to the generated text.
ALTER DATABASE CHARACTER SET latin1;


CREATE TABLE `acces` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODACC_AC` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DMODIF_AC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DSUPPR_AC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMOPT_PM` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPACC_AC` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `anacuve` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODANA_AT` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCUV_CU` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATANA_AD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMECH_AE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VALANA_AD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `anaechd` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODANA_AT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATANA_AD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMANA_AD` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMECH_AE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VALANA_AD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `anaeche` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODANA_AG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCUV_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODLAB_AE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODPRO_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODSIT_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODSTA_ST` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATCRE_AE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATSAI_AE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ECHCAL_AE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ETQEDT_AE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HEUCRE_AE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NOMFIC_AE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMDEG_AE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMECH_AE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMLOT_AL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NVERRE_AE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBSCO1_AE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBSCO2_AE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBSERV_AE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ORDECH_AE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPECH_AE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VOLUME_CU` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `anaelot` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODANA_AG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODSIT_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATCRE_AL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GENAUT_AL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HEUCRE_AL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBLOT_AL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMLOT_AL` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `anaform` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODFOR_FO` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NETCOD_FO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `anagrp` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_AG` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODSTA_ST` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBANA_AG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ORDRES_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `PCAUTO_AG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_01` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_01` smallint NOT NULL,
    `OBLIGA_01` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_02` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_02` smallint NOT NULL,
    `OBLIGA_02` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_03` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_03` smallint NOT NULL,
    `OBLIGA_03` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_04` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_04` smallint NOT NULL,
    `OBLIGA_04` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_05` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_05` smallint NOT NULL,
    `OBLIGA_05` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_06` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_06` smallint NOT NULL,
    `OBLIGA_06` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_07` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_07` smallint NOT NULL,
    `OBLIGA_07` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_08` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_08` smallint NOT NULL,
    `OBLIGA_08` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_09` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_09` smallint NOT NULL,
    `OBLIGA_09` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_10` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_10` smallint NOT NULL,
    `OBLIGA_10` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_11` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_11` smallint NOT NULL,
    `OBLIGA_11` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_12` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_12` smallint NOT NULL,
    `OBLIGA_12` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_13` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_13` smallint NOT NULL,
    `OBLIGA_13` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_14` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_14` smallint NOT NULL,
    `OBLIGA_14` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_15` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_15` smallint NOT NULL,
    `OBLIGA_15` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_16` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_16` smallint NOT NULL,
    `OBLIGA_16` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_17` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_17` smallint NOT NULL,
    `OBLIGA_17` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_18` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_18` smallint NOT NULL,
    `OBLIGA_18` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_19` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_19` smallint NOT NULL,
    `OBLIGA_19` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_20` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_20` smallint NOT NULL,
    `OBLIGA_20` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_21` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_21` smallint NOT NULL,
    `OBLIGA_21` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_22` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_22` smallint NOT NULL,
    `OBLIGA_22` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_23` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_23` smallint NOT NULL,
    `OBLIGA_23` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_24` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_24` smallint NOT NULL,
    `OBLIGA_24` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_25` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_25` smallint NOT NULL,
    `OBLIGA_25` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_26` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_26` smallint NOT NULL,
    `OBLIGA_26` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_27` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_27` smallint NOT NULL,
    `OBLIGA_27` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_28` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_28` smallint NOT NULL,
    `OBLIGA_28` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_29` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_29` smallint NOT NULL,
    `OBLIGA_29` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_30` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_30` smallint NOT NULL,
    `OBLIGA_30` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_31` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_31` smallint NOT NULL,
    `OBLIGA_31` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_32` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_32` smallint NOT NULL,
    `OBLIGA_32` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_33` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_33` smallint NOT NULL,
    `OBLIGA_33` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_34` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_34` smallint NOT NULL,
    `OBLIGA_34` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_35` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_35` smallint NOT NULL,
    `OBLIGA_35` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_36` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_36` smallint NOT NULL,
    `OBLIGA_36` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_37` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_37` smallint NOT NULL,
    `OBLIGA_37` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_38` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_38` smallint NOT NULL,
    `OBLIGA_38` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_39` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_39` smallint NOT NULL,
    `OBLIGA_39` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_40` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_40` smallint NOT NULL,
    `OBLIGA_40` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_41` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_41` smallint NOT NULL,
    `OBLIGA_41` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_42` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_42` smallint NOT NULL,
    `OBLIGA_42` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_43` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_43` smallint NOT NULL,
    `OBLIGA_43` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_44` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_44` smallint NOT NULL,
    `OBLIGA_44` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_45` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_45` smallint NOT NULL,
    `OBLIGA_45` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_46` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_46` smallint NOT NULL,
    `OBLIGA_46` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_47` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_47` smallint NOT NULL,
    `OBLIGA_47` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_48` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_48` smallint NOT NULL,
    `OBLIGA_48` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_49` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_49` smallint NOT NULL,
    `OBLIGA_49` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_50` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPGRA_50` smallint NOT NULL,
    `OBLIGA_50` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODFOR_01` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODFOR_02` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODFOR_03` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODFOR_04` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODFOR_05` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODFOR_06` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODFOR_07` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODFOR_08` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODFOR_09` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODFOR_10` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `anaprod` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODANA_AT` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODPRO_PR` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATANA_AD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMECH_AE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VALANA_AD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `anatra` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `AAPRST_AG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `AAVTFA_AG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `AENSMA_AG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `AFINFA_AG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `AFINFM_AG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `APDCMA_AG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ASUIFA_AG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ASUIFM_AG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_AG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `anatyp` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ANOIMP_AT` int NOT NULL,
    `ANOMES_AT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_AT` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRACOU_AT` double NOT NULL,
    `GRAMAX_AT` double NOT NULL,
    `GRAMIN_AT` double NOT NULL,
    `LIBANA_AT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBRED_AT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LONGDE_AT` smallint NOT NULL,
    `LONGEN_AT` smallint NOT NULL,
    `ORDRES_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `SOBLMC_AT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPANA_AT` smallint NOT NULL,
    `UNITEM_AT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VALBLQ_AT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VALMAX_AT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VALMIN_AT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `anlosit` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODSIT_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMLOT_AL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `appell` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODAPP_AP` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `FAMAPP_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `REGAPP_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `REVCHG_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `assembd` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCUV_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODPRO_AA` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODPRO_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMLIG_AB` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `POURCE_AB` double NOT NULL,
    `PROJET_AA` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPASS_AA` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VOLTRA_AB` double NOT NULL,
    `VOLUME_AB` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `assembe` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCUV_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODPRO_AA` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODREV_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBELL_AA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `PROJET_AA` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPASS_AA` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VOLUME_AA` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `ccharge` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCCH_CS` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `ccharop` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCCH_CS` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODOPE_OP` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `cepage` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCEP_CE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `COULEU_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `chaptad` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCUV_CU` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CUVLIQ_01` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATDEC_CH` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HEUDEC_CH` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HEUMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBSERV_CH` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VOLREE_CH` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `chaptae` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `DATDEC_CH` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HEUDEC_CH` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `chauff` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCHA_CF` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTRA_TR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NOMCHA_CF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `citabaq` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCIT_CI` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HTVIDE_CA` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUCOMP_CA` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VOLUME_CA` int NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `citerne` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_CI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `BALISE_CI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CAPACI_CI` double NOT NULL,
    `CAPAMA_CI` smallint NOT NULL,
    `CODCAT_CX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCHA_CF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCIT_CI` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODEXT_CI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTRA_TR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CPCMIN_01` double NOT NULL,
    `CPCMIN_02` double NOT NULL,
    `CPCMIN_03` double NOT NULL,
    `CPCMIN_04` double NOT NULL,
    `CPCMIN_05` double NOT NULL,
    `CPCMIN_06` double NOT NULL,
    `CPCMIN_07` double NOT NULL,
    `CPCMIN_08` double NOT NULL,
    `CPCMIN_09` double NOT NULL,
    `CPCMIN_10` double NOT NULL,
    `CPCMIN_11` double NOT NULL,
    `CPCMIN_12` double NOT NULL,
    `CPCOMP_01` double NOT NULL,
    `CPCOMP_02` double NOT NULL,
    `CPCOMP_03` double NOT NULL,
    `CPCOMP_04` double NOT NULL,
    `CPCOMP_05` double NOT NULL,
    `CPCOMP_06` double NOT NULL,
    `CPCOMP_07` double NOT NULL,
    `CPCOMP_08` double NOT NULL,
    `CPCOMP_09` double NOT NULL,
    `CPCOMP_10` double NOT NULL,
    `CPCOMP_11` double NOT NULL,
    `CPCOMP_12` double NOT NULL,
    `EPOMPE_CI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `FICTIV_CI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GABPLA_CI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GUIDCI_CI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HTCOMP_01` smallint NOT NULL,
    `HTCOMP_02` smallint NOT NULL,
    `HTCOMP_03` smallint NOT NULL,
    `HTCOMP_04` smallint NOT NULL,
    `HTCOMP_05` smallint NOT NULL,
    `HTCOMP_06` smallint NOT NULL,
    `HTCOMP_07` smallint NOT NULL,
    `HTCOMP_08` smallint NOT NULL,
    `HTCOMP_09` smallint NOT NULL,
    `HTCOMP_10` smallint NOT NULL,
    `HTCOMP_11` smallint NOT NULL,
    `HTCOMP_12` smallint NOT NULL,
    `IMMATR_CI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `MCIMDP_CI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NBCOMP_CI` double NOT NULL,
    `NUMCIT_CI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBSERV_CI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `PDSVID_CI` int NOT NULL,
    `TRNAJD_CI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `compcr` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODREV_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `compoc` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCEP_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCRU_CR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODFCR_FC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODGFC_GF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODORI_OG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODPRO_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODREG_RE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODREV_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTFR_FT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `COULEU_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NOMARC_MC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMLOT_MC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `PARCEL_MC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `POURCE_CV` double NOT NULL,
    `PRCECH_CC` double NOT NULL,
    `REFTMP_CV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPMAR_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `compoe` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCUV_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODPRO_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODPRO_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTIE_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMLOT_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `QUANTI_CW` double NOT NULL,
    `REFTMP_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VOLCUV_CW` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `compon` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODREV_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `compov` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODPRO_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODREV_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `compro` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODREV_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `compvc` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODREV_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `critrm` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_PL` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CCRITR_QC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTIE_TI` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NOMARC_MC` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VCRITR_QC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `cru` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCRU_CR` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODDEP_RE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODFCR_FC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODREG_RE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBCRU_CR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ORDDEG_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `crucep` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCEP_CE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCRU_CR` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODFCR_FC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODFPR_FP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODREV_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CRUPUR_CC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `PRCECH_CC` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `cuvabaq` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCUV_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HAUTEU_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VOLUME_CQ` int NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `cuve` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `AGITAT_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `AJMCHA_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ANNFAB_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ANOCHA_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ARCPRO_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ARCVOL_CU` double NOT NULL,
    `BELOND_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CAPACI_CU` double NOT NULL,
    `CAZANO_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CAZEFF_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CHAPTA_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODBAR_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCHA_CH` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCUV_CU` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODLIE_LI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODPRO_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODSIT_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODSTA_ST` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `COORDX_CU` double NOT NULL,
    `COORDY_CU` double NOT NULL,
    `CPRDES_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CPRVOL_CU` double NOT NULL,
    `CREGIE_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CRMAXI_CU` double NOT NULL,
    `CRMINI_CU` double NOT NULL,
    `CUVFUT_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATDER_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATMOU_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATSER_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DIMENS_CU` int NOT NULL,
    `FERMOU_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `FICTIV_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `FORMCU_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `FOURNI_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HAUTEU_CU` int NOT NULL,
    `HEUDER_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HEUMOU_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LEVURE_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LOTFUT_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `MVTPRO_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `MVTPRV_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `MVTVOL_CU` double NOT NULL,
    `MVTVOV_CU` double NOT NULL,
    `NBKILO_XX` double NOT NULL,
    `NIVEAU_CU` int NOT NULL,
    `OBDEG1_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBDEG2_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBSERV_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `PROREF_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `SCHAUD_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `STATUT_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TAMPON_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TRFAPI_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPCUV_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPFRO_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPUTI_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VANUM1_CU` double NOT NULL,
    `VANUM2_CU` double NOT NULL,
    `VATXT1_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VATXT2_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VATXT3_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VOLREF_CU` double NOT NULL,
    `VOLUME_CU` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `cuvope` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCUV_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODOPE_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATOPE_MO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VALIDE_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `devcit` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCIT_CI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODSIT_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DEVICE_XX` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `devpos` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCIT_CI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DEVICE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DHRLOC_MC` datetime(6) NOT NULL,
    `POSITX_MC` double NOT NULL,
    `POSITY_MC` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `docpdf` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATDEB_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATFIN_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DOCPDF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GUIDOC_XX` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HASHDC_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPDOC_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `engag` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCEP_CE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCRU_CR` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODORI_OG` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODREV_RV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTIE_TI` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `FAMAPP_AP` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `engtot` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCEP_CE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCRU_CR` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODORI_OG` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODREV_RV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTIE_TI` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `FAMAPP_AP` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NKILOS_02` double NOT NULL,
    `NKILOS_03` double NOT NULL,
    `NKILOS_04` double NOT NULL,
    `NKILOS_05` double NOT NULL,
    `VOLUME_02` double NOT NULL,
    `VOLUME_03` double NOT NULL,
    `VOLUME_04` double NOT NULL,
    `VOLUME_05` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `evenfut` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCUV_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODEVE_EF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATEVE_EF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HEUEVE_EF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMFUT_LF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TIMEVE_EF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPEVE_EF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `famcru` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODFCR_FC` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODGFC_GF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODSIT_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTFR_FT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `COULEU_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBFCR_FC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ORDDEG_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `REGFCR_FC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `fampro` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CCHARG_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODFPR_FP` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODGFP_GP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `COULEU_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `COUPLA_XX` int NOT NULL,
    `CPTPRO_FP` int NOT NULL,
    `GESANN_FP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GESCOM_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GESCOU_FP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GESREV_FP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBFPR_FP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ORDRES_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `REGASS_FP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPPRO_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `fichcpl` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODDON_FH` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODFIC_FH` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODRUB_FH` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VALMEM_FH` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VALTEX_FH` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `fraction` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODFRA_FR` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTFR_01` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTFR_02` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTFR_03` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTFR_04` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTFR_05` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTFR_06` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTFR_07` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTFR_08` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTFR_09` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTFR_10` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBFRA_FR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `POIDSM_FR` int NOT NULL,
    `VOLUME_01` double NOT NULL,
    `VOLUME_02` double NOT NULL,
    `VOLUME_03` double NOT NULL,
    `VOLUME_04` double NOT NULL,
    `VOLUME_05` double NOT NULL,
    `VOLUME_06` double NOT NULL,
    `VOLUME_07` double NOT NULL,
    `VOLUME_08` double NOT NULL,
    `VOLUME_09` double NOT NULL,
    `VOLUME_10` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `fractyp` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTFR_FT` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `INIFCR_FT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBTFR_FT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ORDRES_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `REGTFR_FT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `REVCHG_FT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gfampro` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODGFP_GP` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GESCOM_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBGFP_GP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ORDRES_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPPRO_GP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VCPASS_GP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VCPDEG_GP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `impmarc` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODREV_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `ingred` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ALLERG_IG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODING_IG` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `FAMING_IG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `IACTIF_IG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBING_IG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ORDRES_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `interf` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODE01_IT` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODE02_IT` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODE03_IT` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODE04_IT` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODE05_IT` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODINT_IT` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CORR01_IT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `invcuvd` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCUV_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODLIE_LI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODPRO_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATREE_ID` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HAUTCM_ID` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HEUREE_ID` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMINV_IE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMLIG_ID` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMLIG_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMOPE_MO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBSERV_ID` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `PROREE_ID` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VALIDE_ID` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VOLREE_ID` double NOT NULL,
    `VOLTHE_ID` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `invcuve` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODSIT_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODUTC_IE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODUTR_IE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATINC_IE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATINE_IE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATINT_IE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATINV_IE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HEUINC_IE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HEUINE_IE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HEUINT_IE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HEUINV_IE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NOMINV_IE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMINV_IE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `STAINV_IE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPINV_IE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `inventd` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CFIGEE_IV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCUV_CU` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODINV_IV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODPRO_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPINV_IV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VOLUME_IV` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `invente` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODINV_IV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBINV_IV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPINV_IV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VFIGEE_IV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `invstkpe` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODUTC_PE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODUTR_PE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATINC_PE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATINE_PE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATINT_PE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATINV_PE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HEUINC_PE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HEUINE_PE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HEUINT_PE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HEUINV_PE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NOMINV_PE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMINV_PE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `STAINV_PE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPINV_PE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `invstkpo` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODLIE_LI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODPRO_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODSIT_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODUTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CONTRO_IV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATINV_IV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATSAI_IV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HEUINV_IV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HEUSAI_IV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMINV_PE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMLIG_IV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMLOT_PO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `QTINVE_IV` double NOT NULL,
    `QTPHYS_IV` double NOT NULL,
    `UNITEP_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VALIDE_IV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `lieu` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODLIE_LI` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODSIT_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBLIE_LI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ORDRES_LI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `mceven` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CBLEVE_EV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODEVE_EV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DEPARR_EV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBELL_EV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NOTCIT_EV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMORD_EV` int NOT NULL,
    `TPSCIT_EV` double NOT NULL,
    `TPSDEF_EV` int NOT NULL,
    `TYPEVE_EV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `mcloca` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCIT_CI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DESTPX_MC` double NOT NULL,
    `DESTPY_MC` double NOT NULL,
    `DHRLOC_MC` datetime(6) NOT NULL,
    `POSITX_MC` double NOT NULL,
    `POSITY_MC` double NOT NULL,
    `TPSTRJ_MC` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `memo` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `COMMEN_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATMEM_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATREA_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HEUMEM_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HEUREA_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `MVBLOB_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMMVT_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `STATUT_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPMEM_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `mixtiond` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CATMIX_PR` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCUV_CU` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODPRO_PR` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODREV_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LMXTRM_XD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LOTMIX_XE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `PRDCUV_XD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `PRDMOD_XD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VOLTRA_XD` double NOT NULL,
    `VOLUME_XD` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `mixtione` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `LOTMIX_XE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TERMIN_XE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `mobcit` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCHA_CF` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCIT_CI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODEVE_EV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTIE_TI` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATEVE_MC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DHRNOT_MC` datetime(6) NOT NULL,
    `HEUEVE_MC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMMVT_MV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `POSITX_MC` double NOT NULL,
    `POSITY_MC` double NOT NULL,
    `TPSRET_MC` int NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `modeta` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODETA_MO` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ENVMAI_MO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ENVSMS_MO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `MESMAI_MO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `MESSMS_MO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPETA_MO` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `mvtaff` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCUV_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODPRO_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `FERMOU_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMLIG_ML` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMMVT_MV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMOPE_MO` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `PAFVAL_MF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VOLUME_ML` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `mvtana` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODANA_AT` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMMVT_MV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMOPE_MO` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VALANA_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `mvtcom` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEP_MC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODAPP_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCEP_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCRU_CR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODORI_OG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTFR_FT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NBKILO_XX` double NOT NULL,
    `NOMARC_MC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMGRP_MP` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMLOT_MC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMMVT_MV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMOPE_MO` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `PARCEL_MC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPMAR_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VOLUME_MC` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `mvtent` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `BPOEDT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CITREL_CI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCHA_CF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCIT_CI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODOPE_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODSIT_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CONFIR_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CPRMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CPRTOP_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CPTSER_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATARR_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATCIT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATCON_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATENL_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATEOT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATMPJ_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DOCADM_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DOCEDT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DPESEE_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DURTRA_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ENLEVE_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ETQEDT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HEUARR_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HEUCIT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HEUCON_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HEUENL_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HEUMPJ_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HEUMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `KILOME_MV` double NOT NULL,
    `LIBMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LSTTIE_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `MJVMIX_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `MJVREG_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `MJVRES_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `MVTTAI_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NOQUAI_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NOTOUR_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMMVT_MV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMMVT_VV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBSERV_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `PAFEDT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `PDSTOT_MV` double NOT NULL,
    `PLCMAJ_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `PREGRP_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `SANALY_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `SANAMC_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `SCHOIX_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `SCOMPO_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `SCUVES_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `STATOT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPNUM_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VALIDE_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VCOURR_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VOLUME_MV` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `mvtfrt` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODFLO_FL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODFOU_FN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMLIG_MR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMLIG_MT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMOPE_MO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBSERV_MR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `QTEFOU_MR` decimal(65,30) NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `mvtlcc` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCUV_CU` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODPRO_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMECH_AE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMMVT_MV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMOPE_MO` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMVID_MN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VOLUME_ML` int NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `mvtlig` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODDES_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODOPE_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODORI_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATOPE_MO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `FERMOU_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HEUOPE_MO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIEORI_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMLIG_ML` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMLOT_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMMVT_MV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMOPE_MO` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBSERV_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `PARAM1_ML` double NOT NULL,
    `PARAM2_ML` double NOT NULL,
    `PARAM3_ML` double NOT NULL,
    `PRODES_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `PROORI_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `QTEDES_ML` double NOT NULL,
    `QTEORI_ML` double NOT NULL,
    `SITORI_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TIEORI_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPDES_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPLIG_ML` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPORI_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VALIDE_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VOFDES_ML` double NOT NULL,
    `VOFORI_ML` double NOT NULL,
    `VOLDES_ML` double NOT NULL,
    `VOLORI_ML` double NOT NULL,
    `VOLUME_ML` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `mvtlot` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODLIE_LI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODPRO_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODSIT_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODUTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATMVT_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATSAI_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HEUMVT_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HEUSAI_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMLIG_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMLOT_PO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMOPE_MO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ORIGIN_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `QTPREV_ME` double NOT NULL,
    `QTREEL_ME` double NOT NULL,
    `TYPEES_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `UNITEP_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `mvtmod` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODUTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATMAJ_MM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HEUMAJ_MM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `MACHIN_MM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NOMFEN_MM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `RESEAU_MM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPMAJ_MM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `mvtope` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CLCLIB_MO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODDIV_MO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODOPE_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODPRO_AA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODREV_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `COEFKV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CPRPAR_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATOPE_MO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DIFFER_MO` double NOT NULL,
    `HEUOPE_MO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `JUSTIF_MO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LGPREA_MO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LOTMIX_XE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NBKILO_XX` int NOT NULL,
    `NBPEXE_MO` int NOT NULL,
    `NBPPRE_MO` int NOT NULL,
    `NBRCUV_MO` smallint NOT NULL,
    `NOQUAI_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMMVT_MV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMOPE_MO` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBSERV_MO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBSERV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `PIGEAG_MO` double NOT NULL,
    `PLOMBM_MO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `PRFSUP_MO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `PROJET_AA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPASS_AA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VOLREL_MO` double NOT NULL,
    `VOLUME_MO` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `mvtpes` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODTFR_FT` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `COULEU_CE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMMVT_MV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `mvtpla` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `NUMMVT_MV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `mvtpoa` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `DATLIM_OA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIEORI_OA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `MAJSTK_OA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMLIG_OA` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMLOT_OA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMMVT_MV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMOPE_MO` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBSERV_OA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `PROORI_OA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `QTEORI_OA` double NOT NULL,
    `SITORI_OA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TIEORI_OA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPLIG_OA` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `mvtpre` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATENL_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HEUENL_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `KILOME_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMGRP_MP` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMMVT_MV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBSANA_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBSERV_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TPSTRJ_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VOLUME_MP` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `mvttir` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CUVINA_MT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATTIR_MT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `FLACON_MT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HEUTIR_MT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NBRCOL_MT` int NOT NULL,
    `NUMLIG_MT` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMLOT_MT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMMVT_MV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMOPE_MO` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBSERV_MT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `opegrp` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODGRP_GO` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GENSER_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBGRP_GO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBSERV_OG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ORDRES_XX` int NOT NULL,
    `RCADIV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `RCAGF1_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `RCAGF2_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `RCAGF3_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `RCAPA1_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `RCAPA2_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `RCATYP_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODOPE_01` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBLIGA_01` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODOPE_02` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBLIGA_02` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODOPE_03` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBLIGA_03` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODOPE_04` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBLIGA_04` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODOPE_05` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBLIGA_05` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODOPE_06` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBLIGA_06` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODOPE_07` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBLIGA_07` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODOPE_08` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBLIGA_08` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODOPE_09` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBLIGA_09` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODOPE_10` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBLIGA_10` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODOPE_11` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBLIGA_11` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODOPE_12` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBLIGA_12` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODOPE_13` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBLIGA_13` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODOPE_14` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBLIGA_14` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODOPE_15` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBLIGA_15` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODOPE_16` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBLIGA_16` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODOPE_17` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBLIGA_17` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODOPE_18` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBLIGA_18` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODOPE_19` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBLIGA_19` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODOPE_20` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBLIGA_20` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODOPE_21` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBLIGA_21` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODOPE_22` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBLIGA_22` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODOPE_23` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBLIGA_23` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODOPE_24` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBLIGA_24` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODOPE_25` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBLIGA_25` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODOPE_26` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBLIGA_26` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODOPE_27` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBLIGA_27` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODOPE_28` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBLIGA_28` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODOPE_29` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBLIGA_29` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODOPE_30` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBLIGA_30` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `operdet` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODDET_OD` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODOPE_OP` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPDET_OD` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VALNUM_OD` double NOT NULL,
    `VALTEX_OD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `operent` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ANACOD_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ANACOP_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ANAECH_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `AUTRES_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CATMIX_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODANA_AG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODFOM_EE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODOPE_OP` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `EFTRAC_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `FLGCRC_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `FLGCRS_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `FUTCPY_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GCAPFE_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `INIVOL_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBOPE_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBRED_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `MJVMIX_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `MJVREG_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `MJVRES_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NBRDES_OP` int NOT NULL,
    `NBRORI_OP` int NOT NULL,
    `OPENET_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ORDRES_XX` int NOT NULL,
    `PCAUTO_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `PCSTGT_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `PCTOLE_OP` int NOT NULL,
    `SAICRT_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `STYPOP_OP` int NOT NULL,
    `TSUIVI_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPOFT_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPOPE_OP` double NOT NULL,
    `VAFPRI_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VCPASS_OP` double NOT NULL,
    `VCPDEG_OP` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `origine` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODORI_OG` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `paramcat` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `LCOMBO_PC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBCAT_PC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMERO_PC` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPCAT_PC` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VADATE_PC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VAHEUR_PC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VAMONE_PC` double NOT NULL,
    `VATEXT_PC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `parutilis` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODMTC_PU` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODSEC_PU` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODUTI_UT` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `INDICE_PU` int NOT NULL,
    `VADATE_PU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VAHEUR_PU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VAMONE_PU` double NOT NULL,
    `VATEXT_PU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `pcritqu` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CCRQAS_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCRQ_CQ` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CTLALO_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CTLCFR_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `EDTPLC_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBCRQ_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBRED_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LONDEC_CQ` smallint NOT NULL,
    `LONENT_CQ` smallint NOT NULL,
    `ORDRES_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPDON_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPTIE_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VALBLQ_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VALMAX_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VALMIN_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `pcritva` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCRQ_CQ` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODVAL_CQ` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CVALAS_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `EXCALO_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRPCRQ_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBVAL_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `planad` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODAPP_PD` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODFRA_PD` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODORI_PD` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTIE_TI` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NKILOS_PD` double NOT NULL,
    `NOMARC_PL` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VOLUME_PD` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `planap` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCEP_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCRU_CR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCUV_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODREV_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODSIT_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTIE_TI` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODUTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CONSER_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATENL_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATMAJ_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATPES_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATSAI_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HEUENL_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HEUMAJ_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HEUPES_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HEUSAI_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `KILTOT_PL` double NOT NULL,
    `NBMARC_PL` double NOT NULL,
    `NOMARC_PL` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBSERV_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `SITUA1_PL` double NOT NULL,
    `SITUA2_PL` double NOT NULL,
    `SITUA3_PL` double NOT NULL,
    `TYPMAR_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VOLAFF_PL` double NOT NULL,
    `VOLDEM_PL` double NOT NULL,
    `VOLENL_PL` double NOT NULL,
    `VOLTOT_PL` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `plande` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODAPP_AP` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCAT_CX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCEP_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCIT_CI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCRU_CR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCUV_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODORI_OG` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODPRO_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODREV_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODSIT_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTFR_FT` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTIE_TI` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CPRTOP_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATENL_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ENLEVE_PV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HEUENL_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NKILOS_PV` double NOT NULL,
    `NOENLV_PV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NOMARC_PL` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NOTOUR_PV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMGRP_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMREG_PV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `PREGRP_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPMAR_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VOLCPT_01` double NOT NULL,
    `VOLCPT_02` double NOT NULL,
    `VOLCPT_03` double NOT NULL,
    `VOLCPT_04` double NOT NULL,
    `VOLCPT_05` double NOT NULL,
    `VOLCPT_06` double NOT NULL,
    `VOLCPT_07` double NOT NULL,
    `VOLCPT_08` double NOT NULL,
    `VOLCPT_09` double NOT NULL,
    `VOLCPT_10` double NOT NULL,
    `VOLCPT_11` double NOT NULL,
    `VOLCPT_12` double NOT NULL,
    `VOLUME_PV` double NOT NULL,
    `VOYAGE_PV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `planrg` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCAT_CX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCIT_CI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCUV_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODPOS_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODSIT_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATENL_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DEPART_PG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ENLEVE_PV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HEUENL_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NKILOS_PV` double NOT NULL,
    `NOENLV_PV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NOTOUR_PV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMREG_PV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `PREGRP_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `REGAPP_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `REGFCR_FC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `REGPUR_FC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `REGREV_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `REGTFR_FT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `SECTEU_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPMAR_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VOLUME_PV` double NOT NULL,
    `VOYAGE_PV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `plreco` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODTIE_TI` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATREC_RC` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATSAI_RC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HEUSAI_RC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMDEG_AE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMLOT_AE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VALIDE_RC` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `plregul` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODREV_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `produit` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEP_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ARCVOL_PR` double NOT NULL,
    `ARTREG_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ASEUIL_PR` double NOT NULL,
    `CATFER_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CATMIX_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CCHARG_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCCH_CS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCEP_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCRU_CR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODFCR_FC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODFPR_FP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODING_IG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODMA1_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODMA2_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODMA3_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODPRO_PR` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODREV_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODSTA_ST` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTFR_FT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `COMMEN_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CONCEN_PR` double NOT NULL,
    `COULEU_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `COULEU_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `COUPLA_XX` int NOT NULL,
    `CPRPAR_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CSEUIL_PR` double NOT NULL,
    `DATCRE_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DESMAN_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ECHDEG_PR` double NOT NULL,
    `GESCOM_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GESDLU_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GESLOT_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GESOEN_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBPRO_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `MARQUE_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMLOT_PO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBDEG1_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBDEG2_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ORIGIN_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `PACTIF_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `PLANCH_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `POCOEF_PR` double NOT NULL,
    `POSQTE_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `POUNIS_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `PROBAS_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `PROFAB_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `PRONET_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `REGASS_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TAXMA1_PR` double NOT NULL,
    `TAXMA2_PR` double NOT NULL,
    `TAXMA3_PR` double NOT NULL,
    `TYPPRO_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPRAI_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `UNITEP_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VALEUR_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VATXT1_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VATXT2_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VATXT3_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VATXT4_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VATXT5_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VATXT6_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VATXT7_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VATXT8_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VOLCLQ_01` double NOT NULL,
    `VOLCLQ_02` double NOT NULL,
    `VOLNMC_01` double NOT NULL,
    `VOLNMC_02` double NOT NULL,
    `VOLVDG_01` double NOT NULL,
    `VOLVDG_02` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `prolot` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODPRO_PR` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTIE_TI` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODUTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATCRE_PO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATLIM_PO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATSAI_PO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `HEUSAI_PO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LOTACT_PO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMLOT_PO` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBSERV_PO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `revanom` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODDES_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODORI_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `PRODES_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `PROORI_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `REVDES_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `REVORI_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `RVBIOD_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `RVBIOO_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPDES_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPORI_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `revend` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNFIN_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODEXT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODREV_RV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODRVD_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATFIN_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DOCADM_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ECHMAX_RV` double NOT NULL,
    `ECHMIN_RV` double NOT NULL,
    `LIBREV_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `MSGCTL_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ORDRES_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `REGREV_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `REVBIO_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPREV_RV` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `site` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODSIT_SE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CPRCCI_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CPRCPT_SE` int NOT NULL,
    `CPRDEP_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CPRGAN_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CPRICP_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CPROSE_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CPROSM_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GESREV_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBSIT_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `MSGCTL_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ORDRES_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `situti` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODSIT_SE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODUTI_UT` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `societe` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODSOC_SO` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `ssowin` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODUTI_UT` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DOMAIN_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `WINUSR_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `stade` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODSTA_ST` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `suidoc` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODRET_SP` double NOT NULL,
    `MESSAG_SP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `METHOD_SP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TRCEXP_SP` datetime(6) NOT NULL,
    `TRNSOK_SP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `tabled` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTAB_TA` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTAB_TB` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `LIBTAB_TA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ORDAFF_TA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `SELEC1_TA` double NOT NULL,
    `TEXTE1_TA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VOLUME_TA` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `tiecitint` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCIT_CI` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTIE_TI` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `tiers` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ADEMAIL_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ADRES1_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ADRES2_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODPLI_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODPOS_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODSIT_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTIE_TI` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `GRTCOD_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NOMTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NOTCIT_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NVILLE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NVILLI_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `SECTEU_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TCIBLE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TELPOR_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TIELAT_TI` double NOT NULL,
    `TIELON_TI` double NOT NULL,
    `TPSCHA_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TPSDMA_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TPSTRJ_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `transp` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTRA_TR` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NOMTRA_TR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `utilis` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ADMSIT_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ADRES1_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ADRES2_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `AEMAIL_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODGRP_GR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODPOS_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTRA_TR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODUTI_UT` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `DATMMP_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `FONCTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `METHOD_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `MOTPAS_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `MSGPLA_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NIVEAU_UT` int NOT NULL,
    `NOMTRI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NOMUTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NVILLE_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `OBSERV_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `ORDRES_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TELECO_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TELEP1_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TELEP2_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `vcenga` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODAPP_AP` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCEP_CE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCRU_CR` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODREV_RV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTFR_FT` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTIE_TI` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `vcengt` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODAPP_AP` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCEP_CE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCRU_CR` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODREV_RV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTFR_FT` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTIE_TI` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NKILOS_03` double NOT NULL,
    `NKILOS_04` double NOT NULL,
    `NKILOS_05` double NOT NULL,
    `VOLUME_03` double NOT NULL,
    `VOLUME_04` double NOT NULL,
    `VOLUME_05` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `vselect` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODPAR_VS` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODTRA_VS` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODUTI_UT` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPPAR_VS` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `yasstab` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEC_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODASS_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCUV_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODPRO_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `NUMMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `POMPEE_YT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VOLUME_YT` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `ydegres` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEC_XX` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODCUV_CU` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CODPRO_PR` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `COMME1_YD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `COMME2_YD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `COMME3_YD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `CUVORI_YD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `MAJENR_XX` int NOT NULL,
    `NOTDEG_YD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `PERCHR_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `PERIOD_XX` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `PROORI_YD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `TYPRES_YD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NOT NULL DEFAULT '',
    `VOLUME_CU` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE UNIQUE INDEX `KACCES1` ON `acces` (`TYPACC_AC`, `CODACC_AC`, `NUMOPT_PM`);


CREATE UNIQUE INDEX `KANACUVE1` ON `anacuve` (`CODCUV_CU`, `CODANA_AT`);


CREATE UNIQUE INDEX `KANAECHD1` ON `anaechd` (`NUMECH_AE`, `NUMANA_AD`);


CREATE UNIQUE INDEX `KANAECHE1` ON `anaeche` (`NUMECH_AE`);


CREATE UNIQUE INDEX `KANAELOT1` ON `anaelot` (`NUMLOT_AL`);


CREATE UNIQUE INDEX `KANAFORM1` ON `anaform` (`CODFOR_FO`);


CREATE UNIQUE INDEX `KANAGRP1` ON `anagrp` (`CODANA_AG`);


CREATE UNIQUE INDEX `KANAPROD1` ON `anaprod` (`CODPRO_PR`, `CODANA_AT`);


CREATE UNIQUE INDEX `KANATYP1` ON `anatyp` (`CODANA_AT`);


CREATE UNIQUE INDEX `KAPPELL1` ON `appell` (`CODAPP_AP`);


CREATE UNIQUE INDEX `KASSEMBD1` ON `assembd` (`TYPASS_AA`, `CODPRO_AA`, `PROJET_AA`, `NUMLIG_AB`);


CREATE UNIQUE INDEX `KASSEMBE1` ON `assembe` (`TYPASS_AA`, `CODPRO_AA`, `PROJET_AA`);


CREATE UNIQUE INDEX `KCCHARGE1` ON `ccharge` (`CODCCH_CS`);


CREATE UNIQUE INDEX `KCCHAROP1` ON `ccharop` (`CODCCH_CS`, `CODOPE_OP`);


CREATE UNIQUE INDEX `KCEPAGE1` ON `cepage` (`CODCEP_CE`);


CREATE UNIQUE INDEX `KCHAPTAD1` ON `chaptad` (`DATDEC_CH`, `HEUDEC_CH`, `CODCUV_CU`);


CREATE UNIQUE INDEX `KCHAPTAE1` ON `chaptae` (`DATDEC_CH`, `HEUDEC_CH`);


CREATE UNIQUE INDEX `KCHAUFF1` ON `chauff` (`CODCHA_CF`);


CREATE UNIQUE INDEX `KCITABAQ1` ON `citabaq` (`CODCIT_CI`, `NUCOMP_CA`, `HTVIDE_CA`);


CREATE UNIQUE INDEX `KCITERNE1` ON `citerne` (`CODCIT_CI`);


CREATE UNIQUE INDEX `KCRITRM1` ON `critrm` (`ANNEEV_PL`, `CODTIE_TI`, `NOMARC_MC`);


CREATE UNIQUE INDEX `KCRU1` ON `cru` (`CODCRU_CR`);


CREATE UNIQUE INDEX `KCRUCEP1` ON `crucep` (`CODCRU_CR`, `CODCEP_CE`);


CREATE UNIQUE INDEX `KCUVE1` ON `cuve` (`CODCUV_CU`);


CREATE UNIQUE INDEX `KDEVCIT1` ON `devcit` (`DEVICE_XX`);


CREATE UNIQUE INDEX `KDOCPDF1` ON `docpdf` (`GUIDOC_XX`);


CREATE UNIQUE INDEX `KENGAG1` ON `engag` (`CODTIE_TI`, `CODORI_OG`, `FAMAPP_AP`, `CODCRU_CR`, `CODCEP_CE`, `CODREV_RV`);


CREATE UNIQUE INDEX `KENGTOT1` ON `engtot` (`CODTIE_TI`, `CODORI_OG`, `FAMAPP_AP`, `CODCRU_CR`, `CODCEP_CE`, `CODREV_RV`);


CREATE UNIQUE INDEX `KFAMCRU1` ON `famcru` (`CODFCR_FC`);


CREATE UNIQUE INDEX `KFAMPRO1` ON `fampro` (`CODFPR_FP`);


CREATE UNIQUE INDEX `KFICHCPL1` ON `fichcpl` (`CODFIC_FH`, `CODDON_FH`, `CODRUB_FH`);


CREATE UNIQUE INDEX `KFRACTION1` ON `fraction` (`CODFRA_FR`);


CREATE UNIQUE INDEX `KFRACTYP1` ON `fractyp` (`CODTFR_FT`);


CREATE UNIQUE INDEX `KGFAMPRO1` ON `gfampro` (`CODGFP_GP`);


CREATE UNIQUE INDEX `KINGRED1` ON `ingred` (`CODING_IG`);


CREATE UNIQUE INDEX `KINTERF1` ON `interf` (`CODINT_IT`, `CODE01_IT`, `CODE02_IT`, `CODE03_IT`, `CODE04_IT`, `CODE05_IT`);


CREATE UNIQUE INDEX `KINVCUVD1` ON `invcuvd` (`NUMINV_IE`, `NUMLIG_ID`);


CREATE UNIQUE INDEX `KINVCUVE1` ON `invcuve` (`NUMINV_IE`);


CREATE UNIQUE INDEX `KINVENTD1` ON `inventd` (`TYPINV_IV`, `CODINV_IV`, `CODCUV_CU`);


CREATE UNIQUE INDEX `KINVENTE1` ON `invente` (`TYPINV_IV`, `CODINV_IV`);


CREATE UNIQUE INDEX `KINVSTKPE1` ON `invstkpe` (`NUMINV_PE`);


CREATE UNIQUE INDEX `KINVSTKPO1` ON `invstkpo` (`NUMINV_PE`, `NUMLIG_IV`);


CREATE UNIQUE INDEX `KLIEU1` ON `lieu` (`CODLIE_LI`);


CREATE UNIQUE INDEX `KMCEVEN1` ON `mceven` (`CODEVE_EV`);


CREATE UNIQUE INDEX `KMIXTIOND1` ON `mixtiond` (`LOTMIX_XE`, `CODPRO_PR`, `CODCUV_CU`, `CATMIX_PR`);


CREATE UNIQUE INDEX `KMIXTIONE1` ON `mixtione` (`LOTMIX_XE`, `TERMIN_XE`);


CREATE UNIQUE INDEX `KMOBCIT1` ON `mobcit` (`CODCHA_CF`, `NUMMVT_MV`, `CODTIE_TI`, `CODEVE_EV`);


CREATE UNIQUE INDEX `KMODETA1` ON `modeta` (`CODETA_MO`, `TYPETA_MO`);


CREATE UNIQUE INDEX `KMVTAFF1` ON `mvtaff` (`NUMMVT_MV`, `NUMOPE_MO`, `NUMLIG_ML`);


CREATE UNIQUE INDEX `KMVTANA1` ON `mvtana` (`NUMMVT_MV`, `NUMOPE_MO`, `CODANA_AT`);


CREATE UNIQUE INDEX `KMVTCOM1` ON `mvtcom` (`NUMMVT_MV`, `NUMOPE_MO`, `NUMGRP_MP`);


CREATE UNIQUE INDEX `KMVTENT1` ON `mvtent` (`NUMMVT_MV`);


CREATE UNIQUE INDEX `KMVTLCC1` ON `mvtlcc` (`NUMMVT_MV`, `NUMOPE_MO`, `CODCUV_CU`);


CREATE UNIQUE INDEX `KMVTLIG1` ON `mvtlig` (`NUMMVT_MV`, `NUMOPE_MO`, `TYPLIG_ML`, `NUMLIG_ML`);


CREATE UNIQUE INDEX `KMVTOPE1` ON `mvtope` (`NUMMVT_MV`, `NUMOPE_MO`);


CREATE UNIQUE INDEX `KMVTPES1` ON `mvtpes` (`NUMMVT_MV`, `COULEU_CE`, `CODTFR_FT`);


CREATE UNIQUE INDEX `KMVTPLA1` ON `mvtpla` (`NUMMVT_MV`);


CREATE UNIQUE INDEX `KMVTPOA1` ON `mvtpoa` (`NUMMVT_MV`, `NUMOPE_MO`, `TYPLIG_OA`, `NUMLIG_OA`);


CREATE UNIQUE INDEX `KMVTPRE1` ON `mvtpre` (`NUMMVT_MV`, `NUMGRP_MP`);


CREATE UNIQUE INDEX `KMVTTIR1` ON `mvttir` (`NUMMVT_MV`, `NUMOPE_MO`, `NUMLIG_MT`);


CREATE UNIQUE INDEX `KOPEGRP1` ON `opegrp` (`CODGRP_GO`);


CREATE UNIQUE INDEX `KOPERDET1` ON `operdet` (`CODOPE_OP`, `TYPDET_OD`, `CODDET_OD`);


CREATE UNIQUE INDEX `KOPERENT1` ON `operent` (`CODOPE_OP`);


CREATE UNIQUE INDEX `KORIGINE1` ON `origine` (`CODORI_OG`);


CREATE UNIQUE INDEX `KPARAMCAT1` ON `paramcat` (`TYPCAT_PC`, `NUMERO_PC`);


CREATE UNIQUE INDEX `KPARUTILIS1` ON `parutilis` (`CODUTI_UT`, `CODSEC_PU`, `CODMTC_PU`, `INDICE_PU`);


CREATE UNIQUE INDEX `KPCRITQU1` ON `pcritqu` (`CODCRQ_CQ`);


CREATE UNIQUE INDEX `KPCRITVA1` ON `pcritva` (`CODCRQ_CQ`, `CODVAL_CQ`);


CREATE UNIQUE INDEX `KPLANAD1` ON `planad` (`CODTIE_TI`, `NOMARC_PL`, `CODORI_PD`, `CODAPP_PD`, `CODFRA_PD`);


CREATE UNIQUE INDEX `KPLANAP1` ON `planap` (`CODTIE_TI`, `NOMARC_PL`);


CREATE UNIQUE INDEX `KPLANDE1` ON `plande` (`CODTIE_TI`, `NOMARC_PL`, `CODORI_OG`, `CODAPP_AP`, `CODTFR_FT`);


CREATE UNIQUE INDEX `KPLRECO1` ON `plreco` (`CODTIE_TI`, `DATREC_RC`, `VALIDE_RC`);


CREATE UNIQUE INDEX `KPRODUIT1` ON `produit` (`CODPRO_PR`);


CREATE UNIQUE INDEX `KPROLOT1` ON `prolot` (`CODPRO_PR`, `NUMLOT_PO`, `CODTIE_TI`);


CREATE UNIQUE INDEX `KREVEND1` ON `revend` (`CODREV_RV`);


CREATE UNIQUE INDEX `KSITE1` ON `site` (`CODSIT_SE`);


CREATE UNIQUE INDEX `KSITUTI1` ON `situti` (`CODSIT_SE`, `CODUTI_UT`);


CREATE UNIQUE INDEX `KSOCIETE1` ON `societe` (`CODSOC_SO`);


CREATE UNIQUE INDEX `KSSOWIN1` ON `ssowin` (`CODUTI_UT`);


CREATE UNIQUE INDEX `KSTADE1` ON `stade` (`CODSTA_ST`);


CREATE UNIQUE INDEX `KTABLED1` ON `tabled` (`CODTAB_TA`, `CODTAB_TB`);


CREATE UNIQUE INDEX `KTIECITINT1` ON `tiecitint` (`CODCIT_CI`, `CODTIE_TI`);


CREATE UNIQUE INDEX `KTIERS1` ON `tiers` (`CODTIE_TI`);


CREATE UNIQUE INDEX `KTRANSP1` ON `transp` (`CODTRA_TR`);


CREATE UNIQUE INDEX `KUTILIS1` ON `utilis` (`CODUTI_UT`);


CREATE UNIQUE INDEX `KVCENGA1` ON `vcenga` (`CODTIE_TI`, `CODAPP_AP`, `CODTFR_FT`, `CODCRU_CR`, `CODCEP_CE`, `CODREV_RV`);


CREATE UNIQUE INDEX `KVCENGT1` ON `vcengt` (`CODTIE_TI`, `CODAPP_AP`, `CODTFR_FT`, `CODCRU_CR`, `CODCEP_CE`, `CODREV_RV`);


CREATE UNIQUE INDEX `KVSELECT1` ON `vselect` (`CODUTI_UT`, `CODTRA_VS`, `TYPPAR_VS`, `CODPAR_VS`);


CREATE UNIQUE INDEX `KYDEGRES1` ON `ydegres` (`CODCUV_CU`, `CODPRO_PR`, `ANNEEC_XX`, `PERIOD_XX`);



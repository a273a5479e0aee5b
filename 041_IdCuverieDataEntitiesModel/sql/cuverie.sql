-- Cuverie database of IdCuverie (tanks, movements, samples, inventories...), generated from the model of 041_IdCuverieDataEntitiesModel.
ALTER DATABASE CHARACTER SET latin1;


CREATE TABLE `acces` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODACC_AC` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DMODIF_AC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DSUPPR_AC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMOPT_PM` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPACC_AC` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `anacuve` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODANA_AT` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCUV_CU` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATANA_AD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMECH_AE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VALANA_AD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `anaechd` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODANA_AT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATANA_AD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMANA_AD` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMECH_AE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VALANA_AD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `anaeche` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODANA_AG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCUV_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODLAB_AE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPRO_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSIT_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSTA_ST` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATCRE_AE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATSAI_AE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ECHCAL_AE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ETQEDT_AE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUCRE_AE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOMFIC_AE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMDEG_AE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMECH_AE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMLOT_AL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NVERRE_AE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBSCO1_AE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBSCO2_AE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBSERV_AE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDECH_AE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPECH_AE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VOLUME_CU` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `anaelot` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODANA_AG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSIT_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATCRE_AL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GENAUT_AL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUCRE_AL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBLOT_AL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMLOT_AL` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `anaform` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODFOR_FO` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NETCOD_FO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `anagrp` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_AG` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSTA_ST` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBANA_AG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PCAUTO_AG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_01` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_01` smallint NOT NULL,
    `OBLIGA_01` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_02` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_02` smallint NOT NULL,
    `OBLIGA_02` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_03` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_03` smallint NOT NULL,
    `OBLIGA_03` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_04` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_04` smallint NOT NULL,
    `OBLIGA_04` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_05` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_05` smallint NOT NULL,
    `OBLIGA_05` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_06` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_06` smallint NOT NULL,
    `OBLIGA_06` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_07` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_07` smallint NOT NULL,
    `OBLIGA_07` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_08` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_08` smallint NOT NULL,
    `OBLIGA_08` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_09` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_09` smallint NOT NULL,
    `OBLIGA_09` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_10` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_10` smallint NOT NULL,
    `OBLIGA_10` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_11` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_11` smallint NOT NULL,
    `OBLIGA_11` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_12` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_12` smallint NOT NULL,
    `OBLIGA_12` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_13` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_13` smallint NOT NULL,
    `OBLIGA_13` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_14` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_14` smallint NOT NULL,
    `OBLIGA_14` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_15` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_15` smallint NOT NULL,
    `OBLIGA_15` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_16` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_16` smallint NOT NULL,
    `OBLIGA_16` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_17` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_17` smallint NOT NULL,
    `OBLIGA_17` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_18` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_18` smallint NOT NULL,
    `OBLIGA_18` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_19` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_19` smallint NOT NULL,
    `OBLIGA_19` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_20` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_20` smallint NOT NULL,
    `OBLIGA_20` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_21` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_21` smallint NOT NULL,
    `OBLIGA_21` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_22` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_22` smallint NOT NULL,
    `OBLIGA_22` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_23` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_23` smallint NOT NULL,
    `OBLIGA_23` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_24` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_24` smallint NOT NULL,
    `OBLIGA_24` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_25` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_25` smallint NOT NULL,
    `OBLIGA_25` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_26` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_26` smallint NOT NULL,
    `OBLIGA_26` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_27` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_27` smallint NOT NULL,
    `OBLIGA_27` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_28` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_28` smallint NOT NULL,
    `OBLIGA_28` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_29` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_29` smallint NOT NULL,
    `OBLIGA_29` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_30` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_30` smallint NOT NULL,
    `OBLIGA_30` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_31` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_31` smallint NOT NULL,
    `OBLIGA_31` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_32` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_32` smallint NOT NULL,
    `OBLIGA_32` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_33` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_33` smallint NOT NULL,
    `OBLIGA_33` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_34` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_34` smallint NOT NULL,
    `OBLIGA_34` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_35` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_35` smallint NOT NULL,
    `OBLIGA_35` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_36` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_36` smallint NOT NULL,
    `OBLIGA_36` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_37` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_37` smallint NOT NULL,
    `OBLIGA_37` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_38` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_38` smallint NOT NULL,
    `OBLIGA_38` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_39` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_39` smallint NOT NULL,
    `OBLIGA_39` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_40` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_40` smallint NOT NULL,
    `OBLIGA_40` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_41` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_41` smallint NOT NULL,
    `OBLIGA_41` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_42` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_42` smallint NOT NULL,
    `OBLIGA_42` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_43` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_43` smallint NOT NULL,
    `OBLIGA_43` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_44` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_44` smallint NOT NULL,
    `OBLIGA_44` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_45` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_45` smallint NOT NULL,
    `OBLIGA_45` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_46` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_46` smallint NOT NULL,
    `OBLIGA_46` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_47` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_47` smallint NOT NULL,
    `OBLIGA_47` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_48` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_48` smallint NOT NULL,
    `OBLIGA_48` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_49` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_49` smallint NOT NULL,
    `OBLIGA_49` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_50` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPGRA_50` smallint NOT NULL,
    `OBLIGA_50` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODFOR_01` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODFOR_02` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODFOR_03` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODFOR_04` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODFOR_05` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODFOR_06` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODFOR_07` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODFOR_08` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODFOR_09` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODFOR_10` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `anaprod` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODANA_AT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPRO_PR` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATANA_AD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMECH_AE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VALANA_AD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `anatra` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `AAPRST_AG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `AAVTFA_AG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `AENSMA_AG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `AFINFA_AG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `AFINFM_AG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `APDCMA_AG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ASUIFA_AG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ASUIFM_AG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_AG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `anatyp` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ANOIMP_AT` int NOT NULL,
    `ANOMES_AT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_AT` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRACOU_AT` double NOT NULL,
    `GRAMAX_AT` double NOT NULL,
    `GRAMIN_AT` double NOT NULL,
    `LIBANA_AT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBRED_AT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LONGDE_AT` smallint NOT NULL,
    `LONGEN_AT` smallint NOT NULL,
    `ORDRES_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SOBLMC_AT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPANA_AT` smallint NOT NULL,
    `UNITEM_AT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VALBLQ_AT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VALMAX_AT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VALMIN_AT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `anlosit` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODSIT_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMLOT_AL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `appell` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODAPP_AP` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `FAMAPP_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `REGAPP_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `REVCHG_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `assembd` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCUV_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPRO_AA` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPRO_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMLIG_AB` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `POURCE_AB` double NOT NULL,
    `PROJET_AA` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPASS_AA` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VOLTRA_AB` double NOT NULL,
    `VOLUME_AB` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `assembe` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCUV_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPRO_AA` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODREV_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBELL_AA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PROJET_AA` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPASS_AA` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VOLUME_AA` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `ccharge` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCCH_CS` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `ccharop` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCCH_CS` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODOPE_OP` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `cepage` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCEP_CE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `COULEU_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `chaptad` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCUV_CU` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CUVLIQ_01` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATDEC_CH` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUDEC_CH` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBSERV_CH` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VOLREE_CH` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `chaptae` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `DATDEC_CH` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUDEC_CH` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `chauff` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCHA_CF` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTRA_TR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOMCHA_CF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `citabaq` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCIT_CI` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HTVIDE_CA` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUCOMP_CA` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VOLUME_CA` int NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `citerne` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_CI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `BALISE_CI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CAPACI_CI` double NOT NULL,
    `CAPAMA_CI` smallint NOT NULL,
    `CODCAT_CX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCHA_CF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCIT_CI` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODEXT_CI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTRA_TR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `EPOMPE_CI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `FICTIV_CI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GABPLA_CI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GUIDCI_CI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IMMATR_CI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MCIMDP_CI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NBCOMP_CI` double NOT NULL,
    `NUMCIT_CI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBSERV_CI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PDSVID_CI` int NOT NULL,
    `TRNAJD_CI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `compcr` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODREV_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `compoc` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCEP_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCRU_CR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODFCR_FC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODGFC_GF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODORI_OG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPRO_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODREG_RE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODREV_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTFR_FT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `COULEU_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOMARC_MC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMLOT_MC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PARCEL_MC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `POURCE_CV` double NOT NULL,
    `PRCECH_CC` double NOT NULL,
    `REFTMP_CV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPMAR_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `compoe` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCUV_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPRO_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPRO_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMLOT_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QUANTI_CW` double NOT NULL,
    `REFTMP_CN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VOLCUV_CW` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `compon` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODREV_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `compov` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODPRO_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODREV_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `compro` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODREV_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `compvc` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODREV_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `critrm` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_PL` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CCRITR_QC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOMARC_MC` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VCRITR_QC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `cru` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCRU_CR` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODDEP_RE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODFCR_FC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODREG_RE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBCRU_CR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDDEG_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `crucep` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCEP_CE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCRU_CR` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODFCR_FC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODFPR_FP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODREV_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CRUPUR_CC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PRCECH_CC` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `cuvabaq` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCUV_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HAUTEU_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VOLUME_CQ` int NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `cuve` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `AGITAT_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `AJMCHA_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ANNFAB_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ANOCHA_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ARCPRO_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ARCVOL_CU` double NOT NULL,
    `BELOND_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CAPACI_CU` double NOT NULL,
    `CAZANO_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CAZEFF_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CHAPTA_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODBAR_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCHA_CH` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCUV_CU` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODLIE_LI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPRO_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSIT_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSTA_ST` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `COORDX_CU` double NOT NULL,
    `COORDY_CU` double NOT NULL,
    `CPRDES_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CPRVOL_CU` double NOT NULL,
    `CREGIE_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CRMAXI_CU` double NOT NULL,
    `CRMINI_CU` double NOT NULL,
    `CUVFUT_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATDER_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATMOU_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATSER_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DIMENS_CU` int NOT NULL,
    `FERMOU_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `FICTIV_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `FORMCU_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `FOURNI_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HAUTEU_CU` int NOT NULL,
    `HEUDER_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUMOU_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LEVURE_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LOTFUT_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MVTPRO_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MVTPRV_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MVTVOL_CU` double NOT NULL,
    `MVTVOV_CU` double NOT NULL,
    `NBKILO_XX` double NOT NULL,
    `NIVEAU_CU` int NOT NULL,
    `OBDEG1_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBDEG2_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBSERV_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PROREF_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SCHAUD_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `STATUT_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TAMPON_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TRFAPI_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPCUV_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPFRO_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPUTI_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VANUM1_CU` double NOT NULL,
    `VANUM2_CU` double NOT NULL,
    `VATXT1_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VATXT2_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VATXT3_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VOLREF_CU` double NOT NULL,
    `VOLUME_CU` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `cuvope` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCUV_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODOPE_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATOPE_MO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VALIDE_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `devcit` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCIT_CI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSIT_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DEVICE_XX` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `devpos` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCIT_CI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DEVICE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DHRLOC_MC` datetime(6) NOT NULL,
    `POSITX_MC` double NOT NULL,
    `POSITY_MC` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `docpdf` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATDEB_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATFIN_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DOCPDF_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GUIDOC_XX` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HASHDC_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPDOC_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `engag` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCEP_CE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCRU_CR` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODORI_OG` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODREV_RV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `FAMAPP_AP` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `engtot` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCEP_CE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCRU_CR` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODORI_OG` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODREV_RV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `FAMAPP_AP` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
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
    `CODCUV_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODEVE_EF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATEVE_EF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUEVE_EF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMFUT_LF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TIMEVE_EF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPEVE_EF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `famcru` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODFCR_FC` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODGFC_GF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSIT_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTFR_FT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `COULEU_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBFCR_FC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDDEG_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `REGFCR_FC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `fampro` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CCHARG_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODFPR_FP` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODGFP_GP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `COULEU_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `COUPLA_XX` int NOT NULL,
    `CPTPRO_FP` int NOT NULL,
    `GESANN_FP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GESCOM_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GESCOU_FP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GESREV_FP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBFPR_FP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `REGASS_FP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPPRO_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `fichcpl` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODDON_FH` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODFIC_FH` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODRUB_FH` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VALMEM_FH` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VALTEX_FH` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `fraction` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODFRA_FR` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBFRA_FR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `POIDSM_FR` int NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `fractyp` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTFR_FT` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `INIFCR_FT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBTFR_FT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `REGTFR_FT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `REVCHG_FT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `gfampro` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODGFP_GP` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GESCOM_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBGFP_GP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPPRO_GP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VCPASS_GP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VCPDEG_GP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `impmarc` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODREV_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `ingred` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ALLERG_IG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODING_IG` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `FAMING_IG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `IACTIF_IG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBING_IG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `interf` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODE01_IT` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODE02_IT` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODE03_IT` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODE04_IT` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODE05_IT` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODINT_IT` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CORR01_IT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `invcuvd` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCUV_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODLIE_LI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPRO_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATREE_ID` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HAUTCM_ID` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUREE_ID` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMINV_IE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMLIG_ID` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMLIG_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMOPE_MO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBSERV_ID` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PROREE_ID` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VALIDE_ID` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VOLREE_ID` double NOT NULL,
    `VOLTHE_ID` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `invcuve` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODSIT_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODUTC_IE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODUTR_IE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATINC_IE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATINE_IE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATINT_IE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATINV_IE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUINC_IE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUINE_IE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUINT_IE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUINV_IE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOMINV_IE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMINV_IE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `STAINV_IE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPINV_IE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `inventd` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CFIGEE_IV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCUV_CU` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODINV_IV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPRO_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPINV_IV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VOLUME_IV` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `invente` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODINV_IV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBINV_IV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPINV_IV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VFIGEE_IV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `invstkpe` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODUTC_PE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODUTR_PE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATINC_PE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATINE_PE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATINT_PE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATINV_PE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUINC_PE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUINE_PE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUINT_PE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUINV_PE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOMINV_PE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMINV_PE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `STAINV_PE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPINV_PE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `invstkpo` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODLIE_LI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPRO_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSIT_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODUTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CONTRO_IV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATINV_IV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATSAI_IV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUINV_IV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUSAI_IV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMINV_PE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMLIG_IV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMLOT_PO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QTINVE_IV` double NOT NULL,
    `QTPHYS_IV` double NOT NULL,
    `UNITEP_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VALIDE_IV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `lieu` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODLIE_LI` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSIT_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBLIE_LI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_LI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `mceven` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CBLEVE_EV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODEVE_EV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DEPARR_EV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBELL_EV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOTCIT_EV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMORD_EV` int NOT NULL,
    `TPSCIT_EV` double NOT NULL,
    `TPSDEF_EV` int NOT NULL,
    `TYPEVE_EV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `mcloca` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCIT_CI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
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
    `COMMEN_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATMEM_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATREA_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUMEM_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUREA_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MVBLOB_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMMVT_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `STATUT_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPMEM_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `mixtiond` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CATMIX_PR` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCUV_CU` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPRO_PR` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODREV_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LMXTRM_XD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LOTMIX_XE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PRDCUV_XD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PRDMOD_XD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VOLTRA_XD` double NOT NULL,
    `VOLUME_XD` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `mixtione` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `LOTMIX_XE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TERMIN_XE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `mobcit` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCHA_CF` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCIT_CI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODEVE_EV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATEVE_MC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DHRNOT_MC` datetime(6) NOT NULL,
    `HEUEVE_MC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMMVT_MV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `POSITX_MC` double NOT NULL,
    `POSITY_MC` double NOT NULL,
    `TPSRET_MC` int NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `modeta` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODETA_MO` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ENVMAI_MO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ENVSMS_MO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MESMAI_MO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MESSMS_MO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPETA_MO` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `mvtaff` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCUV_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPRO_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `FERMOU_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMLIG_ML` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMMVT_MV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMOPE_MO` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PAFVAL_MF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VOLUME_ML` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `mvtana` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODANA_AT` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMMVT_MV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMOPE_MO` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VALANA_MA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `mvtcom` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEP_MC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODAPP_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCEP_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCRU_CR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODORI_OG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTFR_FT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NBKILO_XX` double NOT NULL,
    `NOMARC_MC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMGRP_MP` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMLOT_MC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMMVT_MV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMOPE_MO` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PARCEL_MC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPMAR_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VOLUME_MC` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `mvtent` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEV_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `BPOEDT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CITREL_CI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCHA_CF` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCIT_CI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODOPE_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSIT_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CONFIR_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CPRMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CPRTOP_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CPTSER_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATARR_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATCIT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATCON_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATENL_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATEOT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATMPJ_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DOCADM_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DOCEDT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DPESEE_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DURTRA_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ENLEVE_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ETQEDT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUARR_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUCIT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUCON_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUENL_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUMPJ_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `KILOME_MV` double NOT NULL,
    `LIBMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LSTTIE_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MJVMIX_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MJVREG_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MJVRES_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MVTTAI_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOQUAI_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOTOUR_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMMVT_MV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMMVT_VV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBSERV_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PAFEDT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PDSTOT_MV` double NOT NULL,
    `PLCMAJ_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PREGRP_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SANALY_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SANAMC_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SCHOIX_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SCOMPO_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SCUVES_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `STATOT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPNUM_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VALIDE_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VCOURR_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VOLUME_MV` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `mvtfrt` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODFLO_FL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODFOU_FN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMLIG_MR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMLIG_MT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMOPE_MO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBSERV_MR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QTEFOU_MR` decimal(65,30) NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `mvtlcc` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCUV_CU` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPRO_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMECH_AE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMMVT_MV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMOPE_MO` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMVID_MN` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VOLUME_ML` int NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `mvtlig` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODDES_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODOPE_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODORI_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATOPE_MO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `FERMOU_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUOPE_MO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIEORI_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMLIG_ML` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMLOT_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMMVT_MV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMOPE_MO` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBSERV_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PARAM1_ML` double NOT NULL,
    `PARAM2_ML` double NOT NULL,
    `PARAM3_ML` double NOT NULL,
    `PRODES_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PROORI_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QTEDES_ML` double NOT NULL,
    `QTEORI_ML` double NOT NULL,
    `SITORI_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TIEORI_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPDES_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPLIG_ML` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPORI_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VALIDE_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VOFDES_ML` double NOT NULL,
    `VOFORI_ML` double NOT NULL,
    `VOLDES_ML` double NOT NULL,
    `VOLORI_ML` double NOT NULL,
    `VOLUME_ML` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `mvtlot` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODLIE_LI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPRO_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSIT_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODUTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATMVT_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATSAI_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUMVT_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUSAI_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMLIG_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMLOT_PO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMOPE_MO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORIGIN_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QTPREV_ME` double NOT NULL,
    `QTREEL_ME` double NOT NULL,
    `TYPEES_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `UNITEP_ME` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `mvtmod` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODUTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATMAJ_MM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUMAJ_MM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MACHIN_MM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOMFEN_MM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `RESEAU_MM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPMAJ_MM` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `mvtope` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CLCLIB_MO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODDIV_MO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODOPE_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPRO_AA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODREV_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `COEFKV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CPRPAR_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATOPE_MO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DIFFER_MO` double NOT NULL,
    `HEUOPE_MO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `JUSTIF_MO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LGPREA_MO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LOTMIX_XE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NBKILO_XX` int NOT NULL,
    `NBPEXE_MO` int NOT NULL,
    `NBPPRE_MO` int NOT NULL,
    `NBRCUV_MO` smallint NOT NULL,
    `NOQUAI_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMMVT_MV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMOPE_MO` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBSERV_MO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBSERV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PIGEAG_MO` double NOT NULL,
    `PLOMBM_MO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PRFSUP_MO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PROJET_AA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPASS_AA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VOLREL_MO` double NOT NULL,
    `VOLUME_MO` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `mvtpes` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODTFR_FT` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `COULEU_CE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMMVT_MV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `mvtpla` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `NUMMVT_MV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `mvtpoa` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `DATLIM_OA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIEORI_OA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MAJSTK_OA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMLIG_OA` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMLOT_OA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMMVT_MV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMOPE_MO` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBSERV_OA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PROORI_OA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `QTEORI_OA` double NOT NULL,
    `SITORI_OA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TIEORI_OA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPLIG_OA` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `mvtpre` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATENL_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUENL_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `KILOME_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMGRP_MP` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMMVT_MV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBSANA_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBSERV_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TPSTRJ_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VOLUME_MP` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `mvttir` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CUVINA_MT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATTIR_MT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `FLACON_MT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUTIR_MT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NBRCOL_MT` int NOT NULL,
    `NUMLIG_MT` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMLOT_MT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMMVT_MV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMOPE_MO` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBSERV_MT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `opegrp` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODGRP_GO` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GENSER_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBGRP_GO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBSERV_OG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int NOT NULL,
    `RCADIV_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `RCAGF1_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `RCAGF2_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `RCAGF3_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `RCAPA1_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `RCAPA2_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `RCATYP_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODOPE_01` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBLIGA_01` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODOPE_02` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBLIGA_02` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODOPE_03` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBLIGA_03` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODOPE_04` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBLIGA_04` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODOPE_05` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBLIGA_05` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODOPE_06` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBLIGA_06` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODOPE_07` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBLIGA_07` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODOPE_08` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBLIGA_08` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODOPE_09` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBLIGA_09` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODOPE_10` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBLIGA_10` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODOPE_11` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBLIGA_11` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODOPE_12` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBLIGA_12` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODOPE_13` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBLIGA_13` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODOPE_14` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBLIGA_14` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODOPE_15` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBLIGA_15` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODOPE_16` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBLIGA_16` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODOPE_17` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBLIGA_17` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODOPE_18` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBLIGA_18` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODOPE_19` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBLIGA_19` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODOPE_20` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBLIGA_20` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODOPE_21` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBLIGA_21` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODOPE_22` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBLIGA_22` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODOPE_23` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBLIGA_23` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODOPE_24` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBLIGA_24` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODOPE_25` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBLIGA_25` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODOPE_26` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBLIGA_26` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODOPE_27` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBLIGA_27` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODOPE_28` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBLIGA_28` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODOPE_29` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBLIGA_29` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODOPE_30` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBLIGA_30` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `operdet` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODDET_OD` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODOPE_OP` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPDET_OD` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VALNUM_OD` double NOT NULL,
    `VALTEX_OD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `operent` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ANACOD_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ANACOP_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ANAECH_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `AUTRES_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CATMIX_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODANA_AG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODFOM_EE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODOPE_OP` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `EFTRAC_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `FLGCRC_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `FLGCRS_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `FUTCPY_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GCAPFE_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `INIVOL_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBOPE_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBRED_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MJVMIX_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MJVREG_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MJVRES_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NBRDES_OP` int NOT NULL,
    `NBRORI_OP` int NOT NULL,
    `OPENET_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` int NOT NULL,
    `PCAUTO_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PCSTGT_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PCTOLE_OP` int NOT NULL,
    `SAICRT_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `STYPOP_OP` int NOT NULL,
    `TSUIVI_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPOFT_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPOPE_OP` double NOT NULL,
    `VAFPRI_OP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VCPASS_OP` double NOT NULL,
    `VCPDEG_OP` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `origine` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODORI_OG` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `paramcat` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `LCOMBO_PC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBCAT_PC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMERO_PC` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPCAT_PC` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VADATE_PC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VAHEUR_PC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VAMONE_PC` double NOT NULL,
    `VATEXT_PC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `parutilis` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODMTC_PU` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSEC_PU` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODUTI_UT` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `INDICE_PU` int NOT NULL,
    `VADATE_PU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VAHEUR_PU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VAMONE_PU` double NOT NULL,
    `VATEXT_PU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `pcritqu` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CCRQAS_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCRQ_CQ` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CTLALO_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CTLCFR_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `EDTPLC_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBCRQ_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBRED_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LONDEC_CQ` smallint NOT NULL,
    `LONENT_CQ` smallint NOT NULL,
    `ORDRES_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPDON_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPTIE_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VALBLQ_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VALMAX_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VALMIN_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `pcritva` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCRQ_CQ` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODVAL_CQ` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CVALAS_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `EXCALO_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRPCRQ_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBVAL_CQ` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `planad` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODAPP_PD` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODFRA_PD` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODORI_PD` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NKILOS_PD` double NOT NULL,
    `NOMARC_PL` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VOLUME_PD` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `planap` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCEP_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCRU_CR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCUV_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODREV_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSIT_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODUTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CONSER_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATENL_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATMAJ_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATPES_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATSAI_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUENL_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUMAJ_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUPES_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUSAI_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `KILTOT_PL` double NOT NULL,
    `NBMARC_PL` double NOT NULL,
    `NOMARC_PL` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBSERV_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SITUA1_PL` double NOT NULL,
    `SITUA2_PL` double NOT NULL,
    `SITUA3_PL` double NOT NULL,
    `TYPMAR_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VOLAFF_PL` double NOT NULL,
    `VOLDEM_PL` double NOT NULL,
    `VOLENL_PL` double NOT NULL,
    `VOLTOT_PL` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `plande` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODAPP_AP` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCAT_CX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCEP_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCIT_CI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCRU_CR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCUV_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODORI_OG` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPRO_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODREV_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSIT_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTFR_FT` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CPRTOP_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATENL_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ENLEVE_PV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUENL_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NKILOS_PV` double NOT NULL,
    `NOENLV_PV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOMARC_PL` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOTOUR_PV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMGRP_MP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMREG_PV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PREGRP_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPMAR_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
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
    `VOYAGE_PV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `planrg` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCAT_CX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCIT_CI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCUV_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPOS_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSIT_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATENL_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DEPART_PG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ENLEVE_PV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUENL_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NKILOS_PV` double NOT NULL,
    `NOENLV_PV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOTOUR_PV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMREG_PV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PREGRP_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `REGAPP_AP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `REGFCR_FC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `REGPUR_FC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `REGREV_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `REGTFR_FT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SECTEU_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPMAR_PL` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VOLUME_PV` double NOT NULL,
    `VOYAGE_PV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `plreco` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODTIE_TI` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATREC_RC` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATSAI_RC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUSAI_RC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMDEG_AE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMLOT_AE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VALIDE_RC` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `plregul` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODREV_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `produit` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEP_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ARCVOL_PR` double NOT NULL,
    `ARTREG_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ASEUIL_PR` double NOT NULL,
    `CATFER_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CATMIX_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CCHARG_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCCH_CS` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCEP_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCRU_CR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODFCR_FC` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODFPR_FP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODING_IG` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODMA1_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODMA2_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODMA3_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPRO_PR` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODREV_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSOC_SO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSTA_ST` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTFR_FT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `COMMEN_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CONCEN_PR` double NOT NULL,
    `COULEU_CE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `COULEU_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `COUPLA_XX` int NOT NULL,
    `CPRPAR_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CSEUIL_PR` double NOT NULL,
    `DATCRE_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DESMAN_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ECHDEG_PR` double NOT NULL,
    `GESCOM_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GESDLU_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GESLOT_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GESOEN_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBPRO_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MARQUE_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMLOT_PO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBDEG1_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBDEG2_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORIGIN_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PACTIF_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PLANCH_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `POCOEF_PR` double NOT NULL,
    `POSQTE_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `POUNIS_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PROBAS_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PROFAB_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PRONET_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `REGASS_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TAXMA1_PR` double NOT NULL,
    `TAXMA2_PR` double NOT NULL,
    `TAXMA3_PR` double NOT NULL,
    `TYPPRO_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPRAI_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `UNITEP_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VALEUR_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VATXT1_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VATXT2_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VATXT3_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VATXT4_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VATXT5_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VATXT6_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VATXT7_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VATXT8_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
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
    `CODPRO_PR` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODUTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATCRE_PO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATLIM_PO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATSAI_PO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `HEUSAI_PO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LOTACT_PO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMLOT_PO` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBSERV_PO` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `revanom` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODDES_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODORI_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PRODES_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PROORI_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `REVDES_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `REVORI_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `RVBIOD_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `RVBIOO_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPDES_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPORI_ML` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `revend` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNFIN_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODEXT_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODREV_RV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODRVD_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATFIN_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DOCADM_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ECHMAX_RV` double NOT NULL,
    `ECHMIN_RV` double NOT NULL,
    `LIBREV_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MSGCTL_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `REGREV_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `REVBIO_RV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPREV_RV` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `site` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSIT_SE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CPRCCI_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CPRCPT_SE` int NOT NULL,
    `CPRDEP_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CPRGAN_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CPRICP_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CPROSE_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CPROSM_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GESREV_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBSIT_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MSGCTL_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `situti` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODSIT_SE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODUTI_UT` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `societe` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODSOC_SO` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `ssowin` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODUTI_UT` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DOMAIN_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `WINUSR_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `stade` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODSTA_ST` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `suidoc` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODRET_SP` double NOT NULL,
    `MESSAG_SP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `METHOD_SP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TRCEXP_SP` datetime(6) NOT NULL,
    `TRNSOK_SP` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `tabled` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTAB_TA` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTAB_TB` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `LIBTAB_TA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDAFF_TA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SELEC1_TA` double NOT NULL,
    `TEXTE1_TA` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VOLUME_TA` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `tiecitint` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODCIT_CI` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `tiers` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ADEMAIL_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ADRES1_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ADRES2_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPLI_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPOS_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODSIT_SE` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `GRTCOD_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOMTIE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOTCIT_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NVILLE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NVILLI_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `SECTEU_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TCIBLE_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TELPOR_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TIELAT_TI` double NOT NULL,
    `TIELON_TI` double NOT NULL,
    `TPSCHA_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TPSDMA_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TPSTRJ_TI` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `transp` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODTRA_TR` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOMTRA_TR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `utilis` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ACTIVE_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ADMSIT_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ADRES1_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ADRES2_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `AEMAIL_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODGRP_GR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPOS_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTRA_TR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODUTI_UT` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `DATMMP_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `FONCTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `METHOD_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MOTPAS_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MSGPLA_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NIVEAU_UT` int NOT NULL,
    `NOMTRI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NOMUTI_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NVILLE_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `OBSERV_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `ORDRES_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TELECO_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TELEP1_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TELEP2_UT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `vcenga` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODAPP_AP` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCEP_CE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCRU_CR` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODREV_RV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTFR_FT` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `vcengt` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `CODAPP_AP` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCEP_CE` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCRU_CR` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODREV_RV` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTFR_FT` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTIE_TI` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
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
    `CODPAR_VS` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODTRA_VS` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODUTI_UT` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPPAR_VS` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `yasstab` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEC_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODASS_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCUV_CU` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPRO_PR` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `NUMMVT_MV` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `POMPEE_YT` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `VOLUME_YT` double NOT NULL,
    CONSTRAINT `PRIMARY` PRIMARY KEY (`NUMENR_XX`)
) CHARACTER SET=latin1 COLLATE=latin1_swedish_ci;


CREATE TABLE `ydegres` (
    `NUMENR_XX` int unsigned NOT NULL AUTO_INCREMENT,
    `ANNEEC_XX` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODCUV_CU` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CODPRO_PR` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `COMME1_YD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `COMME2_YD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `COMME3_YD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `CUVORI_YD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `MAJENR_XX` int NOT NULL,
    `NOTDEG_YD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PERCHR_XX` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PERIOD_XX` varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `PROORI_YD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
    `TYPRES_YD` longtext CHARACTER SET latin1 COLLATE latin1_swedish_ci NULL,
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


CREATE UNIQUE INDEX `KANAPROD1` ON `anaprod` (`CODPRO_PR`);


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



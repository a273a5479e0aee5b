/*
 * Single flat row that holds its own descriptive columns and also thirty numbered slot pairs,
 * CODOPE_nn and OBLIGA_nn from 01 to 30, all strings. There is no collection. Each slot is a
 * separate property, so code that reads the slots must address them by name or by reflection, and
 * the class shape fixes the slot count at thirty. Like the other rows, it has no behaviour, and
 * every member defaults to null or 0.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class opegrp
    {
        public uint NUMENR_XX { get; set; }
        public string ACTIVE_XX { get; set; }
        public string CODGRP_GO { get; set; }
        public string GENSER_OP { get; set; }
        public string LIBGRP_GO { get; set; }
        public string OBSERV_OG { get; set; }
        /// <summary>
        /// ORDRES_XX is an int here and in operent, but a string in pcritqu, revend, site and
        /// utilis, so values from these classes need conversion before they are compared or sorted
        /// together.
        /// </summary>
        public int ORDRES_XX { get; set; }
        public string RCADIV_XX { get; set; }
        public string RCAGF1_XX { get; set; }
        public string RCAGF2_XX { get; set; }
        public string RCAGF3_XX { get; set; }
        public string RCAPA1_XX { get; set; }
        public string RCAPA2_XX { get; set; }
        public string RCATYP_XX { get; set; }
        /// <summary>
        /// Slot 01 of 30: each CODOPE_nn is paired with the OBLIGA_nn that follows it and shares
        /// its two-digit suffix; a slot with no value set holds null in both.
        /// </summary>
        public string CODOPE_01 { get; set; }
        public string OBLIGA_01 { get; set; }
        public string CODOPE_02 { get; set; }
        public string OBLIGA_02 { get; set; }
        public string CODOPE_03 { get; set; }
        public string OBLIGA_03 { get; set; }
        public string CODOPE_04 { get; set; }
        public string OBLIGA_04 { get; set; }
        public string CODOPE_05 { get; set; }
        public string OBLIGA_05 { get; set; }
        public string CODOPE_06 { get; set; }
        public string OBLIGA_06 { get; set; }
        public string CODOPE_07 { get; set; }
        public string OBLIGA_07 { get; set; }
        public string CODOPE_08 { get; set; }
        public string OBLIGA_08 { get; set; }
        public string CODOPE_09 { get; set; }
        public string OBLIGA_09 { get; set; }
        public string CODOPE_10 { get; set; }
        public string OBLIGA_10 { get; set; }
        public string CODOPE_11 { get; set; }
        public string OBLIGA_11 { get; set; }
        public string CODOPE_12 { get; set; }
        public string OBLIGA_12 { get; set; }
        public string CODOPE_13 { get; set; }
        public string OBLIGA_13 { get; set; }
        public string CODOPE_14 { get; set; }
        public string OBLIGA_14 { get; set; }
        public string CODOPE_15 { get; set; }
        public string OBLIGA_15 { get; set; }
        public string CODOPE_16 { get; set; }
        public string OBLIGA_16 { get; set; }
        public string CODOPE_17 { get; set; }
        public string OBLIGA_17 { get; set; }
        public string CODOPE_18 { get; set; }
        public string OBLIGA_18 { get; set; }
        public string CODOPE_19 { get; set; }
        public string OBLIGA_19 { get; set; }
        public string CODOPE_20 { get; set; }
        public string OBLIGA_20 { get; set; }
        public string CODOPE_21 { get; set; }
        public string OBLIGA_21 { get; set; }
        public string CODOPE_22 { get; set; }
        public string OBLIGA_22 { get; set; }
        public string CODOPE_23 { get; set; }
        public string OBLIGA_23 { get; set; }
        public string CODOPE_24 { get; set; }
        public string OBLIGA_24 { get; set; }
        public string CODOPE_25 { get; set; }
        public string OBLIGA_25 { get; set; }
        public string CODOPE_26 { get; set; }
        public string OBLIGA_26 { get; set; }
        public string CODOPE_27 { get; set; }
        public string OBLIGA_27 { get; set; }
        public string CODOPE_28 { get; set; }
        public string OBLIGA_28 { get; set; }
        public string CODOPE_29 { get; set; }
        public string OBLIGA_29 { get; set; }
        public string CODOPE_30 { get; set; }
        /// <summary>
        /// This is the last slot; a thirty-first pair would need two new properties, as nothing
        /// here iterates over or sizes the slots.
        /// </summary>
        public string OBLIGA_30 { get; set; }
    }
}

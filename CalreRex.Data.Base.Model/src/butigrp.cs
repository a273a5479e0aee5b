/*
 * Row that pairs CODGRP_GR with CODUTI_UT, the columns of bgroupe and butilis.
 */
#nullable disable

namespace CalreRex.Data.Base.Model
{
    public partial class butigrp
    {
        public uint NUMENR_XX { get; set; }
        public string CODGRP_GR { get; set; }
        public string CODUTI_UT { get; set; }
    }
}

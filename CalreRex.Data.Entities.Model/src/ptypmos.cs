/*
 * Row with CODTYP_TM, also on ptypmcs and ptypcsk, plus two more strings.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class ptypmos
    {
        public uint NUMENR_XX { get; set; }
        public string CODTYP_TM { get; set; }
        public string FCTSTK_TM { get; set; }
        public string TYPGRP_TM { get; set; }
    }
}

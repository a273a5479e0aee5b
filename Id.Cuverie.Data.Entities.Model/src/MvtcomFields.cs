/*
 * Holds five field-name strings equal to their identifiers; NUMGRP_MP also sits in MvtpreFields,
 * giving the two classes one common name.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class MvtcomFields
{
    public static readonly string CODTIE_TI = "CODTIE_TI";
    public static readonly string NOMARC_MC = "NOMARC_MC";
    public static readonly string NUMGRP_MP = "NUMGRP_MP";
    public static readonly string NUMMVT_MV = "NUMMVT_MV";
    public static readonly string NUMOPE_MO = "NUMOPE_MO";
}

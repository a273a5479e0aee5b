namespace Id.Cuverie.Data.Entities.Model;

/// <summary>
/// Holds two field-name strings, each spelled exactly like its identifier.
/// </summary>
public static class MvtpreFields
{
    public static readonly string NUMGRP_MP = "NUMGRP_MP";
    public static readonly string NUMMVT_MV = "NUMMVT_MV";
}

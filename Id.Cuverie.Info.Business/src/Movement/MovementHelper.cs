/*
 * Maps a movement identifier to an option string chosen by its first character.
 */
namespace Id.Cuverie.Info.Business.Movement;

public static class MovementHelper
{
    /// <summary>
    /// Null or empty identifiers and unlisted first characters throw ArgumentException. For
    /// example, "V…" gives "T_ENTSOR/ENTVIN". The match is case-sensitive, so a lowercase first
    /// letter throws.
    /// </summary>
    public static string GetOptionForMouvementKind(string mvtId)
    {
        if(string.IsNullOrEmpty(mvtId))
        {
            throw new ArgumentException("Movement id is mandatory");
        }
        string option = "";
        switch (mvtId[0])
        {
            case 'B':
                option = "T_ENTSOR/ENTDEP";
                break;
            case 'C':
                option = "T_LOGPLC";
                break;
            case 'S':
                option = "T_ENTSOR/SORMOU";
                break;
            case 'V':
                option = "T_ENTSOR/ENTVIN";
                break;
            case 'U':
                option = "T_ENTSOR/SORVIN";
                break;
            case 'R':
                option = "T_ENTRAI";
                break;
            case 'T':
                option = "T_TRASIT";
                break;
            case 'M':
                option = "T_MVT001";
                break;
            default:
                throw new ArgumentException("Movement kind is not handled : " + mvtId[0]);

        }
        return option;

    }
}

using System.ComponentModel;

namespace CalreRex.Data.Base.Model
{
    /// <summary>
    /// User level as stored in butilis.NIVEAU_UT: a lower value means a higher level.
    /// </summary>
    public enum UserLevel
    {
        [Description("Superviseur")]
        SuperAdmin = 0,
        [Description("Administrateur")]
        Admin = 1,
        [Description("Droits spécifiques")]
        SpecificRights = 2,
        [Description("Utilisateur")]
        User = 3,
        [Description("Technique")]
        TECHNICAL = 4
    }
}

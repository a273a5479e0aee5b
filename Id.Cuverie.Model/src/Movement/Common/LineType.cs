/*
 * Line kind with a single member, tagged "P" through EnumMember.
 */
using System.Runtime.Serialization;

namespace Id.Cuverie.Model.Movement.Common
{
    public enum LineType
    {
        [EnumMember( Value = "P" )] ProductOeno
    }
}

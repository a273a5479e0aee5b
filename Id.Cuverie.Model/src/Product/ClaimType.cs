/*
 * Claim kinds numbered from 1, each tagged with an EnumMember letter.
 */
using System.Runtime.Serialization;

namespace Id.Cuverie.Model.Product;

public enum ClaimType
{
    [EnumMember( Value = "I" )] Alike = 1,
    [EnumMember( Value = "P" )]  VintageScale = 2,
}

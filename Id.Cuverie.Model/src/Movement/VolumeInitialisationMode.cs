/*
 * Volume initialisation modes tagged with Description codes; None's code is empty and NoValue's is
 * "-1".
 */
using System.ComponentModel;

namespace Id.Cuverie.Model.Movement;

public enum VolumeInitialisationMode
{
    [Description("")] None, 
    [Description( "-1" )] NoValue,
    [Description( "TC" )] CompleteTransfer,
    [Description("VO" )] EmptyOrigin,
    [Description( "RD" )] FillDestination,
}

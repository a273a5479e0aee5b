/*
 * Flag set that selects which parts of a movement a loader reads. Each named detail takes its own
 * bit, so values combine with bitwise OR.
 */
using System;
using System.Security;

namespace Id.Cuverie.Data.Entities.Manager.Movement
{
    /// <summary>
    /// Options for returning a full movement 
    /// </summary>
    [Flags]
    public enum MovementDetailsKind
    {
        None = 0,
        Presses = 1 << 0,
        Operations = 1 << 1,
        Samples = 1 << 2,
        Compartments = 1 << 3,
        Lines = 1 << 4,
        PreAssignments = 1 << 5,
        Tirage = 1 << 6,
        QualityCriteria = 1 << 7,
        TankLinks = 1 << 8,
        /// <summary>
        /// ~0 is -1. Shifting left 16 bits gives 0xFFFF0000, and inverting that leaves 0xFFFF
        /// (65535), which sets bits 0 to 15 and so covers every flag above.
        /// </summary>
        All = ~(~0 << 16),
    }
}

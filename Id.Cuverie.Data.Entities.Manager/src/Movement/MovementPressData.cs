/*
 * Wraps one mvtpre row. The parameterless constructor leaves Press null until it is assigned.
 */
namespace Id.Cuverie.Data.Entities.Manager.Movement;

using Id.Cuverie.Data.Entities.Model;

public class MovementPressData
{
    public mvtpre Press { get; set; }

    public MovementPressData() { }

    public MovementPressData(mvtpre data) => Press = data;
}

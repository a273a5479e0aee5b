/*
 * Adds an AdName to the user description, filled during internal sign-in.
 */
namespace CalreRex.Info.Service.Impl.Auth;

using CalreRex.Info.Service.Auth;

internal class InternalUserDescription : UserDescription
{
    public string AdName { get; set; }
}

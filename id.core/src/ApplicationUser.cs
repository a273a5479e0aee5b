/*
 * Defines the application's user entity as ASP.NET Core Identity's IdentityUser, adding no
 * members.
 */
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Identity.EntityFrameworkCore;

namespace id.core
{
    /// <summary>
    /// Inherits Identity's string key, name, email and password-hash properties unchanged.
    /// </summary>
    public class ApplicationUser : IdentityUser
    {
    }
}

using System.Security;
using IO.Swagger.Model;

namespace CYTEREN.Domain.Services.Rest.Interfaces;

/// <summary>
/// The own user's profile, password and avatar on the phone server's REST interface.
/// </summary>
public interface IRestUsersService
{
    /// <summary>
    /// The own user's display name.
    /// </summary>
    string GetOwnName();

    Task<User> GetOwnUserAsync();

    /// <summary>
    /// Saves the profile; a new password when one is given, the image at avatarPath as new avatar when
    /// one is given, and removes the avatar when deleteAvatar.
    /// </summary>
    Task SaveUserAsync(User user, SecureString newPassword, string avatarPath, bool deleteAvatar);

    /// <summary>
    /// False when the server refused the new password.
    /// </summary>
    Task<bool> ChangePasswordAsync(SecureString newPassword);
}

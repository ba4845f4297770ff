using System.Net;
using System.Security;
using IO.Swagger.Api;
using IO.Swagger.Client;
using IO.Swagger.Model;
using NLog;
using SolvaRia.Utils.Utils;
using Splat;
using CYTEREN.Domain.Services.Rest.Interfaces;

namespace CYTEREN.Domain.Services.Rest;

/// <summary>
/// The own user over the REST interface, after the REST login. The own user is kept for the token
/// it was read with, so a new login reads it anew.
/// </summary>
public class RestUsersService : IRestUsersService
{
    private static readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass();

    private readonly IRestLoginService _restLoginService;
    private readonly UsersApi _usersApi;
    private User? _ownUser;
    private string? _ownUserToken;

    public RestUsersService(IRestLoginService? restLoginService = null, Configuration? configuration = null)
    {
        _restLoginService = restLoginService ?? Locator.Current.GetService<IRestLoginService>()!;
        _usersApi = new UsersApi(configuration);
    }

    /// <summary>
    /// First and family name; reads the own user when it is not known for the current login (off
    /// the calling thread, so a UI thread does not wait on itself).
    /// </summary>
    public string GetOwnName()
    {
        var ownUser = _ownUser != null && _ownUserToken == _usersApi.Configuration.AccessToken
                          ? _ownUser
                          : Task.Run(GetOwnUserAsync).GetAwaiter().GetResult();
        return $"{ownUser?.FirstName} {ownUser?.FamilyName}".Trim();
    }

    public async Task<User> GetOwnUserAsync()
    {
        var token = await _restLoginService.GetAuthTokenAsync();
        var ownUser = await _usersApi.GetOwnUserAsync();
        _ownUser = ownUser;
        _ownUserToken = token;
        return ownUser;
    }

    /// <summary>
    /// Failures are logged; what was saved before a failure stays saved.
    /// </summary>
    public async Task SaveUserAsync(User user, SecureString newPassword, string avatarPath, bool deleteAvatar)
    {
        try
        {
            var token = await _restLoginService.GetAuthTokenAsync();
            _ownUser = await _usersApi.UpdateOwnUserAsync(user) ?? user;
            _ownUserToken = token;

            if (newPassword != null)
            {
                await _usersApi.ChangePasswordAsync(new PasswordChange(ToPlainText(newPassword)));
            }

            if (!string.IsNullOrEmpty(avatarPath))
            {
                await using var image = File.OpenRead(avatarPath);
                await _usersApi.UploadAvatarAsync(image, Path.GetFileName(avatarPath));
            }
            else if (deleteAvatar)
            {
                await _usersApi.DeleteAvatarAsync();
            }
        }
        catch (Exception e)
        {
            Logger.Error(e, "Saving the own user failed");
        }
    }

    public async Task<bool> ChangePasswordAsync(SecureString newPassword)
    {
        try
        {
            await _restLoginService.GetAuthTokenAsync();
            await _usersApi.ChangePasswordAsync(new PasswordChange(ToPlainText(newPassword)));
            return true;
        }
        catch (Exception e)
        {
            Logger.Error(e, "Changing the password failed");
            return false;
        }
    }

    private static string ToPlainText(SecureString secureString)
    {
        return new NetworkCredential(string.Empty, secureString).Password;
    }
}

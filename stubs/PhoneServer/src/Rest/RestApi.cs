// Plain stand-in for the phone server: its REST interface (http://host:web port/rest) with login token, own user, address book and scheduled conferences.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using IO.Swagger.Client;
using IO.Swagger.Model;
using Newtonsoft.Json;

namespace PhoneServer.Rest;

/// <summary>
/// Answers the REST client's requests under /rest/ as JSON, in the client's own names. POST login with a user's login id
/// and password gives a bearer token; every other request needs one. The users are those of the list, with the ids
/// 1, 2, … in its order; profiles, passwords, avatars, contacts and conferences live in memory.
/// </summary>
public sealed class RestApi : IDisposable
{
    private const string RestPath = "/rest/";

    private readonly HttpListener _listener = new();
    private readonly object _lock = new();
    private readonly List<RestUser> _users;
    private readonly Dictionary<string, RestUser> _tokens = new();
    private readonly RestAddressBook _addressBook = new();
    private readonly RestConferences _conferences = new();

    public RestApi(IReadOnlyList<UserAccount> users)
    {
        _users = users.Select((account, index) => new RestUser(index + 1, account)).ToList();
    }

    /// <summary>Listens on the prefix, e.g. "http://127.0.0.1:8080/".</summary>
    public void Start(string prefix)
    {
        _listener.Prefixes.Add(prefix);
        _listener.Start();
        Task.Run(ListenAsync);
    }

    public void Dispose()
    {
        _listener.Close();
    }

    private async Task ListenAsync()
    {
        while (_listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = await _listener.GetContextAsync();
            }
            catch (Exception e) when (e is HttpListenerException or ObjectDisposedException or InvalidOperationException)
            {
                return;
            }

            _ = Task.Run(() => Answer(context));
        }
    }

    private void Answer(HttpListenerContext context)
    {
        var request = context.Request;
        int status;
        object answer;
        try
        {
            using var body = new MemoryStream();
            request.InputStream.CopyTo(body);
            var path = request.Url!.AbsolutePath;
            var segments = path.StartsWith(RestPath, StringComparison.Ordinal)
                               ? path[RestPath.Length..].Split('/', StringSplitOptions.RemoveEmptyEntries).Select(Uri.UnescapeDataString).ToArray()
                               : Array.Empty<string>();
            lock (_lock)
            {
                (status, answer) = Handle(request.HttpMethod, segments, request.QueryString, request.Headers["Authorization"], body.ToArray());
            }
        }
        catch (Exception e)
        {
            (status, answer) = (e is JsonException ? 400 : 500, null);
        }

        var response = context.Response;
        response.StatusCode = status;
        if (answer != null)
        {
            var bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer, ApiClient.SerializerSettings));
            response.ContentType = "application/json";
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        response.Close();
    }

    private (int Status, object Answer) Handle(string method, string[] segments, NameValueCollection query, string authorization, byte[] body)
    {
        if (method == "POST" && segments is ["login"])
        {
            var login = Read<LoginRequest>(body);
            var user = _users.FirstOrDefault(candidate => candidate.Account.LoginId == login?.LoginId && candidate.Password == login?.Password);
            if (user == null)
            {
                return (401, null);
            }

            var token = Convert.ToHexString(RandomNumberGenerator.GetBytes(16));
            _tokens[token] = user;
            return (200, new LoginResponse { Token = token });
        }

        if (authorization == null || !authorization.StartsWith("Bearer ", StringComparison.Ordinal)
            || !_tokens.TryGetValue(authorization["Bearer ".Length..], out var caller))
        {
            return (401, null);
        }

        switch (method, segments)
        {
            case ("GET", ["users", "me"]):
                return (200, caller.Profile);
            case ("PUT", ["users", "me"]):
                var profile = Read<User>(body);
                caller.Profile.FirstName = profile.FirstName;
                caller.Profile.FamilyName = profile.FamilyName;
                caller.Profile.Email = profile.Email;
                return (200, caller.Profile);
            case ("PUT", ["users", "me", "password"]):
                var passwordChange = Read<PasswordChange>(body);
                if (string.IsNullOrEmpty(passwordChange?.NewPassword))
                {
                    return (400, null);
                }

                caller.Password = passwordChange.NewPassword;
                return (204, null);
            case ("PUT", ["users", "me", "avatar"]):
                caller.Avatar = body;
                return (204, null);
            case ("DELETE", ["users", "me", "avatar"]):
                caller.Avatar = null;
                return (204, null);
            case (_, ["contacts", ..]):
                return _addressBook.Handle(method, segments[1..], query, body);
            case ("GET", ["conferences", "defaults"]):
                return (200, new ConferenceConfiguration());
            case (_, ["users", var userId, "conferences", ..]):
                return userId == caller.Profile.Id.ToString() ? _conferences.Handle(method, caller.Profile.Id!.Value, segments[3..], body) : (403, null);
            default:
                return (404, null);
        }
    }

    internal static T Read<T>(byte[] body)
    {
        return JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(body), ApiClient.SerializerSettings);
    }

    /// <summary>A user of the list with what the REST interface changes of it; the name's first word is the first name.</summary>
    private sealed class RestUser
    {
        public RestUser(int id, UserAccount account)
        {
            Account = account;
            Password = account.Password;
            var names = account.Name.Split(' ', 2);
            Profile = new User { Id = id, LoginId = account.LoginId, FirstName = names[0], FamilyName = names.ElementAtOrDefault(1) ?? string.Empty };
        }

        public UserAccount Account { get; }

        public string Password { get; set; }

        public User Profile { get; }

        /// <summary>The body of the last avatar upload (the multipart form with the image).</summary>
        public byte[] Avatar { get; set; }
    }
}

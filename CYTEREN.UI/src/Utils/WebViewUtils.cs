/*
 * Helpers that link calls to web views and to call response actions. IsCallMatching tests a call
 * against a web view's direction, state and number filter. CompleteCallResponseUrl fills number
 * placeholders into a configured response target. GetCommandEndPosition, GetCallResponseCommand
 * and GetCallResponseParameters split that target into a possibly quoted command and its
 * arguments, and the three Handle methods then open it, request it over HTTP or run it as a
 * process. Further helpers split credentials out of links, download images with Basic
 * authentication and evaluate JavaScript in WebView2 through the DevTools protocol.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using NLog;
using CYTEREN.Domain.Models.Calls;
using CYTEREN.UI.Models.WebViews;
using CYTEREN.Utils;
using SolvaRia.Utils.Utils;

namespace CYTEREN.UI.Utils;

public static class WebViewUtils
{
    private static readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass(null);
    /// <summary>
    /// Matches, only at the start of the link, "http" plus any number of "s" and "://", then a user
    /// name without whitespace or colon, ":", a password without whitespace or "@", "@" and the
    /// rest.
    /// </summary>
    private static readonly Regex LinkWithAuthParameters = new(@"\A(?<protocol>https*\://)(?<username>[^\s\:]+)\:(?<password>[^\s@]+)@(?<path>\S+)"
        , RegexOptions.IgnoreCase);


    /// <summary>
    /// Direction values other than Incoming and Outgoing accept both kinds of call, and an empty
    /// filter accepts any peer number. The call state must then map onto the web view state:
    /// Dialing or Offered to Ringing, Connect or Up to Active, Released to Hangup. Any other call
    /// state never matches.
    /// </summary>
    public static bool IsCallMatching(UciCallState uciCallState, bool isOutbound, string peerNumber, WebViewCallDirection webViewCallDirection,
        WebViewCallState webViewCallState, string? webViewCallIdFilter)
    {
        if (isOutbound && webViewCallDirection == WebViewCallDirection.Incoming)
        {
            return false;
        }

        if (!isOutbound && webViewCallDirection == WebViewCallDirection.Outgoing)
        {
            return false;
        }

        if (!string.IsNullOrEmpty(webViewCallIdFilter) && !CommonUtils.DoesPhoneNumberMatchPattern(webViewCallIdFilter, peerNumber))
        {
            return false;
        }

        switch (uciCallState)
        {
            case UciCallState.Dialing:
            case UciCallState.Offered:
                if (webViewCallState != WebViewCallState.Ringing)
                {
                    return false;
                }

                break;
            case UciCallState.Connect:
            case UciCallState.Up:
                if (webViewCallState != WebViewCallState.Active)
                {
                    return false;
                }

                break;
            case UciCallState.Released:
                if (webViewCallState != WebViewCallState.Hangup)
                {
                    return false;
                }

                break;
            default:
                return false;
        }

        return true;
    }

    /// <summary>
    /// Placeholders are replaced ignoring case, and the closing parenthesis stops $(callerId) from
    /// matching inside the longer placeholders. For a URL, canonical "+12345" becomes "%2B12345".
    /// For a command line, "+12 345-6" becomes "+123456" and stays unencoded. Only the canonical
    /// number gets the "+" encoding.
    /// </summary>
    public static string CompleteCallResponseUrl(string numberWithoutPublicAccessPrefix, string numberWithoutOwnCountryCode, string canonicalNumber, string callResponseUrl,
        WebViewDisplayType displayType)
    {
        if (displayType == WebViewDisplayType.CommandLine)
        {
            // Numbers become part of a command line: keep them to dialable characters so they stay a single argument
            numberWithoutPublicAccessPrefix = KeepDialCharacters(numberWithoutPublicAccessPrefix);
            numberWithoutOwnCountryCode = KeepDialCharacters(numberWithoutOwnCountryCode);
            canonicalNumber = KeepDialCharacters(canonicalNumber);
        }

        var completedCallResponseUrl = callResponseUrl
            .Replace("$(callerId)", numberWithoutPublicAccessPrefix, StringComparison.OrdinalIgnoreCase)
            .Replace("$(callerIdNational)", numberWithoutOwnCountryCode, StringComparison.OrdinalIgnoreCase);
        if (displayType != WebViewDisplayType.CommandLine)
        {
            // For command line execution the params must not be url encoded!
            canonicalNumber = canonicalNumber.Replace("+", "%2B");
        }
        return completedCallResponseUrl.Replace("$(callerIdCanonical)", canonicalNumber, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Keeps letters, digits, "+", "*" and "#" and drops everything else, such as spaces and
    /// dashes. char.IsLetterOrDigit also lets non-Latin letters and digits through. Null or empty
    /// input comes back unchanged.
    /// </summary>
    private static string KeepDialCharacters(string number)
    {
        if (string.IsNullOrEmpty(number))
        {
            return number;
        }

        var builder = new System.Text.StringBuilder(number.Length);
        foreach (var c in number)
        {
            if (char.IsLetterOrDigit(c) || c == '+' || c == '*' || c == '#')
            {
                builder.Append(c);
            }
        }
        return builder.ToString();
    }

    /// <summary>
    /// Returns the index of the closing quote when the target starts with a quote, and -1 when it
    /// doesn't or when the closing quote is missing. Example: for the quoted name "app.exe"
    /// followed by -n 1, the closing quote is at index 8.
    /// </summary>
    public static int GetCommandEndPosition(string callResponseUrl)
    {
        if (!callResponseUrl.StartsWith("\""))
        {
            return -1;
        }

        return callResponseUrl.IndexOf("\"", 1, StringComparison.Ordinal);
    }

    /// <summary>
    /// Takes the position from GetCommandEndPosition and returns the text between the quotes,
    /// app.exe in that example. An unquoted target, or one without a closing quote, is returned
    /// whole, including a leading quote.
    /// </summary>
    public static string GetCallResponseCommand(string callResponseUrl, int commandEndPosition)
    {
        // handle the case where the command is surrounded by quotes

        var command = callResponseUrl;
        if (!callResponseUrl.StartsWith("\""))
        {
            return command;
        }

        if (commandEndPosition == -1)
        {
            return command;
        }

        command = callResponseUrl.Substring(1, commandEndPosition - 1);
        return command;
    }

    /// <summary>
    /// Returns everything after the closing quote, " -n 1" with its leading space in the example.
    /// An unquoted target, or one that ends at the quote, has no parameters.
    /// </summary>
    public static string GetCallResponseParameters(string callResponseUrl, int commandEndPosition)
    {
        if (commandEndPosition == -1)
        {
            return string.Empty;
        }

        if (callResponseUrl.Length != commandEndPosition + 1)
        {
            return callResponseUrl.Substring(commandEndPosition + 1);
        }

        return string.Empty;
    }

    /// <summary>
    /// Both branches start the command through ProcessUtils and dispose the returned process at
    /// once without waiting. The else branch passes an empty string, also when the parameters are
    /// null.
    /// </summary>
    public static void HandleCallResponseOpenBrowser(string callResponseCommand, string callResponseParameters)
    {
        if (!string.IsNullOrEmpty(callResponseParameters))
        {
            Logger.Info("Start process (external browser): " + callResponseCommand + " with parameter " + callResponseParameters);
            ProcessUtils.TryOpenProcess(callResponseCommand, callResponseParameters)?.Dispose();
        }
        else
        {
            Logger.Info("Start process (external browser): " + callResponseCommand);
            ProcessUtils.TryOpenProcess(callResponseCommand, string.Empty)?.Dispose();
        }
    }

    public static void HandleCallResponseWebRequest(string callResponseUrl)
    {
        // Runs on the thread pool and returns immediately. The response is only logged and a
        // failure is logged as an error, so the caller gets neither.
        Task.Run(() =>
        {
            try
            {
                using var webHttpClient = new System.Net.Http.HttpClient();
                webHttpClient.DefaultRequestHeaders.Add("user-agent", "CYTEREN (win) v8.0.0.431");
                Logger.Info("Request: " + callResponseUrl);

                string response = webHttpClient.GetStringAsync(callResponseUrl).Result;
                Logger.Debug("Result: " + response);
            }
            catch (Exception e)
            {
                Logger.Error(e, "Execute as web request");
            }
        });
    }

    public static void HandleCallResponseExecuteCommandLine(bool executeHidden, string callResponseCommand, string callResponseParameters)
    {
        Logger.Info($"Start process: {callResponseCommand} with param {callResponseParameters}. Hidden: {executeHidden}");

        // With UseShellExecute, the command may also be a document or URL that is opened by its
        // associated program. Exceptions from Process.Start reach the caller, and a null process
        // is logged as "-".
        using var process = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(callResponseCommand, callResponseParameters)
        {
            UseShellExecute = true,
            CreateNoWindow = executeHidden,
            WindowStyle = executeHidden ? System.Diagnostics.ProcessWindowStyle.Hidden : System.Diagnostics.ProcessWindowStyle.Normal
        });

        var processId = process != null ? process.Id.ToString() : "-";

        Logger.Debug("Process started with ID " + processId);
    }

    public static bool ExtractAuthParameters(string link, out string strippedLink, out string username, out string password)
    {
        strippedLink = link;
        username = string.Empty;
        password = string.Empty;

        if (string.IsNullOrEmpty(link))
        {
            return false;
        }

        try
        {
            var matches = LinkWithAuthParameters.Matches(link);
            if( matches.Count == 0)
            {
                return false;
            }
            var groups = matches[0].Groups;
            if (groups.Count < 4)
            {
                return false;
            }

            username = groups["username"].Value;
            password = groups["password"].Value;
            strippedLink = groups["protocol"].Value + groups["path"].Value;

            return true;
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }
        return false;
    }

    public static ImageSource? GetImageFromUrl(string url, string username, string password)
    {
        if( string.IsNullOrEmpty(url) )
        {
            return null;
        }

        BitmapImage? bitmap = null;

        try
        {
            using var webHttpClient = new System.Net.Http.HttpClient();

            if (!string.IsNullOrEmpty(username))
            {
                // For Basic authentication, "username:password" is encoded as ISO-8859-1 bytes and
                // then as Base64.
                string authInfo = Convert.ToBase64String(System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(username + ":" + password));

                webHttpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Basic", authInfo);
            }

            using Stream stream = webHttpClient.GetStreamAsync(url).Result;

            using var memoryStream = new MemoryStream();

            // This step generates a stream we can use to convert
            using var image = System.Drawing.Image.FromStream(stream);
            // System.Drawing decodes the download, and the image is written to the memory stream
            // as BMP, which BitmapImage then reads.
            image.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Bmp);

            // Seek to the beginning of the memory stream (defaults to end).
            memoryStream.Seek(0, SeekOrigin.Begin);

            // OnLoad reads the whole memory stream during EndInit, so the bitmap stays usable
            // after the using declarations dispose the streams. Freeze then lets other threads
            // read it. Any failure leaves the result null.
            bitmap = new BitmapImage();
            bitmap.BeginInit();
            bitmap.StreamSource = memoryStream;
            // Load the whole image while initializing
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            bitmap.EndInit();
            bitmap.Freeze();

            stream.Close();
        }
        catch (Exception e)
        {
            Logger.Error(e, "GetImageFromUrl " + url);
        }

        return bitmap;
    }

    /// <summary>
    /// Sends Runtime.evaluate over the DevTools protocol. Because ReturnByValue and AwaitPromise
    /// default to true, the result is the awaited value itself. Example: "1 + 2" gives "3", and an
    /// object gives its JSON text. A script exception is logged as a warning.
    /// </summary>
    public static async Task<string?> EvaluateAsync(this CoreWebView2 coreWebView2, string javaScript)
    {
        var parameters = new EvaluateAsyncParameters
        {
            Expression = javaScript
        };

        // Camel-case names match the protocol's parameter names, and null properties are omitted,
        // so only the expression and the two true flags are sent.
        string paramJson = JsonConvert.SerializeObject(parameters, GetSerializerSettings());

        string resultJson = await coreWebView2.CallDevToolsProtocolMethodAsync("Runtime.evaluate", paramJson);

        var functionCallResult = JsonConvert.DeserializeObject<FunctionCallResult>(resultJson);

        if (functionCallResult?.ExceptionDetails != null)
        {
            Logger.Warn("EvaluateAsync: " + functionCallResult.ExceptionDetails.Text);
        }

        return functionCallResult?.Result?.Value?.ToString();
    }

    private static JsonSerializerSettings GetSerializerSettings()
    {
        return new JsonSerializerSettings
        {
            Formatting = Formatting.None,
            NullValueHandling = NullValueHandling.Ignore,
            ContractResolver = new CamelCasePropertyNamesContractResolver()
        };
    }

    /// <summary>
    /// These classes mirror the JSON returned by Runtime.evaluate. Newtonsoft matches the
    /// camel-case fields to these properties without regard to case.
    /// </summary>
    private class FunctionCallResult
    {
        public RemoteObject Result { get; set; }

        public ExceptionDetails ExceptionDetails { get; set; }
    }

    private class RemoteObject
    {
        public string Type { get; set; }

        public string Subtype { get; set; }

        public string ClassName { get; set; }

        public object Value { get; set; }

        public string UnserializableValue { get; set; }

        public string Description { get; set; }

        public string ObjectId { get; set; }
    }

    private class ExceptionDetails
    {
        public int ExceptionId { get; set; }

        public string Text { get; set; }

        public int LineNumber { get; set; }

        public int ColumnNumber { get; set; }

        public string ScriptId { get; set; }

        public string Url { get; set; }

        public int? ExecutionContextId { get; set; }
    }

    private class EvaluateAsyncParameters
    {
        public string Expression { get; set; }

        public string ObjectGroup { get; set; }

        public bool? Silent { get; set; }

        public int? ContextId { get; set; }

        public bool? ReturnByValue { get; set; } = true;

        public bool? AwaitPromise { get; set; } = true;

        public bool? UserGesture { get; set; }
    }
}

/*
 * Signs users in, registers them and refreshes their session against a REST server, keeping the
 * access token, refresh token and user JSON in PlayerPrefs. Login and registration are async void
 * and answer through an optional callback that takes a success flag and a text. Refresh returns a
 * Task<bool>. Every request goes through Web.PostAsync, with endpoint paths appended to the base
 * url passed to the constructor.
 */
using Models;
using System;
using System.Threading.Tasks;
using UnityEngine;
using static Web;
using Newtonsoft.Json.Linq;


public class AuthHandler
{
    /// <summary>
    /// Each of these properties reads and writes PlayerPrefs on every access, so the value survives
    /// restarts and is the same for every AuthHandler instance.
    /// </summary>
    public string AccessToken { get { return PlayerPrefs.GetString("accessToken"); } private set { PlayerPrefs.SetString("accessToken", value); } }
    public string RefreshToken { get { return PlayerPrefs.GetString("refreshToken"); } private set { PlayerPrefs.SetString("refreshToken", value); } }
    public string User { get { return PlayerPrefs.GetString("user"); } private set { PlayerPrefs.SetString("user", value); } }
    public bool IsAuthorized
    {
        get
        {
            return PlayerPrefs.HasKey("accessToken") && PlayerPrefs.GetString("accessToken") != string.Empty;
        }
        private set
        {
        }
    }
    public string url = "http://localhost:3001/v1/";

    public AuthHandler(string url)
    {
        this.url = url;
    }

    // Method to handle user sign-in
    public async void SendLogin(string username, string password, bool rememberMe = true, Action<bool, string> OnResponse = null)
    {
        UserLogin userData = new UserLogin(username, password);

        WebResponse results = await PostAsync(url + "user/login", userData);
        // Only statuses 200 through 298 count as success. For anything else, a body, if present,
        // is parsed for an error message.
        if (!(results.StatusCode < 299 && results.StatusCode > 199))
        {
            if (results.Content == string.Empty)
            {
                OnResponse?.Invoke(false, results.Error);
                return;
            }
            JObject ErrorObject = JObject.Parse(results.Content);
            OnResponse?.Invoke(false, ErrorObject["message"]?.ToString() ?? ErrorObject["data"]["msg"]?.ToString());
            return;
        }
        JObject data = JObject.Parse(results.Content);
        // Tokens and the user JSON are saved only when rememberMe is true, so a login without it
        // leaves any earlier stored tokens in place.
        if (rememberMe)
        {
            PlayerPrefs.SetInt("rememberMe", 1);
            AccessToken = data["data"]["data"]["sessionJwt"].ToString();
            RefreshToken = data["data"]["data"]["refreshJwt"].ToString();
            PlayerPrefs.SetString("user", data["data"]["data"]["user"].ToString());
        }
        // The flag is compared as text: a JSON true prints as "True", which lowercases to "true"
        // and matches.
        bool isEmailVerified = data["data"]["data"]["user"]["verifiedEmail"].ToString().Trim().ToLower() == "true";
        IsAuthorized = results.IsSuccess && isEmailVerified;
        // The callback reports success only for a verified email, and it passes the raw response
        // body either way.
        OnResponse?.Invoke(results.IsSuccess && isEmailVerified, results.Content);

    }
    public async void SendRegistration(string userName, string email, string password, Action<bool, string> OnResponse = null)
    {
        UserRegister userRegisterData = new()
        {
            userName = userName,
            email = email,
            password = password,
        };

        WebResponse results = await PostAsync(url + "user/register-user", userRegisterData);
        // Statuses 1 through 290 go straight back with IsSuccess and the raw body. A status of 0,
        // or anything above 290, is handled as an error.
        if (results.StatusCode <= 290 && results.StatusCode != 0)
        {
            OnResponse?.Invoke(results.IsSuccess, results.Content); return;
        }
        if (results.Content == string.Empty)
        {
            OnResponse?.Invoke(false, results.Error);
            return;
        }
        JObject ErrorObject = JObject.Parse(results.Content);
        string? Message = null;
        // The error text is chosen in this order: a top-level "message", then data.msg when data
        // is an object holding msg, then the whole data value, and finally the request's Error
        // string.
        if (ErrorObject.ContainsKey("message"))
        {
            Message = ErrorObject["message"]?.ToString();
        }
        else if (ErrorObject.ContainsKey("data"))
        {
            if (Message == null)
            {
                Message = ErrorObject["data"].ToString();
            }
            bool hasMsg = (ErrorObject["data"] as JObject)?.ContainsKey("msg") ?? false;
            if (hasMsg)
            {
                Message = ErrorObject["data"]["msg"]?.ToString();
            }
        }
        else if (Message == null)
        {
            Message = results.Error;
        }
        OnResponse?.Invoke(false, Message);
    }

    public async Task<bool> RefreshSessionToken()
    {
        string refreshToken = PlayerPrefs.GetString("refreshToken");
        if (string.IsNullOrEmpty(refreshToken))
        {
            Debug.LogError("No Refresh Token Found");
            return false;
        }
        try
        {
            // PostAsync JSON-serializes the token itself, so the body is a bare quoted string. The
            // status is not checked, and any parse failure lands in the catch.
            WebResponse res = await PostAsync(url + "user/refresh", refreshToken);
            JObject data = JObject.Parse(res.Content);
            // Both new tokens are read before either is stored, so a missing field leaves both old
            // tokens untouched.
            string newAccessToken = data["data"]["accessToken"].ToString();
            string newRefreshToken = data["data"]["refreshToken"].ToString();
            AccessToken = newAccessToken;
            RefreshToken = newRefreshToken;
            return true;
        }
        catch (Exception ex)
        {
            Debug.LogError("Session refresh failed: " + ex.Message);
            return false;
        }
    }
}

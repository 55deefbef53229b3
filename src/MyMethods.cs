using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Networking;
using System;
using System.Linq;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

/// <summary>
/// Outcome of a web request; StatusCode is 0 when no response arrived.
/// </summary>
public class WebResponse
{
    public bool IsSuccess { get; set; }
    public string Content { get; set; }
    public long StatusCode { get; set; }
    public Dictionary<string, string> Headers { get; set; }
    public string Error { get; set; }
}


// Structure to hold the validation options.
public class ValidationOptions
{
    public int minLength;
    public int maxLength;
    public bool requiresUppercase;
    public bool requiresLowercase;
    public bool requiresSpecialChars;
    public bool requiresSymbols;
    public bool requiresNumbers;
    public char[] requiredCharsList;
    /// <summary>
    /// Defaults: no length limit and no required characters, so only options set by the caller take
    /// effect.
    /// </summary>
    public ValidationOptions()
    {
        maxLength = int.MaxValue;
        requiredCharsList = "".ToCharArray();
    }
}
public class Web
{
    /// <summary>
    /// Send a GET request to the specified URI
    /// </summary>
    /// <param name="uri">The URI to send the request to</param>
    /// <returns>WebResponse object containing the response details</returns>
    public static async Task<WebResponse> GetAsync(string uri, Action OnResponse = null)
    {
        using UnityWebRequest req = UnityWebRequest.Get(uri);

        // Send the request and await the response
        UnityWebRequestAsyncOperation operation = req.SendWebRequest();

        // Wait until operation is complete
        while (!operation.isDone)
        {
            await Task.Yield();
        }
        OnResponse?.Invoke();
        return
             new()
             {
                 IsSuccess = req.result == UnityWebRequest.Result.Success,
                 Content = req.downloadHandler.text,
                 StatusCode = req.responseCode,
                 Headers = req.GetResponseHeaders(),
                 Error = req.error
             };
    }



    /// <summary>
    /// Send a POST request to the specified URI with the given data
    /// </summary>
    /// <param name="uri">The URI to send the request to</param>
    /// <param name="data">The data to be sent in the request body</param>
    /// <returns>WebResponse object containing the response details</returns>
    public static async Task<WebResponse> PostAsync(string uri, object data, Action onResponse = null, string accessToken = null)
    {
        // Serialize data to JSON  
        string jsonData = JsonConvert.SerializeObject(data);


        // Create the request  
        using UnityWebRequest req = UnityWebRequest.Post(uri, jsonData, "application/json");
        
        if (accessToken != null)
        {
            req.SetRequestHeader("Authorization", "Bearer " + accessToken);
        }
        // Send the request and await the response
        UnityWebRequestAsyncOperation operation = req.SendWebRequest();

        // Wait until operation is complete
        while (!operation.isDone)
        {
            // Yields each frame so the main thread is not blocked while the request runs.
            await Task.Yield();
        }
        onResponse?.Invoke();
        return
             new()
             {
                 IsSuccess = req.result == UnityWebRequest.Result.Success,
                 Content = req.downloadHandler.text,
                 StatusCode = req.responseCode,
                 Headers = req.GetResponseHeaders(),
                 Error = req.error
             };
    }



    /// <summary>
    /// Validates inputs such as email, usernames and passwords based on a set of options.
    /// </summary>
    /// <param name="input">The character serie to be validated</param>
    /// <param name="validations">A structure for ehter default or set validations</param>
    /// <returns>Returns a tuple containing a boolean for validation and string message</returns>
    public static (bool success, string message) ValidateInput(string input, ValidationOptions validations)
    {
        bool success = false;
        string message = string.Empty;
        // Length counts the trimmed input, but character checks see the untrimmed input, so spaces
        // satisfy the special-character rule.
        if (input.Trim().Length < validations.minLength)
        {
            success = false;
            message = $"must contain {validations.minLength} or more letters";
        }
        else if (input.Trim().Length > validations.maxLength)
        {
            success = false;
            message = $"must contain {validations.maxLength} or less letters";
        }
        else if (validations.requiresNumbers && !input.Any(Char.IsDigit))
        {
            success = false;
            message = "must contain numbers";
        }
        else if (validations.requiresUppercase && !input.Any(Char.IsUpper))
        {

            success = false;
            message = "must contain a capital letter";
        }
        else if (validations.requiresLowercase && !input.Any(Char.IsLower))
        {
            success = false;
            message = "must contain a lowercase letter";
        }
        else if (validations.requiresSpecialChars && !input.Any(c => !Char.IsLetterOrDigit(c)))
        {
            success = false;
            message = $"must contain special characters";
        }
        else if (
        !validations.requiredCharsList.All(c => input.Contains(c))
        )
        {
            success = false;
            message = $"must contain " + string.Join(" ", validations.requiredCharsList);
        }
        else if (validations.requiresSymbols && !input.Any(Char.IsSymbol))
        {
            success = false;
            message = $"must conatin a symbol";
        }
        else
        {
            success = true;
        }
        return (success, message);
    }
}

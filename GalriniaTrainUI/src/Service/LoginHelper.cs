/*
 * Posts the user name, password, login code and the page's key pair through the caller's client.
 * The cookies from fetching that key pair therefore go with the request. The JSON answer then
 * decides the result.
 */
using System.Collections.Generic;
using System.Linq;
using Galrinia.Train.Common.Convertor;
using Galrinia.Train.Common.Http;
using Galrinia.Train.Data;

namespace Galrinia.Train.Service
{
    public static class LoginHelper
    {
        /// <summary>
        /// Signs in with the key pair of the login page. True when the service answers loginCheck
        /// Y; otherwise validateMessagesShowId gets the service's messages.
        /// </summary>
        public static bool Login(string key, string value, string userName, string password, string randCode, ref string validateMessagesShowId, HttpClient client)
        {
            string json = client.Post(Context.ServerUrl + "login/loginAysnSuggest", new Dictionary<string, string>
            {
                { "loginUserDTO.user_name", userName }, { "userDTO.password", password }, { "randCode", randCode }, { key, value }
            });
            ServerResponseResult<Dictionary<string, string>> result = JsonHelper.FromJson<ServerResponseResult<Dictionary<string, string>>>(json);
            string loginCheck;
            // Success needs a data object that holds loginCheck exactly "Y". A missing data object
            // or key counts as a failure.
            if (result.data != null && result.data.TryGetValue("loginCheck", out loginCheck) && loginCheck == "Y")
            {
                return true;
            }
            // The messages are joined with commas, so ["a","b"] gives "a,b". When there are no
            // messages the result is an empty string.
            validateMessagesShowId = string.Join(",", (result.messages ?? new List<object>()).Select(m => m.ToString()));
            return false;
        }
    }
}

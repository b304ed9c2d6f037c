/*
 * Fetches code images and checks typed codes with the service. Each call builds a new client on
 * Context.Cookies, so it stays in the shared session.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Galrinia.Train.Common.Convertor;
using Galrinia.Train.Common.Http;
using Galrinia.Train.Data;

namespace Galrinia.Train.Service
{
    public static class RandCodeHelper
    {
        public static Image GetRandCodeImage(string url)
        {
            // The MemoryStream is left open because Image.FromStream needs its stream for the life
            // of the image.
            return Image.FromStream(new MemoryStream(new HttpClient(Context.Cookies).GetBytes(url)));
        }

        /// <summary>
        /// Checks a login code with the service; token is the order's token, empty at login.
        /// </summary>
        public static bool CheckRandCode(string randCode, string token)
        {
            string json = new HttpClient(Context.Cookies).Post(Context.ServerUrl + "passcodeNew/checkRandCodeAnsyn", new Dictionary<string, string>
            {
                { "randCode", randCode }, { "rand", "sjrand" }, { "REPEAT_SUBMIT_TOKEN", token }
            });
            ServerResponseResult<Dictionary<string, string>> result = JsonHelper.FromJson<ServerResponseResult<Dictionary<string, string>>>(json);
            // Only a result of "1" counts as correct. A null data object gives false.
            return result.data != null && result.data["result"] == "1";
        }
    }
}

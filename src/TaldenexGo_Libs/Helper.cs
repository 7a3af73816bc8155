using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using TaldenexGo_Libs.Entity;

namespace TaldenexGo_Libs
{
    /// <summary>
    /// The licence client: JSON over HTTP POST to the server named by the appSettings key LicenseServerUrl.
    /// A server that cannot be reached, or whose answer cannot be read, gives a failed ApiResult with status 99.
    /// </summary>
    public static class Helper
    {
        #region Settings

        private static readonly TimeSpan RequestTimeout = TimeSpan.FromSeconds(20);

        #endregion

        #region Licence

        /// <summary>
        /// Asks the server whether the licence stored on disk is valid on this machine; expired_at on success.
        /// </summary>
        public static Task<ApiResult> CheckLicense_Cover(string type)
        {
            string mac = GetMacAddress();
            return PostAsync<ApiResult>("api/license/check", new
            {
                license = GetLicenseString(type),
                type = type,
                mac = mac,
                serial_disk = Get_OSInfo(mac),
                os = Constants.OS_Type,
                os_version = Environment.OSVersion.VersionString
            });
        }

        /// <summary>
        /// Sends a typed licence key; only when the server accepts it is the licence it returns stored.
        /// </summary>
        public static async Task<ApiResult> ActivateLicense(string type, string licenseKey)
        {
            string mac = GetMacAddress();
            ApiResult result = await PostAsync<ApiResult>("api/license/activate", new
            {
                key = licenseKey,
                type = type,
                mac = mac,
                serial_disk = Get_OSInfo(mac),
                os = Constants.OS_Type
            }).ConfigureAwait(false);
            return StoreIssuedLicense(type, result);
        }

        /// <summary>
        /// Replaces the stored licence by the one the server issues for a new key.
        /// </summary>
        public static async Task<ApiResult> UpdateLicense(string type, string newLicenseKey)
        {
            string mac = GetMacAddress();
            ApiResult result = await PostAsync<ApiResult>("api/license/update", new
            {
                key = newLicenseKey,
                license = GetLicenseString(type),
                type = type,
                mac = mac,
                serial_disk = Get_OSInfo(mac),
                os = Constants.OS_Type
            }).ConfigureAwait(false);
            return StoreIssuedLicense(type, result);
        }

        /// <summary>
        /// The newest version the server offers for this program.
        /// </summary>
        public static Task<UpdateResult> CheckForUpdate(string type, string currentVersion)
        {
            return PostAsync<UpdateResult>("api/app/check-update", new
            {
                type = type,
                os = Constants.OS_Type,
                version = currentVersion
            });
        }

        /// <summary>
        /// The licence that activation stored; empty when there is none.
        /// </summary>
        public static string GetLicenseString(string type)
        {
            string path = LicensePath(type);
            return File.Exists(path) ? File.ReadAllText(path, Encoding.UTF8).Trim() : string.Empty;
        }

        private static ApiResult StoreIssuedLicense(string type, ApiResult result)
        {
            if (result.result)
            {
                string path = LicensePath(type);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, result.license, Encoding.UTF8);
            }
            return result;
        }

        private static string LicensePath(string type)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TaldenexGo", "license_" + type + ".lic");
        }

        #endregion

        #region File keys

        /// <summary>
        /// Asks whether this licence may open the file; private_key on success.
        /// </summary>
        public static ApiResult OpenFile(CheckOpenFile req)
        {
            return PostAsync<ApiResult>("api/file/open", req).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Asks for a new file key to save with; private_key and create_date on success.
        /// </summary>
        public static ApiResult SavePrivateKey(SavePrivateKey req)
        {
            return PostAsync<ApiResult>("api/file/private-key", req).GetAwaiter().GetResult();
        }

        #endregion

        #region Machine

        /// <summary>
        /// The physical address of this machine's first working network interface, as AA-BB-CC-DD-EE-FF; empty
        /// when it has none.
        /// </summary>
        public static string GetMacAddress()
        {
            NetworkInterface nic = FindInterface(null);
            return nic == null ? string.Empty : FormatMac(nic.GetPhysicalAddress());
        }

        /// <summary>
        /// This machine's identity (sent as SerialDisk): a hash of the interface with that address, the machine
        /// name and the OS.
        /// </summary>
        public static string Get_OSInfo(string mac)
        {
            NetworkInterface nic = FindInterface(mac);
            string identity = string.Join("|", mac ?? string.Empty, nic == null ? string.Empty : nic.Id, Environment.MachineName, Environment.OSVersion.Platform.ToString());
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(identity));
                return string.Concat(hash.Take(16).Select(b => b.ToString("X2")));
            }
        }

        private static NetworkInterface FindInterface(string mac)
        {
            try
            {
                return NetworkInterface.GetAllNetworkInterfaces()
                    .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.GetPhysicalAddress().GetAddressBytes().Any(b => b != 0))
                    .Where(n => string.IsNullOrEmpty(mac) || FormatMac(n.GetPhysicalAddress()) == mac)
                    .OrderBy(n => n.OperationalStatus == OperationalStatus.Up ? 0 : 1)
                    .ThenBy(n => n.Name, StringComparer.Ordinal)
                    .FirstOrDefault();
            }
            catch (NetworkInformationException)
            {
                return null;
            }
        }

        private static string FormatMac(PhysicalAddress address)
        {
            return string.Join("-", address.GetAddressBytes().Select(b => b.ToString("X2")));
        }

        #endregion

        #region HTTP

        private static async Task<T> PostAsync<T>(string path, object body) where T : ApiResult, new()
        {
            Uri url = new Uri(new Uri(ConfigurationManager.AppSettings["LicenseServerUrl"]), path);
            try
            {
                HttpClientHandler handler = new HttpClientHandler { UseProxy = !url.IsLoopback };
                using (HttpClient client = new HttpClient(handler) { Timeout = RequestTimeout })
                using (StringContent content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json"))
                using (HttpResponseMessage response = await client.PostAsync(url, content).ConfigureAwait(false))
                {
                    string text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    T result = ParseResult<T>(text);
                    if (result == null)
                    {
                        return Failure<T>("Network error: the license server at " + url.GetLeftPart(UriPartial.Authority) + " gave no readable answer (HTTP " + (int)response.StatusCode + ").");
                    }
                    return result;
                }
            }
            catch (Exception ex) when (ex is HttpRequestException || ex is WebException || ex is TaskCanceledException || ex is IOException)
            {
                return Failure<T>("Network error: cannot reach the license server at " + url.GetLeftPart(UriPartial.Authority) + ".");
            }
        }

        private static T ParseResult<T>(string text) where T : ApiResult
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(text);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        private static T Failure<T>(string message) where T : ApiResult, new()
        {
            return new T { result = false, status = 99, message = message };
        }

        #endregion
    }
}

using Newtonsoft.Json;

namespace TaldenexGo_Libs.Entity
{
    /// <summary>
    /// Asks the server for a new file key to save with.
    /// </summary>
    public class SavePrivateKey
    {
        [JsonProperty("license")]
        public string License { get; set; }
    }
}

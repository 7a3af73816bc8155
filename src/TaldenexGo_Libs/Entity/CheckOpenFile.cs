/*
 * A request body whose JsonProperty names set the snake_case keys that Newtonsoft.Json writes,
 * whatever the C# names are; Lisence, spelled as it stands, goes out as "license". One region
 * describes the machine that asks, with Type and OS taken from Constants, and the other describes
 * the file, with identity fields that mirror ExamEncrypt.
 */
using Newtonsoft.Json;

namespace TaldenexGo_Libs.Entity
{
    /// <summary>
    /// Asks the server whether this licence may open a file, and for the file's key.
    /// </summary>
    public class CheckOpenFile
    {
        #region This machine

        [JsonProperty("license")]
        public string Lisence { get; set; }

        [JsonProperty("mac")]
        public string MAC { get; set; }

        [JsonProperty("serial_disk")]
        public string SerialDisk { get; set; }

        [JsonProperty("os")]
        public string OS { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        #endregion

        #region The file

        [JsonProperty("file_id")]
        public string FileId { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("number")]
        public string Number { get; set; }

        [JsonProperty("file_version")]
        public string FileVersion { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// FileMAC and FileSerialDisk are the machine binding stored with the file, kept apart from
        /// the MAC and SerialDisk of the machine that asks.
        /// </summary>
        [JsonProperty("file_mac")]
        public string FileMAC { get; set; }

        [JsonProperty("file_serial_disk")]
        public string FileSerialDisk { get; set; }

        [JsonProperty("public_key")]
        public string PublicKey { get; set; }

        [JsonProperty("create_date")]
        public string CreateDate { get; set; }

        #endregion
    }
}

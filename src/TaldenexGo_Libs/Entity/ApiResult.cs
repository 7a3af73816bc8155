namespace TaldenexGo_Libs.Entity
{
    /// <summary>
    /// The licence server's answer. Status 99 means the server could not be reached or gave no readable answer.
    /// </summary>
    public class ApiResult
    {
        public bool result { get; set; }
        public int status { get; set; }
        /// <summary>
        /// The server's message, or the network error.
        /// </summary>
        public string message { get; set; }
        public string private_key { get; set; }
        public string create_date { get; set; }
        public string expired_at { get; set; }
        public int num_of_file { get; set; }
        /// <summary>
        /// The licence issued by activation or a licence update.
        /// </summary>
        public string license { get; set; }
    }

    /// <summary>
    /// The answer to an update check: the newest version the server knows.
    /// </summary>
    public class UpdateResult : ApiResult
    {
        public string version { get; set; }
        public string download_url { get; set; }
        public string release_notes { get; set; }
    }
}

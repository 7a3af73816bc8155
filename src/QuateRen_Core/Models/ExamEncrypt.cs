/*
 * Three plain carriers of strings. ExamEncrypt holds a file's identity fields together with a
 * PublicKey and a Data payload, ExamEncrypt_DataInfo holds the identity fields alone, and
 * ExamEncryptArea pairs a DataInfo string with a DataJson string. None of them has behaviour or a
 * serialization attribute.
 */
namespace QuateRen_Core.Models
{
    public class ExamEncrypt
    {
        public string PublicKey { get; set; }
        public string Id { get; set; }
        public string Title { get; set; }
        public string Number { get; set; }
        public string FileVersion { get; set; }
        public string Name { get; set; }
        public string MAC { get; set; }
        public string SerialDisk { get; set; }
        public string CreateDate { get; set; }
        public string Data { get; set; }
    }

    public class ExamEncryptArea
    {
        public string DataInfo { get; set; }
        public string DataJson { get; set; }
    }

    public class ExamEncrypt_DataInfo
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Number { get; set; }
        public string FileVersion { get; set; }
        public string Name { get; set; }
        public string MAC { get; set; }
        public string SerialDisk { get; set; }
        public string CreateDate { get; set; }
    }
}

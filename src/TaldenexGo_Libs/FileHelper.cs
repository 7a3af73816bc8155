using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using QuateRen_Core.Models;

namespace TaldenexGo_Libs
{
    /// <summary>
    /// The .taldenex file formats.
    /// Current format: "TLDXA" 01, then the JSON of an ExamEncryptArea encrypted with the format key.
    /// Its DataInfo (the exam's identity) is encrypted with privateKey_ExamEncrypt_Lv1, so the program can ask
    /// the server for the file's key; its DataJson (the exam) is encrypted with that per-file key.
    /// Older formats, read only: "TLDXE" 01 with an encrypted ExamEncrypt, and a plain BinaryFormatter exam.
    /// Encryption: AES-256-CBC with a random IV, then HMAC-SHA256, both keys derived from the key string.
    /// </summary>
    public static class FileHelper
    {
        #region Fields

        /// <summary>
        /// The format's own key for the identity header; it opens no exam.
        /// </summary>
        public static readonly string privateKey_ExamEncrypt_Lv1 = "TaldenexGo.ExamEncrypt.Lv1:c4f1e07a9b3d4e2f8a61d5b7093e6c28";

        private static readonly byte[] AreaMagic = { (byte)'T', (byte)'L', (byte)'D', (byte)'X', (byte)'A', 1 };
        private static readonly byte[] EncryptMagic = { (byte)'T', (byte)'L', (byte)'D', (byte)'X', (byte)'E', 1 };

        private const int IvSize = 16;
        private const int MacSize = 32;

        private static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            NullValueHandling = NullValueHandling.Include
        };

        #endregion

        #region Current format

        /// <summary>
        /// Null when the exam or the file key is missing, or encryption fails.
        /// publicKey is not part of this format.
        /// </summary>
        public static ExamEncryptArea BuildExamEncyptString(Exam exam, string createDate, string publicKey, string privateKey)
        {
            try
            {
                ExamEncrypt_DataInfo info = new ExamEncrypt_DataInfo
                {
                    Id = exam.Id,
                    Title = exam.Title,
                    Number = exam.Number,
                    FileVersion = exam.FileVersion,
                    Name = exam.Name,
                    MAC = exam.MAC,
                    SerialDisk = exam.SerialDisk,
                    CreateDate = createDate
                };
                return new ExamEncryptArea
                {
                    DataInfo = EncryptString(ToJson(info), privateKey_ExamEncrypt_Lv1),
                    DataJson = EncryptString(ToJson(exam), privateKey)
                };
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static bool WriteObjectToBinaryFile_For_ExamEncryptString(string path, ExamEncryptArea obj)
        {
            try
            {
                WriteEncryptedFile(path, AreaMagic, obj);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Throws on a file of any other format.
        /// </summary>
        public static T ReadBinaryAndDecryptToObject_For_ExamEncryptString<T>(string path)
        {
            return ReadEncryptedFile<T>(path, AreaMagic);
        }

        /// <summary>
        /// Throws when the header cannot be decrypted with the key.
        /// </summary>
        public static ExamEncrypt_DataInfo GetInfoFromExamEncryptArea(string dataInfo, string key)
        {
            return FromJson<ExamEncrypt_DataInfo>(DecryptString(dataInfo, key));
        }

        /// <summary>
        /// Decrypts data with the file key into exam; when that fails exam is null and the error is thrown.
        /// </summary>
        public static void CopyExam(string data, string key, ref Exam exam)
        {
            try
            {
                exam = FromJson<Exam>(DecryptString(data, key));
            }
            catch (Exception)
            {
                exam = null;
                throw;
            }
        }

        #endregion

        #region Older formats

        /// <summary>
        /// Throws on a file of any other format.
        /// </summary>
        public static T ReadBinaryAndDecryptToObject<T>(string path)
        {
            return ReadEncryptedFile<T>(path, EncryptMagic);
        }

        /// <summary>
        /// A plain BinaryFormatter file of the model types. Throws on a file of any other format, or when the
        /// file holds another type.
        /// </summary>
        public static T ReadFromBinaryFile<T>(string path)
        {
            using (FileStream stream = File.OpenRead(path))
            {
                return (T)new BinaryFormatter().Deserialize(stream);
            }
        }

        #endregion

        #region File layer

        private static void WriteEncryptedFile(string path, byte[] magic, object obj)
        {
            byte[] body = Encrypt(Encoding.UTF8.GetBytes(ToJson(obj)), privateKey_ExamEncrypt_Lv1);
            File.WriteAllBytes(path, magic.Concat(body).ToArray());
        }

        private static T ReadEncryptedFile<T>(string path, byte[] magic)
        {
            byte[] bytes = File.ReadAllBytes(path);
            if (bytes.Length < magic.Length || !bytes.Take(magic.Length).SequenceEqual(magic))
            {
                throw new InvalidDataException("The file is not in this format.");
            }
            byte[] json = Decrypt(bytes.Skip(magic.Length).ToArray(), privateKey_ExamEncrypt_Lv1);
            return FromJson<T>(Encoding.UTF8.GetString(json));
        }

        #endregion

        #region JSON

        private static string ToJson(object value)
        {
            return JsonConvert.SerializeObject(value, JsonSettings);
        }

        private static T FromJson<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json, JsonSettings);
        }

        #endregion

        #region Encryption

        private static string EncryptString(string text, string key)
        {
            return Convert.ToBase64String(Encrypt(Encoding.UTF8.GetBytes(text), key));
        }

        private static string DecryptString(string data, string key)
        {
            return Encoding.UTF8.GetString(Decrypt(Convert.FromBase64String(data), key));
        }

        /// <summary>
        /// IV, AES-256-CBC cipher text, HMAC-SHA256 of both.
        /// </summary>
        private static byte[] Encrypt(byte[] plain, string key)
        {
            byte[] encKey;
            byte[] macKey;
            DeriveKeys(key, out encKey, out macKey);
            using (Aes aes = Aes.Create())
            {
                aes.Key = encKey;
                aes.GenerateIV();
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                byte[] cipher;
                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                {
                    cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                }
                byte[] ivAndCipher = aes.IV.Concat(cipher).ToArray();
                using (HMACSHA256 hmac = new HMACSHA256(macKey))
                {
                    return ivAndCipher.Concat(hmac.ComputeHash(ivAndCipher)).ToArray();
                }
            }
        }

        /// <summary>
        /// Throws CryptographicException on a wrong key or altered data.
        /// </summary>
        private static byte[] Decrypt(byte[] data, string key)
        {
            if (data.Length < IvSize + 16 + MacSize)
            {
                throw new CryptographicException("The data is too short.");
            }
            byte[] encKey;
            byte[] macKey;
            DeriveKeys(key, out encKey, out macKey);
            int bodyLength = data.Length - MacSize;
            using (HMACSHA256 hmac = new HMACSHA256(macKey))
            {
                byte[] expected = hmac.ComputeHash(data, 0, bodyLength);
                int diff = 0;
                for (int i = 0; i < MacSize; i++)
                {
                    diff |= expected[i] ^ data[bodyLength + i];
                }
                if (diff != 0)
                {
                    throw new CryptographicException("Wrong key or damaged data.");
                }
            }
            using (Aes aes = Aes.Create())
            {
                aes.Key = encKey;
                aes.IV = data.Take(IvSize).ToArray();
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    return decryptor.TransformFinalBlock(data, IvSize, bodyLength - IvSize);
                }
            }
        }

        private static void DeriveKeys(string key, out byte[] encKey, out byte[] macKey)
        {
            if (string.IsNullOrEmpty(key))
            {
                throw new CryptographicException("No key.");
            }
            byte[] master;
            using (SHA256 sha = SHA256.Create())
            {
                master = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
            }
            using (HMACSHA256 hmac = new HMACSHA256(master))
            {
                encKey = hmac.ComputeHash(Encoding.ASCII.GetBytes("taldenex-enc"));
                macKey = hmac.ComputeHash(Encoding.ASCII.GetBytes("taldenex-mac"));
            }
        }

        #endregion
    }
}

/*
 * Declares a progress callback type taking a minimum, a maximum and a current value.
 */
using Newtonsoft.Json;
using System.Security.Cryptography;

namespace DalviVo.Utils
{
    public delegate void CryptoProgressCallBack(int min, int max, int value);
}

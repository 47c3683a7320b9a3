// 替身：CodeStage Anti-Cheat Toolkit 的 ObscuredTypes。ObscuredInt 以隨機金鑰加密保存數值；
// ObscuredPrefs 把加密後的值存在目前資料夾的檔案裡，下次啟動仍讀得到。
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredInt
    {
        int Key, Hidden;

        public static implicit operator ObscuredInt(int _Value)
        {
            int _Key = Random.Shared.Next();
            return new ObscuredInt { Key = _Key, Hidden = _Value ^ _Key };
        }

        public static implicit operator int(ObscuredInt _Value) => _Value.Hidden ^ _Value.Key;
    }

    public static class ObscuredPrefs
    {
        /// <summary>
        /// The real ObscuredPrefs stores its values in Unity's PlayerPrefs. This stub keeps one
        /// JSON file of Base64 strings in the working folder, and it rereads and rewrites that file
        /// on every call.
        /// </summary>
        const string FileName = "ObscuredPrefs.dat";

        static Dictionary<string, string> Load()
        {
            return File.Exists(FileName) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FileName)) : new Dictionary<string, string>();
        }

        static byte[] Crypt(byte[] _Data) => _Data.Select((_Byte, i) => (byte)(_Byte ^ FileName[i % FileName.Length])).ToArray();

        public static string GetString(string _Key)
        {
            return Load().TryGetValue(_Key, out string _Value) ? Encoding.UTF8.GetString(Crypt(Convert.FromBase64String(_Value))) : "";
        }

        public static void SetString(string _Key, string _Value)
        {
            var _Data = Load();
            _Data[_Key] = Convert.ToBase64String(Crypt(Encoding.UTF8.GetBytes(_Value)));
            File.WriteAllText(FileName, JsonSerializer.Serialize(_Data));
        }

        public static int GetInt(string _Key) => int.TryParse(GetString(_Key), out int _Value) ? _Value : 0;

        public static void SetInt(string _Key, int _Value) => SetString(_Key, _Value.ToString());

        public static void SetBool(string _Key, bool _Value) => SetInt(_Key, _Value ? 1 : 0);

        public static void DeleteAll() => File.Delete(FileName);
    }
}

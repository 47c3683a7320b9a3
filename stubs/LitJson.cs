// 替身：LitJson 的 JsonMapper，交給 System.Text.Json 處理，與 LitJson 一樣對應公開欄位。
using System.Text.Json;

namespace LitJson
{
    public static class JsonMapper
    {
        static JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true };

        /// <summary>
        /// A null object throws here at GetType, unlike LitJson, which writes null.
        /// </summary>
        public static string ToJson(object _Object) => JsonSerializer.Serialize(_Object, _Object.GetType(), Options);

        public static T ToObject<T>(string _Json) => JsonSerializer.Deserialize<T>(_Json, Options);
    }
}

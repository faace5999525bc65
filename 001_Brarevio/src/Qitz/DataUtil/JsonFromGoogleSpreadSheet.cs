using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;
using UniRx.Async;

namespace Qitz.DataUtil
{
    /// <summary>
    /// Reads the rows that a spreadsheet's web endpoint serves as a JSON array, one object per row with
    /// the column names as keys, into a list of T.
    /// </summary>
    public static class JsonFromGoogleSpreadSheet
    {
        private static readonly HttpClient client = new HttpClient();

        private static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            PropertyNameCaseInsensitive = true,
            NumberHandling = JsonNumberHandling.AllowReadingFromString,
            Converters = { new JsonStringEnumConverter() }
        };

        public static async UniTask<List<T>> GetTargetTypeDataFromGoogleSpreadSheetUrl<T>(string url)
        {
            var json = await client.GetStringAsync(url);
            return JsonSerializer.Deserialize<List<T>>(json, options);
        }
    }
}

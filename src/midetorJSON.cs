using Newtonsoft.Json;

/// <summary>
/// JSON mapping of event parameters; public fields of structs are written and read too.
/// </summary>
public static class midetorJSON
{
    public static T MapToObject<T>(string json)
    {
        return JsonConvert.DeserializeObject<T>(json);
    }

    public static string MapToJson(object obj)
    {
        return JsonConvert.SerializeObject(obj);
    }
}

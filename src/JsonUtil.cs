using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

/// <summary>
/// Json工具类
/// </summary>
class JsonUtil
{
    /// <summary>
    /// 将Json字符串转换为对象
    /// </summary>
    /// <typeparam name="T">反序列化类型</typeparam>   
    /// <param name="jsonString">json字符串</param>
    /// <returns>对象</returns>
    public static T parse<T>(string jsonString)
    {
        // Unity's JsonUtility needs an object at the top level and fills only serializable fields.
        return UnityEngine.JsonUtility.FromJson<T>(jsonString);
    }

    /// <summary>
    /// 将对象转换为JSON字符串
    /// </summary>
    /// <param name="jsonObject">对象</param>
    /// <returns>JSON字符串</returns>
    public static string toJson(object jsonObject)
    {
        // Only serializable fields are written. Properties and dictionaries are left out.
        return UnityEngine.JsonUtility.ToJson(jsonObject);
    }

}

/*
 * Provides a generic deep copy by a JSON round trip through Newtonsoft.Json, so only what the
 * serializer writes and reads back survives in the copy.
 */
using Newtonsoft.Json;

namespace Common
{
    public static class ObjectExtension
    {
        /// <summary>
        /// 对象的深拷贝(按 JSON 复制公共属性; 事件订阅不复制)
        /// </summary>
        public static T DeepCopy<T>(this T obj)
        {
            if (obj == null)
            {
                return default(T);
            }
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(obj));
        }
    }
}

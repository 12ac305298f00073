/*
 * Static helpers with no shared state. They hash text with MD5 to lowercase hex, read a type's
 * short name, parse integers with a fallback, and add or read dictionary entries; GetMapValue
 * converts a stored string to the requested type.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace MyTool
{
    public class MyTools
    {
        /// <summary>
        /// MD5加密，返回32位小写十六进制字符串
        /// </summary>
        /// <param name="text">按UTF-8取字节</param>
        /// <returns></returns>
        public static string MD5Encrypt(string text)
        {
            var hash = MD5.HashData(Encoding.UTF8.GetBytes(text));
            // ToHexString gives uppercase, so the 16-byte hash becomes 32 lowercase hex
            // characters.
            return Convert.ToHexString(hash).ToLower();
        }

        /// <summary>
        /// 得到对象的类名，不含命名空间
        /// </summary>
        public static string GetClassName(object obj)
        {
            // GetType gives the runtime type, so an object of a subclass yields the subclass name.
            return obj.GetType().Name;
        }

        /// <summary>
        /// 转换为整数，不是数字时返回默认值
        /// </summary>
        public static int GetIntNumber(string text, int defaultValue)
        {
            int number;
            // Null, empty text, non-digits or a value outside the int range all return
            // defaultValue.
            return int.TryParse(text, out number) ? number : defaultValue;
        }

        /// <summary>
        /// 添加字典值
        /// </summary>
        /// <param name="replace">键已存在时是否替换</param>
        public static void AddDictonaryValue<TKey, TValue>(Dictionary<TKey, TValue> dic, TKey key, TValue value, bool replace)
        {
            // Without replace, an existing key keeps its value. For example, adding "a"→2 when
            // "a"→1 exists leaves 1.
            if (!dic.ContainsKey(key))
            {
                dic.Add(key, value);
            }
            else if (replace)
            {
                dic[key] = value;
            }
        }

        /// <summary>
        /// 取出Map中的值并转换为T，键不存在或不能转换时返回默认值
        /// </summary>
        public static T GetMapValue<T>(Dictionary<string, string> map, string key, T defaultValue)
        {
            if (!map.ContainsKey(key))
            {
                return defaultValue;
            }
            try
            {
                // "7" with int gives 7, while "on" with int throws FormatException and the default
                // is returned; the store tests rely on both.
                return (T)Convert.ChangeType(map[key], typeof(T));
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// 添加或替换Map中的值
        /// </summary>
        public static void PutMap<TKey, TValue>(Dictionary<TKey, TValue> map, TKey key, TValue value)
        {
            // The indexer adds or overwrites, like AddDictonaryValue with replace set to true.
            map[key] = value;
        }
    }
}

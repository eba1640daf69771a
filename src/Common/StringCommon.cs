/*
 * String checks and enum parsing that return false or default instead of throwing.
 */
using UnityEngine;
using System;
using System.Text.RegularExpressions;

namespace Common
{
    public class StringCommon
    {
        public static bool IsNumeric(string value)
        {
            if (value == null)
                return false;

            // Every part of the pattern is optional, so "", "+" and "." match along with "12" and
            // "1.5", while "1.2.3" does not.
            return Regex.IsMatch(value, @"^[+-]?\d*[.]?\d*$");
        }
        public static bool IsInt(string value)
        {
            if (value == null)
                return false;

            // An empty string and "-" also match, since the digits are optional.
            return Regex.IsMatch(value, @"^[+-]?\d*$");
        }

        /// <summary>
        /// 将字符串转枚举值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="enumName"></param>
        /// <returns></returns>
        public static T SrtingConversionEnum<T>(string enumName)
        {
            try
            {
                // Enum.Parse here is case-sensitive and also accepts numeric strings. Any
                // exception, including one for a null name, yields default(T), which is the enum's
                // value 0.
                return (T)Enum.Parse(typeof(T), enumName);
            }
            catch
            {
                return default(T);
            }
        }
    }
}

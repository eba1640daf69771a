/*
 * Builds and parses asset numberings of the form GT_Type_Attribute_Name, with an optional trailing
 * eight-digit uppercase hex id. Get joins the parts, Disassemble splits them back apart on
 * underscores, and each Conversion overload disassembles a numbering and rebuilds it with some
 * parts replaced.
 */
using System.Collections.Generic;
using System;
using Common;

namespace Numbering
{
    /// <summary>
    /// 编号
    /// </summary>
    public class Analyze
    {
        /// <summary>
        /// 获取编号
        /// </summary>
        public static string Get(NumberingType type, NumberingAttribute attribute, string name,int id_10 = 0)
        {
            var numbering = string.Empty;
            //编号使用大写开头 16进制 8位数 不足8位以0补齐
            var HexadecimalNumber = id_10.ToString("x8").ToUpper();
            // Enum parts are written by member name, so Get(Sprite, Role, "NeodymiumIcon") gives
            // GT_Sprite_Role_NeodymiumIcon.
            numbering = string.Format("GT_{0}_{1}_{2}", type, attribute, name);
            // An id of 0 adds no suffix, so passing 0 and passing no id give the same string; an
            // id of 26 appends _0000001A.
            numbering = (id_10 != 0) ? numbering + "_" + HexadecimalNumber : numbering;
            return numbering;
        }
        /// <summary>
        /// 获取分析 根据编号获取
        /// </summary>
        public static void Disassemble(string numbering, out NumberingType type, out NumberingAttribute attribute, out string name, out int id_10)
        {
            var strings = new List<string>(numbering.Split('_'));
            // Input with fewer than four segments, such as GT_Sprite, gives Other/Other, an empty
            // name and id 0 instead of throwing.
            if (strings.Count < 4)
            {
                type = NumberingType.Other;
                attribute = NumberingAttribute.Other;
                name = string.Empty;
                id_10 = 0;
                return;
            }
        
            //以_符号分割字符 第一个元素 GT 不需要
            type = Common.StringCommon.SrtingConversionEnum<NumberingType>(strings[1]);
            attribute = Common.StringCommon.SrtingConversionEnum<NumberingAttribute>(strings[2]);
            // Only the fourth segment becomes the name, so a name must contain no underscore to be
            // read back whole.
            name = strings[3];

            // A fifth segment is parsed as hex, so 0000001A gives 26, and any later segments are
            // ignored; non-hex text here makes int.Parse throw FormatException.
            id_10 = (strings.Count >= 5) ? int.Parse(strings[4], System.Globalization.NumberStyles.HexNumber) : 0;
        }
        /// <summary>
        /// 转换类型属性
        /// </summary>
        public static string Conversion(string numbering,NumberingType newType, NumberingAttribute newAttribute)
        {
            //转换
            Disassemble(numbering,out NumberingType type,out NumberingAttribute attribute,out string name,out int id_10);

            return Get(newType,newAttribute, name, id_10);
        }
        /// <summary>
        /// 转换类型
        /// </summary>
        public static string Conversion(string numbering, NumberingType newType)
        {
            // Keeps the parsed attribute, so short input comes back as GT_Prefab_Other_ with an
            // empty name.
            Disassemble(numbering,out NumberingType type,out NumberingAttribute attribute,out string name,out int id_10);

            return Get(newType, attribute, name, id_10);
        }
        /// <summary>
        /// 转换ID
        /// </summary>
        public static string Conversion(string numbering, int newId_10)
        {
            Disassemble(numbering, out NumberingType type, out NumberingAttribute attribute, out string name, out int id_10);

            // Passing 0 removes any existing id suffix.
            return Get(type, attribute, name, newId_10);
        }
         
    }
}

/*
 * Joins a sequence of strings into one text, with a line break after each.
 */
using System.Collections.Generic;
using System.Text;

namespace SelbeRia.Extensions
{
    public static class BaseExtensions
    {
        /// <summary>
        /// 转成字符串(每行一个)
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static string ToString(this IEnumerable<string> list)
        {
            var builder = new StringBuilder();

            foreach (var each in list)
            {
                // AppendLine ends every entry with Environment.NewLine, so on Windows ["a","b"]
                // gives "a\r\nb\r\n". An empty list gives an empty string, and a null entry yields
                // a bare line break.
                builder.AppendLine(each);
            }

            return builder.ToString();
        }

    }
}

/*
 * Holds the visible text of an HTML page; ToString gives what the last Parse produced, or an empty
 * string before any call.
 */
using System;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;

namespace Judicator
{
    /// <summary>
    /// 网页结构:Parse读入网页,ToString返回其文本
    /// </summary>
    public class HtmlStruct
    {
        string _Text = string.Empty;

        /// <summary>
        /// 去掉脚本、样式和标记,在换行和块元素结尾处分行,解码实体,去掉空行
        /// </summary>
        public void Parse(string html)
        {
            const RegexOptions options = RegexOptions.IgnoreCase | RegexOptions.Singleline;
            string text = Regex.Replace(html, @"<(script|style)\b.*?</\1\s*>", "", options);
            text = Regex.Replace(text, @"<br\b[^>]*>|</(p|div|h[1-6]|li|tr)\s*>", "\n", options);
            // Tags go before entities are decoded, so an encoded &lt; in the text stays as text
            // instead of being stripped as a tag.
            text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", ""));
            _Text = string.Join(Environment.NewLine, text.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0));
        }

        public override string ToString()
        {
            return _Text;
        }
    }
}

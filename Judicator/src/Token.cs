using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Judicator {
    /// <summary>
    /// Holds one marker used when splitting numbered rules, plus static helpers that turn Chinese
    /// numerals into digits. CharacterTokens and the two digit tokens hold a set of characters
    /// rather than a single marker.
    /// </summary>
    public class Token{

        public Token() { }

        /// <summary>
        /// 以名称、字符串和整数值构造Token
        /// </summary>
        /// <param name="name"></param>
        /// <param name="tokenString"></param>
        /// <param name="tValue"></param>
        public Token(string name, string tokenString, int tValue) {
            this._Name = name;
            this._TokenString = tokenString;
            this._TokenValue = tValue;
        }


        #region 字段

        /// <summary>
        ///  名称
        /// </summary>
        private string _Name = string.Empty;

        /// <summary>
        /// 标记符值
        /// </summary>
        private int _TokenValue = -1;

        /// <summary>
        /// 字符串
        /// </summary>
        private string _TokenString = "";

        /// <summary>
        /// 序号前缀"第"
        /// </summary>
        public static Token PreToken = new Token("SNPre", "第", 1);
        /// <summary>
        /// 序号后缀"章"
        /// </summary>
        public static Token EndToken = new Token("SNEnd", "章", 2);
        /// <summary>
        ///  序号后缀"条"
        /// </summary>
        public static Token EndToken2 = new Token("SNEnd1", "条", 3);
        /// <summary>
        ///  序号后缀"则"
        /// </summary>
        public static Token EndToken3 = new Token("SNEnd2", "则", 4);
        /// <summary>
        ///  总则
        /// </summary>
        public static Token TotalToken4 = new Token("TotalToken", "总则", 5);
        /// <summary>
        ///  目录
        /// </summary>
        public static Token CategoryToken = new Token("Category", "目录", 6);
        /// <summary>
        /// 点符号
        /// </summary>
        public static Token DotToken = new Token("Dot", ".", 10);
        /// <summary>
        ///  顿号
        /// </summary>
        public static Token DownDotToken = new Token("DownDot", "、", 12);

        /// <summary>
        ///  左括号
        /// </summary>
        public static Token LeftIncludeToken = new Token("LeftInclude", "(", 20);
        /// <summary> 
        /// 右括号
        /// </summary>
        public static Token RightIncludeToken = new Token("RightInclude", ")", 30);
        /// <summary>
        /// 字母符号
        /// </summary>
        public static Token CharacterTokens = new Token("Characters", "abcdefghijklmnopqrstuvwxyz", 40);

        /// <summary>
        /// 整数(汉字)
        /// </summary>
        public static Token ChineseDigitTokens = new Token("ChineseDigits", "零一二三四五六七八九十百千万亿", 50);

        /// <summary>
        /// 整数(大写汉字)
        /// </summary>
        public static Token ChineseCapsTokens = new Token("ChineseCaps", "壹贰叁肆伍陆柒捌玖拾", 60);

        /// <summary>
        /// 修任系项解析词性
        /// </summary>
        private string _GammerString;

        #endregion

        #region 静态方法

        /// <summary>
        /// Each run of plain Chinese numerals is replaced by its digits and the rest of the text is
        /// kept, e.g. "第十二条" becomes "第12条". Capital numerals are not matched here.
        /// </summary>
        public static string WordToNumber(string word) {
            //所有汉字数字
            string pattern = @"([零一二三四五六七八九十百千万亿])+";
            return Regex.Replace(word, pattern, o => Word2Number(o.Value));
        }


        /// <summary>
        /// 汉字数字转数值数字
        /// </summary>
        /// <param name="w"></param>
        /// <returns></returns>
        private static string Word2Number(string w) {
            // An empty string comes back unchanged. The pattern below reads a run as the part
            // before 亿, the part before 万 and the rest, each without its unit. A run it doesn't
            // match is returned as it came in; otherwise the parts are weighted by 100000000, 10000
            // and 1.
            if (w == "") return w;
            string digits = "零一二三四五六七八九";
            string units = "十百千";
            string[] bigUnits = { "万", "亿" };
            //含0~9、十、百、千、万、亿的正则表达式 
            string pattern = "^(?:([" + digits + units + "]+)" + bigUnits[1] + ")?(?:([" + digits + units + "]+)" + bigUnits[0] + ")?([" + digits + units + "]+)?$";
            //分割汉字数字 
            Match match = Regex.Match(w, pattern);
            //返回转换后数字 
            if (!match.Success) return w;
            else return (Convert.ToInt64(Group2Number(match.Groups[1].Value)) * 100000000 + Convert.ToInt64(Group2Number(match.Groups[2].Value)) * 10000 + Convert.ToInt64(Group2Number(match.Groups[3].Value))).ToString();
        }

        /// <summary>
        ///  汉字数字转数值数字
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private static int Group2Number(string str) {
            // Reads one group below 万. Example "二百零五": there is no leading 十, 零 is dropped to give
            // "二百五", the final 五 adds 5 and 二百 adds 200, so the result is 205.
            string digits = "零一二三四五六七八九";
            string[] units = { "十", "百", "千" };
            // A 十 that leads or follows 零 has no digit before it and counts as ten, so "十二" gives
            // 10 + 2 = 12 and "一千零十" 1010.
            int n = 0;
            //为1~19时.加10. 
            if (str.IndexOf(units[0]) == 0 || str.Contains(digits[0] + units[0])) n = 10;
            //将零移除 
            str = Regex.Replace(str, digits[0].ToString(), "");
            //为XY时.为X*10+Y
            if (Regex.IsMatch(str, "([" + digits + "])$")) {
                // Only the first match of each pattern counts, so each place value is added once.
                n = n + digits.IndexOf(Regex.Match(str, "([" + digits + "])$").Value[0]);
            }
            //XY时.为X*10+Y 
            if (Regex.IsMatch(str, "([" + digits + "])" + units[0])) {
                n = n + digits.IndexOf(Regex.Match(str, "([" + digits + "])" + units[0]).Value[0]) * 10;
            }
            //XYZ时.为X*100+Y*10+Z 
            if (Regex.IsMatch(str, "([" + digits + "])" + units[1])) {
                n = n + digits.IndexOf(Regex.Match(str, "([" + digits + "])" + units[1]).Value[0]) * 100;
            }
            //XYZM时.为X*1000+Y*100+Z*10+M 
            if (Regex.IsMatch(str, "([" + digits + "])" + units[2])) {
                n = n + digits.IndexOf(Regex.Match(str, "([" + digits + "])" + units[2]).Value[0]) * 1000;
            }
            return n;
        }
        #endregion

        #region 实例
        /// <summary>
        /// 字符转数字
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        protected static long CharToNumber(char c) {
            switch (c) {
                case '零': return 0;
                case '一': return 1;
                case '二': return 2;
                case '三': return 3;
                case '四': return 4;
                case '五': return 5;
                case '六': return 6;
                case '七': return 7;
                case '八': return 8;
                case '九': return 9;
                default: return -1;
            }
        }

        /// <summary>
        /// 字符转单位
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        protected static long CharToUnit(char c) {
            switch (c) {
                case '十': return 10;
                case '百': return 100;
                case '千': return 1000;
                case '万': return 10000;
                case '亿': return 100000000;
                default: return 1;
            }
        }

        /// <summary>
        /// 中文数字转换为整数
        /// </summary>
        /// <param name="cnum"></param>
        /// <returns></returns>
        public static long ParseCnToInt(string cnum) {
            // Only numerals and units are expected here, since any other character is read as unit
            // 1 and digit -1. Whitespace is removed first, and an empty string gives 0.
            string temp = Regex.Replace(cnum, @"\s+", "");
            long result = 1, tmpunit = 1, unit = 1, sum = 0;
            // Scans right to left. result holds the largest unit seen so far and tmpunit the
            // smaller unit inside it, and each digit adds digit × result × tmpunit. Example "二十万":
            // 万 sets result to 10000, 十 sets tmpunit to 10, and 二 adds 2 × 10000 × 10 = 200000.
            for (int i = temp.Length - 1; i > -1; i--) {
                unit = Token.CharToUnit(temp[i]);
                if (unit > result) {
                    result = unit;
                    tmpunit = 1;
                    // A unit in first position or after 零 has no digit before it and counts as one
                    // of itself, here and in the branch below, so "十二" gives 2 + 10 = 12, "十万"
                    // 100000 and "一千零十" 1010.
                    if (i == 0 || temp[i - 1] == '零') {
                        sum += result * tmpunit;
                    }
                    continue;
                }
                if (unit > tmpunit) {
                    tmpunit = unit;
                    if (i == 0 || temp[i - 1] == '零') {
                        sum += result * tmpunit;
                    }
                    continue;
                }
                sum += result * tmpunit * Token.CharToNumber(temp[i]);
            }
            return sum;
        }

        /// <summary>
        /// strChar是否匹配Token值
        /// </summary>
        /// <param name="strChar"></param>
        /// <returns></returns>
        public bool IsMatch(string strChar) {
            return this._TokenString == strChar;
        }

        /// <summary>
        /// Unlike IsMatch, which needs the whole marker string, this tests for a substring. That
        /// lets one character be checked against a set token such as ChineseDigitTokens. An empty
        /// argument always matches.
        /// </summary>
        public bool Contain(string strChar) {
            return this._TokenString.Contains(strChar);
        }
        #endregion

        #region 属性

        /// <summary>
        /// 名称 
        /// </summary>
        public string Name {
            get {
                return this._Name;
            }
            set {
                this._Name = value;
            }
        }

        /// <summary>
        /// Token的整数值
        /// </summary>
        public int TokenValue {
            get {
                return this._TokenValue;
            }
            set {
                this._TokenValue = value;
            }
        }

        /// <summary>
        ///  包含Token的字符串
        /// </summary>
        public string TokeString {
            get {
                return this._TokenString;
            }
            set {
                this._TokenString = value;
            }
        }

        /// <summary>
        /// 修任系项解析词性(外部实例时自行赋值和比较)
        /// </summary>
        public string GammerString {
            get {
                return this._GammerString;
            }
            set {
                this._GammerString = value;
            }
        }

        #endregion
    }
}

// Stand-in for the HtmlHelp CHM library, which no registry serves: it reads a CHM's table of contents and pages
// through Debian's libchm1. DumpingInfo is kept; nothing is dumped.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using HtmlHelp.ChmDecoding;

namespace HtmlHelp
{
    public class TOCItem
    {
        public string Name { get; set; }
        public List<TOCItem> Children { get; } = new List<TOCItem>();
        public string FileContents { get; set; }
    }

    public class TableOfContents
    {
        public List<TOCItem> TOC { get; } = new List<TOCItem>();
    }

    public class HtmlHelpSystem
    {
        public static string UrlPrefix { get; set; }
        public TableOfContents TableOfContents { get; private set; }

        public void OpenFile(string file, DumpingInfo info)
        {
            IntPtr chm = chm_open(file);
            if (chm == IntPtr.Zero) throw new FileNotFoundException("Cannot open CHM file", file);
            try
            {
                // /#SYSTEM: a 4-byte version, then entries of code, length and data
                byte[] system = Read(chm, "/#SYSTEM");
                string contents = null;
                int lcid = 0;
                for (int i = 4; i + 4 <= system.Length; i += 4 + BitConverter.ToUInt16(system, i + 2))
                {
                    int code = BitConverter.ToUInt16(system, i);
                    if (code == 0) contents = Encoding.ASCII.GetString(system, i + 4, BitConverter.ToUInt16(system, i + 2)).TrimEnd('\0');
                    if (code == 4) lcid = BitConverter.ToInt32(system, i + 4);
                }
                Encoding encoding = lcid == 0 ? Encoding.UTF8 : Encoding.GetEncoding(new CultureInfo(lcid).TextInfo.ANSICodePage);
                TableOfContents = new TableOfContents();
                // The .hhc sitemap: a <UL> right after an item holds that item's children
                Stack<List<TOCItem>> levels = new Stack<List<TOCItem>>();
                List<TOCItem> level = TableOfContents.TOC;
                TOCItem last = null;
                string sitemap = encoding.GetString(Read(chm, "/" + contents));
                foreach (Match m in Regex.Matches(sitemap, @"<(/?)ul\b[^>]*>|<object\b.*?</object>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
                {
                    if (m.Groups[1].Value == "/")
                        level = levels.Pop();
                    else if (m.Groups[1].Success)
                    {
                        levels.Push(level);
                        level = last == null ? level : last.Children;
                    }
                    else if (m.Value.IndexOf("text/sitemap", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        last = new TOCItem { Name = Param(m.Value, "Name") };
                        string local = Param(m.Value, "Local");
                        if (local != null)
                            last.FileContents = encoding.GetString(Read(chm, "/" + local.Split('#')[0]));
                        level.Add(last);
                        continue;
                    }
                    last = null;
                }
            }
            finally
            {
                chm_close(chm);
            }
        }

        static string Param(string item, string name)
        {
            Match m = Regex.Match(item, "<param\\s+name=\"" + name + "\"\\s+value=\"([^\"]*)\"", RegexOptions.IgnoreCase);
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
        }

        static byte[] Read(IntPtr chm, string path)
        {
            chmUnitInfo ui = new chmUnitInfo();
            if (chm_resolve_object(chm, path, ref ui) != 0) throw new FileNotFoundException("Not in CHM file", path);
            byte[] buffer = new byte[ui.length];
            chm_retrieve_object(chm, ref ui, buffer, 0, (long)ui.length);
            return buffer;
        }

        [StructLayout(LayoutKind.Sequential)]
        struct chmUnitInfo
        {
            public ulong start;
            public ulong length;
            public int space;
            public int flags;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 513)]
            public byte[] path;
        }

        [DllImport("libchm.so.1")]
        static extern IntPtr chm_open(string file);
        [DllImport("libchm.so.1")]
        static extern void chm_close(IntPtr chm);
        [DllImport("libchm.so.1")]
        static extern int chm_resolve_object(IntPtr chm, string path, ref chmUnitInfo ui);
        [DllImport("libchm.so.1")]
        static extern long chm_retrieve_object(IntPtr chm, ref chmUnitInfo ui, byte[] buffer, ulong address, long length);
    }
}

namespace HtmlHelp.ChmDecoding
{
    [Flags]
    public enum DumpingFlags
    {
        DumpTextTOC = 1,
        DumpBinaryTOC = 2,
        DumpTextIndex = 4,
        DumpBinaryIndex = 8,
        DumpStrings = 16,
        DumpUrlStr = 32
    }

    public enum DumpCompression
    {
        Medium
    }

    public class DumpingInfo
    {
        public DumpingInfo(DumpingFlags flags, string outputDir, DumpCompression compression)
        {
        }
    }
}

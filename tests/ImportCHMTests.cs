/*
 * Runs ImportCHM on a law.chm fixture and checks the names, order and SourceType 2 of the records,
 * the raw HTML kept when IsText is false, and FileNotFoundException for a missing file.
 */
using System.IO;
using System.Linq;
using Judicator.Function;
using Xunit;

public class ImportCHMTests
{
    static ImportCHM Perform(string file, bool isText)
    {
        ImportCHM import = new ImportCHM();
        import.CHMFile = file;
        import.IsText = isText;
        import.Perform();
        return import;
    }

    [Fact]
    public void LeavesComeInContentsOrderAsRawHtml()
    {
        ImportCHM import = Perform("law.chm", false);
        Assert.Equal(new[] { "第一章 总则", "第二章", "附则" }, import.Source.Select(l => l.Name));
        Assert.All(import.Source, l => Assert.Equal(2, l.SourceType));
        Assert.Equal("<html><body><p>第二条 丁</p></body></html>\n", import.Source[1].LawSource);
    }

    [Fact]
    public void IsTextGivesThePageText()
    {
        ImportCHM import = Perform("law.chm", true);
        // The expected text has its entity decoded and its lines trimmed and joined by
        // Environment.NewLine, as HtmlStruct.Parse produces.
        Assert.Equal(string.Join(System.Environment.NewLine, "总则", "第一条 甲&乙", "第十二条", "丙"), import.Source[0].LawSource);
    }

    [Fact]
    public void MissingFileThrows()
    {
        Assert.Throws<FileNotFoundException>(() => Perform("missing.chm", false));
    }
}

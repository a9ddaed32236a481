/*
 * Loads the leaf entries of a CHM file's table of contents into the Source list as TabLawlib
 * records, and can run as a queued work item. Perform waits one second and then calls LoadCHM.
 * LoadCHM clears Source, opens CHMFile through the shared HtmlHelpSystem reader, and walks each
 * top-level TOC entry through LoadToc. CHMFile, and IsText if wanted, must be set before either
 * method runs.
 */
using BlackHen.Threading;
using HtmlHelp;
using HtmlHelp.ChmDecoding;
using Judicator.Data;
using Slf;
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
namespace Judicator.Function
{
    /// <summary>
    /// CHM导入文档
    /// </summary>
    public class ImportCHM : ImportBase, IWorkItem
    {
        bool _IsText;
        string _CHMFile;
        Exception _FailedException;
        ThreadPriority _Priority;
        HtmlHelpSystem _reader;
        DumpingInfo _dmpInfo;
        Slf.ILogger logger;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ImportCHM()
            : base()
        {
            _reader = new HtmlHelpSystem();
            // UrlPrefix is set through the type name, so every construction resets it for all
            // HtmlHelpSystem readers in the process.
            HtmlHelpSystem.UrlPrefix = @"mk:@MSITStore:";
            logger = LoggerService.GetLogger();
            // TEMP is read first and TMP is tried when TEMP is missing or empty.
            string tempDir = Environment.GetEnvironmentVariable("TEMP");
            if (string.IsNullOrEmpty(tempDir)) tempDir = Environment.GetEnvironmentVariable("TMP");
            // The flags request text and binary TOC, text and binary index, strings and URL
            // strings, and pass tempDir and medium compression to the reader.
            _dmpInfo = new DumpingInfo(
                DumpingFlags.DumpTextTOC | DumpingFlags.DumpBinaryTOC | DumpingFlags.DumpTextIndex | DumpingFlags.DumpBinaryIndex | DumpingFlags.DumpStrings | DumpingFlags.DumpUrlStr,
                tempDir,DumpCompression.Medium);
        }
        /// <summary>
        /// 开始加载法规
        /// </summary>
        public void LoadCHM()
        {
            logger.Info("载入文件源:"+CHMFile);
            // Clearing first keeps entries from an earlier load out of the new result.
            Source.Clear();
            _reader.OpenFile(CHMFile,_dmpInfo);
            foreach (var toc in _reader.TableOfContents.TOC)
            {
                LoadToc(toc);
            }
            logger.Info(string.Format("载入成功!共载入{0}个法规源文件",Source.Count));
        }

        /// <summary>
        /// Depth-first walk in which an entry with children only recurses and adds no record of its
        /// own. For example, chapter A holding pages B and C adds two records, B and C, and none
        /// for A.
        /// </summary>
        private void LoadToc(TOCItem toc)
        {
            HtmlStruct es = new HtmlStruct();
            TabLawlib srcfile;
            if (toc.Children.Count > 0)
            {
                foreach (var itoc in toc.Children)
                {
                    LoadToc(itoc);
                }
            }
            else
            {
                srcfile = new TabLawlib();
                srcfile.Name = toc.Name;
                // With IsText, the contents go through HtmlStruct.Parse and are stored as its
                // ToString result; otherwise the raw contents are kept.
                if (IsText)
                {
                    es.Parse(toc.FileContents);
                    srcfile.LawSource = es.ToString();
                }
                else
                {
                    srcfile.LawSource = toc.FileContents;
                }
                srcfile.SourceType = 2;
                Source.Add(srcfile);
                logger.Info("载入【" + srcfile.Name + "】");
            }

        }

        public string CHMFile
        {
            get { return _CHMFile; }
            set { _CHMFile = value; }
        }

        public bool IsText
        {
            get { return _IsText; }
            set { _IsText = value; }
        }

        #region ImportBase Members

        public override string Remark
        {
            get { return "从CHM文件导入条规"; }
        }

        public override Judicator.ImportType ImportSelection
        {
            get { return ImportType.Chm; }
        }

        #endregion


        #region IWork Members

        public IWorkQueue WorkQueue { get; set; }

        public WorkItemState State { get; set; }

        #endregion

        #region IWorkItem Members

        public Exception FailedException
        {
            get { return _FailedException; }
            set { _FailedException = value; }
        }

        public ThreadPriority Priority
        {
            get { return _Priority; }
            set { _Priority = value; }
        }

        public void Perform()
        {
            // Every run waits one second before loading.
            Thread.Sleep(1000);
            LoadCHM();
        }

        #endregion
    }
}

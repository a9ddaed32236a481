/*
 * Imports the CHM named by the first argument as page text, inserts every record into TabLawlib
 * while the shared connection is open, then prints each unassigned law with its numerals rewritten
 * by Token.WordToNumber.
 */
using System;
using Judicator;
using Judicator.Data;
using Judicator.Function;
using MyOrm;
using MyOrm.Common;

namespace Example
{
    /// <summary>
    /// 从参数给出的CHM文件导入法规,存入数据库,再打印总库中未分配部门的法规
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            // With no argument, args[0] throws IndexOutOfRangeException before anything is
            // imported.
            ImportCHM import = new ImportCHM();
            import.CHMFile = args[0];
            import.IsText = true;
            import.Perform();
            MyOrm.Configuration.DefaultConnection.Open();
            IObjectDAO dao = new ObjectDAO<TabLawlib>();
            foreach (TabLawlib law in import.Source)
                dao.Insert(law);
            MyOrm.Configuration.DefaultConnection.Close();
            foreach (TabLawlibView law in new LoadLawlibUnparsed().All())
                Console.WriteLine(law.ID + " " + law.Name + Environment.NewLine + Token.WordToNumber(law.LawSource));
        }
    }
}

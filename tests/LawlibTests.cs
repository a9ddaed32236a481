/*
 * Tests ObjectDAO<TabLawlib> and LoadLawlibUnparsed against a database rebuilt in the constructor,
 * which xUnit runs again for each test, so no test sees another's changes. The four seed rows get
 * IDs 1 to 4 in insertion order, and the ID expectations rely on that.
 */
using System.Data.Common;
using System.IO;
using System.Linq;
using Judicator.Data;
using Judicator.Function;
using MyOrm;
using MyOrm.Common;
using Xunit;

public class LawlibTests
{
    readonly ObjectDAO<TabLawlib> dao = new ObjectDAO<TabLawlib>();

    // A fresh law.db from Schema.sql with four laws; the connection is left open.
    public LawlibTests()
    {
        DbConnection connection = Configuration.DefaultConnection;
        // Closing releases the database file left open by the previous test so File.Delete can
        // remove it; Close on a closed connection and Delete on a missing file both do nothing.
        connection.Close();
        File.Delete("law.db");
        connection.Open();
        DbCommand command = connection.CreateCommand();
        command.CommandText = File.ReadAllText("Schema.sql");
        command.ExecuteNonQuery();
        dao.Insert(new TabLawlib { Name = "Alpha law", SourceType = 2 });
        dao.Insert(new TabLawlib { Name = "Beta rule", SourceType = 2, Department_ID = 1 });
        dao.Insert(new TabLawlib { Name = "Gamma's law", SourceType = 2 });
        dao.Insert(new TabLawlib { Name = "Delta rule", SourceType = 2, Department_ID = 2 });
    }

    string[] Names(Condition condition)
    {
        return dao.Search(condition).Select(l => l.Name).ToArray();
    }

    [Fact]
    public void AllReturnsTheLawsWithoutDepartment()
    {
        Configuration.DefaultConnection.Close();
        var all = new LoadLawlibUnparsed().All();
        Assert.Equal(new[] { "Alpha law", "Gamma's law" }, all.Select(l => l.Name));
        // Alpha and Gamma, inserted first and third without Department_ID, have IDs 1 and 3.
        Assert.Equal(new int?[] { 1, 3 }, all.Select(l => l.ID));
    }

    [Fact]
    public void DaoCallsChangeTheRowOfTheKey()
    {
        IObjectDAO idao = dao;
        TabLawlib beta = dao.Search(new SimpleCondition("ID", 2)).Single();
        beta.Name = "Beta changed";
        Assert.True(idao.Update(beta));
        Assert.True(idao.Delete(new TabLawlib { ID = 1 }));
        Assert.True(idao.DeleteByKeys(3));
        Assert.False(idao.Update(new TabLawlib { ID = 9 }));
        Assert.False(idao.Delete(new TabLawlib { ID = 9 }));
        Assert.False(idao.DeleteByKeys(9));
        // No row has ID 9, so Update affects nothing and the || falls through to Insert, adding
        // row 9.
        Assert.True(idao.UpdateOrInsert(new TabLawlib { ID = 9, Name = "New" }));
        // Row 4 exists, so only Update runs, and the null Department_ID of the new object clears
        // the stored 2.
        Assert.True(idao.UpdateOrInsert(new TabLawlib { ID = 4, Name = "Delta changed" }));
        Assert.Equal(new[] { "Beta changed", "Delta changed", "New" }, Names(null));
        // Beta was updated from the object Search returned, so it keeps Department_ID 1.
        Assert.Equal(1, dao.Search(null)[0].Department_ID);
    }

    [Fact]
    public void SearchTurnsConditionsIntoQueries()
    {
        ConditionSet or = new ConditionSet(ConditionJoinType.Or);
        or.Add(new SimpleCondition("Name", ConditionOperator.StartsWith, "Alpha"));
        or.Add(new SimpleCondition("Department_ID", ConditionOperator.LargerThan, 1));
        // Alpha law matches Alpha%; of the Department_ID values 1 and 2 only Delta's 2 is larger
        // than 1.
        Assert.Equal(new[] { "Alpha law", "Delta rule" }, Names(or));
        Assert.Equal("(Name StartsWith Alpha) Or (Department_ID LargerThan 1)", or.ToString());
        ConditionSet and = new ConditionSet(new Condition[] {
            new SimpleCondition("Name", ConditionOperator.EndsWith, "rule"),
            new SimpleCondition("Department_ID", ConditionOperator.NotSmallerThan, 2) });
        // Both rule names end in rule, but NOT (Department_ID < 2) drops Beta with 1.
        Assert.Equal(new[] { "Delta rule" }, Names(and));
        Assert.Equal(new[] { "Beta rule", "Delta rule" }, Names(new SimpleCondition("Name", ConditionOperator.NotContains, "law")));
        // The apostrophe is bound as part of a parameter value, so equality matches the name
        // exactly.
        Assert.Equal(new[] { "Gamma's law" }, Names(new SimpleCondition("Name", "Gamma's law")));
    }
}

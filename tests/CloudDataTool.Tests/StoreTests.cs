/*
 * Exercises SysData's store on the real config/data.sqlite. The constructor deletes that file and
 * calls SysData.Init, so every test begins with empty tables. Tests save through User,
 * SysData.SaveInterfaceName and SysData.SaveKeyValue, call Init again to reload SysData's fields,
 * and compare the results.
 */
using System.IO;
using System.Text;
using Microsoft.Data.Sqlite;
using Xunit;

namespace CloudDataTool.Tests
{
    /// <summary>
    /// The stored account, interface names and settings. Each test starts from a fresh
    /// SysData.Init() on a new config/data.sqlite; the tests of one class run one after another,
    /// and no other class touches SysData.
    /// </summary>
    public class StoreTests
    {
        public StoreTests()
        {
            // Without the delete, Init would reopen rows left by an earlier test.
            if (File.Exists(SqlString.DB_NAME))
            {
                File.Delete(SqlString.DB_NAME);
            }
            SysData.Init();
        }

        [Fact]
        public void InitCreatesKeyedStoreAndLoadsWhatWasStored()
        {
            var header = new byte[16];
            using (var fs = File.OpenRead(SqlString.DB_NAME))
            {
                fs.ReadExactly(header);
            }
            // A plain SQLite file begins with this 16-byte header; a different header shows the
            // file is encrypted with the password.
            Assert.NotEqual("SQLite format 3\0", Encoding.ASCII.GetString(header));
            // The wrong password fails on the first statement with a SqliteException.
            Assert.Throws<SqliteException>(() => new DbHelper(SqlString.DB_NAME, "wrong").HasResult("select 1"));
            foreach (var table in new[] { "User", "InterfaceKeyValue", "KeyValues" })
            {
                // Init created all three tables from their classes.
                Assert.True(SysData.db.HasResult("select name from sqlite_master where name=@name", new SqliteParameter("@name", table)));
            }
            Assert.Null(SysData.user);

            new User("ann", "pw").Save();
            // A second Init loads the saved account into SysData.user.
            SysData.Init();
            Assert.Equal("ann", SysData.user.Name);
        }

        [Fact]
        public void UserSaveInsertsThenUpdatesRowOneAndDeleteRemovesIt()
        {
            Assert.Null(User.Query());
            new User("ann", "pw").Save();
            // Quotes in the name and password survive because values are bound as parameters.
            new User("o'neil", "p'w") { Site = "s1" }.Save();

            var user = User.Query();
            // Both users were built without an Id and share row 1, so the second Save overwrote
            // the first and one row remains.
            Assert.Equal(1, user.Id);
            Assert.Equal("o'neil", user.Name);
            Assert.Equal("p'w", user.Password);
            Assert.Equal("s1", user.Site);
            Assert.Equal(1, SysData.db.QueryBySql("select * from User").Rows.Count);

            // Another account's row is updated and deleted by its own Id, leaving row 1 as it was.
            new User("bob", "pw", 2).Save();
            new User("eve", "pw2", 2).Save();
            // Query with an Id string reads that row only.
            Assert.Equal("eve", User.Query("2").Name);
            new User("eve", "pw2", 2).Delete();
            Assert.Null(User.Query("2"));
            Assert.Equal("o'neil", User.Query().Name);

            user.Delete();
            Assert.Null(User.Query());
        }

        [Fact]
        public void InterfaceNamesAreSavedAndReloaded()
        {
            Assert.True(SysData.SaveInterfaceName("D1", "AI1", "Temp"));
            Assert.Equal("Temp", SysData.GetInferfaceName("D1", "AI1"));
            // An empty name still saves and returns true.
            Assert.True(SysData.SaveInterfaceName("D1", "AI2", ""));

            SysData.Init();
            Assert.Equal("AI1:Temp", SysData.GetInterfaceText("D1", "AI1"));
            Assert.Equal("AI2:", SysData.GetInterfaceText("D1", "AI2"));
            // After reload only the AI1 entry is in the map, yet GetInterfaceText still gives
            // "AI2:" for the empty name.
            Assert.Single(SysData.interfaceKeyValues);

            // Saving on the same key replaces "Temp".
            Assert.True(SysData.SaveInterfaceName("D1", "AI1", "Humidity"));
            Assert.Equal("Humidity", SysData.GetInferfaceName("D1", "AI1"));
        }

        [Fact]
        public void SettingsComeBackTypedOrAsDefault()
        {
            SysData.SaveKeyValue(Strings.KEY_DEFAULTRANGE, "7");
            SysData.SaveKeyValue(Strings.KEY_DEFAULTSTATE, "on");

            SysData.Init();
            // The stored "7" comes back as int 7, typed by the default argument.
            Assert.Equal(7, SysData.GetKeyValue(Strings.KEY_DEFAULTRANGE, 0));
            Assert.Equal("on", SysData.GetKeyValue<string>(Strings.KEY_DEFAULTSTATE, null));
            Assert.Equal(3, SysData.GetKeyValue(Strings.KEY_ONLYREG, 3));
            // "on" cannot become an int, so the default 3 is returned.
            Assert.Equal(3, SysData.GetKeyValue(Strings.KEY_DEFAULTSTATE, 3));
        }
    }
}

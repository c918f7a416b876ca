/*
 * Checks that MyXML reads the profile list without duplicates and that saved mouse data reads
 * back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using LORVEZA;
using Xunit;

namespace Tests
{
    public class ProfileStoreTests
    {
        [Fact]
        public void TheProfileListReadsAgainAndSavedMouseDataReadsBack()
        {
            ProgramData.Fresh();
            MyXML store = new MyXML();
            string dataBase = Path.Combine(ProgramData.Root, "XMLFile", "DataBase.xml");
            store.ReadDataBase(dataBase);
            // A second read of the same file must leave the lists as after one read, not doubled.
            store.ReadDataBase(dataBase);
            Assert.Equal(new[] { "配置_1.xml" }, store.liConfigName);
            Assert.Equal(new[] { "默认" }, store.liConfigApp);

            string file = Path.Combine(ProgramData.Root, "mouse.xml");
            MyXML.SaveAllMouseData(file, new ArrayList(), new List<ArrayList> { new ArrayList { 3, 1, 9, 2, 4, 1, 0, 10 } }, new ArrayList { "", "3", "", "", "" });
            ArrayList relation = new ArrayList();
            List<ArrayList> macros = new List<ArrayList>();
            string device = null;
            // The macro was saved as integers and comes back as strings.
            MyXML.ReadMouseConfigure(file, ref relation, ref macros, ref device);
            Assert.Equal(new[] { "3", "1", "9", "2", "4", "1", "0", "10" }, macros[0].ToArray());
        }
    }
}

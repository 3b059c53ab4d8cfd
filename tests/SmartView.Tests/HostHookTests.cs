/*
 * Fires host-side calls through SmartViewHost.Step while a SmartView window is open, and checks
 * what the add-in does in response. It covers external-user password encryption, closing every
 * SmartView window, and adding, renaming and moving a list in the window's tree.
 */
using System;
using Microsoft.Dexterity.Applications;
using Xunit;

namespace GpAddIns.Tests
{
    /// <summary>003: the host hooks GpAddIn.Initialize sets, fired as the host fires them, with a window open.</summary>
    public class HostHookTests : SmartViewWindowTest, IDisposable
    {
        void IDisposable.Dispose()
        {
            // The base cleanup runs first, then any SVNEW row the tree test wrote is deleted from
            // the host's table.
            Dispose();
            var lists = SmartView.Tables.SvSmartLists;
            lists.SmartListId.Value = "SVNEW";
            // Get finds the row only after the tree test has run, so other tests close the table
            // untouched.
            if (lists.Get() == Microsoft.Dexterity.Bridge.TableError.NoError)
            {
                lists.Remove();
            }

            lists.Close();
        }

        [Fact]
        public void AnExternalUsersPasswordComesBackFromEncryptAndDecrypt()
        {
            // The host's own functions give the text they are handed; the add-in replaces the result.
            var functions = SmartView.Forms.SvExternalUsers.Functions;
            SmartViewHost.Step("--answer", "SmartView.Forms.SvExternalUsers.Functions.Encrypt", "Pa55 wörd", "Pa55 wörd");
            var encrypted = functions.Encrypt.Invoke("Pa55 wörd");
            // Decrypt is also set to echo, so getting the original text back depends on the
            // add-in's handler.
            SmartViewHost.Step("--answer", "SmartView.Forms.SvExternalUsers.Functions.Decrypt", encrypted, encrypted);

            Assert.NotEqual("Pa55 wörd", encrypted);
            Assert.Equal("Pa55 wörd", functions.Decrypt.Invoke(encrypted));
        }

        [Theory]
        [InlineData("--invoke", "SmartView.Procedures.CloseSmartViewWindows")]
        [InlineData("--close", "Dynamics.Forms.MainMenu")]
        public void EveryOpenSmartViewWindowCloses(string step, string path)
        {
            // Opening a second window alongside the base class's gives the two that both the
            // procedure call and the main-menu close must shut.
            Answering("OK", () => SmartViewHost.Step("--invoke", "SmartView.Procedures.OpenSmartView", "0"));
            var open = SmartViewHost.Windows.Count;

            SmartViewHost.Step(step, path);

            Assert.Equal(2, open);
            Assert.Empty(SmartViewHost.Windows);
        }

        [Fact]
        public void TheTreeGainsANewListAndRenamesOrMovesAnUpdatedOne()
        {
            // SmartList Builder saves a new list in the host's table, then tells SmartView.
            SmartViewHost.Step("--row", "SmartView.Tables.SvSmartLists", "SmartListId=SVNEW", "SmartListName=New Customers", "ProductId=0", "Series=2");
            // Series 2 puts the list under Sales, and a later series of 3 moves it under
            // Purchasing.
            SmartViewHost.Step("--invoke", "SmartView.Procedures.AddNewList", "SVNEW");
            var added = Window.FindSmartListNode("SVNEW");
            var addedUnder = added.ParentNode.GetDisplayText(0) + "/" + added.GetDisplayText(0);

            SmartViewHost.Step("--row", "SmartView.Tables.SvSmartLists", "SmartListId=SVNEW", "SmartListName=Renamed Customers", "ProductId=0", "Series=2");
            SmartViewHost.Step("--invoke", "SmartView.Procedures.UpdateList", "SVNEW");
            var renamed = Window.FindSmartListNode("SVNEW");
            var renamedUnder = renamed.ParentNode.GetDisplayText(0) + "/" + renamed.GetDisplayText(0);

            SmartViewHost.Step("--row", "SmartView.Tables.SvSmartLists", "SmartListId=SVNEW", "SmartListName=Renamed Customers", "ProductId=0", "Series=3");
            SmartViewHost.Step("--invoke", "SmartView.Procedures.UpdateList", "SVNEW");
            var moved = Window.FindSmartListNode("SVNEW");

            Assert.Equal("Sales/New Customers", addedUnder);
            // A rename updates the existing node instead of adding a new one.
            Assert.Same(added, renamed);
            Assert.Equal("Sales/Renamed Customers", renamedUnder);
            Assert.Equal("Purchasing/Renamed Customers", moved.ParentNode.GetDisplayText(0) + "/" + moved.GetDisplayText(0));
        }
    }
}

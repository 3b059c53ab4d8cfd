using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using lanleRa.Dynamics.GP.SmartView;
using lanleRa.Dynamics.GP.SmartView.Dialogs;
using Xunit;

namespace GpAddIns.Tests
{
    /// <summary>
    /// A SmartView window opened through the host, as a user works it: its controls, the lists in its
    /// tree, the message boxes it shows (answered), and what the host saw meanwhile. Closes every window
    /// and dialog when the test ends.
    /// </summary>
    public abstract class SmartViewWindowTest : IDisposable
    {
        private readonly int seenFrom;
        protected readonly List<string> Messages = new List<string>();
        protected FormSmartView Window;

        protected SmartViewWindowTest()
        {
            SmartViewHost.Start();
            seenFrom = SmartViewHost.Seen.Count;
            var before = SmartViewHost.Windows;
            Answering("OK", () => SmartViewHost.Step("--invoke", "SmartView.Procedures.OpenSmartView", "0"));
            Window = SmartViewHost.Windows.Except(before).Single();
        }

        public virtual void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Reverse().ToList())
            {
                form.Close();
            }
            Application.DoEvents();
        }

        /// <summary>What the host saw since the test began.</summary>
        protected List<string> Seen => SmartViewHost.Seen.Skip(seenFrom).ToList();

        /// <summary>The host's invokes of a procedure or function, with their arguments.</summary>
        protected List<string> Invoked(string name) => Seen.Where(l => l.StartsWith("invoke " + name + "(")).Select(l => l.Substring(7)).ToList();

        /// <summary>A control or value the window holds, by its field's name.</summary>
        protected T Field<T>(string name) => (T)typeof(FormSmartView).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Window);

        protected TreeList Tree => Field<TreeList>("SmartListTreeList");

        protected static IEnumerable<TreeListNode> All(IEnumerable<TreeListNode> nodes) => nodes.SelectMany(n => new[] { n }.Concat(All(n.Nodes)));

        protected TreeListNode Node(string tag, int level) => All(Tree.Nodes).FirstOrDefault(n => n.Level == level && n.Tag.ToString() == tag);

        /// <summary>Runs a user's action; each message box it shows is read and answered with the button named.</summary>
        protected void Answering(string button, Action action)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    Messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    var answer = box.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == button);
                    if (answer != null) answer.PerformClick(); else box.Close();
                }
            };
            timer.Start();
            try
            {
                action();
                Application.DoEvents();
            }
            finally
            {
                timer.Dispose();
            }
        }

        /// <summary>Chooses a list (level 1) or a favorite (level 2) in the tree.</summary>
        protected void Choose(string tag, int level = 1) => Answering("OK", () => Tree.SetFocusedNode(Node(tag, level)));

        protected void Click(string button, string answer = "OK") => Answering(answer, () => Field<BarItem>(button).PerformClick());

        /// <summary>
        /// The rows SQL Server answers for the list's SELECT, in its columns (the keys, then each field
        /// under its display name), put in the grid as the list's refresh does after its query; the key
        /// columns are hidden, the count and formats set as it sets them.
        /// </summary>
        protected void Rows(string[] columns, params object[][] rows)
        {
            var table = new DataTable("Header");
            for (var i = 0; i < columns.Length; i++)
            {
                table.Columns.Add(columns[i], rows[0][i].GetType());
            }
            foreach (var row in rows)
            {
                table.Rows.Add(row);
            }
            Window.SmartViewGrid.DataSource = table;
            Window.SmartViewGrid.Views[0].PopulateColumns();
            foreach (var step in new[] { "HideKeyFieldColumns", "UpdateRecordCount", "SetFormats" })
            {
                typeof(FormSmartView).GetMethod(step, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Window, null);
            }
        }
    }

    /// <summary>
    /// 003: favorites added, edited and removed through the window and saved into the host's
    /// tables; the tree follows. Then the rules they rest on: who and where a favorite is for, and a
    /// locked favorite.
    /// </summary>
    public class FavoriteTests : SmartViewWindowTest
    {
        private static readonly string[] GridColumns = { "CUSTNMBR", "Customer Number", "Customer Name", "Balance" };

        private static AddFavoriteDialog Dialog => Application.OpenForms.OfType<AddFavoriteDialog>().SingleOrDefault();

        private static T Part<T>(AddFavoriteDialog dialog, string name) => (T)typeof(AddFavoriteDialog).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);

        private void Save(AddFavoriteDialog dialog) => Answering("OK", () => Part<Button>(dialog, "buttonSave").PerformClick());

        /// <summary>The ticks of a dialog's tree: each node as tag=ticked, under its group's tag.</summary>
        private static string Ticks(AddFavoriteDialog dialog, string tree) => string.Join(" ", Part<TreeView>(dialog, tree).Nodes.Cast<TreeNode>()
            .OrderBy(n => n.Tag.ToString())
            .Select(n => n.Nodes.Count == 0 ? n.Tag + "=" + n.Checked : n.Tag + ":" + string.Join(",", n.Nodes.Cast<TreeNode>().Select(c => c.Tag + "=" + c.Checked))));

        private string Favorites(string smartlistId) => string.Join(", ", Node(smartlistId, 1).Nodes.Select(n => n.Tag + " " + n.GetDisplayText(0)));

        [Fact]
        public void AFavoriteIsAddedEditedAndRemovedAndTheTreeFollows()
        {
            Choose("SVGRID");
            Rows(GridColumns, new object[] { "AARON001", "AARON001", "Aaron Fitz", 120m }, new object[] { "ADAM0001", "ADAM0001", "Adam Park", 40m });
            Answering("OK", () => Window.gridView1.ActiveFilterString = "[Balance] > 100");
            Rows(GridColumns, new object[] { "AARON001", "AARON001", "Aaron Fitz", 120m });
            Window.gridView1.Columns["Customer Name"].GroupIndex = 0;

            Click("buttonAddFavorite");
            Dialog.txtFavoriteName.Text = "Big balances";
            Dialog.txtDescription.Text = "Over a hundred";
            Save(Dialog);

            Assert.Equal(new[] { "SaveFavorite(0, Big balances, SVGRID, , [Balance] > 100, Over a hundred, 0, False, False, 1000)" }, Invoked("SaveFavorite"));
            // The columns in the grid's order, the grouped one last, the balance with its sum; the group
            // by its grid column.
            Assert.Equal(new[] { "SaveFavoriteColumn(7, 1, 1, 1, 0, 0, 0, 0)", "SaveFavoriteColumn(7, 2, 1, 3, 0, 0, 1, 1)", "SaveFavoriteColumn(7, 3, 1, 2, 0, 0, 0, 0)" }, Invoked("SaveFavoriteColumn"));
            Assert.Equal(new[] { "SaveFavoriteGroup(7, 1, 2, 0)" }, Invoked("SaveFavoriteGroup"));
            Assert.Equal(new[] { "RemoveAllFavoriteStatuses(7)" }, Invoked("RemoveAllFavoriteStatuses"));
            Assert.Equal(new[] { "SaveFavoriteUser(7, 2, sa)", "SaveFavoriteCompany(7, 2)" }, Invoked("SaveFavoriteUser").Concat(Invoked("SaveFavoriteCompany")));
            Assert.Equal("7 Big balances, 8 Locked view, 10 Clerks in Three", Favorites("SVGRID"));
            Assert.Equal("7", Tree.FocusedNode.Tag);

            Click("buttonEditFavorite");
            Assert.Equal(new[] { "Big balances", "Over a hundred" }, new[] { Dialog.txtFavoriteName.Text, Dialog.txtDescription.Text });
            Dialog.txtFavoriteName.Text = "Bigger balances";
            Save(Dialog);

            Assert.Equal("SaveFavorite(7, Bigger balances, SVGRID, , [Balance] > 100, Over a hundred, 0, False, False, 1000)", Invoked("SaveFavorite").Last());
            Assert.Contains("RemoveAllFavoriteColumns(7)", Invoked("RemoveAllFavoriteColumns"));
            Assert.Equal("7 Bigger balances, 8 Locked view, 10 Clerks in Three", Favorites("SVGRID"));

            Click("buttonDeleteFavorite", "Yes");

            Assert.Equal("Are you sure you want to delete this favorite?", Messages.Last());
            Assert.Equal(new[] { "DeleteFavorite(7)" }, Invoked("DeleteFavorite"));
            Assert.Equal("8 Locked view, 10 Clerks in Three", Favorites("SVGRID"));
        }

        [Fact]
        public void AddingAFavoriteBeforeAListIsChosenIsRefusedWithItsMessage()
        {
            Answering("OK", () => Field<ToolStripMenuItem>("addFavoriteToolStripMenuItem").PerformClick());

            Assert.Equal(new[] { "SmartList has not been selected" }, Messages);
            Assert.Null(Dialog);
        }

        [Fact]
        public void ANewFavoriteTicksOnlyThisUserAndCompanyAndAnExtenderListOffersOnlyThisCompany()
        {
            using (var dialog = new AddFavoriteDialog(2, "sa") { SmartListId = "SVGRID" })
            {
                dialog.DisplayUsers();
                dialog.DisplayCompanies();

                // Roles (1), users (2) and SmartView users (3).
                Assert.Equal("1:AR_CLERK=False 2:LESSON1=False,sa=True 3:web1=False", Ticks(dialog, "treeUsers"));
                Assert.Equal("2=True 3=False", Ticks(dialog, "treeCompanies"));

                dialog.SmartListId = ":2:CONTACTS";
                dialog.DisplayCompanies();

                Assert.Equal("2=True", Ticks(dialog, "treeCompanies"));
            }
        }

        [Fact]
        public void ASavedFavoriteTicksWhatTheHostKeepsAndSavesEachChoiceUnderItsKind()
        {
            Choose("10", 2);
            Click("buttonEditFavorite");

            Assert.Equal("For the AR clerks", Dialog.txtDescription.Text);
            Assert.Equal("1:AR_CLERK=True 2:LESSON1=False,sa=False 3:web1=True", Ticks(Dialog, "treeUsers"));
            Assert.Equal("2=False 3=True", Ticks(Dialog, "treeCompanies"));
            Save(Dialog);

            Assert.Equal(new[] { "SaveFavoriteUser(10, 1, AR_CLERK)", "SaveFavoriteUser(10, 3, web1)" }, Invoked("SaveFavoriteUser"));
            Assert.Equal(new[] { "SaveFavoriteCompany(10, 3)" }, Invoked("SaveFavoriteCompany"));

            // For all users and all companies, none is saved one by one.
            Click("buttonEditFavorite");
            Dialog.allUsersCheckBox.Checked = true;
            Dialog.allCompaniesCheckBox.Checked = true;
            Save(Dialog);

            Assert.EndsWith(", True, True, 0)", Invoked("SaveFavorite").Last());
            Assert.Equal(2, Invoked("SaveFavoriteUser").Count);
            Assert.Single(Invoked("SaveFavoriteCompany"));
        }

        [Fact]
        public void ALockedFavoriteIsNeitherEditedNorRemoved()
        {
            Choose("8", 2);

            Click("buttonEditFavorite");
            Click("buttonDeleteFavorite", "Yes");

            Assert.Equal(new[] { "This favorite has been locked", "This favorite has been locked and cannot be deleted" }, Messages);
            Assert.Null(Dialog);
            Assert.Empty(Invoked("DeleteFavorite"));
            Assert.NotNull(Node("8", 2));
        }
    }
}

/*
 * Exercises the question library kept in an XML file: folders, tests and questions are saved
 * through TestDBAccess, loaded back as a tree and deleted together. The static file paths are
 * pointed at a temporary folder for the run and put back in finally, so the library at the usual
 * paths is left as it was. The starting file is the tests.xml copied in from the test output.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MMTestCreator.Tests
{
    public class LibraryTests
    {
        private static TestQuestion Question(int testId, string question, string txt)
        {
            TestQuestion q = new TestQuestion();
            q.test_id = testId;
            q.question = question;
            q.txt = txt;
            q.Save(null);
            return q;
        }

        [Fact]
        public void FoldersTestsAndQuestionsAreSavedLoadedAsATreeAndDeleted()
        {
            string dir = Path.Combine(Path.GetTempPath(), "mmtc-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string[] paths = { TestDBAccess.DBPath, TestDBAccess.pictPath, TestDBAccess.delPath };
            TestDBAccess.DBPath = Path.Combine(dir, "tests.xml");
            TestDBAccess.pictPath = Path.Combine(dir, "testPics");
            TestDBAccess.delPath = Path.Combine(dir, "testPics", "delList.lst");
            try
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tests.xml"), TestDBAccess.DBPath);
                TestTreeNode root = new TestTreeNode();
                root.txt = "Root";
                root.Save();
                TestTreeNode sub = new TestTreeNode();
                sub.parent_node = root.id;
                sub.txt = "Sub";
                sub.Save();
                TestTest test = new TestTest();
                test.parent_node = sub.id;
                test.txt = "Test";
                test.Save();
                TestQuestion q1 = Question(test.id, "Q1", "a"), q2 = Question(test.id, "Q2", "b");
                // Ids are counted per table, so the first folder, the first test and the first
                // question each get 0, and the second folder and second question get 1.
                Assert.Equal("0 1 0 0 1", string.Join(" ", root.id, sub.id, test.id, q1.id, q2.id));
                sub.txt = "Sub changed";
                sub.Save();

                // The constructor that takes an id loads that folder together with everything
                // below it.
                TestTreeNode tree = new TestTreeNode(root.id);
                TreeNode folder = Assert.Single(tree.Nodes.Cast<TreeNode>());
                Assert.Equal("Sub changed", folder.Text);
                // Folder tags hold the bare id, test tags hold T plus the id, and question tags
                // hold Q plus the id.
                Assert.Equal(sub.id, folder.Tag);
                TestTest node = Assert.IsType<TestTest>(Assert.Single(folder.Nodes.Cast<TreeNode>()));
                Assert.Equal("Test", node.Text);
                Assert.Equal("T" + test.id, node.Tag);
                Assert.Equal(new[] { "Q1 Q" + q1.id, "Q2 Q" + q2.id }, node.Nodes.Cast<TreeNode>().Select(n => n.Text + " " + n.Tag));

                TestDBAccess db = new TestDBAccess();
                // A picture link is set on Q1 directly in the dataset and saved, so the delete has
                // a picture name to record.
                db.DS.Tables["questions"].Select("id = " + q1.id)[0]["obr_link"] = "q1.jpg";
                db.Save2DB();
                tree.Delete();
                db = new TestDBAccess();
                Assert.Equal(0, db.DS.Tables["treenode"].Rows.Count + db.DS.Tables["tests"].Rows.Count + db.DS.Tables["questions"].Rows.Count);
                // Deleting the tree is expected to empty all three tables and write the question's
                // picture name to the delete list.
                Assert.Equal(new[] { "q1.jpg" }, File.ReadAllLines(TestDBAccess.delPath));
            }
            finally
            {
                TestDBAccess.DBPath = paths[0];
                TestDBAccess.pictPath = paths[1];
                TestDBAccess.delPath = paths[2];
                Directory.Delete(dir, true);
            }
        }
    }
}

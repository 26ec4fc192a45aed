/*
 * Builds the folder hierarchy of the tree from the treenode table, where each row points to its
 * parent through parent_node. Loading a folder by id recursively attaches its subfolders, ordered
 * by txt, and then its tests from the tests table, so one call on a folder loads its whole
 * subtree. Folders loaded by id are tagged with their integer id and use image keys "f" and "fo",
 * while tests carry "T" plus their id. Save updates or inserts the folder row. Delete removes
 * subfolders, then tests, then the folder itself, rewriting the database file after each removal.
 */
using System.Windows.Forms;
using System.Data;

namespace MMTestCreator
{
    public class TestTreeNode : TreeNode 
    {
        public int id = -1;
        public int parent_node = -1;
        public string txt = "";
        public TestDBAccess TDBA = new TestDBAccess();

        public TestTreeNode()
            : base()
        {
        }

        /// <summary>
        /// Constructor of recurent TestTreeNode, in which all subnodes are loaded as TestTreeNodes and tests as TestTests
        /// </summary>
        /// <param name="id"></param>
        public TestTreeNode(int id)
            :base()
        {
            // If no row has this id, the node stays empty, with id -1 and no children.
            DataRow[] drs = TDBA.DS.Tables["treenode"].Select("id = " + id);
            if (drs.Length == 1)
            {
                DataRow dr = drs[0];
                this.Text = dr["txt"].ToString();
                Tag = id;
                this.Name = id.ToString();
                ImageKey = "f";
                SelectedImageKey = "fo";

                this.id = id;

                this.parent_node = int.Parse(dr["parent_node"].ToString());
                this.txt = dr["txt"].ToString();

                // GetSubNodes already builds each child folder with its whole subtree; the loop
                // then builds a second one from each id and attaches that one instead. parent_node
                // links must not form a cycle, or this recursion never ends.
                TestTreeNode[] rstn = GetSubNodes();
                if (rstn.Length > 0)
                {
                    for (int i = 0; i < rstn.Length; i++)
                    {
                        TestTreeNode ttn = new TestTreeNode(rstn[i].id);
                        ttn.Tag = rstn[i].id;
                        this.Nodes.Add(ttn);
                    }
                }

                // As with folders, GetTests builds each test with its questions, and a second
                // TestTest is built from the id for attaching.
                TestTest[] rtt = GetTests();
                if (rtt.Length > 0)
                {
                    for (int i = 0; i < rtt.Length; i++)
                    {
                        TestTest tt = new TestTest(rtt[i].id);
                        tt.Tag = "T" + rtt[i].id;
                        this.Nodes.Add(tt);
                    }
                }
            }
        }
        
        /// <summary>
        /// Constructor of recurent TestTreeNode, in which all subnodes are loaded as TestTreeNodes and tests as TestTests without their questions
        /// </summary>
        /// <param name="id"></param>
        public TestTreeNode(int id, bool withQuestions)
            : base()
        {
            DataRow[] drs = TDBA.DS.Tables["treenode"].Select("id = " + id);
            if (drs.Length == 1)
            {
                DataRow dr = drs[0];
                this.Text = dr["txt"].ToString();
                Tag = id;
                this.Name = id.ToString();
                ImageKey = "f";
                SelectedImageKey = "fo";

                this.id = id;

                this.parent_node = int.Parse(dr["parent_node"].ToString());
                this.txt = dr["txt"].ToString();

                // This variant passes false on, so the attached subfolders and tests carry no
                // question nodes, although GetTests still builds its own TestTest objects with
                // questions.
                TestTreeNode[] rstn = GetSubNodes(false);
                if (rstn.Length > 0)
                {
                    for (int i = 0; i < rstn.Length; i++)
                    {
                        TestTreeNode ttn = new TestTreeNode(rstn[i].id, false);
                        ttn.Tag = rstn[i].id;
                        this.Nodes.Add(ttn);
                    }
                }

                TestTest[] rtt = GetTests();
                if (rtt.Length > 0)
                {
                    for (int i = 0; i < rtt.Length; i++)
                    {
                        TestTest tt = new TestTest(rtt[i].id, false);
                        tt.Tag = "T" + rtt[i].id;
                        this.Nodes.Add(tt);
                    }
                }
            }
        }

        public void Save()
        {
            // A folder not yet stored (id -1) matches no row and is inserted instead.
            DataRow[] drs = TDBA.DS.Tables["treenode"].Select("id = " + id);
            if (drs.Length == 1)
            {
                DataRow dr = drs[0];
                dr["id"] = id;
                dr["parent_node"] = this.parent_node;
                dr["txt"] = this.txt;
                TDBA.DS.Tables["treenode"].BeginLoadData();
                dr.AcceptChanges();
                TDBA.Save2DB();
            }
            else
                Insert();
        }

        public void Delete()
        {
            // Children go first: each subfolder is rebuilt from its id and deleted recursively,
            // and each test deletes its questions, before the folder's own row is removed.
            TestTreeNode[] ttns = this.GetSubNodes();
            if (ttns.Length > 0)
                for (int i = 0; i < ttns.Length; i++)
                {
                    TestTreeNode ttn = new TestTreeNode(ttns[i].id);
                    ttn.Delete();
                }

            //delete all tests
            TestTest[] tts = this.GetTests();
            if (tts.Length > 0)
                for (int i = 0; i < tts.Length; i++)
                {
                    TestTest tt = new TestTest(tts[i].id);
                    tt.Delete();
                }

            DataRow[] drs = TDBA.DS.Tables["treenode"].Select("id = " + id);
            if (drs.Length == 1)
            {
                DataRow dr = drs[0];
                dr.Delete();
                TDBA.DS.Tables["treenode"].AcceptChanges();

                TDBA.Save2DB();
            }
        }

        private void Insert()
        {
            DataRow dr = TDBA.DS.Tables["treenode"].NewRow();
            dr["parent_node"] = this.parent_node;
            dr["txt"] = this.txt;

            TDBA.DS.Tables["treenode"].Rows.Add(dr);
            TDBA.Save2DB();

            // The id the row received is read back after the save and copied into Name and Tag as
            // text.
            this.id = int.Parse(dr["id"].ToString());
            this.Name = id.ToString();
            Tag = this.id.ToString();
        }

        public TestTreeNode[] GetSubNodes()
        {
            // Returns direct children only, ordered by txt; every returned node is fully loaded
            // with its own subtree and tests, questions included.
            DataRow[] drs = TDBA.DS.Tables["treenode"].Select("parent_node = " + id, "txt");
            TestTreeNode[] nodes = new TestTreeNode[drs.Length];

            for (int i = 0; i < nodes.Length; i++)
            {
                DataRow dr = drs[i];
                nodes[i] = new TestTreeNode(int.Parse(dr["id"].ToString()));
            }

            return nodes;
        }

        public TestTreeNode[] GetSubNodes(bool withQuestions)
        {
            // Runs the same query, but each child is built through the overload without question
            // nodes.
            DataRow[] drs = TDBA.DS.Tables["treenode"].Select("parent_node = " + id, "txt");
            TestTreeNode[] nodes = new TestTreeNode[drs.Length];

            for (int i = 0; i < nodes.Length; i++)
            {
                DataRow dr = drs[i];
                nodes[i] = new TestTreeNode(int.Parse(dr["id"].ToString()), false);
            }

            return nodes;
        }

        public TestTest[] GetTests()
        {
            // Returns tests whose parent_node equals this folder's id, ordered by txt, each loaded
            // with its question nodes.
            DataRow[] drs = TDBA.DS.Tables["tests"].Select("parent_node = " + id, "txt");
            TestTest[] tests = new TestTest[drs.Length];

            for (int i = 0; i < tests.Length; i++)
            {
                DataRow dr = drs[i];
                tests[i] = new TestTest(int.Parse(dr["id"].ToString()));
            }

            return tests;
        }

    }
}

/*
 * Represents one row of the tests table as a tree node labelled with its text, tagged "T" plus its
 * id and shown with image key "t". Loading by id can also attach a plain child node for each of
 * its questions, tagged "Q" plus the question id. Save updates or inserts the row, and Delete
 * removes the test's questions before the test itself. Each change rewrites the database file.
 */
using System.Windows.Forms;
using System.Data;

namespace MMTestCreator
{
    public class TestTest : TreeNode
    {
        private TestDBAccess TDBA = new TestDBAccess();

        public int id = -1;
        public int parent_node = -1;
        public string txt = "";
        public int version = -1;

        public string classification = "SAMEVALUE";

        public TestTest()
            : base()
        {
        }
        
        public TestTest(int id)
            : base()
        {
            DataRow[] drs = TDBA.DS.Tables["tests"].Select("id = " + id);
            if (drs.Length == 1)
            {
                DataRow dr = drs[0];
                this.Text = dr["txt"].ToString();
                Tag = "T"+id;
                this.Name = id.ToString();
                ImageKey = "t";
                SelectedImageKey = "t";

                this.id = id;

                this.parent_node = int.Parse(dr["parent_node"].ToString());
                this.txt = dr["txt"].ToString();

            }

            // This runs even when no row was found; in that case id is still -1, and questions
            // with test_id -1 are listed.
            TestQuestion[] rtq = GetQuestions();
            if (rtq.Length > 0)
            {
                for (int i = 0; i < rtq.Length; i++)
                {
                    TreeNode tn = new TreeNode();
                    tn.Text = rtq[i].question;
                    tn.Tag = "Q" + rtq[i].id.ToString();
                    tn.ImageKey = "q";
                    tn.SelectedImageKey = "q";
                    this.Nodes.Add(tn);
                }
            }
        }

        /// <summary>
        /// Loads the row the same way but adds no question children; the bool only selects this
        /// overload, and its value is never read.
        /// </summary>
        public TestTest(int id, bool withQuestions)
            : base()
        {
            DataRow[] drs = TDBA.DS.Tables["tests"].Select("id = " + id);
            if (drs.Length == 1)
            {
                DataRow dr = drs[0];
                this.Text = dr["txt"].ToString();
                Tag = "T" + id;
                this.Name = id.ToString();
                ImageKey = "t";
                SelectedImageKey = "t";

                this.id = id;

                this.parent_node = int.Parse(dr["parent_node"].ToString());
                this.txt = dr["txt"].ToString();
            }
        }

        public void Save()
        {
            // Rows are matched by id, so a test not yet stored (id -1) is inserted instead.
            DataRow[] drs = TDBA.DS.Tables["tests"].Select("id = " + id);
            if (drs.Length == 1)
            {
                DataRow dr = drs[0];
                dr["id"] = id;
                dr["parent_node"] = this.parent_node;
                dr["txt"] = this.txt;
                TDBA.DS.Tables["tests"].BeginLoadData();
                dr.AcceptChanges();
                TDBA.Save2DB();
            }
            else
                Insert();
        }

        public void Delete()
        {
            // Each question's Delete saves the file and queues its picture, so the test row is
            // removed only after all its questions are gone.
            TestQuestion[] tqs = this.GetQuestions();
            if (tqs.Length > 0)
                for (int i = 0; i < tqs.Length; i++)
                {
                    TestQuestion tq = tqs[i];
                    tq.Delete();
                }

            DataRow[] drs = TDBA.DS.Tables["tests"].Select("id = " + id);
            if (drs.Length == 1)
            {
                DataRow dr = drs[0];
                dr.Delete();
                TDBA.DS.Tables["tests"].AcceptChanges();

                TDBA.Save2DB();
            }
        }

        private void Insert()
        {
            DataRow dr = TDBA.DS.Tables["tests"].NewRow();
            dr["parent_node"] = this.parent_node;
            dr["txt"] = this.txt;

            TDBA.DS.Tables["tests"].Rows.Add(dr);
            TDBA.Save2DB();

            // After the file is saved, the id the row received is read back and copied into Name
            // and Tag, so the node matches its new row.
            this.id = int.Parse(dr["id"].ToString());
            this.Name = id.ToString();
            Tag = "T"+this.id.ToString();
        }

        public TestQuestion[] GetQuestions()
        {
            // Questions come back ordered by their txt column, and each TestQuestion constructed
            // here rereads the database file.
            DataRow[] drs = TDBA.DS.Tables["questions"].Select("test_id = " + id, "txt");
            TestQuestion[] questions = new TestQuestion[drs.Length];

            for (int i = 0; i < questions.Length; i++)
            {
                DataRow dr = drs[i];
                questions[i] = new TestQuestion(int.Parse(dr["id"].ToString()));
            }

            return questions;
        }
    }
}

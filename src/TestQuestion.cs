/*
 * Maps one row of the questions table onto a tree node object. The id constructor copies the row
 * into public fields, Save writes the fields back or inserts a new row when no row has this id,
 * and Delete removes the row. Every change is written to the database file at once through
 * Save2DB. Each instance builds its own TestDBAccess, which rereads the file, so constructing a
 * question discards any unsaved changes held in the shared DataSet.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.IO;


namespace MMTestCreator
{
    public class TestQuestion : TreeNode
    {
        private TestDBAccess TDBA = new TestDBAccess();

        public int id = -1;
        public int test_id = -1;
        public string name = "";
        public string question = "";
        public string txt = "";
        public byte[] obr = null;
        public string obr_name = "";
        public string obr_ext = "";
        public string answA = "";
        public string answB = "";
        public string answC = "";
        public string answ = "";
        public int classpoints = 1; //za kolik bodu je otazka

        public string orig_obr_ext="";
        
        public TestQuestion()
            :base()
        {
        }

        public TestQuestion(int id)
            : base()
        {
            // The filter text is built from the id; unless exactly one row matches, all fields
            // keep their defaults and id stays -1.
            DataRow[] drs = TDBA.DS.Tables["questions"].Select("id = " + id);
            if (drs.Length == 1)
            {
                DataRow dr = drs[0];
                this.id = id;
                this.test_id = int.Parse(dr["test_id"].ToString());
                this.name = dr["name"].ToString();
                this.question = dr["question"].ToString();
                this.txt = dr["txt"].ToString();
                this.obr_name = dr["obr_name"].ToString();
                this.obr_ext = dr["obr_ext"].ToString();

                // The picture bytes are read only when a picture name is stored; if the cell
                // cannot be cast to a byte array, the error is ignored and obr stays null.
                if (obr_name != "")
                {
                    try
                    {
                        this.obr = (byte[])dr["obr"];
                    }
                    catch {}
                }
                this.answA = dr["answerA"].ToString();
                this.answB = dr["answerB"].ToString();
                this.answC = dr["answerC"].ToString();
                this.answ = dr["answer"].ToString();
            }

        }

        public void Save(Image image)
        {
            // A new object has id -1, matches no row, and so falls through to Insert.
            DataRow[] drs = TDBA.DS.Tables["questions"].Select("id = " + id);
            if (drs.Length == 1)
            {
                DataRow dr = drs[0];
                dr["test_id"] = this.test_id;
                dr["name"] = this.name;
                dr["question"] = this.question;
                dr["txt"] = this.txt;

                dr["obr"] = this.obr;
                dr["obr_name"] = this.obr_name;
                dr["obr_ext"] = this.obr_ext;
                dr["answerA"] = this.answA;
                dr["answerB"] = this.answB;
                dr["answerC"] = this.answC;
                dr["answer"] = this.answ;

                TDBA.DS.Tables["questions"].BeginLoadData();
                dr.AcceptChanges();
                TDBA.DS.Tables["questions"].EndLoadData();
                TDBA.Save2DB();
            }
            else
                Insert(image);
        }

        private void markForDelete(string fName)
        {
            StreamWriter sw = null;

            try
            {
                // Appends the file name as one line to the deletion list, creating the list file
                // first if it does not exist; failures are only logged.
                if (!File.Exists(TestDBAccess.delPath))
                    sw = File.CreateText(TestDBAccess.delPath);
                else
                    sw = File.AppendText(TestDBAccess.delPath);

                sw.WriteLine(fName);
            }
            catch (Exception E)
            {
                Diag.doDebug("Failed to write to del file:"+fName,E);
            }
            finally
            {
                if (sw != null)
                    sw.Close();
            }
        }

        public void Delete()
        {
            DataRow[] drs = TDBA.DS.Tables["questions"].Select("id = " + id);
            if (drs.Length == 1)
            {
                DataRow dr = drs[0];
                // The file name is read before the row is deleted; it is queued only after the
                // database has been saved, and only when non-empty.
                string filename = dr["obr_link"].ToString();
                
                dr.Delete();
                TDBA.DS.Tables["questions"].AcceptChanges();

                TDBA.Save2DB();

                if (filename != null && filename != "")
                {
                    markForDelete(filename);
                }
            }
        }

        private void Insert(Image image)
        {
            DataRow dr = TDBA.DS.Tables["questions"].NewRow();
 
            dr["test_id"] = this.test_id;
            dr["name"] = this.name;
            dr["question"] = this.question;
            dr["txt"] = this.txt;
            dr["obr"] = this.obr;
            dr["obr_name"] = this.obr_name;
            dr["obr_ext"] = this.obr_ext;
            dr["answerA"] = this.answA;
            dr["answerB"] = this.answB;
            dr["answerC"] = this.answC;
            dr["answer"] = this.answ;

            TDBA.DS.Tables["questions"].Rows.Add(dr);
            TDBA.Save2DB();

            // The id is read from the row after it has been added, so the table's schema must
            // supply it; a blank value makes int.Parse throw.
            this.id = int.Parse(dr["id"].ToString());
        }
    }
}

/*
 * Loads the whole test database from an XML file with an embedded schema into one DataSet shared
 * by every instance, and writes it back in full on Save2DB. Each construction first ensures the
 * picture folder exists and then rereads the file, replacing the shared DataSet. Unsaved in-memory
 * changes are therefore lost whenever another instance is created.
 */
using System;
using System.Data;
using System.IO;

using MMTestCreator.Properties;

namespace MMTestCreator
{
    public class TestDBAccess
    {
        /// <summary>
        /// Paths are fixed from the current directory when the class is first used.
        /// </summary>
        public static string DBPath = System.Environment.CurrentDirectory + "\\" + Settings.Default.TestDBPath;
        public static string pictPath = System.Environment.CurrentDirectory + "\\testPics";
        public static string delPath = System.Environment.CurrentDirectory + "\\testPics\\delList.lst";

        private static DataSet dataSet = new DataSet();
        public TestDBAccess()
        {
            try
            {
                if (!Directory.Exists(pictPath))
                {
                    Diag.doDebug("Directory:" + pictPath + " not existing, trying to create ...");

                    try
                    {
                        Directory.CreateDirectory(pictPath);
                        Diag.doDebug("Directory:" + pictPath + " successfully created");
                    }
                    catch (Exception E)
                    {
                        Diag.showErrorDialog("Directory:" + pictPath + " cannot create", E);
                    }
                }

                DataSet ds = new DataSet();
                ds.ReadXml(DBPath, XmlReadMode.ReadSchema);
                // The shared set is swapped only after a successful read; a failed read keeps the
                // previous one.
                dataSet = ds;
            }
            catch (Exception E)
            {
                Diag.doDebug("Failed to open file" + DBPath, E);
            }
        }

        public DataSet DS
        {
            get
            {
                return dataSet;
            }
        }

        public void Save2DB()
        {
            dataSet.WriteXml(DBPath,XmlWriteMode.WriteSchema);
        }
    }
}

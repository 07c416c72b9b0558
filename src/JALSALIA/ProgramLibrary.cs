/*
 * Stores and reads the platform's program menu entries in Basic_ProgramLibrary through a
 * singleton. The Columns list drives every statement: Read selects those columns in order, and
 * Execute binds one parameter per entry of Program.Values, whose keys match the column names.
 * Insert, update and delete therefore all take a whole Program and reuse the same parameter set.
 * Adding a column means changing Columns, Values and the reader indexes together.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Xml.Linq;

namespace JALSALIA
{
    /// <summary>
    /// 程序库: 平台菜单中的程序 (表 Basic_ProgramLibrary)
    /// </summary>
    public class ProgramLibrary
    {
        /// <summary>
        /// Order matters: Read takes fields by position 0–8, and UpdateProgram skips the first name
        /// (ID) when building the set list.
        /// </summary>
        private const string Columns = "ID,Code,Title,URL,Sort,FlowSort,ProgramSort,Manager,Explain";
        private static readonly ProgramLibrary _Instance = new ProgramLibrary();

        public static ProgramLibrary Instance
        {
            get { return _Instance; }
        }

        private ProgramLibrary()
        {
        }

        /// <summary>
        /// 程序
        /// </summary>
        public class Program
        {
            public Program()
            {
                // A new Program gets a fresh ID, so InsertProgram needs no key from the caller;
                // Read overwrites it with the stored ID.
                ID = Guid.NewGuid();
            }

            public Guid ID { get; set; }
            public string Code { get; set; }
            public string Title { get; set; }
            public string URL { get; set; }
            /// <summary>功能分类</summary>
            public string Sort { get; set; }
            public string FlowSort { get; set; }
            public string ProgramSort { get; set; }
            /// <summary>管理者 (成员标识)</summary>
            public string Manager { get; set; }
            public string Explain { get; set; }

            /// <summary>
            /// 库中保存的程序
            /// </summary>
            public static Program GetProgram(Guid id)
            {
                // The leading space matters because Read appends this text directly after the
                // table name.
                return Read(" where ID=@ID", id).FirstOrDefault();
            }

            public XElement ToXElement()
            {
                // Null fields become empty attributes, in the order Values lists them.
                return new XElement("Program", Values().Select(v => new XAttribute(v.Key, v.Value ?? "")));
            }

            internal Dictionary<string, object> Values()
            {
                return new Dictionary<string, object> { { "ID", ID }, { "Code", Code }, { "Title", Title }, { "URL", URL }, { "Sort", Sort },
                    { "FlowSort", FlowSort }, { "ProgramSort", ProgramSort }, { "Manager", Manager }, { "Explain", Explain } };
            }
        }

        /// <summary>
        /// 所有功能分类
        /// </summary>
        public string[] Sort
        {
            // Loads every program on each access, drops null or empty categories, removes
            // duplicates and sorts.
            get { return GetPrograms().Select(p => p.Sort).Where(s => !string.IsNullOrEmpty(s)).Distinct().OrderBy(s => s).ToArray(); }
        }

        public Program[] GetPrograms()
        {
            return Read(" order by Sort,Title", null);
        }

        public void InsertProgram(Program program)
        {
            // Replacing "," with ",@" turns "ID,Code,…" into "@ID,@Code,…", matching the
            // parameters Execute binds.
            Execute("insert into Basic_ProgramLibrary(" + Columns + ") values(@" + Columns.Replace(",", ",@") + ")", program);
        }

        public void UpdateProgram(Program program)
        {
            // Skip(1) drops ID, giving "Code=@Code,…,Explain=@Explain"; ID appears only in the
            // where clause.
            Execute("update Basic_ProgramLibrary set " + string.Join(",", Columns.Split(',').Skip(1).Select(c => c + "=@" + c)) + " where ID=@ID", program);
        }

        public void DeleteProgram(Program program)
        {
            // Only @ID is referenced; the other parameters that Execute binds go unused.
            Execute("delete from Basic_ProgramLibrary where ID=@ID", program);
        }

        private static void Execute(string sql, Program program)
        {
            using (SqlConnection con = new SqlConnection(Comm.Config.JALSALIAApplicationConnectString))
            {
                SqlCommand cmd = new SqlCommand(sql, con);
                foreach (KeyValuePair<string, object> v in program.Values())
                    cmd.Parameters.AddWithValue("@" + v.Key, v.Value ?? "");
                con.Open();
                cmd.ExecuteNonQuery();
            }
        }

        private static Program[] Read(string where, Guid? id)
        {
            List<Program> programs = new List<Program>();
            using (SqlConnection con = new SqlConnection(Comm.Config.JALSALIAApplicationConnectString))
            {
                SqlCommand cmd = new SqlCommand("select " + Columns + " from Basic_ProgramLibrary" + where, con);
                // GetPrograms passes null, so no parameter is bound for the unfiltered read.
                if (id.HasValue)
                    cmd.Parameters.AddWithValue("@ID", id.Value);
                con.Open();
                using (SqlDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        Program p = new Program();
                        p.ID = r.GetGuid(0);
                        // "as string" turns DBNull into null, so unlike the dictionary reader,
                        // empty columns come back as null.
                        p.Code = r[1] as string; p.Title = r[2] as string; p.URL = r[3] as string;
                        p.Sort = r[4] as string; p.FlowSort = r[5] as string; p.ProgramSort = r[6] as string;
                        p.Manager = r[7] as string; p.Explain = r[8] as string;
                        programs.Add(p);
                    }
                }
            }
            return programs.ToArray();
        }
    }
}

/*
 * Reads member applications from Basic_MemberApplication with plain ADO.NET and deletes them one
 * at a time. Both static lookups share Read, which appends an optional WHERE suffix to a fixed
 * select and binds @ID only when an id is given.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Xml.Linq;

namespace JALSALIA.MemberApplication
{
    /// <summary>
    /// 成员应用 (表 Basic_MemberApplication): 部门, 岗位, 人员等成员菜单中的应用, 各指向程序库中的一个程序
    /// </summary>
    public class Instance
    {
        /// <summary>
        /// Protected, so the class is used through its static methods.
        /// </summary>
        protected Instance()
        {
        }

        public static Application GetApplication(Guid id)
        {
            // Returns null when no row has this ID.
            return Read(" where ID=@ID", id).FirstOrDefault();
        }

        /// <summary>
        /// 所有成员应用
        /// </summary>
        internal static Application[] GetApplications()
        {
            return Read("", null);
        }

        private static Application[] Read(string where, Guid? id)
        {
            List<Application> applications = new List<Application>();
            using (SqlConnection con = new SqlConnection(Comm.Config.JALSALIAApplicationConnectString))
            {
                // The suffix must begin with a space, as " where ID=@ID" does; an empty suffix
                // reads every row.
                SqlCommand cmd = new SqlCommand("select ID,MemberID,ProgramID from Basic_MemberApplication" + where, con);
                if (id.HasValue)
                    cmd.Parameters.AddWithValue("@ID", id.Value);
                con.Open();
                using (SqlDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read())
                        applications.Add(new Application { ID = r.GetGuid(0), MemberID = r.GetGuid(1), ProgramID = r.GetGuid(2) });
                }
            }
            return applications.ToArray();
        }
    }

    public class Application
    {
        public Guid ID { get; internal set; }
        /// <summary>应用所属的成员</summary>
        public Guid MemberID { get; internal set; }
        /// <summary>程序库中的程序</summary>
        public Guid ProgramID { get; internal set; }

        /// <summary>
        /// Gives the element that MemberApplication.Application attaches under the owning member.
        /// </summary>
        public XElement ToXElement()
        {
            return new XElement("Application", new XAttribute("ID", ID), new XAttribute("MemberID", MemberID), new XAttribute("ProgramID", ProgramID));
        }

        public void Delete()
        {
            using (SqlConnection con = new SqlConnection(Comm.Config.JALSALIAApplicationConnectString))
            {
                // Deletes only the database row; this method raises no delete event.
                SqlCommand cmd = new SqlCommand("delete from Basic_MemberApplication where ID=@ID", con);
                cmd.Parameters.AddWithValue("@ID", ID);
                con.Open();
                cmd.ExecuteNonQuery();
            }
        }
    }
}

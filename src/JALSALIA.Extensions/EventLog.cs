/*
 * Adds an extension method that writes one Log as a row of Basic_EventLog through a parameterized
 * insert.
 */
using System;
using System.Data.SqlClient;
using JALSALIA.EventLog;

namespace JALSALIA.Extensions
{
    /// <summary>
    /// 写平台事件日志 (表 Basic_EventLog)
    /// </summary>
    public static class EventLog
    {
        public static void InsertLog(this Log log)
        {
            using (SqlConnection con = new SqlConnection(Comm.Config.JALSALIAApplicationConnectString))
            {
                SqlCommand cmd = new SqlCommand("insert into Basic_EventLog(Title,Opcode,Level,Data,UserName,Computer,TimeCreated) values(@Title,@Opcode,@Level,@Data,@UserName,@Computer,@TimeCreated)", con);
                // Null strings are stored as empty strings, except Computer, which falls back to
                // this machine's name.
                cmd.Parameters.AddWithValue("@Title", log.Title ?? "");
                cmd.Parameters.AddWithValue("@Opcode", log.Opcode ?? "");
                // Level is stored as its ToString text.
                cmd.Parameters.AddWithValue("@Level", log.Level.ToString());
                cmd.Parameters.AddWithValue("@Data", log.Data ?? "");
                cmd.Parameters.AddWithValue("@UserName", log.UserName ?? "");
                cmd.Parameters.AddWithValue("@Computer", log.Computer ?? Environment.MachineName);
                // DateTime.MinValue, the default of an unset DateTime, is replaced by the local
                // current time.
                cmd.Parameters.AddWithValue("@TimeCreated", log.TimeCreated == DateTime.MinValue ? DateTime.Now : log.TimeCreated);
                con.Open();
                cmd.ExecuteNonQuery();
            }
        }
    }
}

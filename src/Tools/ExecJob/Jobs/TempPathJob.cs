/*
 * Scheduled job that deletes every subfolder of the Temp folder, together with its contents,
 * unless the folder's name equals one of the two names IO.GetDateFolder gives for the current time
 * and for one day earlier; InputHTML states that no parameters are needed.
 */
using System;
using System.Linq;
using Basic_JobSchedulers;
using System.IO;
using Share;

namespace ShareHelper
{
    /// <summary>
    /// 清除临时(缓存)路径作业
    /// </summary>
    public class TempPathJob : Basic_JobSchedulers.Job
    {
        public override void Execute(JobExecutionContext context)
        {
            DateTime Today = DateTime.Now;
            string[] st = new string[] { IO.GetDateFolder(Today), IO.GetDateFolder(Today.AddDays(-1)) };
            foreach (string folder in Directory.GetDirectories(IO.GetAbsolutePath("/Temp")))
            {
                DirectoryInfo d = new DirectoryInfo(folder);
                //只保留当前日期和前一日的文件夹
                if (!st.Contains(d.Name))
                {
                    // A folder that cannot be deleted is skipped, and the loop goes on to the next
                    // one.
                    try { d.Delete(true); }
                    catch { };
                }
            }
        }
        public override string InputHTML
        {
            get
            {
                return "清除临时文件作业不需要参数";
            }
        }
    }
}

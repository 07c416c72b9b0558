/*
 * Registers a designed form page as a program entry keyed by its code, or removes that entry.
 * InstallAppliction updates the first program with the code or inserts a new one, and
 * UninstallApplication deletes the first match.
 */
using System.Linq;
using Program = JALSALIA.ProgramLibrary.Program;
using JALSALIA.Members;
using System.Web;
using JALSALIA.Workflow;

namespace PlatformApplications.PageDesigner  {
    public partial class PageFactory {
        /// <summary>
        /// 增加栏目
        /// </summary>
        /// <param name="code">程序代码</param>
        public static void InstallAppliction(string code,string url) {
            // A new entry gets every field set, with the root department's ID as manager and
            // "flowpage" as its program sort. An existing entry only has Explain, Title and URL
            // replaced and keeps its other fields.
            Program fp = JALSALIA.ProgramLibrary.Instance.GetPrograms().Where(p => p.Code == code).FirstOrDefault();
            if (fp == null) {
                fp = new Program();
                fp.Code = code;
                fp.Explain = code;
                fp.FlowSort = string.Empty;
                fp.Manager = JALSALIA.Members.Instance.GetRootDept().ID.ToString();
                fp.ProgramSort = "flowpage";
                fp.Sort = "流程表单";
                fp.Title = code;
                fp.URL = url;
                JALSALIA.Extensions.ProgramLibrary.InsertProgram(fp);
            } else {
                fp.Explain = code;
                fp.Title = code;
                fp.URL = url;
                JALSALIA.Extensions.ProgramLibrary.UpdateProgram(fp);
            }
        }

        public static void UninstallApplication(string code) {
            Program fp = JALSALIA.ProgramLibrary.Instance.GetPrograms().Where(p => p.Code == code).FirstOrDefault();

            // When no program has this code, nothing happens.
            if (fp != null) {
                JALSALIA.Extensions.ProgramLibrary.DeleteProgram(fp);
            }
        }
    }
}

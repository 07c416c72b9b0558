/*
 * Helper lookups turn the logged-in user's id into a station id and a department id, and
 * GetHeadButton uses them to build the top menu HTML. GetStation and GetDepart each run the same
 * t5/t7 join and return an empty string when nothing matches; GetDepart then reads t6 with that
 * id. GetHeadButton caches its HTML in the session under utype and buttonstr and needs
 * Session["memid"] to be set.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Applications.Hr
{
    public static class function
    {
        /// <summary>
        /// 根据用户帐号ID获取岗位ID
        /// </summary>
        public static string GetStation(string userid)
        {
            string station = string.Empty;
            JALSALIA.Extensions.DBCommon dbcom = new JALSALIA.Extensions.DBCommon(System.Configuration.ConfigurationManager.ConnectionStrings["JALSALIAConnectionString"].ConnectionString);
            // Quotes are doubled so the id fits inside the SQL literal, and a null userid becomes
            // an empty string. Only the first matching row is used.
            DataView personDataView = dbcom.GetResultViewBySql("select b.f1 as id from t5 a,t7 b where a.f1=b.f2 and a.f1='" + (userid ?? string.Empty).Replace("'", "''") + "'");
            if (personDataView.Count != 0)
                station = personDataView[0]["id"].ToString();
            return station;
        }
        /// <summary>
        /// 根据用户帐号ID获取部门ID
        /// </summary>
        public static string GetDepart(string userid)
        {
            string depart = string.Empty;
            string station = string.Empty;
            JALSALIA.Extensions.DBCommon dbcom = new JALSALIA.Extensions.DBCommon(System.Configuration.ConfigurationManager.ConnectionStrings["JALSALIAConnectionString"].ConnectionString);

            DataView personDataView = dbcom.GetResultViewBySql("select b.f1 as id from t5 a,t7 b where a.f1=b.f2 and a.f1='" + (userid ?? string.Empty).Replace("'", "''") + "'");
            if (personDataView.Count != 0)
                station = personDataView[0]["id"].ToString();
            if (!string.IsNullOrEmpty(station))
            {
                DataView dataView = dbcom.GetResultViewBySql("select f1 from t6 where f2='" + station.Replace("'", "''") + "'");
                if (dataView.Count != 0)
                {
                    string str = dataView[0]["f1"].ToString();
                    // Keeps the last 36 characters of f1. For a 40-character value that is
                    // Substring(4); a value shorter than 36 characters makes Substring throw.
                    depart = str.Substring(str.Length - 36);
                }
            }
            return depart;
        }
        /// <summary>
        /// 获取指定表名、字段和条件的数据
        /// </summary>
        /// <param name="tablename">表名</param>
        /// <param name="fieldname">字段名</param>
        /// <param name="where">查询条件</param>
        public static string GetOneData(string tablename, string fieldname, string where)
        {
            // The three arguments go into the SQL unchanged, so callers pass ready SQL fragments.
            // Returns the first column of the first row as text, or an empty string when no row
            // matches.
            DataView dw = JALSALIA.Extensions.DBCommon.Instance.GetResultViewBySql("select " + fieldname + " from " + tablename + " where " + where);
            if (dw.Count != 0)
                return dw[0][0].ToString();
            return string.Empty;
        }
        /// <summary>
        /// 顶部操作栏
        /// </summary>
        public static string GetHeadButton(string useType)
        {
            string apptype = string.Empty;
            string htmlstr = string.Empty;
            string usertype = string.Empty;
            // Only "1", "2" and "3" set apptype. Any other value leaves it empty, so the t10
            // lookup compares f5 with an empty string.
            switch (useType)
            {
                case "3":
                    apptype = "人员应用";
                    break;
                case "1":
                    apptype = "部门应用";
                    break;
                case "2":
                    apptype = "岗位应用";
                    break;
            }
            // Returns the cached menu when the session already holds one built for the same
            // apptype. The cache is keyed only by apptype.
            if (HttpContext.Current.Session["utype"] != null && HttpContext.Current.Session["utype"].ToString().Trim() == apptype.Trim() && HttpContext.Current.Session["buttonstr"] != null)
                return HttpContext.Current.Session["buttonstr"].ToString().Trim();
            JALSALIA.Extensions.DBCommon dbcom = new JALSALIA.Extensions.DBCommon(System.Configuration.ConfigurationManager.ConnectionStrings["JALSALIAConnectionString"].ConnectionString);
            DataView dv = dbcom.GetResultViewBySql("select f1 from t10 where f5='" + apptype + "'");
            // Braces are stripped from f1; with no matching row, -1 becomes the buttontype filter.
            if (dv.Count != 0)
                usertype = dv[0][0].ToString().Replace("{", "").Replace("}", "");
            else
                usertype = "-1";
            // The department, station and member ids are joined by commas, and ToString on
            // Session["memid"] requires it to be set.
            string ids = GetDepart(HttpContext.Current.Session["memid"].ToString()) + "," + GetStation(HttpContext.Current.Session["memid"].ToString()) + "," + HttpContext.Current.Session["memid"];
            string ssuff = string.Empty;
            // RemoveEmptyEntries drops a missing department or station: ",S,M" yields just S and
            // M.
            string[] yid = ids.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < yid.Length; i++)
            {
                string id = yid[i];
                ssuff += " or memberid like '%" + id.Replace("{", "").Replace("}", "").Replace("'", "''") + "%'";
            }
            // Substring(4) removes the leading " or ", so the clause starts with memberid like.
            if (!string.IsNullOrEmpty(ssuff))
                ssuff = ssuff.Substring(4);
            usertype = usertype.Replace("{", "").Replace("}", "");
            htmlstr = "<div id='right_title' nowrap='true'><ul class='right_title_menu'>";
            // Keeps buttons whose buttontype contains usertype, whose parentid is the id of the
            // hr_button row with parentid=0, and whose memberid contains one of the ids. The
            // results are sorted by taxis.
            DataView dataView = JALSALIA.Extensions.DBCommon.Instance.GetResultViewBySql("select * from hr_button where buttontype like '%" + usertype.Replace("'", "''") + "%' and parentid=" + GetOneData("hr_button", "id", "parentid=0") + " And (" + ssuff + ") order by taxis");
            for (int i = 0; i < dataView.Count; i++)
            {
                // Rows with an ico value get an image before the title; both forms call openUrl
                // with the row's url and id.
                if (!string.IsNullOrEmpty(dataView[i]["ico"].ToString()))
                    htmlstr += "<li><a href='#' onclick='openUrl(\"" + dataView[i]["url"].ToString() + "\", \"" + dataView[i]["id"].ToString() + "\")' onfocus='blur();'><span><img src='" + dataView[i]["ico"].ToString() + "' class='icon16' align='absmiddle' border='0'>&nbsp;" + dataView[i]["title"].ToString() + "</span></a></li>";
                else
                    htmlstr += "<li><a href='#' onclick='openUrl(\"" + dataView[i]["url"].ToString() + "\",\"" + dataView[i]["id"].ToString() + "\")' onfocus='blur();'><span>&nbsp;" + dataView[i]["title"].ToString() + "</span></a></li>";
            }
            htmlstr += "</ul></div>";
            // Stores apptype and the HTML so the next call with the same useType is answered from
            // the session.
            HttpContext.Current.Session["utype"] = apptype;
            HttpContext.Current.Session["buttonstr"] = htmlstr;
            return htmlstr;
        }
    }
}

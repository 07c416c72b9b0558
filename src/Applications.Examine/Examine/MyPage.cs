/*
 * MyPage is a base page that hands query, update and insert calls unchanged to the static methods
 * of helper, and registers startup scripts so each name is added only once per page type.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
namespace Applications.Examine
{
    public class MyPage : Page
    {
        protected DataTable RunQuery(string QueryString)
        {
            return Applications.Examine.helper.RunQuery(QueryString);
        }
        protected void RegisterScript(string name, string script)
        {
            Type CsType = this.GetType();
            ClientScriptManager CSM = this.Page.ClientScript;
            // Registered scripts are keyed by page type and name, so a repeat call with the same
            // name in one request is ignored; passing true makes ASP.NET add the script tags
            // itself.
            if (!CSM.IsStartupScriptRegistered(CsType, name))
                CSM.RegisterStartupScript(CsType, name, script, true);
        }

        protected void UpdateData(string TableName, List<DataItem> values,
            List<DataItem> keys)
        {
            Applications.Examine.helper.UpdateData(TableName, values, keys);
        }

        protected object InsertData(string TableName, List<DataItem> values,
            string keyName)
        {
            return Applications.Examine.helper.InsertData(TableName,values,keyName);
        }
    }
}

/*
 * Turns field metadata from three DataTables (tables, fields, per-field parameters) into
 * form-control markup for generated ASP.NET pages. GetQueryControlHtml builds controls for query
 * forms and GetEditControlHtml builds them for edit forms. Both find the field row, branch on its
 * lower-cased fldEditModel (empty means text), and read optional settings from DtParams by
 * field_id and parName. Radio, checkbox and select controls are emitted as inline <%= %> calls
 * into PublicFunction that run when the generated page executes. The lookuptable branch creates a
 * behavior file once from a template and then calls BuildHtcControlFile, which writes a paged
 * picker .aspx and a _GetTitles.ashx handler into the project's save folder.
 */
using System;
using System.Data;
using System.Xml;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Collections.Generic;
using JALSALIA;

namespace AppMaker
{
	/// <summary>
	/// 模型参数控制工具类
	/// </summary>
	public class MakerControl
	{
		/// <summary>
		/// Rows are matched on table_id and supply tblName, which prefixes every generated control
		/// name as tblName_fieldName.
		/// </summary>
		private DataTable DtTable;
		/// <summary>
		/// One row per field, found by table_id plus fldName or by field_id; the columns read are
		/// field_id, fldName, fldCaption, fldEditModel, fldDefault and fldDefaultValue.
		/// </summary>
		private DataTable DtField;
		/// <summary>
		/// Key/value settings per field (field_id, parName, parValue); a missing row makes each
		/// reader fall back to an empty string or a fixed default.
		/// </summary>
		private DataTable DtParams;
		/// <summary>
		/// Keeps references to the three tables, so every method filters their current rows at call
		/// time and sees any rows changed after construction.
		/// </summary>
		public  MakerControl( DataTable dtTable, DataTable dtField, DataTable dtParams)
		{
			DtTable = dtTable;
			DtField = dtField;
			DtParams = dtParams;
		}

		/// <summary>
		/// 生成查询控件
		/// </summary>
		/// <param name="tableID">表标识</param>
		/// <param name="fieldName">字段名</param>
		/// <param name="defaultValue">默认值1</param>
		/// <param name="defaultValue1">默认值2</param>
		/// <returns></returns>
		public string GetQueryControlHtml(string tableID, string fieldName, string defaultValue, string defaultValue1)
		{
			// The field name and the table id are both quoted in this filter; the first matching
			// row is the one used for the rest of the method.
			DataRow[] drs = DtField.Select("fldName='" + fieldName + "' and table_id='" + tableID + "'");
			// An unknown field yields an empty string, so the caller simply gets no control for
			// it.
			if(drs.Length == 0) return string.Empty;

			// tableID must have a row in DtTable; indexing [0] on an empty result throws instead
			// of returning empty.
			string tblName = DtTable.Select("table_id=" + tableID)[0]["tblName"].ToString();
			StringBuilder html = new StringBuilder(200);
			// Trimming and lower-casing make the model match regardless of case or spacing, e.g. "
			// Select " selects the "select" branch.
			string editModel = drs[0]["fldEditModel"].ToString().Trim().ToLower();
			if(string.IsNullOrEmpty(editModel)) editModel = "text";
			// A model that matches no case, as well as upload, html and hidden, appends nothing,
			// so the query form shows no control for those fields.
			switch (editModel)
			{
				case "text":
					// The posted form key is tblName_fieldName, e.g. table "Orders" and field
					// "Status" give "Orders_Status"; the password and textarea branches use the
					// same name.
					html.Append("<input type=\"text\" name=\"" + tblName + "_" + fieldName + "\" class=\"MyText\" style=\"width:150px;\" ");
					// The default value is inserted verbatim, so an inline <%= %> expression
					// passes through unchanged into the generated page.
					html.Append("value=\"" + defaultValue + "\"");
					html.Append(" />");
					break;
				case "password":
					html.Append("<input type=\"password\" name=\"" + tblName + "_" + fieldName + "\" class=\"MyText\" style=\"width:150px;\" ");
					html.Append("value=\"" + defaultValue + "\"");
					html.Append(" />");
					break;
				case "textarea":
					// In the query form the textarea size is fixed and no DtParams settings are
					// read, unlike the edit form.
					html.Append("<textarea name=\"" + tblName + "_" + fieldName + "\" style=\"width:98%;height:50px;\" class=\"MyTextarea\">" + defaultValue + "</textarea>");
					break;
				case "radio":
					// Radio, checkbox and select are handed to the helpers below, which look up
					// the field row again and add no surrounding markup of their own here.
					html.Append(GetRadioHtml(tableID, fieldName, defaultValue));
					break;
				case "checkbox":
					html.Append(GetCheckboxHtml(tableID, fieldName, defaultValue));
					break;
				case "select":
					html.Append(GetSelectHtml(tableID, fieldName, defaultValue));
					break;
				case "upload":
					break;
				case "datetime":
					// The datetime_YearMonth parameter holds a format keyword, not a pattern; the
					// switch below converts it.
					DataRow[] dr = DtParams.Select("parName='datetime_YearMonth' and field_id=" + drs[0]["field_id"].ToString());
					string format = "yyyy-MM-dd";
					if(dr.Length>0) format = dr[0]["parValue"].ToString();
					string dateFormat = string.Empty;
					// Keyword to pattern: "yearmonthday" gives yyyy-MM-dd, "yearmonth" gives
					// yyyy-MM, and "yearmonthdaytime" gives yyyy-MM-dd HH:mm; the pattern is
					// passed to the client date picker as dateFmt.
					switch(format)
					{
						case "yearmonthday":
							dateFormat = "yyyy-MM-dd";
							break;
						case "yearmonth":
							dateFormat = "yyyy-MM";
							break;
						case "yearmonthdaytime":
							dateFormat = "yyyy-MM-dd HH:mm";
							break;
					}
					// A query date is a range: two inputs named with suffixes 1 and 2 (e.g.
					// Orders_Created1 and Orders_Created2) hold defaultValue and defaultValue1,
					// separated by the text 至.
					html.Append("<input style=\"border:1px solid #B8B9BE;height:21px;\" name=\"" + tblName + "_" + fieldName + "1\" value=\"" + defaultValue + "\" type=\"text\" onclick=\"WdatePicker({dateFmt:'" + dateFormat + "'});\" style=\"width:110px;\" />");
					html.Append("&nbsp;至&nbsp;<input style=\"border:1px solid #B8B9BE;height:21px;\" name=\"" + tblName + "_" + fieldName + "2\" value=\"" + defaultValue1 + "\" type=\"text\" onclick=\"WdatePicker({dateFmt:'" + dateFormat + "'});\" style=\"width:110px;\" />");
					break;
				case "dict":
					// Each dictionary setting is read with two identical Select calls, one to test
					// for a row and one to read parvalue; a missing setting becomes an empty
					// string.
					string dictisdirectory = DtParams.Select("parname='dict_isdirectory' and field_id=" + drs[0]["field_id"].ToString()).Length > 0 ? DtParams.Select("parname='dict_isdirectory' and field_id=" + drs[0]["field_id"].ToString())[0]["parvalue"].ToString() : string.Empty;
					string dictmaxlength = DtParams.Select("parname='dict_maxlength' and field_id=" + drs[0]["field_id"].ToString()).Length > 0 ? DtParams.Select("parname='dict_maxlength' and field_id=" + drs[0]["field_id"].ToString())[0]["parvalue"].ToString() : string.Empty;
					string dictminlength = DtParams.Select("parname='dict_minlength' and field_id=" + drs[0]["field_id"].ToString()).Length > 0 ? DtParams.Select("parname='dict_minlength' and field_id=" + drs[0]["field_id"].ToString())[0]["parvalue"].ToString() : string.Empty;
					string dictroot = DtParams.Select("parname='dict_root' and field_id=" + drs[0]["field_id"].ToString()).Length > 0 ? DtParams.Select("parname='dict_root' and field_id=" + drs[0]["field_id"].ToString())[0]["parvalue"].ToString() : string.Empty;
					html.Append("<input type=\"text\" class=\"MyDict\" name=\"" + tblName + "_" + fieldName + "\" style=\"width:150px;\" ");
					// BoxTitle is the prefix 选择 followed by the field caption, and it is shown as
					// the picker title.
					html.Append("BoxTitle=\"选择" + drs[0]["fldCaption"].ToString() + "\" ");
					// DictCode is written only when dict_root parses as a Guid, and the item's
					// Code is resolved through Dictionary.Instance while the markup is generated,
					// not when the page later runs.
					if(PublicFunction.IsGuid(dictroot)) html.Append("DictCode=\"" + JALSALIA.Dictionary.Instance.GetItem(new Guid(dictroot)).Code + "\" ");
					html.Append("MaxNum=\"" + dictmaxlength + "\" MinNum=\"" + dictminlength + "\" ");
					// Only the exact setting "1" produces true; empty or any other text produces
					// false. The member flags below follow the same rule.
					html.Append("Directory=\"" + (dictisdirectory.Equals("1") ? "true" : "false") + "\"");
					html.Append(" value=\"" + defaultValue + "\" />");
					break;
				case "member":
					// The member settings are read the same way as the dictionary ones; a missing
					// setting becomes an empty attribute value.
					string memberroot = DtParams.Select("parname='member_root' and field_id=" + drs[0]["field_id"].ToString()).Length > 0 ? DtParams.Select("parname='member_root' and field_id=" + drs[0]["field_id"].ToString())[0]["parvalue"].ToString() : string.Empty;
					string membermaxlength = DtParams.Select("parname='member_maxlength' and field_id=" + drs[0]["field_id"].ToString()).Length > 0 ? DtParams.Select("parname='member_maxlength' and field_id=" + drs[0]["field_id"].ToString())[0]["parvalue"].ToString() : string.Empty;
					string memberminlength = DtParams.Select("parname='member_minlength' and field_id=" + drs[0]["field_id"].ToString()).Length > 0 ? DtParams.Select("parname='member_minlength' and field_id=" + drs[0]["field_id"].ToString())[0]["parvalue"].ToString() : string.Empty;
					string memberisuser = DtParams.Select("parname='member_isuser' and field_id=" + drs[0]["field_id"].ToString()).Length > 0 ? DtParams.Select("parname='member_isuser' and field_id=" + drs[0]["field_id"].ToString())[0]["parvalue"].ToString() : string.Empty;
					string memberisdept = DtParams.Select("parname='member_isdept' and field_id=" + drs[0]["field_id"].ToString()).Length > 0 ? DtParams.Select("parname='member_isdept' and field_id=" + drs[0]["field_id"].ToString())[0]["parvalue"].ToString() : string.Empty;
					string memberisstation = DtParams.Select("parname='member_isstation' and field_id=" + drs[0]["field_id"].ToString()).Length > 0 ? DtParams.Select("parname='member_isstation' and field_id=" + drs[0]["field_id"].ToString())[0]["parvalue"].ToString() : string.Empty;
					string memberisrole = DtParams.Select("parname='member_isrole' and field_id=" + drs[0]["field_id"].ToString()).Length > 0 ? DtParams.Select("parname='member_isrole' and field_id=" + drs[0]["field_id"].ToString())[0]["parvalue"].ToString() : string.Empty;
					html.Append("<input type=\"text\" class=\"MyMember\" name=\"" + tblName + "_" + fieldName + "\" style=\"width:150px;\" ");
					html.Append("BoxTitle=\"选择" + drs[0]["fldCaption"].ToString() + "\" ");
					// RootID is copied raw from member_root with no Guid check, unlike DictCode.
					html.Append("RootID=\"" + memberroot + "\" ");
					html.Append("isDept=\"" + (memberisdept.Equals("1") ? "true" : "false") + "\" ");
					html.Append("isStation=\"" + (memberisstation.Equals("1") ? "true" : "false") + "\" ");
					html.Append("isUser=\"" + (memberisuser.Equals("1") ? "true" : "false") + "\" ");
					html.Append("isRole=\"" + (memberisrole.Equals("1") ? "true" : "false") + "\" ");
					html.Append("MaxNum=\"" + membermaxlength + "\" ");
					html.Append("MinNum=\"" + memberminlength + "\" ");
					html.Append(" value=\"" + defaultValue + "\" />");
					break;
				case "html":
					break;
				case "hidden":
					break;
				case "lookuptable":
					// The project XML path comes from the current request's "filename" query
					// value, so this branch depends on HttpContext.Current and on that value
					// naming a loadable file.
					string upPath = HttpContext.Current.Request.QueryString["filename"];
					XmlDocument doc = new XmlDocument();
					doc.Load(upPath);
					// //project selects the first project element anywhere in the document; its
					// proFileSavePath (a virtual folder) and proFilePrefix attributes place and
					// name every generated file.
					XmlNode root = doc.SelectSingleNode("//project");
					string savePath = MakerFunction.GetNodeAttributeValue(root, "proFileSavePath");
					string prefix = MakerFunction.GetNodeAttributeValue(root, "proFilePrefix");
					// Example: savePath "/Gen", prefix "p_", table Orders and field Cust give
					// MapPath("/Gen") + "/p_Select_Orders_Cust.htc".
					string realpath = HttpContext.Current.Server.MapPath(savePath) + "/" + prefix + "Select_" + tblName + "_" + fieldName + ".htc";
					// Generation runs only when the .htc is absent; if it already exists, the
					// .htc, .aspx and .ashx stay as they are even when lookup settings change,
					// until the .htc is removed.
					if (!File.Exists(realpath))
					{
						// The template is copied with overwrite on, and the placeholders are then
						// replaced in the copy.
						File.Copy(HttpContext.Current.Server.MapPath("/AppMaker/Inc/Templete.htc"), realpath, true);
						string txt = File.ReadAllText(realpath);
						// "{aspxpath}" does not occur inside "{aspxpath1}" because the closing
						// brace differs, so these two replacements cannot interfere and their
						// order does not matter.
						txt = txt.Replace("{buttitle}", "选择" + drs[0]["fldCaption"].ToString());
						txt = txt.Replace("{aspxpath}", savePath + "/" + prefix + "Select_" + tblName + "_" + fieldName + ".aspx");
						txt = txt.Replace("{aspxpath1}", savePath + "/" + prefix + "Select_" + tblName + "_" + fieldName + "_GetTitles.ashx");
						File.WriteAllText(realpath, txt);
					
						// This writes the picker page and the titles handler whose paths were just
						// placed in the .htc, so the behavior file and its targets are created
						// together.
						this.BuildHtcControlFile(	tableID, drs[0]["field_id"].ToString());
					}

					// The style block binds the CSS class Select_tblName_fieldName to the .htc
					// through behavior:url and supplies blurBorder and focusBorder as custom
					// properties; the input below carries that class so the behavior attaches to
					// it.
					html.Append("<style type=\"text/css\">");
					html.Append(".Select_" + tblName + "_" + fieldName + "{behavior:url(" + savePath + "/" + prefix + "Select_" + tblName + "_" + fieldName + ".htc);");
					html.Append("blurBorder:1px solid #B8B9BE;");
					html.Append("focusBorder:1px solid #0099cc;}");
					html.Append("</style>\n");
					html.Append("<input type=\"text\" style=\"width:150px;\" name=\"" + tblName + "_" + fieldName + "\" value=\"" + defaultValue + "\" class=\"Select_" + tblName + "_" + fieldName + "\" />");	
				
					break;
			}//end switch

			return html.ToString();
		}

		/// <summary>
		/// 获取radio表单控件的html代码
		/// </summary>
		/// <param name="tableID">表标识</param>
		/// <param name="fieldName">字段名</param>
		/// <param name="defaultValue">默认值</param>
		/// <returns>html代码</returns>
		public string GetRadioHtml(string tableID, string fieldName, string defaultValue)
		{
			// Converts the default into a C# argument for the generated call. An inline expression
			// is unwrapped, e.g. "<%=Session["MemID"].ToString() %>" becomes
			// Session["MemID"].ToString(), and plain text is quoted, e.g. 2 becomes "2".
			// defaultValue must not be null.
			string selectedValue = defaultValue.IndexOf("<%=") >= 0 ? defaultValue.Replace("<%=","").Replace("%>","").Trim() : "\"" + defaultValue + "\"";
			StringBuilder html = new StringBuilder(500);
			// The control is again found by table_id and fldName; no row means an empty result.
			DataRow[] drs = DtField.Select("table_id=" + tableID + " and fldName='" + fieldName + "'");
			if(drs.Length == 0) return string.Empty;
			DataRow[] drparams = DtParams.Select("field_id=" + drs[0]["field_id"].ToString());

			string tblName = DtTable.Select("table_id=" + tableID)[0]["tblName"].ToString();
			// radio_datasource chooses the source: "0" a dictionary, "1" a SQL query, "2" custom
			// title/value lists. A missing or other value returns an empty string.
			string ds = DtParams.Select("parname='radio_datasource' and field_id=" + drs[0]["field_id"].ToString()).Length > 0 ? DtParams.Select("parname='radio_datasource' and field_id=" + drs[0]["field_id"].ToString())[0]["parvalue"].ToString() : string.Empty;
			switch(ds)
			{
				case "0":
					string dict = DtParams.Select("parname='radio_datasource_dict' and field_id=" + drs[0]["field_id"].ToString()).Length>0 ? DtParams.Select("parname='radio_datasource_dict' and field_id=" + drs[0]["field_id"].ToString())[0]["parvalue"].ToString() : string.Empty;
					string dictvaluefield = DtParams.Select("parname='radio_datasource_dict_valuefield' and field_id=" + drs[0]["field_id"].ToString()).Length > 0 ? DtParams.Select("parname='radio_datasource_dict_valuefield' and field_id=" + drs[0]["field_id"].ToString())[0]["parvalue"].ToString() : string.Empty;
					// The dictionary branch outputs something only when the dictionary id is a
					// Guid and the value-field setting is exactly "id" or "value"; otherwise the
					// result is empty.
					if(PublicFunction.IsGuid(dict))
					{
						if(dictvaluefield.Equals("id"))
						{
							// The output is an expression evaluated by the generated page, e.g.
							// <%=AppMaker.PublicFunction.GetRadioStringFromDictID("<guid>","Orders_Status","2")%>.
							html.Append("<%=AppMaker.PublicFunction.GetRadioStringFromDictID(\"" + dict + "\",\"" + tblName + "_" + fieldName + "\"," + selectedValue + ")%>");
						}
						else if(dictvaluefield.Equals("value"))
						{
							html.Append("<%=AppMaker.PublicFunction.GetRadioStringFromDictValue(\"" + dict + "\",\"" + tblName + "_" + fieldName + "\"," + selectedValue + ")%>");
						}
					}
					break;
				case "1":
					string sqldblink = DtParams.Select("parname='radio_datasource_table_dblink' and field_id=" + drs[0]["field_id"].ToString()).Length > 0 ? DtParams.Select("parname='radio_datasource_table_dblink' and field_id=" + drs[0]["field_id"].ToString())[0]["parvalue"].ToString() : string.Empty;
					string sql = DtParams.Select("parname='radio_datasource_table_sql' and field_id=" + drs[0]["field_id"].ToString()).Length > 0 ? DtParams.Select("parname='radio_datasource_table_sql' and field_id=" + drs[0]["field_id"].ToString())[0]["parvalue"].ToString() : string.Empty;
					// The stored connection name and SQL text are placed between double quotes of
					// a C# string literal in the generated page, so they must read as valid
					// literal content there.
					html.Append("<%=AppMaker.PublicFunction.GetRadioStringFromSql(\"" + sqldblink + "\",\"" + sql + "\",\"" + tblName + "_" + fieldName + "\"," + selectedValue + ")%>");
					break;
				case "2":
					string customtitle = DtParams.Select("parname='radio_datasource_table_title' and field_id=" + drs[0]["field_id"].ToString()).Length > 0 ? DtParams.Select("parname='radio_datasource_table_title' and field_id=" + drs[0]["field_id"].ToString())[0]["parvalue"].ToString() : string.Empty;
					string customvalue = DtParams.Select("parname='radio_datasource_table_value' and field_id=" + drs[0]["field_id"].ToString()).Length > 0 ? DtParams.Select("parname='radio_datasource_table_value' and field_id=" + drs[0]["field_id"].ToString())[0]["parvalue"].ToString() : string.Empty;
					// The argument order differs in this branch: the selected value comes before
					// the control name, while the other branches pass the name first.
					html.Append("<%=AppMaker.PublicFunction.GetCustomRadio(\"" + customtitle + "\",\"" + customvalue + "\"," + selectedValue + ",\"" + tblName + "_" + fieldName + "\") %>");
					break;
			}
			return html.ToString();
		}

		/// <summary>
		/// 获取checkbox表单控件的html代码
		/// </summary>
		/// <param name="tableID">表标识</param>
		/// <param name="fieldName">字段名</param>
		/// <param name="defaultValue">默认值</param>
		/// <returns>html代码</returns>
		public string GetCheckboxHtml(string tableID, string fieldName, string defaultValue)
		{
			// Same unwrap-or-quote conversion as the radio helper, so an inline default becomes a
			// runtime C# expression argument.
			string selectedValue = defaultValue.IndexOf("<%=") >= 0 ? defaultValue.Replace("<%=","").Replace("%>","").Trim() : "\"" + defaultValue + "\"";
			StringBuilder html = new StringBuilder(500);
			DataRow[] drs = DtField.Select("table_id=" + tableID + " and fldName='" + fieldName + "'");
			if(drs.Length == 0) return string.Empty;
			DataRow[] drparams = DtParams.Select("field_id=" + drs[0]["field_id"].ToString());

			string tblName = DtTable.Select("table_id=" + tableID)[0]["tblName"].ToString();
			// Mirrors the radio helper with checkbox_ setting names: "0" dictionary, "1" SQL, "2"
			// custom lists, and anything else gives empty output.
			string ds = DtParams.Select("parname='checkbox_datasource' and field_id=" + drs[0]["field_id"].ToString()).Length > 0 ? DtParams.Select("parname='checkbox_datasource' and field_id=" + drs[0]["field_id"].ToString())[0]["parvalue"].ToString() : string.Empty;
			switch(ds)
			{
				case "0":
					string dict = DtParams.Select("parname='checkbox_datasource_dict' and field_id=" + drs[0]["field_id"].ToString()).Length > 0 ? DtParams.Select("parname='checkbox_datasource_dict' and field_id=" + drs[0]["field_id"].ToString())[0]["parvalue"].ToString() : string.Empty;
					string dictvaluefield = DtParams.Select("parname='checkbox_datasource_dict_valuefield' and field_id=" + drs[0]["field_id"].ToString()).Length > 0 ? DtParams.Select("parname='checkbox_datasource_dict_valuefield' and field_id=" + drs[0]["field_id"].ToString())[0]["parvalue"].ToString() : string.Empty;
					// The dictionary branch needs a Guid id and a value-field of exactly "id" or
					// "value" to produce output.
					if(PublicFunction.IsGuid(dict))
					{
						if(dictvaluefield.Equals("id"))
						{
							html.Append("<%=AppMaker.PublicFunction.GetCheckboxStringFromDictID(\"" + dict + "\",\"" + tblName + "_" + fieldName + "\"," + selectedValue + ")%>");
						}
						else if(dictvaluefield.Equals("value"))
						{
							html.Append("<%=AppMaker.PublicFunction.GetCheckboxStringFromDictValue(\"" + dict + "\",\"" + tblName + "_" + fieldName + "\"," + selectedValue + ")%>");
						}
					}
					break;
				case "1":
					string sqldblink = DtParams.Select("parname='checkbox_datasource_table_dblink' and field_id=" + drs[0]["field_id"].ToString()).Length > 0 ? DtParams.Select("parname='checkbox_datasource_table_dblink' and field_id=" + drs[0]["field_id"].ToString())[0]["parvalue"].ToString() : string.Empty;
					string sql = DtParams.Select("parname='checkbox_datasource_table_sql' and field_id=" + drs[0]["field_id"].ToString()).Length > 0 ? DtParams.Select("parname='checkbox_datasource_table_sql' and field_id=" + drs[0]["field_id"].ToString())[0]["parvalue"].ToString() : string.Empty;
					// As with radio, the stored values end up inside C# string literals in the
					// generated page.
					html.Append("<%=AppMaker.PublicFunction.GetCheckboxStringFromSql(\"" + sqldblink + "\",\"" + sql + "\",\"" + tblName + "_" + fieldName + "\"," + selectedValue + ")%>");
					break;
				case "2":
					string customtitle = DtParams.Select("parname='checkbox_datasource_table_title' and field_id=" + drs[0]["field_id"].ToString()).Length > 0 ? DtParams.Select("parname='checkbox_datasource_table_title' and field_id=" + drs[0]["field_id"].ToString())[0]["parvalue"].ToString() : string.Empty;
					string customvalue = DtParams.Select("parname='checkbox_datasource_table_value' and field_id=" + drs[0]["field_id"].ToString()).Length > 0 ? DtParams.Select("parname='checkbox_datasource_table_value' and field_id=" + drs[0]["field_id"].ToString())[0]["parvalue"].ToString() : string.Empty;
					// Custom lists again pass the selected value before the control name.
					html.Append("<%=AppMaker.PublicFunction.GetCustomCheckbox(\"" + customtitle + "\",\"" + customvalue + "\"," + selectedValue + ",\"" + tblName + "_" + fieldName + "\") %>");
					break;
			}
			return html.ToString();
		}

		/// <summary>
		/// 获取select表单控件html代码
		/// </summary>
		/// <param name="tableID">表标识</param>
		/// <param name="fieldName">字段名</param>
		/// <param name="defaultValue">默认值</param>
		/// <returns>html代码</returns>
		public string GetSelectHtml(string tableID, string fieldName, string defaultValue)
		{
			// Same unwrap-or-quote conversion of the default into a C# argument.
			string selectedValue = defaultValue.IndexOf("<%=") >= 0 ? defaultValue.Replace("<%=","").Replace("%>","").Trim() : "\"" + defaultValue + "\"";
			StringBuilder html = new StringBuilder(500);
			DataRow[] drs = DtField.Select("table_id=" + tableID + " and fldName='" + fieldName + "'");
			if(drs.Length == 0) return string.Empty;
			DataRow[] drparams = DtParams.Select("field_id=" + drs[0]["field_id"].ToString());

			string tblName = DtTable.Select("table_id=" + tableID)[0]["tblName"].ToString();
			// Setting names use the select_ prefix; the source codes "0", "1" and "2" mean the
			// same as in the radio and checkbox helpers.
			string ds = DtParams.Select("parname='select_datasource' and field_id=" + drs[0]["field_id"].ToString()).Length > 0 ? DtParams.Select("parname='select_datasource' and field_id=" + drs[0]["field_id"].ToString())[0]["parvalue"].ToString() : string.Empty;
			switch(ds)
			{
				case "0":
					string dict = DtParams.Select("parname='select_datasource_dict' and field_id=" + drs[0]["field_id"].ToString()).Length > 0 ? DtParams.Select("parname='select_datasource_dict' and field_id=" + drs[0]["field_id"].ToString())[0]["parvalue"].ToString() : string.Empty;
					string dictvaluefield = DtParams.Select("parname='select_datasource_dict_valuefield' and field_id=" + drs[0]["field_id"].ToString()).Length > 0 ? DtParams.Select("parname='select_datasource_dict_valuefield' and field_id=" + drs[0]["field_id"].ToString())[0]["parvalue"].ToString() : string.Empty;
					if(PublicFunction.IsGuid(dict))
					{
						if(dictvaluefield.Equals("id"))
						{
							// For the dictionary and SQL sources the PublicFunction call receives
							// the control name and renders the whole control at runtime.
							html.Append("<%=AppMaker.PublicFunction.GetSelectStringFromDictID(\"" + dict + "\",\"" + tblName + "_" + fieldName + "\"," + selectedValue + ")%>");
						}
						else if(dictvaluefield.Equals("value"))
						{
							html.Append("<%=AppMaker.PublicFunction.GetSelectStringFromDictValue(\"" + dict + "\",\"" + tblName + "_" + fieldName + "\"," + selectedValue + ")%>");
						}
					}
					break;
				case "1":
					string sqldblink = DtParams.Select("parname='select_datasource_table_dblink' and field_id=" + drs[0]["field_id"].ToString()).Length > 0 ? DtParams.Select("parname='select_datasource_table_dblink' and field_id=" + drs[0]["field_id"].ToString())[0]["parvalue"].ToString() : string.Empty;
					string sql = DtParams.Select("parname='select_datasource_table_sql' and field_id=" + drs[0]["field_id"].ToString()).Length > 0 ? DtParams.Select("parname='select_datasource_table_sql' and field_id=" + drs[0]["field_id"].ToString())[0]["parvalue"].ToString() : string.Empty;
					html.Append("<%=AppMaker.PublicFunction.GetSelectStringFromSql(\"" + sqldblink + "\",\"" + sql + "\",\"" + tblName + "_" + fieldName + "\"," + selectedValue + ")%>");
					break;
				case "2":
					string customtitle = DtParams.Select("parname='select_datasource_table_title' and field_id=" + drs[0]["field_id"].ToString()).Length > 0 ? DtParams.Select("parname='select_datasource_table_title' and field_id=" + drs[0]["field_id"].ToString())[0]["parvalue"].ToString() : string.Empty;
					string customvalue = DtParams.Select("parname='select_datasource_table_value' and field_id=" + drs[0]["field_id"].ToString()).Length > 0 ? DtParams.Select("parname='select_datasource_table_value' and field_id=" + drs[0]["field_id"].ToString())[0]["parvalue"].ToString() : string.Empty;
					// For custom lists the <select> element is written here and only the options
					// come from GetCustomOption, which therefore gets no control name.
					html.Append("<select name=\"" + tblName + "_" + fieldName + "\">");
					html.Append("<%=AppMaker.PublicFunction.GetCustomOption(\"" + customtitle + "\",\"" + customvalue + "\"," + selectedValue + ") %>");
					html.Append("</select>");
					break;
			}
			return html.ToString();
		}

		/// <summary>
		/// 生成编辑控件
		/// </summary>
		/// <param name="tableID">表标识</param>
		/// <param name="fieldName">字段名</param>
		/// <param name="defaultValue">默认值</param>
		/// <returns>可视化编辑控件</returns>
		public string GetEditControlHtml(string tableID, string fieldName, string defaultValue)
		{
			// Builds the control for an edit form. Unlike the query form, it substitutes a
			// configured default when none is passed and reads size settings from DtParams.
			StringBuilder html = new StringBuilder(300);
			DataRow[] drs = DtField.Select("table_id=" + tableID + " and fldName='" + fieldName + "'");
			if(drs.Length == 0) return string.Empty;
			
			string tblName = DtTable.Select("table_id=" + tableID)[0]["tblName"].ToString();
			string fieldID = drs[0]["field_id"].ToString();
			// fldDefault holds a default-type label and fldDefaultValue holds the text used for
			// the custom-value label; both go to GetDefaultValue.
			string DefaultType = drs[0]["fldDefault"].ToString();
			string customValue = drs[0]["fldDefaultValue"].ToString();
			// A passed value wins unless it is blank after trimming. Example: "" with fldDefault
			// "当前日期" becomes <%=DateTime.Now.ToString("yyyy-MM-dd") %>. A null defaultValue throws
			// here.
			defaultValue = string.IsNullOrEmpty(defaultValue.Trim()) ? GetDefaultValue(DefaultType, customValue) : defaultValue;
			string editModel = drs[0]["fldEditModel"].ToString().Trim().ToLower();
			if(string.IsNullOrEmpty(editModel)) editModel = "text";
			switch (editModel)
			{
				case "text":
					// text_width falls back to 160px both when the row is missing and, in the next
					// lines, when its value is blank; text_type is emitted as a valuetype
					// attribute only when non-blank.
					string textWidth = DtParams.Select("field_id=" + fieldID + " and parName='text_width'").Length > 0 ? DtParams.Select("field_id=" + fieldID + " and parName='text_width'")[0]["parValue"].ToString() : "160px";
					string textRegular = DtParams.Select("field_id=" + fieldID + " and parName='text_type'").Length > 0 ? DtParams.Select("field_id=" + fieldID + " and parName='text_type'")[0]["parValue"].ToString() : "";
					textWidth = string.IsNullOrEmpty(textWidth.Trim()) ? "160px" : textWidth;
					html.Append("<input type=\"text\" name=\"" + tblName + "_" + fieldName + "\" class=\"MyText\" ");
					html.Append("style=\"width:" + textWidth + "\" ");
					if(!string.IsNullOrEmpty(textRegular.Trim())) html.Append("valuetype=\"" + textRegular.Trim() + "\" ");
					html.Append("value=\"" + defaultValue + "\"");
					html.Append(" />");
					break;
				case "password":
					// The password width follows the same 160px fallback as the text width.
					string pwdWidth = DtParams.Select("field_id=" + fieldID + " and parName='password_width'").Length > 0 ? DtParams.Select("field_id=" + fieldID + " and parName='password_width'")[0]["parValue"].ToString() : "160px";
					pwdWidth = string.IsNullOrEmpty(pwdWidth.Trim()) ? "160px" : pwdWidth;
					html.Append("<input type=\"password\" name=\"" + tblName + "_" + fieldName + "\" class=\"MyText\" ");
					html.Append("style=\"width:" + pwdWidth + "\" ");
					html.Append("value=\"" + defaultValue + "\"");
					html.Append(" />");
					break;
				case "textarea":
					// A missing or empty textarea_width falls back to 99%.
					string txtWidth = DtParams.Select("field_id=" + fieldID + " and parName='textarea_width'").Length > 0 ? DtParams.Select("field_id=" + fieldID + " and parName='textarea_width'")[0]["parValue"].ToString() : "99%";
					string txtHeight = DtParams.Select("field_id=" + fieldID + " and parName='textarea_height'").Length > 0 ? DtParams.Select("field_id=" + fieldID + " and parName='textarea_height'")[0]["parValue"].ToString() : "60px";
					txtWidth = string.IsNullOrEmpty(txtWidth)?"99%":txtWidth;
					txtHeight = string.IsNullOrEmpty(txtHeight)?"70px":txtHeight;
					html.Append("<textarea name=\"" + tblName + "_" + fieldName + "\" ");
					html.Append("style=\"width:" + txtWidth + ";height:" + txtHeight + ";\" ");
					html.Append("class=\"MyTextarea\">" + defaultValue + "</textarea>");
					break;
				case "radio":
					// Radio, checkbox and select receive the default after substitution, so a
					// configured expression reaches the helpers' unwrap step.
					html.Append(GetRadioHtml(tableID, fieldName, defaultValue));
					break;
				case "checkbox":
					html.Append(GetCheckboxHtml(tableID, fieldName, defaultValue));
					break;
				case "select":
					html.Append(GetSelectHtml(tableID, fieldName, defaultValue));
					break;
				case "upload":
					// An upload field renders as a text input with class MyFile that holds the
					// default value; a missing or empty upload_width becomes 160px.
					string uploadWidth = DtParams.Select("field_id=" + fieldID + " and parName='upload_width'").Length > 0 ? DtParams.Select("field_id=" + fieldID + " and parName='upload_width'")[0]["parValue"].ToString() : "160px";
					uploadWidth = string.IsNullOrEmpty(uploadWidth) ? "160px" : uploadWidth;
					html.Append("<input type=\"text\" name=\"" + tblName + "_" + fieldName + "\" class=\"MyFile\" style=\"width:" + uploadWidth + "\" ");
					html.Append("value=\"" + defaultValue + "\"");
					html.Append(" />");
					break;
				case "datetime":
					// The keyword-to-pattern mapping matches the query form; in the edit form only
					// one input is rendered.
					DataRow[] dr = DtParams.Select("parName='datetime_YearMonth' and field_id=" + drs[0]["field_id"].ToString());
					string format="yyyy-MM-dd";
					if(dr.Length>0) format = dr[0]["parValue"].ToString();
					string dateFormat = string.Empty;
					switch(format)
					{
						case "yearmonthday":
							dateFormat = "yyyy-MM-dd";
							break;
						case "yearmonth":
							dateFormat = "yyyy-MM";
							break;
						case "yearmonthdaytime":
							dateFormat = "yyyy-MM-dd HH:mm";
							break;
					}
					// The default's markers are stripped and the remainder is used as a C#
					// expression in DateTime.Parse, so the default must be expression text. With
					// "yearmonth", <%=DateTime.Now.ToString("yyyy-MM-dd") %> becomes
					// <%=DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd")).ToString("yyyy-MM")
					// %>.
					if(!string.IsNullOrEmpty(defaultValue))
					{
						defaultValue = defaultValue.Replace("<%=","").Replace("%>","");
						defaultValue = "<%=DateTime.Parse(" + defaultValue + ").ToString(\"" + dateFormat + "\") %>";
					}
					html.Append("<input style=\"border:1px solid #B8B9BE;height:21px;\" name=\"" + tblName + "_" + fieldName + "\" value=\"" + defaultValue + "\" type=\"text\" onclick=\"WdatePicker({dateFmt:'" + dateFormat + "'});\" style=\"width:160px;\" />");
					break;
				case "dict":
					// Dictionary settings are read as in the query form; only the width (160px)
					// differs.
					string dictisdirectory = DtParams.Select("parname='dict_isdirectory' and field_id=" + drs[0]["field_id"].ToString()).Length > 0 ? DtParams.Select("parname='dict_isdirectory' and field_id=" + drs[0]["field_id"].ToString())[0]["parvalue"].ToString() : string.Empty;
					string dictmaxlength = DtParams.Select("parname='dict_maxlength' and field_id=" + drs[0]["field_id"].ToString()).Length > 0 ? DtParams.Select("parname='dict_maxlength' and field_id=" + drs[0]["field_id"].ToString())[0]["parvalue"].ToString() : string.Empty;
					string dictminlength = DtParams.Select("parname='dict_minlength' and field_id=" + drs[0]["field_id"].ToString()).Length > 0 ? DtParams.Select("parname='dict_minlength' and field_id=" + drs[0]["field_id"].ToString())[0]["parvalue"].ToString() : string.Empty;
					string dictroot = DtParams.Select("parname='dict_root' and field_id=" + drs[0]["field_id"].ToString()).Length > 0 ? DtParams.Select("parname='dict_root' and field_id=" + drs[0]["field_id"].ToString())[0]["parvalue"].ToString() : string.Empty;
					html.Append("<input type=\"text\" class=\"MyDict\" name=\"" + tblName + "_" + fieldName + "\" style=\"width:160px;\" ");
					html.Append("BoxTitle=\"选择" + drs[0]["fldCaption"].ToString() + "\" ");
					if(PublicFunction.IsGuid(dictroot)) html.Append("DictCode=\"" + JALSALIA.Dictionary.Instance.GetItem(new Guid(dictroot)).Code + "\" ");
					html.Append("MaxNum=\"" + dictmaxlength + "\" MinNum=\"" + dictminlength + "\" ");
					html.Append("Directory=\"" + (dictisdirectory.Equals("1") ? "true" : "false") + "\"");
					html.Append(" value=\"" + defaultValue + "\" />");
					break;
				case "member":
					// Member settings and flag rules match the query form, with a 160px width.
					string memberroot = DtParams.Select("parname='member_root' and field_id=" + drs[0]["field_id"].ToString()).Length > 0 ? DtParams.Select("parname='member_root' and field_id=" + drs[0]["field_id"].ToString())[0]["parvalue"].ToString() : string.Empty;
					string membermaxlength = DtParams.Select("parname='member_maxlength' and field_id=" + drs[0]["field_id"].ToString()).Length > 0 ? DtParams.Select("parname='member_maxlength' and field_id=" + drs[0]["field_id"].ToString())[0]["parvalue"].ToString() : string.Empty;
					string memberminlength = DtParams.Select("parname='member_minlength' and field_id=" + drs[0]["field_id"].ToString()).Length > 0 ? DtParams.Select("parname='member_minlength' and field_id=" + drs[0]["field_id"].ToString())[0]["parvalue"].ToString() : string.Empty;
					string memberisuser = DtParams.Select("parname='member_isuser' and field_id=" + drs[0]["field_id"].ToString()).Length > 0 ? DtParams.Select("parname='member_isuser' and field_id=" + drs[0]["field_id"].ToString())[0]["parvalue"].ToString() : string.Empty;
					string memberisdept = DtParams.Select("parname='member_isdept' and field_id=" + drs[0]["field_id"].ToString()).Length > 0 ? DtParams.Select("parname='member_isdept' and field_id=" + drs[0]["field_id"].ToString())[0]["parvalue"].ToString() : string.Empty;
					string memberisstation = DtParams.Select("parname='member_isstation' and field_id=" + drs[0]["field_id"].ToString()).Length > 0 ? DtParams.Select("parname='member_isstation' and field_id=" + drs[0]["field_id"].ToString())[0]["parvalue"].ToString() : string.Empty;
					string memberisrole = DtParams.Select("parname='member_isrole' and field_id=" + drs[0]["field_id"].ToString()).Length > 0 ? DtParams.Select("parname='member_isrole' and field_id=" + drs[0]["field_id"].ToString())[0]["parvalue"].ToString() : string.Empty;
					html.Append("<input type=\"text\" class=\"MyMember\" name=\"" + tblName + "_" + fieldName + "\" style=\"width:160px;\" ");
					html.Append("BoxTitle=\"选择" + drs[0]["fldCaption"].ToString() + "\" ");
					html.Append("RootID=\"" + memberroot + "\" ");
					html.Append("isDept=\"" + (memberisdept.Equals("1") ? "true" : "false") + "\" ");
					html.Append("isStation=\"" + (memberisstation.Equals("1") ? "true" : "false") + "\" ");
					html.Append("isUser=\"" + (memberisuser.Equals("1") ? "true" : "false") + "\" ");
					html.Append("isRole=\"" + (memberisrole.Equals("1") ? "true" : "false") + "\" ");
					html.Append("MaxNum=\"" + membermaxlength + "\" ");
					html.Append("MinNum=\"" + memberminlength + "\" ");
					html.Append(" value=\"" + defaultValue + "\" />");
					break;
				case "html":
					// The rich editor area falls back to 99% by 300px when its settings are
					// missing or blank; the id equals the name, so scripts can find the editor by
					// tblName_fieldName.
					string htmlWidth = DtParams.Select("field_id=" + fieldID + " and parName='html_width'").Length > 0 ? DtParams.Select("field_id=" + fieldID + " and parName='html_width'")[0]["parValue"].ToString() : "99%";
					string htelHeight = DtParams.Select("field_id=" + fieldID + " and parName='html_height'").Length > 0 ? DtParams.Select("field_id=" + fieldID + " and parName='html_height'")[0]["parValue"].ToString() : "300px";
					if(string.IsNullOrEmpty(htmlWidth.Trim())) htmlWidth = "99%";
					if(string.IsNullOrEmpty(htelHeight.Trim())) htelHeight = "300px";
					html.Append("<textarea class=\"xheditor-mfull {skin:'o2007silver'}\" ");
					html.Append("style=\"width:" + htmlWidth + "; height:" + htelHeight + ";\" ");
					html.Append("name=\"" + tblName +"_" + fieldName + "\" ");
					html.Append("id=\"" + tblName +"_" + fieldName + "\"");
					html.Append(">");
					html.Append(defaultValue);
					html.Append("</textarea>");
					break;
				case "hidden":
					// Hidden fields are rendered only in edit forms; the query form emits nothing
					// for them.
					html.Append("<input type=\"hidden\" name=\"" + tblName + "_" + fieldName + "\" value=\"" + defaultValue + "\" />");
					break;
				case "lookuptable":
					// Same one-time generation as in the query form, with the field id taken from
					// the row already read.
					string upPath = HttpContext.Current.Request.QueryString["filename"];
					XmlDocument doc = new XmlDocument();
					doc.Load(upPath);
					XmlNode root = doc.SelectSingleNode("//project");
					string savePath = MakerFunction.GetNodeAttributeValue(root, "proFileSavePath");
					string prefix = MakerFunction.GetNodeAttributeValue(root, "proFilePrefix");
					string realpath = HttpContext.Current.Server.MapPath(savePath) + "/" + prefix + "Select_" + tblName + "_" + fieldName + ".htc";
					if (!File.Exists(realpath))
					{
						File.Copy(HttpContext.Current.Server.MapPath("/AppMaker/Inc/Templete.htc"), realpath, true);
						string txt = File.ReadAllText(realpath);
						txt = txt.Replace("{buttitle}", "选择" + drs[0]["fldCaption"].ToString());
						txt = txt.Replace("{aspxpath}", savePath + "/" + prefix + "Select_" + tblName + "_" + fieldName + ".aspx");
						txt = txt.Replace("{aspxpath1}", savePath + "/" + prefix + "Select_" + tblName + "_" + fieldName + "_GetTitles.ashx");
						File.WriteAllText(realpath, txt);
					
						this.BuildHtcControlFile(	tableID, fieldID);
					}

					html.Append("<style type=\"text/css\">");
					html.Append(".Select_" + tblName + "_" + fieldName + "{behavior:url(" + savePath + "/" + prefix + "Select_" + tblName + "_" + fieldName + ".htc);");
					html.Append("blurBorder:1px solid #B8B9BE;");
					html.Append("focusBorder:1px solid #0099cc;}");
					html.Append("</style>\n");
					html.Append("<input type=\"text\" style=\"width:160px;\" name=\"" + tblName + "_" + fieldName + "\" value=\"" + defaultValue + "\" class=\"Select_" + tblName + "_" + fieldName + "\" />");				
					break;
			}//end switch
			return html.ToString();
		}

		/// <summary>
		/// 保存htc控件文件
		/// </summary>
		/// <param name="tableID">表标识</param>
		/// <param name="fieldID">字段标识</param>
		public void BuildHtcControlFile(string tableID, string fieldID)
		{
			// The project XML is reloaded on every call from the request's "filename" value;
			// savePath and prefix must match the values used to write the .htc, or the file names
			// it references will not line up.
			string upPath = HttpContext.Current.Request.QueryString["filename"];
			XmlDocument doc = new XmlDocument();
			doc.Load(upPath);
			XmlNode root = doc.SelectSingleNode("//project");
			string savePath = MakerFunction.GetNodeAttributeValue(root, "proFileSavePath");
			string prefix = MakerFunction.GetNodeAttributeValue(root, "proFilePrefix");

			// Both ids are quoted in these filters; an id with no row throws on [0].
			DataRow tbldr = this.DtTable.Select("table_id='" + tableID + "'")[0];
			DataRow flddr = this.DtField.Select("field_id='" + fieldID + "'")[0];

			// Seven lookup settings drive generation. lookuptable_valuefields becomes
			// primaryField, whose column is hidden and supplies each selector's value;
			// lookuptable_titlefields becomes valueField, whose cell carries the selector and
			// whose text the titles handler returns.
			DataRow[] dr1 = this.DtParams.Select("field_id=" + fieldID + " and parName='lookuptable_connname'");
			DataRow[] dr2 = this.DtParams.Select("field_id=" + fieldID + " and parName='lookuptable_ismore'");
			DataRow[] dr3 = this.DtParams.Select("field_id=" + fieldID + " and parName='lookuptable_valuefields'");
			DataRow[] dr4 = this.DtParams.Select("field_id=" + fieldID + " and parName='lookuptable_titlefields'");
			DataRow[] dr5 = this.DtParams.Select("field_id=" + fieldID + " and parName='lookuptable_fields'");
			DataRow[] dr6 = this.DtParams.Select("field_id=" + fieldID + " and parName='lookuptable_fieldstaxis'");
			DataRow[] dr7 = this.DtParams.Select("field_id=" + fieldID + " and parName='lookuptable_fieldsCaption'");
			string connName = dr1.Length > 0 ? dr1[0]["parValue"].ToString() : string.Empty;
			string isMore = dr2.Length > 0 ? dr2[0]["parValue"].ToString() : string.Empty;
			string fields = dr5.Length > 0 ? dr5[0]["parValue"].ToString() : string.Empty;
			string taxis = dr6.Length > 0 ? dr6[0]["parValue"].ToString() : string.Empty;
			string captions = dr7.Length > 0 ? dr7[0]["parValue"].ToString() : string.Empty;
			string primaryField = dr3.Length > 0 ? dr3[0]["parValue"].ToString() : string.Empty;
			string valueField = dr4.Length > 0 ? dr4[0]["parValue"].ToString() : string.Empty;

			// This table holds one row per displayed column: the source table, the column name,
			// the header caption and the sort key.
			DataTable dt = new DataTable();
			dt.Columns.Add("table");
			dt.Columns.Add("field");
			dt.Columns.Add("caption");
			dt.Columns.Add("taxis",typeof(int));
			// fields, captions and taxis are parallel comma lists, e.g.
			// "dbo.Orders.Name,dbo.Orders.ID", "Name,Id" and "1,2"; empty entries are dropped
			// before pairing.
			string[] fieldArray = fields.Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries);
			string[] captionArray = captions.Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries);
			string[] taxisArray = taxis.Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries);
			// captionArray and taxisArray are indexed by the field position, so each must have at
			// least as many entries as fieldArray.
			for(int i=0; i<fieldArray.Length; i++)
			{
				DataRow dr = dt.NewRow();
				// The entry is split at its last dot: "dbo.Orders.Name" gives table "dbo.Orders"
				// and field "Name". An entry with no dot makes Substring(0, -1) throw.
				dr["table"] = fieldArray[i].Substring(0,fieldArray[i].LastIndexOf('.'));
				dr["field"] = fieldArray[i].Substring(fieldArray[i].LastIndexOf('.')+1);
				dr["caption"] = captionArray[i];
				// A sort key that is not an integer is stored as 1.
				dr["taxis"] = PublicFunction.IsInt(taxisArray[i])?taxisArray[i]:"1" ;
				dt.Rows.Add(dr);
			}
			// Rebuilding the table from the sorted view puts the rows in taxis order. The SELECT
			// column positions and the runtime indices used below both come from this order.
			dt.DefaultView.Sort = "taxis";
			dt = dt.DefaultView.ToTable();

			// Example: sorted rows Name then ID give "select dbo.Orders.[Name] as
			// [Name],dbo.Orders.[ID] as [ID] from dbo.Orders"; the comma is left off after the
			// final column.
			StringBuilder txt = new StringBuilder("select ");
			for(int i=0; i<dt.Rows.Count; i++)
			{
				string douhao = i<dt.Rows.Count-1 ? "," : string.Empty;
				txt.Append(dt.Rows[i]["table"].ToString() + ".[" + dt.Rows[i]["field"].ToString() + "] as [" + dt.Rows[i]["field"].ToString() + "]" + douhao);
			}
			// The FROM clause names only the first sorted row's table; with no field entries,
			// Rows[0] throws.
			txt.Append(" from " + dt.Rows[0]["table"].ToString());

			string sql = txt.ToString();
			string connStr = connName;
			DataRow[] drs = this.DtParams.Select("field_id='" + fieldID + "'");

			StringBuilder sb = new StringBuilder(5000);
			// From here on the text is the generated picker page, which is compiled by ASP.NET
			// when it is requested.
			sb.Append("<%@ Page Language=\"C#\" %>\n");
			sb.Append("<%@ Import Namespace=\"System.Web\" %>\n");
			sb.Append("<%@ Import Namespace=\"System.Data\" %>\n");
			sb.Append("<%@ Import Namespace=\"System.Data.OleDb\" %>\n");
			sb.Append("<%@ Import Namespace=\"AppMaker\" %>\n");
			sb.Append("<%\n");
			sb.Append("\tstring ElementID = Request.QueryString[\"elementid\"];\n");
			sb.Append("\tstring IsMore = Request.QueryString[\"ismore\"];\n");
			// ParamString carries elementid and ismore into the pager links, so later pages still
			// know which opener element to fill.
			sb.Append("\tstring ParamString = \"&elementid=\" + HttpUtility.UrlEncode(ElementID) + \"&ismore=\" + IsMore;\n");
			sb.Append("%>\n");
			sb.Append("<html>\n");
			sb.Append("<head>\n");
			sb.Append("\t<title>选择" + flddr["fldCaption"].ToString() + "</title>\n");
			sb.Append("\t<link rel=\"stylesheet\" type=\"text/css\" href=\"<%=Session[\"ThemePath\"] %>/CSS/Share.css\" />\n");
			// proTheme is read from the project XML now and written into the page as a fixed
			// stylesheet link, while ThemePath above is read from Session at runtime.
			sb.Append("\t<link href=\"" + MakerFunction.GetNodeAttributeValue(root, "proTheme") + "\" rel=\"stylesheet\" type=\"text/css\" />\n");
			sb.Append("\t<script src=\"/AppMaker/Inc/jquery.js\" type=\"text/javascript\"></script>\n");
			sb.Append("\t<script src=\"/AppMaker/Inc/jquery.cookies.js\" type=\"text/javascript\"></script>\n");
			sb.Append("</head>\n");
			sb.Append("<body style=\"margin:0px\">\n");
			sb.Append("<%=AppMaker.PublicFunction.GetHeadTitle(\"选择" + flddr["fldCaption"].ToString() + "\") %>\n");
			sb.Append("<%\n");
			// The generated SELECT is embedded as a C# string literal in the page.
			sb.Append("\tstring sql=\"" + sql + "\";\n");
			sb.Append("\tAppMaker.OledbHelper DBHelper = new AppMaker.OledbHelper(AppMaker.PublicFunction.GetConnectionString(\"" + connStr + "\"));\n");
			string tblName = dt.Rows[0]["table"].ToString();
            // The primary key of the first table is looked up once now, through the connection
            // name; it is used for paging in the page and for the per-value WHERE clause in the
            // handler.
            string primaryKey = MakerFunction.GetPrimaryKey(tblName.Trim(), connStr);
			sb.Append("\tstring pSize = Request.QueryString[\"pagesize\"];\n");
			// The page size comes from the "pagesize" query value when it is an integer, and is 12
			// otherwise.
			sb.Append("\tint PageSize = pSize.IsInt() ? int.Parse(pSize) : 12;\n");
			sb.Append("\tstring PagerString;\n");
			sb.Append("\tstring PagerSql = DBHelper.GetPageSql(sql, \"" + primaryKey + "\", 1 , null, PageSize, Request[\"page\"], ParamString, out PagerString);\n");
			sb.Append("\tDataTable dt = DBHelper.GetDataTable(PagerSql);\n");
			sb.Append("%>\n");
			sb.Append("<form id=\"MainForm\" action=\"\" method=\"post\" style=\"margin:0px;\" >\n");
			sb.Append("<input type=\"hidden\" name=\"SubmitFlag\" value=\"1\" />\n");
			sb.Append("<table style=\"margin-top:8px;\" id=\"ListTable\" width=\"99%\" class=\"Table\" cellspacing=\"1\" cellpadding=\"3\" border=\"0\" align=\"center\">\n");
			sb.Append("\t<tr class=\"TableTitle\" >\n");
			// Header cells follow the sorted column order but skip primaryField, so the hidden key
			// column gets no caption.
			for(int i=0; i<dt.Rows.Count; i++)
			{
				if((dt.Rows[i]["table"].ToString()+"."+dt.Rows[i]["field"].ToString()).Equals(primaryField)){}
				else sb.Append("\t\t<td>" + dt.Rows[i]["caption"].ToString() + "</td>\n");
			}
			sb.Append("\t</tr>\n");
			sb.Append("\t<%\n");
			sb.Append("\tfor(int i=0; i<dt.Rows.Count; i++)\n");
			sb.Append("\t{\n");
			sb.Append("\t%>\n");
			sb.Append("\t<tr class=\"TableList\" >\n");
			// val becomes the column index of primaryField in the sorted list, or stays "0" when
			// no column matches. Example: with order [Name, ID] and primaryField "dbo.Orders.ID",
			// val is "1", so each selector's value is dt.Rows[i][1].
			string val = "0";
			for(int i=0; i<dt.Rows.Count; i++) if((dt.Rows[i]["table"].ToString()+"."+dt.Rows[i]["field"].ToString()).Equals(primaryField)) val = i.ToString();
			// Every column except primaryField becomes a cell; the valueField cell also gets the
			// selector before its text.
			for(int i=0; i<dt.Rows.Count; i++)
			{
				if((dt.Rows[i]["table"].ToString()+"."+dt.Rows[i]["field"].ToString()).Equals(primaryField))
				{
					val = i.ToString();
				}
				else
				{
					sb.Append("\t\t<td>");
					if((dt.Rows[i]["table"].ToString()+"."+dt.Rows[i]["field"].ToString()).Equals(valueField))
					{
						// An ismore setting of "1" gives checkboxes for multiple choice; anything
						// else gives radios, where a double-click also confirms.
						if(!isMore.Trim().Equals("1")) sb.Append("<input type=\"radio\" onclick=\"setData(this);\" ondblclick=\"setData(this);confirm();\" name=\"myselect\" value=\"<%=dt.Rows[i][" + val + "].ToString() %>\" />");
						else sb.Append("<input type=\"checkbox\" onclick=\"setData(this);\" name=\"myselect\" value=\"<%=dt.Rows[i][" + val + "].ToString() %>\" />");
					}
					// i here is the generation-time column position, written into the page as a
					// constant index; this matches the SELECT because both follow the same sorted
					// rows.
					sb.Append("<%=dt.Rows[i][" + i.ToString() + "].ToString() %>");
					sb.Append("</td>\n");
				}
			}
			sb.Append("\t</tr>\n");
			sb.Append("\t<%\n");
			sb.Append("\t}\n");
			sb.Append("\t%>\n");
			sb.Append("</table>\n");
			sb.Append("<table width=\"99%\" style=\"margin-top:0px;\" cellspacing=\"1\" cellpadding=\"3\" border=\"0\" align=\"center\" >\n");
			sb.Append("\t<tr>\n");
			sb.Append("\t\t<td><%=PagerString %></td>\n");
			sb.Append("\t</tr>\n");
			sb.Append("</table>\n");
			sb.Append("<table width=\"99%\" style=\"margin-top:0px;\" cellspacing=\"1\" cellpadding=\"3\" border=\"0\" align=\"center\" >\n");
			sb.Append("\t<tr>\n");
			sb.Append("\t\t<td align=\"center\"><input type=\"button\" onclick=\"confirm();\" class=\"MyButton\" value=\"确认选择\" />&nbsp;&nbsp;<input type=\"button\" class=\"MyButton\" onclick=\"winClose();\" value=\"取消关闭\" /></td>\n");
			sb.Append("\t</tr>\n");
			sb.Append("</table>\n");
			sb.Append("</form>\n");
			sb.Append("</body>\n");
			sb.Append("</html>\n");
			// The page script keeps selections in the auctionData cookie, joined by "|^|", so
			// choices survive moving between pager pages; on load, checkboxes whose values are in
			// the cookie are checked again.
			sb.Append("<script type=\"text/javascript\">\n");
			sb.Append("var array;\n");
			sb.Append("$(document).ready(function(){\n");
			sb.Append("\tvar oldClass=\"TableList1\";\n");
			// Data rows after the header get alternating classes, and hovering switches a row to
			// TableList2, then restores the class saved at mouseover.
			sb.Append("\t$(\"#ListTable tr:gt(0):odd\").removeClass().addClass(\"TableList1\");\n");
			sb.Append("\t$(\"#ListTable tr:gt(0)\").bind(\"mouseover\",function(){\n");
			sb.Append("\t\toldClass=$(this).attr(\"className\");\n");
			sb.Append("\t\t$(this).removeClass().addClass(\"TableList2\");\n");
			sb.Append("\t}\n");
			sb.Append("\t).bind(\"mouseout\",function(){\n");
			sb.Append("\t\t$(this).removeClass().addClass(oldClass);\n");
			sb.Append("\t});\n");
			sb.Append("\tarray=$.cookie(\"auctionData\")==null?new Array():$.cookie(\"auctionData\").split(\"|^|\");\n");
			sb.Append("\t$(\":checkbox[name='myselect']\").each(\n");
			sb.Append("\t\tfunction(index){\n");
			sb.Append("\t\t\tif($.inArray($(this).val(),array)!=-1)");
			sb.Append("\t\t\t\t$(this).attr(\"checked\",true);\n");
			sb.Append("\t\t}\n");
			sb.Append("\t);\n");
			sb.Append("});\n");
			sb.Append("function setData(obj)\n");
			sb.Append("{\n");
			// For single choice, setData clears the array first, so only the latest clicked value
			// remains.
			if(!isMore.Trim().Equals("1")) sb.Append("\tarray.length = 0;\n");
			sb.Append("\tvar value=obj.value;\n");
			sb.Append("\tvar flag=obj.checked;\n");
			sb.Append("\tif(flag)\n");
			sb.Append("\t{\n");
			sb.Append("\t\tarray.push(value);\n");
			sb.Append("\t}\n");
			sb.Append("\telse\n");
			sb.Append("\t{\n");
			sb.Append("\t\tvar index = $.inArray(value,array);\n");
			sb.Append("\t\tif(index!=-1)\n");
			sb.Append("\t\t\tarray.splice(index,1);\n");
			sb.Append("\t}\n");
			sb.Append("\t$.cookie(\"auctionData\",array.join(\"|^|\"));\n");
			sb.Append("}\n");
			// confirm removes duplicates, joins the values with commas, writes them into the
			// opener's element with the requested id, clears the cookie and closes the window.
			// Declaring this global function replaces window.confirm inside the generated page.
			sb.Append("function confirm()\n");
			sb.Append("{\n");
			sb.Append("\t$.unique(array);\n");
			sb.Append("\tvar val=array.join(\",\");\n");
			sb.Append("\tvar ele=opener.document.getElementById('<%=HttpUtility.JavaScriptStringEncode(ElementID) %>');\n");
			sb.Append("\tif(ele!=null)\n");
			sb.Append("\t{\n");
			sb.Append("\t\tele.value=val;\n");
			sb.Append("\t}\n");
			sb.Append("\t$.cookie(\"auctionData\",null);\n");
			sb.Append("\twindow.close();\n");
			sb.Append("}\n");
			sb.Append("function winClose()\n");
			sb.Append("{\n");
			sb.Append("\t$.cookie(\"auctionData\",null);\n");
			sb.Append("\twindow.close();");
			sb.Append("}\n");
			sb.Append("</script>\n");
			// The page is written as UTF-8, overwriting any earlier file; its name matches the
			// {aspxpath} value placed in the .htc.
			StreamWriter sw = new StreamWriter(HttpContext.Current.Server.MapPath(savePath)
						+ "/" + prefix + "Select_" + tbldr["tblName"].ToString() + "_" + flddr["fldName"].ToString() + ".aspx",false,Encoding.UTF8);
			sw.Write(sb.ToString());
			sw.Close();
			sw.Dispose();

			// title is the column index of valueField and defaults to "1" when none matches; the
			// handler returns that column for each value.
			string title = "1";
			for(int i=0; i<dt.Rows.Count; i++) if((dt.Rows[i]["table"].ToString()+"."+dt.Rows[i]["field"].ToString()).Equals(valueField)) title = i.ToString();
			StringBuilder sb1 = new StringBuilder(4000);
			// The handler class name equals the file's base name, e.g.
			// p_Select_Orders_Cust_GetTitles.
			sb1.Append("<%@ WebHandler Language=\"C#\" Class=\"" + prefix + "Select_" + tbldr["tblName"].ToString() + "_" + flddr["fldName"].ToString() + "_GetTitles\" %>\n");
			sb1.Append("using System;\n");
			sb1.Append("using System.Web;\n");
			sb1.Append("using System.Text;\n");
			sb1.Append("using System.Data;\n");
			sb1.Append("using System.Data.OleDb;\n");
			sb1.Append("public class " + prefix + "Select_" + tbldr["tblName"].ToString() + "_" + flddr["fldName"].ToString() + "_GetTitles : IHttpHandler\n");
			sb1.Append("{\n");
			sb1.Append("\tpublic void ProcessRequest (HttpContext context)\n");
			sb1.Append("\t{\n");
			sb1.Append("\t\tstring values = context.Request.QueryString[\"values\"];\n");
			sb1.Append("\t\tStringBuilder titles = new StringBuilder();\n");
			sb1.Append("\t\tAppMaker.OledbHelper DBHelper = new AppMaker.OledbHelper(AppMaker.PublicFunction.GetConnectionString(\"" + connStr + "\"));\n");
			// The handler receives comma-separated values and runs one query per value against the
			// primary key, doubling single quotes in each value before placing it in the SQL text.
			sb1.Append("\t\tstring[] ValuesArray = values.Split(new char[]{','}, StringSplitOptions.RemoveEmptyEntries);\n");
			sb1.Append("\t\tfor(int i=0; i<ValuesArray.Length; i++ )\n");
			sb1.Append("\t\t{\n");
			sb1.Append("\t\t\tif(string.IsNullOrEmpty(ValuesArray[i]))\n");
			sb1.Append("\t\t\t\tcontinue;\n");
			// If the generated SQL contains the lowercase text "where", the key test is joined
			// with " and "; otherwise " where " is added. Example: "select ... from dbo.Orders
			// where ID='5'".
			if(sql.IndexOf("where")<0)
				sb1.Append("\t\t\tstring sql = \"" + sql + " where " + primaryKey + "='\"+ValuesArray[i].Replace(\"'\",\"''\") + \"'\";\n");
			else
				sb1.Append("\t\t\tstring sql = \"" + sql + " and " + primaryKey + "='\"+ValuesArray[i].Replace(\"'\",\"''\") + \"'\";\n");
			// Each found title is followed by a comma unless its value is last in the list, so the
			// response is a comma-separated list of titles.
			sb1.Append("\t\t\tstring DouHao = i<ValuesArray.Length-1 ? \",\" : string.Empty;\n");
			sb1.Append("\t\t\tDataTable dt = DBHelper.GetDataTable(sql);\n");
			sb1.Append("\t\t\tif(dt.Rows.Count>0)\n");
			// Only the first matching row is used; a value with no row adds nothing.
			sb1.Append("\t\t\t\ttitles.Append(dt.Rows[0][" + title + "].ToString() + DouHao);\n");
			sb1.Append("\t\t}\n");
			sb1.Append("\t\tcontext.Response.Write(titles.ToString());\n");
			sb1.Append("\t\tcontext.Response.End();\n");
			sb1.Append("\t}\n");
			// The generated handler reports that it is not reusable.
			sb1.Append("\tpublic bool IsReusable {\n");
			sb1.Append("\t\tget { return false; }\n");
			sb1.Append("\t}\n");
			sb1.Append("}\n");
			// The handler file is written next to the page as UTF-8, overwriting any earlier file;
			// its name matches the {aspxpath1} value placed in the .htc.
			StreamWriter sw1 = new StreamWriter(HttpContext.Current.Server.MapPath(savePath)
				+ "/" + prefix + "Select_" + tbldr["tblName"].ToString() + "_" + flddr["fldName"].ToString() + "_GetTitles.ashx",false,Encoding.UTF8);
			sw1.Write(sb1.ToString());
			sw1.Close();
			sw1.Dispose();

		}

		/// <summary>
		/// Maps a default-type label to the text placed in a control's value. Most labels give an
		/// inline expression that the generated page evaluates per request; the custom-value label
		/// returns customValue; an unknown label returns an empty string.
		/// </summary>
		public string GetDefaultValue(string valueType, string customValue)
		{
			string value = string.Empty;
			switch(valueType.Trim())
			{
				case "当前用户ID":
					// The expressions for the current user read Session["MemID"], so the generated
					// page needs that session value; all labels except the first also parse it as
					// a Guid.
					value = "<%=Session[\"MemID\"].ToString() %>";
					break;
				case "当前用户姓名":
					value = "<%=JALSALIA.Members.Instance.GetMember(new Guid(Session[\"MemID\"].ToString())).Name %>";
					break;
				case "当前用户部门ID":
					// The department and station labels take element [0] of the member's lists, so
					// the member must have at least one department or station when the page runs.
					value = "<%=JALSALIA.Members.Instance.GetMember(new Guid(Session[\"MemID\"].ToString())).GetParentDepts()[0].ID.ToString() %>";
					break;
				case "当前用户部门名称":
					value = "<%=JALSALIA.Members.Instance.GetMember(new Guid(Session[\"MemID\"].ToString())).GetParentDepts()[0].Name %>";
					break;
				case "当前用户岗位ID":
					value = "<%=JALSALIA.Members.Instance.GetMember(new Guid(Session[\"MemID\"].ToString())).GetStations()[0].ID.ToString() %>";
					break;
				case "当前用户岗位名称":
					value = "<%=JALSALIA.Members.Instance.GetMember(new Guid(Session[\"MemID\"].ToString())).GetStations()[0].Name %>";
					break;
				// The date labels use the same patterns as the date picker keywords: yyyy-MM-dd,
				// yyyy-MM and yyyy-MM-dd HH:mm.
				case "当前日期":
					value = "<%=DateTime.Now.ToString(\"yyyy-MM-dd\") %>";
					break;
				case "当前年月":
					value = "<%=DateTime.Now.ToString(\"yyyy-MM\") %>";
					break;
				case "当前日期时间":
					value = "<%=DateTime.Now.ToString(\"yyyy-MM-dd HH:mm\") %>";
					break;
				case "当前用户IP":
					value = "<%=Request.UserHostAddress %>";
					break;
				case "自定义值":
					value = customValue;
					break;
			}
			// A label that itself contains "<%=" is returned as is, e.g. "<%=Request["x"] %>", so
			// an inline expression stored in fldDefault is used directly; this check runs after
			// the switch and replaces whatever the switch set.
			if(valueType.IndexOf("<%=")>=0) value = valueType;
			return value;
		}
	}
}

/*
 * Writes asset-device records and their follow-up logs (maintenance, part changes, transfers,
 * disposal, depreciation). Each call builds one INSERT statement and passes it to Conn.ExecuteSql,
 * and the method returns that call's int result. Values are spliced into the SQL text through two
 * helpers. SqlText doubles single quotes and turns null into an empty string for quoted columns.
 * SqlNumber emits plain decimal strings unquoted and quotes anything else. The methods share no
 * state and need no particular call order, and the log methods take the device id as a string and
 * insert it through SqlNumber.
 */
#pragma warning disable 1591

using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using JALSALIA;
using Share;
using PlatformManage;

/// <summary>
///device 的摘要说明
/// </summary>
public class device
{
	/// <summary>
	/// No fields are set up, and every method builds its own statement and goes straight to Conn,
	/// so one instance can serve any number of calls.
	/// </summary>
	public device()
	{
	}
    /// <summary>
    /// 添加设备
    /// </summary>
    /// <param name="DeviceName">设备名称</param>
    /// <param name="Number">设备数量</param>
    /// <param name="Dept">管理部门</param>
    /// <param name="BuyDate">购买日期</param>
    /// <param name="UseName">保管人</param>
    /// <returns></returns>
    public int AddNew(string DeviceName, string Number, string Dept, string BuyDate, string UseName, string DeviceType, string MendName, string MendTel, string InvoiceNumber, string MendDate, string BuyMode, string OutDate, string MarkeUnit, string Place,string Model,string Accessories)
    {
        // Only DeviceType goes through SqlNumber, so "3" is written as 3 while "abc" becomes
        // 'abc'; every other column, dates and Number included, is inserted as a quoted string
        // exactly as the caller formatted it.
        string sql = "insert into app_assets_device(DeviceName,DeviceNumber,Dept,BuyDate,UseName,DeviceType,MendName,MendTel,InvoiceNumber,MendDate,BuyMode,OutDate,MarkeUnit,Place,Model,Accessories) values('"
        + SqlText(DeviceName) + "','"
        + SqlText(Number) + "','"
        + SqlText(Dept) + "','"
        + SqlText(BuyDate) + "','"
        + SqlText(UseName) + "',"
        + SqlNumber(DeviceType) + ",'"+SqlText(MendName)+"','"+SqlText(MendTel)+"','"+SqlText(InvoiceNumber)+"','"+SqlText(MendDate)+"','"+SqlText(BuyMode)+"','"+SqlText(OutDate)+"','"+SqlText(MarkeUnit)+"','"+SqlText(Place)+"','"+SqlText(Model)+"','"+SqlText(Accessories)+"')";
        // The value from Conn.ExecuteSql is returned unchanged; nothing here inspects it.
        return Conn.ExecuteSql(sql);
    }
    /// <summary>
    /// 保养
    /// </summary>
    /// <returns></returns>
    public int AddNewMend(string Deviceid, string ApplyDate, string Description,string MendDate,string MendFee, string PlanFee, string PlanFlag, string MendFlag, string MendCompleted,string Remark)
    {
        // Empty fees are replaced with "0" because SqlNumber would otherwise emit the quoted empty
        // string '' for a numeric column; with the default, an empty MendFee is written as 0. The
        // id and flag arguments get no such default.
        if (string.IsNullOrEmpty(MendFee))
        {
            MendFee = "0";
        }
        if (string.IsNullOrEmpty(PlanFee))
        {
            PlanFee = "0";
        }
        // Deviceid, both fees and the three flags pass through SqlNumber, while the dates,
        // description and remark pass through SqlText.
        string sql = "insert into app_assets_mendlog(deviceid,applydate,description,menddate,mendfee,planfee,planflag,mendflag,mendcompleted,remark) values("
            + SqlNumber(Deviceid) + ",'" + SqlText(ApplyDate) + "','" + SqlText(Description) + "','" + SqlText(MendDate) + "'," + SqlNumber(MendFee) + "," + SqlNumber(PlanFee) + "," + SqlNumber(PlanFlag) + "," + SqlNumber(MendFlag) + "," + SqlNumber(MendCompleted) + ",'" + SqlText(Remark) + "')";
        return Conn.ExecuteSql(sql);
    }
    /// <summary>
    /// 更换记录
    /// </summary>
    /// <param name="ChangeDate"></param>
    /// <param name="ChangeMode"></param>
    /// <param name="PartName"></param>
    /// <param name="PartCount"></param>
    /// <param name="PartUnit"></param>
    /// <param name="Remark"></param>
    /// <returns></returns>
    public int AddNewChange(string DeviceId, string ChangeDate, string ChangeMode, string PartName, string PartCount, string PartUnit, string PartFee,string Remark)
    {
        // Same default as the maintenance log: an empty part fee becomes 0 rather than ''.
        if (string.IsNullOrEmpty(PartFee))
        {
            PartFee="0";
        }
        // PartCount is not defaulted, so an empty count reaches the statement as '' while PartFee,
        // after the default above, is 0.
        string sql = "insert into app_assets_changelog(deviceid,changedate,changemode,partname,partcount,partunit,ChangeFee,remark) values(" + SqlNumber(DeviceId) + ",'" + SqlText(ChangeDate) + "','" + SqlText(ChangeMode) + "','" + SqlText(PartName) + "'," + SqlNumber(PartCount) + ",'" + SqlText(PartUnit) + "'," + SqlNumber(PartFee) + ",'" + SqlText(Remark) + "')";
        return Conn.ExecuteSql(sql);
    }
    /// <summary>
    /// 调拨及使用记录
    /// </summary>
    /// <param name="UseDetp"></param>
    /// <param name="UseName"></param>
    /// <param name="Remark"></param>
    /// <returns></returns>
    public int AddNewTransfer(string DeviceId, string UseDetp, string UseName, string Date, string Remark)
    {
        // Only DeviceId is numeric; the transfer date is inserted as quoted text in whatever form
        // the caller passed.
        string sql = "insert into app_assets_transferlog(deviceid,usedept,usename,transferdate,remark) values(" + SqlNumber(DeviceId) + ",'" + SqlText(UseDetp) + "','" + SqlText(UseName) + "','" + SqlText(Date) + "','" + SqlText(Remark) + "')";
        return Conn.ExecuteSql(sql);
    }
    /// <summary>
    /// 报废/停用
    /// </summary>
    /// <param name="Device_ID">设备ID</param>
    /// <param name="Disposal_Residuals">报废/停用时的残值</param>
    /// <param name="Disposal_Datetime">报废/停用时间</param>
    /// <param name="Disposal_Reason">报废/停用原因</param>
    /// <param name="Disposal_Member">经办人【报废/停用】</param>
    /// <param name="Disposal_Way">处理方式</param>
    /// <param name="Remark">备注</param>
    /// <returns>受影响行数</returns>
    public int AddNewDisposal(string Device_ID, string Disposal_Residuals, string Disposal_Datetime, string Disposal_Reason, string Disposal_Member, string Disposal_Way, string Remark)
    {
        // Disposal_Residuals has no empty-value default, unlike the fee columns of the other log
        // methods, so an empty residual value is written as ''.
        string sql = "insert into app_assets_Disposal(Device_ID,Disposal_Residuals,Disposal_Datetime,Disposal_Reason,Disposal_Member,Disposal_Way,Remark) values("
            + SqlNumber(Device_ID)
            + "," + SqlNumber(Disposal_Residuals) + ",'" + SqlText(Disposal_Datetime) + "','" + SqlText(Disposal_Reason) + "','" + SqlText(Disposal_Member) + "','" + SqlText(Disposal_Way) + "','" + SqlText(Remark) + "')";

        return Conn.ExecuteSql(sql);
    }

    /// <summary>
    /// 折旧
    /// </summary>
    /// <param name="Device_ID"></param>
    /// <param name="Deduct_Money"></param>
    /// <param name="Deduct_Datetime"></param>
    /// <param name="Deduct_Reason"></param>
    /// <param name="Deduct_Member"></param>
    /// <param name="Remark"></param>
    /// <returns></returns>
    public int AddNewDeduct(string Device_ID, string Deduct_Money, string Deduct_Datetime, string Deduct_Reason, string Deduct_Member, string Remark)
    {
        // Deduct_Money is the only value besides Device_ID that goes through SqlNumber; an amount
        // such as "1,200" fails that parse and is quoted.
        string sql = "insert into App_Assets_Deduct(Device_ID, Deduct_Money, Deduct_Datetime, Deduct_Reason, Deduct_Member, Remark) values("
            + SqlNumber(Device_ID)
            + "," + SqlNumber(Deduct_Money) + ",'" + SqlText(Deduct_Datetime) + "','" + SqlText(Deduct_Reason) + "','" + SqlText(Deduct_Member) + "','" + SqlText(Remark) + "')";
        return Conn.ExecuteSql(sql);
    }

    /// <summary>
    /// 转义字符串中的单引号
    /// </summary>
    private static string SqlText(string value)
    {
        // Example: O'Neil becomes O''Neil, which the statement stores as the original text; null
        // becomes an empty string so callers can pass missing fields.
        return value == null ? string.Empty : value.Replace("'", "''");
    }

    /// <summary>
    /// 数值原样输出，否则作为带引号的字符串输出
    /// </summary>
    private static string SqlNumber(string value)
    {
        decimal number;
        // Only a leading sign and a decimal point are allowed, under the invariant culture:
        // "-12.5" passes, while "1,000", "1e3" and " 5" with surrounding whitespace fail and fall
        // through to quoting.
        if (value != null && decimal.TryParse(value, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out number))
        {
            // The caller's original string is returned, not a reformatted number, so "007.50" is
            // written as 007.50.
            return value;
        }
        // Non-numeric input, empty strings and null all end up quoted; null and "" both give ''.
        return "'" + SqlText(value) + "'";
    }


}

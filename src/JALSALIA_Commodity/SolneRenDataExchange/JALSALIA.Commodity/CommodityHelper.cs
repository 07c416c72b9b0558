/*
 * Builds SQL Server query text over the SPRKB (inbound) and SPCKB (outbound) tables and runs it
 * through DBCommon.Instance.GetResultViewBySql. Each kind of query comes as a pair: a count method
 * and a records method. Both halves of a pair build the same WHERE text from optional criteria, so
 * the count matches the total the pages are cut from. The records methods number rows with
 * ROW_NUMBER over the time column and can return either all rows or one page. The last pair keeps
 * only inbound orders with quantity not yet covered by linked outbound orders.
 */
using System;
using System.Linq;
using System.Data;
using JALSALIA.Extensions;

namespace JALSALIA.Commodity
{
    /// <summary>
    /// Every member that does work is static and the class keeps no state, so the public
    /// constructor adds nothing.
    /// </summary>
    public class CommodityHelper
    {
        public CommodityHelper()
        { }
        /// <summary>
        /// 根据参数获取入库统筹购置记录数
        /// </summary>
        public static int GetStoringOrderRecordCountByParams(Guid? OpeartionPersonnelID, DateTime? dStartDate, DateTime? dEndDate, string strOrderNo, Guid? GysID)
        {
            // The filter starts from an always-true condition so that each optional criterion can
            // be appended with a leading " and " whether or not an earlier one was added.
            string strSql = " (1=1) ";
            if (OpeartionPersonnelID.HasValue)
            {
                // The nullable Guid is written in its string form inside quotes and compared as
                // text with the operator column.
                strSql = strSql + " and (operator='" + OpeartionPersonnelID.ToString() + "')";
            }

            if (dStartDate.HasValue)
            {
                // datediff(day, RKSJ, start) <= 0 holds when RKSJ falls on the start day or later;
                // only calendar days are compared, so the time of day on either value is ignored.
                strSql = strSql + " and (datediff(day,RKSJ,'" + dStartDate.Value.ToString("yyyy-MM-dd") + "') <= 0)";
            }

            if (dEndDate.HasValue)
            {
                // This is the mirror test: it holds when RKSJ falls on the end day or earlier, so
                // a row stamped late on the end day is still included.
                strSql = strSql + " and (datediff(day,RKSJ,'" + dEndDate.Value.ToString("yyyy-MM-dd") + "') >= 0)";
            }

            if (GysID.HasValue)
            {
                strSql = strSql + " and (GysId='" + GysID.ToString() + "')";
            }

            if (!string.IsNullOrEmpty(strOrderNo))
            {
                // Single quotes are doubled so the text stays inside the string literal, and the %
                // on both sides makes this a substring match on rkdjh. A null or empty order
                // number adds no condition.
                strSql = strSql + " and (rkdjh like '%" + strOrderNo.Replace("'", "''") + "%')";
            }

            // isnull keeps the count column non-null, so the first row's cell can be parsed
            // directly as an integer.
            strSql = "select isnull(count(*),0) as RecNum from SPRKB where " + strSql;

            DataView dvNumView = DBCommon.Instance.GetResultViewBySql(strSql);
            int RecCount = 0;
            if (dvNumView.Count > 0)
            {
                // The count is read from the first column of the first row as text and parsed; if
                // the view has no rows, 0 is returned.
                RecCount = int.Parse(dvNumView[0][0].ToString());
            }

            return RecCount;
        }

        /// <summary>
        /// 根据参数获取入库统筹购置记录集
        /// </summary>
        public static DataView GetStoringOrderRecordsByParams(Guid? OpeartionPersonnelID, DateTime? dStartDate, DateTime? dEndDate, string strOrderNo, Guid? GysID, bool bIsAscIndex, int iPageNum, int iPageCount)
        {
            string strSql = " (1=1) ";
            if (OpeartionPersonnelID.HasValue)
            {
                strSql = strSql + " and (operator='" + OpeartionPersonnelID.ToString() + "')";
            }

            if (dStartDate.HasValue)
            {
                strSql = strSql + " and (datediff(day,RKSJ,'" + dStartDate.Value.ToString("yyyy-MM-dd") + "') <= 0)";
            }

            if (dEndDate.HasValue)
            {
                strSql = strSql + " and (datediff(day,RKSJ,'" + dEndDate.Value.ToString("yyyy-MM-dd") + "') >= 0)";
            }
             
            if (GysID.HasValue)
            {
                strSql = strSql + " and (GysId='" + GysID.ToString() + "')";
            }

            if (!string.IsNullOrEmpty(strOrderNo))
            {
                strSql = strSql + " and (rkdjh like '%" + strOrderNo.Replace("'", "''") + "%')";
            }

            // Every SPRKB column is returned plus rowNum, numbered by rksj ascending when
            // bIsAscIndex is true and descending otherwise. Paging below depends on this
            // numbering.
            strSql = "select *,ROW_NUMBER() Over(order by rksj " + (bIsAscIndex ? "" : " desc") + ") as rowNum from SPRKB where " + strSql;

            //未启用分页
            if ((iPageNum == -1) || (iPageCount <= 0))
            {
                // The full filtered set is returned here, still carrying rowNum.
                return DBCommon.Instance.GetResultViewBySql(strSql);
            }

            // Pages are 1-based. For example, iPageCount 20 and iPageNum 3 give rowNum between 41
            // and 60. An iPageNum of 0, or a negative value other than -1, gives a range that ends
            // below 1, so no rows come back.
            strSql = "select * from (" + strSql + ") as dd where (rowNum between " + ((iPageCount * (iPageNum - 1)) + 1).ToString() + " and " + (iPageCount * iPageNum).ToString() + ")";

            return DBCommon.Instance.GetResultViewBySql(strSql);
        }


        /// <summary>
        /// 根据参数获取出库统筹购置记录数
        /// </summary>
        public static int GetOutboundOrderRecordCountByParams(Guid? OpeartionPersonnelID, DateTime? dStartDate, DateTime? dEndDate, string strOrderNo, Guid? GysID)
        {
            // Same filter as the inbound count, but the dates are tested on CKSJ, the order number
            // on ckdjh and the table is SPCKB. Any change here should also be made in the outbound
            // records method.
            string strSql = " (1=1) ";
            if (OpeartionPersonnelID.HasValue)
            {
                strSql = strSql + " and (operator='" + OpeartionPersonnelID.ToString() + "')";
            }

            if (dStartDate.HasValue)
            {
                strSql = strSql + " and (datediff(day,CKSJ,'" + dStartDate.Value.ToString("yyyy-MM-dd") + "') <= 0)";
            }

            if (dEndDate.HasValue)
            {
                strSql = strSql + " and (datediff(day,CKSJ,'" + dEndDate.Value.ToString("yyyy-MM-dd") + "') >= 0)";
            }

            if (GysID.HasValue)
            {
                strSql = strSql + " and (GysId='" + GysID.ToString() + "')";
            }

            if (!string.IsNullOrEmpty(strOrderNo))
            {
                strSql = strSql + " and (ckdjh like '%" + strOrderNo.Replace("'", "''") + "%')";
            }

            strSql = "select isnull(count(*),0) as RecNum from SPCKB where " + strSql;

            DataView dvNumView = DBCommon.Instance.GetResultViewBySql(strSql);
            int RecCount = 0;
            if (dvNumView.Count > 0)
            {
                RecCount = int.Parse(dvNumView[0][0].ToString());
            }

            return RecCount;
        }

        /// <summary>
        /// 根据参数获取出库统筹购置记录集
        /// </summary>
        public static DataView GetOutboundOrderRecordsByParams(Guid? OpeartionPersonnelID, DateTime? dStartDate, DateTime? dEndDate, string strOrderNo, Guid? GysID, bool bIsAscIndex, int iPageNum, int iPageCount)
        {
            string strSql = " (1=1) ";
            if (OpeartionPersonnelID.HasValue)
            {
                strSql = strSql + " and (operator='" + OpeartionPersonnelID.ToString() + "')";
            }

            if (dStartDate.HasValue)
            {
                strSql = strSql + " and (datediff(day,CKSJ,'" + dStartDate.Value.ToString("yyyy-MM-dd") + "') <= 0)";
            }

            if (dEndDate.HasValue)
            {
                strSql = strSql + " and (datediff(day,CKSJ,'" + dEndDate.Value.ToString("yyyy-MM-dd") + "') >= 0)";
            }

            if (GysID.HasValue)
            {
                strSql = strSql + " and (GysId='" + GysID.ToString() + "')";
            }

            if (!string.IsNullOrEmpty(strOrderNo))
            {
                strSql = strSql + " and (ckdjh like '%" + strOrderNo.Replace("'", "''") + "%')";
            }

            // Outbound rows are numbered by cksj, and the same -1 / non-positive page-size rule
            // and the same rowNum window apply as for inbound.
            strSql = "select *,ROW_NUMBER() Over(order by cksj " + (bIsAscIndex ? "" : " desc") + ") as rowNum from SPCKB where " + strSql;

            //未启用分页
            if ((iPageNum == -1) || (iPageCount <= 0))
            {
                return DBCommon.Instance.GetResultViewBySql(strSql);
            }

            strSql = "select * from (" + strSql + ") as dd where (rowNum between " + ((iPageCount * (iPageNum - 1)) + 1).ToString() + " and " + (iPageCount * iPageNum).ToString() + ")";

            return DBCommon.Instance.GetResultViewBySql(strSql);
        }

        /// <summary>
        /// 根据参数获取未关联出库的统筹购置记录数
        /// </summary>
        public static int GetNoGhStoringOrderRecordCountByParams(Guid? OpeartionPersonnelID, DateTime? dStartDate, DateTime? dEndDate, string strOrderNo, Guid? GysID)
        {
            string strSql = " (1=1) ";
            if (OpeartionPersonnelID.HasValue)
            {
                strSql = strSql + " and (operator='" + OpeartionPersonnelID.ToString() + "')";
            }

            if (dStartDate.HasValue)
            {
                strSql = strSql + " and (datediff(day,RKSJ,'" + dStartDate.Value.ToString("yyyy-MM-dd") + "') <= 0)";
            }

            if (dEndDate.HasValue)
            {
                strSql = strSql + " and (datediff(day,RKSJ,'" + dEndDate.Value.ToString("yyyy-MM-dd") + "') >= 0)";
            }
          
            if (GysID.HasValue)
            {
                strSql = strSql + " and (GysId='" + GysID.ToString() + "')";
            }

            if (!string.IsNullOrEmpty(strOrderNo))
            {
                strSql = strSql + " and (rkdjh like '%" + strOrderNo.Replace("'", "''") + "%')";
            }

            // cc gives, per inbound order and item, the SPRKMXB zynum less the DamageInfo shsl
            // summed per detail row. dd gives, per inbound order and item, the collect_num summed
            // over SPCKB orders linked by RKDID. Only outbound orders with detail rows count,
            // because bb.CKDID must not be null. An order qualifies if any item has a positive
            // remainder that no outbound order has touched or that exceeds the collected amount.
            // For example, zynum 10 with shsl 2 leaves 8; a collected amount of 5 qualifies the
            // order, while 8 does not.
            string strInSql = "select distinct cc.rkdid from "+
                              " (select aa.rkdid,aa.spid,isnull(sum(aa.zynum-isnull(bb.zshsl,0)),0) as src_gysl from SPRKMXB aa left join (select rkmxID,isnull(sum(shsl),0) as zshsl from DamageInfo group by rkmxID) bb on aa.mxid=bb.rkmxID group by aa.rkdid,aa.spid) cc " +
                              " left join " +
                              " (select aa.RKDID,bb.spid,isnull(sum(isnull(bb.collect_num,0)),0) as gysl from SPCKB aa left join SPCKMXB bb on aa.CKDID=bb.CKDID where (aa.rkdid is not null) and (bb.CKDID is not null) group by aa.RKDID,bb.spid) dd " +
                              " on cc.rkdid=dd.rkdid and cc.spid=dd.spid where (cc.src_gysl>0) and ((dd.rkdid is null) or ((cc.src_gysl>dd.gysl)))";
            // distinct in the subquery lists each qualifying order once, and the IN test against
            // RKDID adds this restriction to the ordinary filters.
            strSql = strSql + " and (RKDID in (" + strInSql + "))";
            strSql = "select isnull(count(*),0) as RecNum from SPRKB where " + strSql;

            DataView dvNumView = DBCommon.Instance.GetResultViewBySql(strSql);
            int RecCount = 0;
            if (dvNumView.Count > 0)
            {
                RecCount = int.Parse(dvNumView[0][0].ToString());
            }

            return RecCount;
        }

        /// <summary>
        /// Returns the rows behind the previous count: the same filters and the same
        /// uncovered-quantity subquery, then the same ROW_NUMBER numbering and paging as the
        /// inbound records method.
        /// </summary>
        public static DataView GetNoGhStoringOrderRecordsByParams(Guid? OpeartionPersonnelID, DateTime? dStartDate, DateTime? dEndDate, string strOrderNo, Guid? GysID, bool bIsAscIndex, int iPageNum, int iPageCount)
        {
            string strSql = " (1=1) ";
            if (OpeartionPersonnelID.HasValue)
            {
                strSql = strSql + " and (operator='" + OpeartionPersonnelID.ToString() + "')";
            }

            if (dStartDate.HasValue)
            {
                strSql = strSql + " and (datediff(day,RKSJ,'" + dStartDate.Value.ToString("yyyy-MM-dd") + "') <= 0)";
            }

            if (dEndDate.HasValue)
            {
                strSql = strSql + " and (datediff(day,RKSJ,'" + dEndDate.Value.ToString("yyyy-MM-dd") + "') >= 0)";
            }

            if (GysID.HasValue)
            {
                strSql = strSql + " and (GysId='" + GysID.ToString() + "')";
            }

            if (!string.IsNullOrEmpty(strOrderNo))
            {
                strSql = strSql + " and (rkdjh like '%" + strOrderNo.Replace("'", "''") + "%')";
            }

            string strInSql = "select distinct cc.rkdid from " +
                              " (select aa.rkdid,aa.spid,isnull(sum(aa.zynum-isnull(bb.zshsl,0)),0) as src_gysl from SPRKMXB aa left join (select rkmxID,isnull(sum(shsl),0) as zshsl from DamageInfo group by rkmxID) bb on aa.mxid=bb.rkmxID group by aa.rkdid,aa.spid) cc " +
                              " left join " +
                              " (select aa.RKDID,bb.spid,isnull(sum(isnull(bb.collect_num,0)),0) as gysl from SPCKB aa left join SPCKMXB bb on aa.CKDID=bb.CKDID where (aa.rkdid is not null) and (bb.CKDID is not null) group by aa.RKDID,bb.spid) dd " +
                              " on cc.rkdid=dd.rkdid and cc.spid=dd.spid where (cc.src_gysl>0) and ((dd.rkdid is null) or ((cc.src_gysl>dd.gysl)))";
            strSql = strSql + " and (RKDID in (" + strInSql + "))";
            // The restriction is added before the row numbering, so rowNum counts only qualifying
            // orders and the page windows line up with the count method's total.
            strSql = "select *,ROW_NUMBER() Over(order by rksj " + (bIsAscIndex ? "" : " desc") + ") as rowNum from SPRKB where " + strSql;

            //未启用分页
            if ((iPageNum == -1) || (iPageCount <= 0))
            {
                return DBCommon.Instance.GetResultViewBySql(strSql);
            }

            // The window is computed as in the other records methods: rows
            // iPageCount*(iPageNum-1)+1 through iPageCount*iPageNum.
            strSql = "select * from (" + strSql + ") as dd where (rowNum between " + ((iPageCount * (iPageNum - 1)) + 1).ToString() + " and " + (iPageCount * iPageNum).ToString() + ")";

            return DBCommon.Instance.GetResultViewBySql(strSql);
        }
    }
}

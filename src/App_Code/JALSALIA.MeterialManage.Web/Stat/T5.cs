/*
 * Builds a purchase-price table for one material as a block of script text of `Grid1` calls.
 * `BindData` loads the material's input details within `BeginDate`..`EndDate` and groups them by
 * breed, by depot and by input date. It then writes a title row, two header rows and one row for
 * each breed and depot pair, starting at `BeginRow`. Each pair's row shows a price per date column
 * plus average, highest and lowest. Cell text, row data and merge commands are collected in
 * separate strings and joined at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace JALSALIA.MeterialManage.Web.Stat
{
    public class T5
    {
        private decimal _MeterialID;
        private DateTime _BeginDate;
        private DateTime _EndDate;
        /// <summary>
        /// Grid row number where the title row is written; every later row counts up from it.
        /// </summary>
        private int _BeginRow;
        public decimal MeterialID
        {
            get
            {
                return _MeterialID;
            }
            set
            {
                _MeterialID = value;
            }
        }
        public DateTime BeginDate
        {
            get
            {
                return _BeginDate;
            }
            set
            {
                _BeginDate = value;
            }
        }
        public DateTime EndDate
        {
            get { return _EndDate; }
            set { _EndDate = value; }
        }
        public int BeginRow
        {
            get { return _BeginRow; }
            set { _BeginRow = value; }
        }
        /// <summary>
        /// Returns an empty string when the material is not found or has no input details in the
        /// range; otherwise returns the full script.
        /// </summary>
        public string BindData()
        {
            string data = "";
            string hb = "";
            string str = "";
            Stock_Meterial meterials = Stock_MeterialOP.OpenOne(MeterialID);
            if (meterials == null)
            {
                return data;
            }

            // Both `datediff` conditions compare whole days, so the range includes both
            // `BeginDate` and `EndDate`.
            List<Stock_InputDetail> list = new Stock_InputDetailOP().GetData(" MeterialID=" + MeterialID.ToString() + " and datediff(d,'" + BeginDate.ToString("d") + "',InputDate)>=0 and datediff(d,InputDate,'" + EndDate.ToString("d") + "')>=0  ");
            if (list.Count == 0)
            {
                return data;
            }
            var group1 = from item in list
                         group item by new { BreedName = item.R_BreedName, BreedID = item.MeterialBreedID };
            if (group1.Count() == 0)
            {
                return data;
            }
            var group2 = from item in list
                         group item by new { depotID = item.R_LogicDepotID, DepotName = item.R_LogincDepotName };
            // Number of depots, which is also the number of rows written for each breed.
            int count1 = group2.Count();
            if (count1 == 0)
            {
                return data;
            }
            var group3 = from item in list
                         group item by new { DT = item.InputDate.ToString("d") };
            // Number of distinct dates; each gets one column. For 4 dates, `Cols` is 10: columns
            // 3–6 hold dates, 7–9 hold average, highest and lowest, and the title merge spans
            // columns 1–9.
            int count2 = group3.Count();
            int row = BeginRow;
            str += "Grid1.Cols = " + (count2 + 6).ToString() + " \n";

            str += "Grid1.AddItem(\"\")\n";
            str += "Grid1.Cell(" + row.ToString() + ",1).Text=\"材料采购价格分析\"\n";
            hb += "Grid1.Range(" + row.ToString() + ",1," + row.ToString() + "," + (count2 + 5).ToString() + ").Merge()\n";
            row++;
            str += "Grid1.AddItem(\"\")\n";
            str += "Grid1.Cell(" + row.ToString() + ",1).Text=\"品    牌\"\n";
            str += "Grid1.Cell(" + row.ToString() + ",2).Text=\"库    房\"\n";
            str += "Grid1.Cell(" + row.ToString() + ",3).Text=\"采购日期\"\n";
            // The purchase-date header spans all date columns, from 3 to `count2`+2.
            hb += "Grid1.Range(" + row.ToString() + ",3," + row.ToString() + "," + (count2 + 2).ToString() + ").Merge()\n";
            str += "Grid1.Cell(" + row.ToString() + "," + (count2 + 3).ToString() + ").Text=\"平均价\"\n";
            str += "Grid1.Cell(" + row.ToString() + "," + (count2 + 4).ToString() + ").Text=\"最高价\"\n";
            str += "Grid1.Cell(" + row.ToString() + "," + (count2 + 5).ToString() + ").Text=\"最低价\"\n";
            // Breed, depot and the three statistic headers are merged down into the next row,
            // which holds only the date labels.
            hb += "Grid1.Range(" + row.ToString() + ",1," + (row + 1).ToString() + ",1).Merge()\n";
            hb += "Grid1.Range(" + row.ToString() + ",2," + (row + 1).ToString() + ",2).Merge()\n";
            hb += "Grid1.Range(" + row.ToString() + "," + (count2 + 3).ToString() + "," + (row + 1).ToString() + "," + (count2 + 3).ToString() + ").Merge()\n";
            hb += "Grid1.Range(" + row.ToString() + "," + (count2 + 4).ToString() + "," + (row + 1).ToString() + "," + (count2 + 4).ToString() + ").Merge()\n";
            hb += "Grid1.Range(" + row.ToString() + "," + (count2 + 5).ToString() + "," + (row + 1).ToString() + "," + (count2 + 5).ToString() + ").Merge()\n";
            row++;
            str += "Grid1.AddItem(\"\")\n";
            int col = 3;
            // `GroupBy` yields keys in order of first appearance in `list`, so date columns follow
            // the order of the fetched details.
            foreach (var date in group3)
            {
                str += "Grid1.Cell(" + row.ToString() + "," + col + ").Text=\"" + date.Key.DT + "\"\n";
                col++;
            }
            row++;

            foreach (var Breed in group1)
            {
                // Merges the breed cell over its `count1` depot rows. For 3 depots starting at row
                // 4, rows 4–6 are merged in column 1.
                hb += "Grid1.Range(" + row.ToString() + ",1," + (row + count1 - 1).ToString() + ",1).Merge()\n";
                int flag = 1;
                // A row is written for every breed and depot pair, even one with no details. Its
                // date cells are then blank.
                foreach (var Depot in group2)
                {
                    data += "Grid1.AddItem(\"\")\n";
                    // Only the first depot row of each breed writes the breed name, because the
                    // merged range shows the top cell.
                    if (flag == 1)
                    {
                        data += "Grid1.Cell(" + row.ToString() + ",1).Text=\"" + HttpUtility.JavaScriptStringEncode(Breed.Key.BreedName) + "\"\n";
                    }
                    data += "Grid1.Cell(" + row.ToString() + ",2).Text=\"" + HttpUtility.JavaScriptStringEncode(Depot.Key.DepotName) + "\"\n";
                    col = 3;
                    foreach (var date in group3)
                    {
                        // Matches on breed ID, depot ID and date string. When several details
                        // match, only the first price is shown.
                        IEnumerable<decimal> d = from item in list
                                                 where item.InputDate.ToString("d") == date.Key.DT && Breed.Key.BreedID == item.MeterialBreedID && Depot.Key.depotID == item.R_LogicDepotID
                                                 select item.Price;
                        if (d.Count() > 0)
                            data += "Grid1.Cell(" + row.ToString() + "," + (col).ToString() + ").Text=\"" + Change(d.FirstOrDefault().ToString("F3")) + "\"\n";
                        else
                            data += "Grid1.Cell(" + row.ToString() + "," + (col).ToString() + ").Text=\"\"\n";
                        col++;
                    }
                    IEnumerable<decimal> d1 = from item in list
                                              where item.MeterialBreedID == Breed.Key.BreedID && item.R_LogicDepotID == Depot.Key.depotID
                                              select item.Price;
                    // Average, highest and lowest are taken over the whole date range for this
                    // breed and depot. When nothing matches, these three cells are not written.
                    if (d1.Count() > 0)
                    {
                        data += "Grid1.Cell(" + row.ToString() + "," + (col).ToString() + ").Text=\" " + Change(d1.Average().ToString("F3")) + "\"\n";
                        col++;
                        data += "Grid1.Cell(" + row.ToString() + "," + (col).ToString() + ").Text=\" " + Change(d1.Max().ToString("F3")) + "\"\n";
                        col++;
                        data += "Grid1.Cell(" + row.ToString() + "," + (col).ToString() + ").Text=\" " + Change(d1.Min().ToString("F3")) + "\"\n";
                        col++;
                    }
                    flag++;
                    row++;
                }
            }
            // Merge commands come after all `AddItem` calls, so every row they refer to already
            // exists when they run.
            return str + data + hb;
        }
        /// <summary>
        /// Turns a formatted price into cell text. Null, empty or zero values become an empty
        /// string, so zero prices appear as blank cells. For example, "0.000" gives "" and "12.500"
        /// is returned unchanged.
        /// </summary>
        private string Change(string x)
        {
            if (string.IsNullOrEmpty(x))
            {
                return "";
            }
            else
            {
                if (decimal.Parse(x) == 0)
                {
                    return "";
                }
                return x;
            }

        }
    }
}

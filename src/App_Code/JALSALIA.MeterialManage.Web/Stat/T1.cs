/*
 * Builds a block of client-side script lines that fill a grid named Grid1 with a stock statistics
 * report. Callers set the filter and layout properties on T1 and then call Bind. Bind sends those
 * values to the Stock_Stat stored procedure and walks the first result table. For each row that
 * passes the IsType and layer filters, it emits an AddItem line followed by Cell and Range lines.
 * Unit prices are derived as money divided by quantity, zero amounts are blanked through Change,
 * and summary rows are tinted by depth. The nested col type is a plain holder for the same kinds
 * of quantity, price and money figures.
 */
namespace JALSALIA.MeterialManage.Web
{
    using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Stat
{
    /// <summary>
    /// Holds the report's filter settings and turns the procedure result into script text. Set the
    /// properties first, because Bind reads them all when it builds the query string.
    /// </summary>
    public class T1
    {
        private DateTime MbeginDate;
        private DateTime MendDate;
        private decimal Mstock;
        private bool MisZL;

        /// <summary>
        /// This is the grid row index given to the first emitted record. Bind counts up from it, so
        /// each emitted record takes the next consecutive row.
        /// </summary>
        private int MbeginRow;
        /// <summary>
        /// When false, rows whose IsType is 0 are left out of the script, so only rows with any
        /// other IsType value appear.
        /// </summary>
        private bool MIsHaveMeterial;
        private string mMeterialTypeCode;
        private string mprojectID;
        /// <summary>
        /// This is the deepest layer to show. Bind overwrites a value of zero or below with 2
        /// before it uses it, so the stored field can change as a side effect of calling Bind.
        /// </summary>
        private int mlayer;

        public T1() { }

        /// <summary>
        /// Bind writes the date into the query with ToString("d"), which is the current culture's
        /// short date pattern, as a quoted literal.
        /// </summary>
        public DateTime BeginDate
        {
            get
            {
                return MbeginDate;
            }
            set
            {
                MbeginDate = value;
            }
        }

        public DateTime EndDate
        {
            get
            {
                return MendDate;
            }
            set
            {
                MendDate = value;
            }
        }

        /// <summary>
        /// Bind concatenates Stock into the query unquoted, using decimal ToString under the
        /// current culture.
        /// </summary>
        public decimal Stock
        {
            get
            {
                return Mstock;
            }
            set
            {
                Mstock = value;
            }
        }

        public bool IsZL
        {
            get
            {
                return MisZL;
            }
            set
            {
                MisZL = value;
            }
        }

        /// <summary>
        /// Must match the grid index of the row that the first emitted AddItem creates, because the
        /// Cell lines address rows by this running counter.
        /// </summary>
        public int BeginRow
        {
            get
            {
                return MbeginRow;
            }
            set
            {
                MbeginRow = value;
            }
        }

        public bool IsHaveMeterial
        {
            get
            {
                return MIsHaveMeterial;
            }
            set
            {
                MIsHaveMeterial = value;
            }
        }

        /// <summary>
        /// Bind doubles any single quote in this value so it stays inside its quoted literal. A
        /// null value is sent as an empty string.
        /// </summary>
        public string MeterialTypeCode
        {
            get
            {
                return mMeterialTypeCode;
            }
            set
            {
                mMeterialTypeCode = value;
            }
        }
        /// <summary>
        /// Kept as text but passed through SqlNumber, so anything that does not parse as a whole
        /// number reaches the procedure as SQL null.
        /// </summary>
        public string ProjectID
        {
            get
            {
                return mprojectID;
            }
            set
            {
                mprojectID = value;
            }
        }

        /// <summary>
        /// Bind sends Layer to the procedure and also uses it locally as a depth filter. Rows whose
        /// layer column exceeds it are skipped.
        /// </summary>
        public int Layer
        {
            get
            {
                return mlayer;
            }
            set
            {
                mlayer = value;
            }
        }

        /// <summary>
        /// Plain property bag for one report line. It holds quantity, price and money for the
        /// input, exit, change-input, change-output, use and store groups, plus code, name, unit, a
        /// type flag and a layer depth.
        /// </summary>
        public class col
        {
            private decimal MmeterialID;
            private decimal MInputNum;
            private decimal MInputPrice;
            private decimal MInputMoney;
            private decimal MExitNum;
            private decimal MExitPrice;
            private decimal MExitMoney;
            private decimal MChangeInputNum;
            private decimal MChangeInputPrice;
            private decimal MChangeInputMoney;
            private decimal MChangeOutputNum;
            private decimal MChangeOutputPrice;
            private decimal MChangeOutputMoney;
            private decimal MUseNum;
            private decimal MUsePrice;
            private decimal MUseMoney;
            private decimal MStoreNum;
            private decimal MStorePrice;
            private decimal MStoreMoney;
            private string mCode;
            private string mName;
            private string mUnit;
            private bool mType;
            private int mlayer;
            public decimal MeterialID
            {
                get
                {
                    return MmeterialID;
                }
                set
                {
                    MmeterialID = value;
                }
            }
            public decimal InputNum
            {
                get
                {
                    return MInputNum;
                }
                set
                {
                    MInputNum = value;
                }

            }
            public decimal InputPrice
            {
                get
                {
                    return MInputPrice;
                }
                set
                {
                    MInputPrice = value;
                }

            }
            public decimal InputMoney
            {
                get
                {
                    return MInputMoney;
                }
                set
                {
                    MInputMoney = value;
                }

            }
            public decimal ExitNum
            {
                get
                {
                    return MExitNum;
                }
                set
                {
                    MExitNum = value;
                }
            }
            public decimal ExitPrice
            {
                get
                {
                    return MExitPrice;
                }
                set
                {
                    MExitPrice = value;
                }
            }
            public decimal ExitMoney
            {
                get
                {
                    return MExitMoney;
                }
                set
                {
                    MExitMoney = value;
                }
            }
            public decimal ChangeInputNum
            {
                get
                {
                    return MChangeInputNum;
                }
                set
                {
                    MChangeInputNum = value;
                }
            }
            public decimal ChangeInputPrice
            {
                get
                {
                    return MChangeInputPrice;
                }
                set
                {
                    MChangeInputPrice = value;
                }
            }
            public decimal ChangeInputMoney
            {
                get
                {
                    return MChangeInputMoney;
                }
                set
                {
                    MChangeInputMoney = value;
                }
            }
            public decimal ChangeOutputNum
            {
                get
                {
                    return MChangeOutputNum;
                }
                set
                {
                    MChangeOutputNum = value;
                }
            }
            public decimal ChangeOutputPrice
            {
                get
                {
                    return MChangeOutputPrice;
                }
                set
                {
                    MChangeOutputPrice = value;
                }
            }
            public decimal ChangeOutputMoney
            {
                get
                {
                    return MChangeOutputMoney;
                }
                set
                {
                    MChangeOutputMoney = value;
                }
            }
            public decimal UseNum
            {
                get
                {
                    return MUseNum;
                }
                set
                {
                    MUseNum = value;
                }
            }
            public decimal UsePrice
            {
                get
                {
                    return MUsePrice;
                }
                set
                {
                    MUsePrice = value;
                }
            }
            public decimal UseMoney
            {
                get
                {
                    return MUseMoney;
                }
                set
                {
                    MUseMoney = value;
                }
            }
            public decimal StoreNum
            {
                get
                {
                    return MStoreNum;
                }
                set
                {
                    MStoreNum = value;
                }
            }
            public decimal StorePrice
            {
                get
                {
                    return MStorePrice;
                }
                set
                {
                    MStorePrice = value;
                }
            }
            public decimal StoreMoney
            {
                get
                {
                    return MStoreMoney;
                }
                set
                {
                    MStoreMoney = value;
                }
            }
            public string Code
            {
                get
                {
                    return mCode;
                }
                set
                {
                    mCode = value;
                }
            }
            public string Name
            {
                get
                {
                    return mName;
                }
                set
                {
                    mName = value;
                }
            }
            public string Unit
            {
                get
                {
                    return mUnit;
                }
                set
                {
                    mUnit = value;
                }
            }

            public bool IsType
            {
                get
                {
                    return mType;
                }
                set
                {
                    mType = value;
                }

            }
            public int layer
            {
                get
                {
                    return mlayer;
                }
                set
                {
                    mlayer = value;
                }

            }
        }

        /// <summary>
        /// Returns sn minus one copies of a three-space unit, which Bind uses to show tree depth in
        /// the first column.
        /// </summary>
        private string Indent(int sn)
        {
            string indent = "";

            // Worked example: sn = 1 gives an empty string, sn = 3 gives six spaces. Zero or a
            // negative sn also gives an empty string because the loop never runs.
            for (int i = 1; i < sn; i++)
            {
                indent += "   ";
            }
            return indent;
        }
        /// <summary>
        /// Turns a text value into an integer literal for the query, or the word null when it
        /// cannot be parsed.
        /// </summary>
        private static string SqlNumber(string value)
        {
            long number;
            // For example, "42" becomes "42" and "007" becomes "7". Null, empty, "abc" or a number
            // too large for long all become "null".
            return long.TryParse(value, out number) ? number.ToString() : "null";
        }
        /// <summary>
        /// Runs the report query and returns the generated script. It returns an empty string when
        /// there is no data set, no table or no rows.
        /// </summary>
        public string Bind()
        {
            string script = "";
            // Defaulting here means both the procedure argument and the depth filter below use 2
            // when no positive depth was set.
            if (Layer <= 0)
            {
                Layer = 2;
            }
            // Example query with Stock 0, type code A'1, project "12" and Layer 2: exec Stock_Stat
            // '<begin>','<end>',0,'A''1',12,2.
            string sql = "exec Stock_Stat '" + BeginDate.ToString("d") + "','" + EndDate.ToString("d") + "'," + Stock.ToString() + ",'" + (MeterialTypeCode ?? "").Replace("'", "''") + "'," + SqlNumber(ProjectID) + "," + Layer;

            // sn holds the current row's depth, blq says whether the row passes the type filter,
            // and row is the next grid index to write.
            int sn = 1;
            bool blq = false;
            int row = BeginRow;
            DataSet mds = new DataSet();
            mds = Comm.DBHelper.ReadData(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sql);
            if (mds != null)
            {
                if (mds.Tables.Count > 0)
                {
                    if (mds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow mrow in mds.Tables[0].Rows)
                        {

                            blq = false;
                            // IsType must be text that int.Parse accepts, or the loop throws. The
                            // parsed value is kept in ss and compared with 0 and 1 below.
                            decimal ss = int.Parse(mrow["IsType"].ToString());
                            // Inclusion rule: an IsType of 0 is shown only when IsHaveMeterial is
                            // true, and any other IsType value is always shown.
                            if (ss == 0)
                            {
                                if (IsHaveMeterial == true)
                                {
                                    blq = true;
                                }
                            }
                            else
                            {
                                blq = true;
                            }
                            if (blq)
                            {
                                // The layer column must parse as an integer. The depth it gives
                                // drives indentation, which columns are filled and the row colour.
                                sn = int.Parse(mrow["layer"].ToString());
                                // A skipped row does not advance row, so the emitted rows stay
                                // contiguous in the grid.
                                if (sn <= Layer)
                                {

                                    // Each record emits AddItem before any of its Cell lines, and
                                    // all of those lines use the same row value.
                                    script += "Grid1.AddItem(\"\")\n";
                                    // Rows with IsType 1 are indented sn - 1 units, and other rows
                                    // one more unit. For example, at layer 2 the IsType 1 row gets
                                    // three spaces and the row beneath it gets six.
                                    if (ss == 1)
                                    {
                                        // JavaScriptStringEncode escapes quotes, backslashes and
                                        // control characters so the name can sit inside the
                                        // double-quoted script literal.
                                        script += "Grid1.Cell(" + row.ToString() + ",1).Text=\"" + Indent(sn) + HttpUtility.JavaScriptStringEncode(mrow["r_MeterialName"].ToString()) + "\"\n";
                                    }
                                    else
                                    {
                                        script += "Grid1.Cell(" + row.ToString() + ",1).Text=\"" + Indent(sn + 1) + HttpUtility.JavaScriptStringEncode(mrow["r_MeterialName"].ToString()) + "\"\n";
                                    }

                                    // Column 2 holds the unit text, encoded the same way as the
                                    // name.
                                    script += "Grid1.Cell(" + row.ToString() + ",2).Text=\"" + HttpUtility.JavaScriptStringEncode(mrow["R_Unit"].ToString()) + "\"\n";

                                    // Each figure is read through ToString and decimal.Parse under
                                    // the current culture. A DBNull value gives an empty string,
                                    // and parsing that throws a FormatException.
                                    decimal InputNum1 = decimal.Parse(mrow["InputNum"].ToString());
                                    decimal InputMoney1 = decimal.Parse(mrow["InputMoney"].ToString());
                                    decimal InputPrice1 = 0;
                                    // Price is money divided by quantity, left at 0 when the
                                    // quantity is 0 to avoid dividing by zero. For example, 150
                                    // money over 12 units gives 12.5, written as "12.5000".
                                    if (InputNum1 != 0)
                                    {
                                        InputPrice1 = InputMoney1 / InputNum1;
                                    }
                                    // Layer 1 rows show only the money columns (5, 8, 11, 14, 17
                                    // and 20). Quantity and price are written only for deeper
                                    // rows.
                                    if (sn > 1)
                                    {
                                        script += "Grid1.Cell(" + row.ToString() + ",3).Text=\"" + Change(InputNum1.ToString("F4")) + "\"\n";
                                        script += "Grid1.Cell(" + row.ToString() + ",4).Text=\"" + Change(InputPrice1.ToString("F4")) + "\"\n";
                                    }

                                    // Money is written at every depth. Change turns a zero amount
                                    // into an empty cell.
                                    script += "Grid1.Cell(" + row.ToString() + ",5).Text=\"" + Change(InputMoney1.ToString("F4")) + "\"\n";


                                    // Columns 6 to 8 hold the exit group, worked out the same way
                                    // as the input group.
                                    decimal ExitNum1 = decimal.Parse(mrow["ExitNum"].ToString());
                                    decimal ExitMoney1 = decimal.Parse(mrow["ExitMoney"].ToString());
                                    decimal ExitPrice1 = 0;

                                    if (ExitNum1 != 0)
                                    {
                                        ExitPrice1 = ExitMoney1 / ExitNum1;
                                    }
                                    if (sn > 1)
                                    {
                                        script += "Grid1.Cell(" + row.ToString() + ",6).Text=\"" + Change(ExitNum1.ToString("F4")) + "\"\n";

                                        script += "Grid1.Cell(" + row.ToString() + ",7).Text=\"" + Change(ExitPrice1.ToString("F4")) + "\"\n";
                                    }

                                    script += "Grid1.Cell(" + row.ToString() + ",8).Text=\"" + Change(ExitMoney1.ToString("F4")) + "\"\n";

                                    // Columns 9 to 11 hold the change-input group. The column
                                    // names must match the result set exactly as spelled here.
                                    decimal ExchaneInputNum1 = decimal.Parse(mrow["ExchaneInputNum"].ToString());
                                    decimal ExchangeInputMoney1 = decimal.Parse(mrow["ExchangeInputMoney"].ToString());
                                    decimal ExchangeInputPrice1 = 0;
                                    if (ExchaneInputNum1 != 0)
                                    {
                                        ExchangeInputPrice1 = ExchangeInputMoney1 / ExchaneInputNum1;
                                    }
                                    if (sn > 1)
                                    {

                                        script += "Grid1.Cell(" + row.ToString() + ",9).Text=\"" + Change(ExchaneInputNum1.ToString("F4")) + "\"\n";

                                        script += "Grid1.Cell(" + row.ToString() + ",10).Text=\"" + Change(ExchangeInputPrice1.ToString("F4")) + "\"\n";
                                    }

                                    script += "Grid1.Cell(" + row.ToString() + ",11).Text=\"" + Change(ExchangeInputMoney1.ToString("F4")) + "\"\n";


                                    // Columns 12 to 14 hold the change-output group.
                                    decimal ExchangeOutputNum1 = decimal.Parse(mrow["ExchangeOutputNum"].ToString());
                                    decimal ExchangeOutputMoney1 = decimal.Parse(mrow["ExchangeOutputMoney"].ToString());
                                    decimal ExchangeOutputPrice1 = 0;

                                    if (ExchangeOutputNum1 != 0)
                                    {
                                        ExchangeOutputPrice1 = ExchangeOutputMoney1 / ExchangeOutputNum1;
                                    }
                                    if (sn > 1)
                                    {

                                        script += "Grid1.Cell(" + row.ToString() + ",12).Text=\"" + Change(ExchangeOutputNum1.ToString("F4")) + "\"\n";
                                        script += "Grid1.Cell(" + row.ToString() + ",13).Text=\"" + Change(ExchangeOutputPrice1.ToString("F4")) + "\"\n";
                                    }
                                    script += "Grid1.Cell(" + row.ToString() + ",14).Text=\"" + Change(ExchangeOutputMoney1.ToString("F4")) + "\"\n";


                                    // Columns 15 to 17 hold the store group from StoreNum and
                                    // StoreMoney.
                                    decimal StoreNum1 = decimal.Parse(mrow["StoreNum"].ToString());
                                    decimal StoreMoney1 = decimal.Parse(mrow["StoreMoney"].ToString());
                                    decimal StorePrice1 = 0;
                                    if (StoreNum1 != 0)
                                    {
                                        StorePrice1 = StoreMoney1 / StoreNum1;
                                    }
                                    if (sn > 1)
                                    {

                                        script += "Grid1.Cell(" + row.ToString() + ",15).Text=\"" + Change(StoreNum1.ToString("F4")) + "\"\n";
                                        script += "Grid1.Cell(" + row.ToString() + ",16).Text=\"" + Change(StorePrice1.ToString("F4")) + "\"\n";
                                    }
                                    script += "Grid1.Cell(" + row.ToString() + ",17).Text=\"" + Change(StoreMoney1.ToString("F4")) + "\"\n";


                                    // Columns 18 to 20 hold the output group. Column 20 is also
                                    // the right edge of the coloured range below.
                                    decimal OutputNum1 = decimal.Parse(mrow["OutputNum"].ToString());
                                    decimal OutputMoney1 = decimal.Parse(mrow["OutputMoney"].ToString());
                                    decimal OutputPrice1 = 0;
                                    if (OutputNum1 != 0)
                                    {
                                        OutputPrice1 = OutputMoney1 / OutputNum1;
                                    }
                                    if (sn > 1)
                                    {
                                        script += "Grid1.Cell(" + row.ToString() + ",18).Text=\"" + Change(OutputNum1.ToString("F4")) + "\"\n";

                                        script += "Grid1.Cell(" + row.ToString() + ",19).Text=\"" + Change(OutputPrice1.ToString("F4")) + "\"\n";
                                    }

                                    script += "Grid1.Cell(" + row.ToString() + ",20).Text=\"" + Change(OutputMoney1.ToString("F4")) + "\"\n";


                                    // Only IsType 1 rows at depths 1 to 3 get a background across
                                    // columns 1 to 20. Other rows keep the grid's default colour.
                                    if (ss == 1)
                                    {
                                        if (sn == 1)
                                        {
                                            // ColorTranslator.ToOle gives the colour as an OLE
                                            // integer, which is written into the script as an
                                            // unsigned decimal string.
                                            script += "Grid1.Range(" + row.ToString() + ",1," + row.ToString() + ",20).BackColor=\"" + Convert.ToUInt32(System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Lavender)) + "\"\n";
                                        }
                                        if (sn == 2)
                                        {
                                            script += "Grid1.Range(" + row.ToString() + ",1," + row.ToString() + ",20).BackColor=\"" + Convert.ToUInt32(System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.LightYellow)) + "\"\n";
                                        }
                                        if (sn == 3)
                                        {
                                            script += "Grid1.Range(" + row.ToString() + ",1," + row.ToString() + ",20).BackColor=\"" + Convert.ToUInt32(System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.LightGreen)) + "\"\n";
                                        }
                                    }


                                    // Advances only after a record has been fully emitted, so the
                                    // next record gets the following grid row.
                                    row++;
                                }
                            }
                        }
                    }
                }
            }

            // The script is a sequence of newline-separated statements for the page to run against
            // Grid1.
            return script;
        }
        /// <summary>
        /// Blanks out zero figures so that empty cells replace runs of "0.0000".
        /// </summary>
        private string Change(string x)
        {
            if (string.IsNullOrEmpty(x))
            {
                return "";
            }
            else
            {
                // The text is parsed back as a decimal, so "0.0000" and "-0.0000" both count as
                // zero and return an empty string. Text that does not parse under the current
                // culture throws.
                if (decimal.Parse(x) == 0)
                {
                    return "";
                }
                else
                {
                    return x;
                }
            }
        }

    }
}
}

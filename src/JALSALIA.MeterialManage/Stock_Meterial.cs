/*
 * Holds one material record in memory and tracks, through IsNewData and IsChange, whether it was
 * created blank or opened by ID and whether any property has been assigned since. Every public
 * setter raises IsChange, so filling the object after the ID constructor leaves it marked changed.
 * UpdateRedundanceData computes PY from Name with Comm.Config.GetPY and copies code, name and PY
 * from the type record found by TypeID into the R_ properties. UpdateRedundanceDataToTable then
 * writes those copies, with Name, Code, Unit, TypeID and IsTurnOverMeterial, into eleven related
 * tables in one SQL batch, so the two are meant to be called in that order.
 */
using System;
namespace JALSALIA.MeterialManage
{
    /// <summary>
    /// 物料数据管理对象类,注意：专为在Web应用程序开发中用来方便物料领域对象数据管理设计的.
    /// </summary>
    public class Stock_Meterial
    {
        #region 字段变量
        /// <summary>
        /// Record key. The ID constructor writes it directly so IsChange stays false, and
        /// UpdateRedundanceDataToTable uses it in the where clause of every statement it builds.
        /// </summary>
        private decimal _MeterialID;
        private string _Code;
        private string _Name;
        private string _Spec;
        private string _ABC;
        private string _Tech;
        private string _Physics;
        private decimal _TypeID;
        private int _IsVaild;
        private string _Note;
        private string _Unit;
        private decimal _TotalLimit;
        private int _IsTurnOverMeterial;
        /// <summary>
        /// The R_ fields and _PY hold values derived by UpdateRedundanceData from Name and from the
        /// type record matched by TypeID, not values entered on their own.
        /// </summary>
        private string _R_MeterialTypeName;
        private string _R_MeterialTypeCode;
        private string _PY;
        private string _R_MeterialTypePY;
        /// <summary>
        /// Stored and exposed through DirectPrice, but not included in any statement that
        /// UpdateRedundanceDataToTable builds.
        /// </summary>
        private decimal _DirectPrice;
        #endregion
        /// <summary>
        /// 构造函数一,根据记录决定对象初始化.
        /// </summary>
        /// <param name="MeterialID">记录标识</param>
        public Stock_Meterial(decimal MeterialID)
        {
            // The field is written instead of the MeterialID property, because the property setter
            // would set IsChange and a freshly opened record would then look changed.
            IsChange = false;
            IsNewData = false;
            _MeterialID = MeterialID;
        }
        /// <summary>
        /// 构造函数二，空构造
        /// </summary>
        public Stock_Meterial()
        {
            // A blank object counts as both new and changed from the start, so callers can tell it
            // apart from one opened by ID even before any property is set.
            IsNewData = true;
            IsChange = true;
        }
        #region 公共属性
        /// <summary>
        /// 属性MeterialID
        /// </summary>
        public decimal MeterialID
        {
            get
            {
                return _MeterialID;
            }
            set
            {
                // Every setter in this class follows this pattern: store the value, then set
                // IsChange, even when the new value equals the old one, so IsChange means
                // assigned, not different.
                _MeterialID = value;
                this.IsChange = true;
            }
        }
        /// <summary>
        /// 属性Code
        /// </summary>
        public string Code
        {
            get
            {
                return _Code;
            }
            set
            {
                _Code = value;
                this.IsChange = true;
            }
        }
        /// <summary>
        /// 属性Name
        /// </summary>
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                // PY is not recomputed here; it follows Name only when UpdateRedundanceData runs.
                _Name = value;
                this.IsChange = true;
            }
        }
        /// <summary>
        /// 属性Spec
        /// </summary>
        public string Spec
        {
            get
            {
                return _Spec;
            }
            set
            {
                _Spec = value;
                this.IsChange = true;
            }
        }
        /// <summary>
        /// 属性ABC
        /// </summary>
        public string ABC
        {
            get
            {
                return _ABC;
            }
            set
            {
                _ABC = value;
                this.IsChange = true;
            }
        }
        /// <summary>
        /// 属性Tech
        /// </summary>
        public string Tech
        {
            get
            {
                return _Tech;
            }
            set
            {
                _Tech = value;
                this.IsChange = true;
            }
        }
        /// <summary>
        /// 属性Physics
        /// </summary>
        public string Physics
        {
            get
            {
                return _Physics;
            }
            set
            {
                _Physics = value;
                this.IsChange = true;
            }
        }
        /// <summary>
        /// 属性TypeID
        /// </summary>
        public decimal TypeID
        {
            get
            {
                return _TypeID;
            }
            set
            {
                // Changing TypeID does not refresh the R_MeterialType values; they change only
                // when UpdateRedundanceData runs.
                _TypeID = value;
                this.IsChange = true;
            }
        }
        /// <summary>
        /// 属性IsVaild
        /// </summary>
        public int IsVaild
        {
            get
            {
                return _IsVaild;
            }
            set
            {
                _IsVaild = value;
                this.IsChange = true;
            }
        }
        /// <summary>
        /// 属性Note
        /// </summary>
        public string Note
        {
            get
            {
                return _Note;
            }
            set
            {
                _Note = value;
                this.IsChange = true;
            }
        }

        /// <summary>
        /// 属性Unit
        /// </summary>
        public string Unit
        {
            get
            {
                return _Unit;
            }
            set
            {
                _Unit = value;
                this.IsChange = true;
            }
        }
        /// <summary>
        /// 属性TotalLimit
        /// </summary>
        public decimal TotalLimit
        {
            get
            {
                return _TotalLimit;
            }
            set
            {
                _TotalLimit = value;
                this.IsChange = true;
            }
        }
        /// <summary>
        /// 属性IsTurnOverMeterial
        /// </summary>
        public int IsTurnOverMeterial
        {
            get
            {
                return _IsTurnOverMeterial;
            }
            set
            {
                _IsTurnOverMeterial = value;
                this.IsChange = true;
            }
        }
        /// <summary>
        /// 属性R_MeterialTypeName
        /// </summary>
        public string R_MeterialTypeName
        {
            get
            {
                return _R_MeterialTypeName;
            }
            set
            {
                _R_MeterialTypeName = value;
                this.IsChange = true;
            }
        }
        /// <summary>
        /// 属性R_MeterialTypeCode
        /// </summary>
        public string R_MeterialTypeCode
        {
            get
            {
                return _R_MeterialTypeCode;
            }
            set
            {
                _R_MeterialTypeCode = value;
                this.IsChange = true;
            }
        }
        /// <summary>
        /// 属性PY
        /// </summary>
        public string PY
        {
            get
            {
                return _PY;
            }
            set
            {
                _PY = value;
                this.IsChange = true;
            }
        }
        /// <summary>
        /// 属性R_MeterialTypePY
        /// </summary>
        public string R_MeterialTypePY
        {
            get
            {
                return _R_MeterialTypePY;
            }
            set
            {
                _R_MeterialTypePY = value;
                this.IsChange = true;
            }
        }
        /// <summary>
        /// 属性IsChange
        /// </summary>
        public bool IsChange
        {
            // Set to false only in the ID constructor and to true by every property setter;
            // nothing in the class sets it back to false after an assignment.
            get;
            private set;
        }
        /// <summary>
        /// 属性IsNewData
        /// </summary>
        public bool IsNewData
        {
            // Fixed by the constructor used: true for the empty one, false for the ID one, and not
            // changed anywhere else in this class.
            get;
            private set;
        }
        /// <summary>
        /// 本物料的直接采购单价
        /// </summary>
        public decimal DirectPrice
        {
            get
            {
                return _DirectPrice;
            }
            set
            {
                _DirectPrice = value;
                this.IsChange = true;
            }
        }
        #endregion
        #region 公共服务，方法
        /// <summary>
        /// 用于更新数据标识，主要用于设置冗余数据
        /// </summary>
        public void UpdateRedundanceData()
        {
            // Assigning through the properties here also sets IsChange. PY is recomputed from Name
            // on each call, so a rename followed by this call keeps PY in step.
            PY = Comm.Config.GetPY(this.Name);
            // Type name and code are cleared first, so a TypeID of zero or below, or an ID with no
            // type record, leaves them as empty strings instead of an earlier type's values;
            // R_MeterialTypePY is not cleared and keeps its previous value in those cases.
            R_MeterialTypeName = "";
            R_MeterialTypeCode = "";
            if (TypeID > 0)
            {
                // Example: TypeID 5 loads type 5 and copies its Code, TypeName and PY; if OpenOne
                // returns null, code and name stay empty from the lines above.
                Stock_MeterialType myType = Stock_MeterialTypeOP.OpenOne(TypeID);
                if (myType != null)
                {
                    R_MeterialTypeCode = myType.Code;
                    R_MeterialTypeName = myType.TypeName;
                    R_MeterialTypePY = myType.PY;
                }
            }
        }
        /// <summary>
        /// 文本值转为SQL字符串内容(单引号转义)
        /// </summary>
        private static string SqlText(string value)
        {
            // Null becomes an empty string, and each single quote is doubled so the text stays
            // inside its quoted SQL literal; for example a'b becomes a''b.
            return value == null ? "" : value.Replace("'", "''");
        }
        /// <summary>
        /// 更新物料冗余数据到物料有关的数据表中.
        /// </summary>
        public void UpdateRedundanceDataToTable()
        {
            // Statements are appended to one string, each starting with a space so they stay
            // separated, and the whole string is sent in a single call at the end.
            string mySql = "";
            // Only the first three tables receive R_MeterialPY and use the R_MeterialUnit column.
            // TypeID and IsTurnOverMeterial are appended unquoted as their ToString text, so
            // TypeID 3 gives R_MeterialTypeID=3.
            mySql = mySql + " Update Stock_Supply set " +
            "R_MeterialPY='" + SqlText(PY) + "'" +
            ",R_MeterialName='" + SqlText(Name) + "'" +
            ",R_MeterialCode='" + SqlText(Code) + "'" +
            ",R_MeterialUnit='" + SqlText(Unit) + "'" +
            ",R_MeterialTypeID=" + TypeID +
            ",R_MeterialTypeName='" + SqlText(R_MeterialTypeName) + "'" +
            ",R_MeterialTypeCode='" + SqlText(R_MeterialTypeCode) + "'" +
            ",R_IsTurnOverMeterial=" + IsTurnOverMeterial +
            " where MeterialID=" + MeterialID.ToString();
            // This table is matched on R_MeterialID instead of MeterialID, and its flag column is
            // written R_IsTrunOverMeterial; edits here must keep the names this table actually
            // uses.
            mySql = mySql + " Update Stock_ProvideMeterialBreed set " +
            "R_MeterialPY='" + SqlText(PY) + "'" +
            ",R_MeterialName='" + SqlText(Name) + "'" +
            ",R_MeterialCode='" + SqlText(Code) + "'" +
            ",R_MeterialUnit='" + SqlText(Unit) + "'" +
            ",R_MeterialTypeID=" + TypeID +
            ",R_MeterialTypeName='" + SqlText(R_MeterialTypeName) + "'" +
            ",R_MeterialTypeCode='" + SqlText(R_MeterialTypeCode) + "'" +
            ",R_IsTrunOverMeterial=" + IsTurnOverMeterial +
            " where R_MeterialID=" + MeterialID.ToString();
            mySql = mySql + " Update Stock_MeterialBreed set " +
            "R_MeterialPY='" + SqlText(PY) + "'" +
            ",R_MeterialName='" + SqlText(Name) + "'" +
            ",R_MeterialCode='" + SqlText(Code) + "'" +
            ",R_MeterialUnit='" + SqlText(Unit) + "'" +
            ",R_MeterialTypeID=" + TypeID +
            ",R_MeterialTypeName='" + SqlText(R_MeterialTypeName) + "'" +
            ",R_MeterialTypeCode='" + SqlText(R_MeterialTypeCode) + "'" +
            ",R_IsTurnOverMeterial=" + IsTurnOverMeterial +
            " where MeterialID=" + MeterialID.ToString();
            // The stock movement detail tables from here on take name, code, unit, type and
            // turnover flag but no PY, write the unit to R_Unit, and are keyed by MeterialID.
            mySql = mySql + " Update Stock_InputDetail set " +
            "R_MeterialName='" + SqlText(Name) + "'" +
            ",R_MeterialCode='" + SqlText(Code) + "'" +
            ",R_Unit='" + SqlText(Unit) + "'" +
            ",R_MeterialTypeID=" + TypeID +
            ",R_MeterialTypeName='" + SqlText(R_MeterialTypeName) + "'" +
            ",R_MeterialTypeCode='" + SqlText(R_MeterialTypeCode) + "'" +
            ",R_IsTurnOverMeterial=" + IsTurnOverMeterial +
            " where MeterialID=" + MeterialID.ToString();
            mySql = mySql + " Update Stock_OutDetail set " +
            "R_MeterialName='" + SqlText(Name) + "'" +
            ",R_MeterialCode='" + SqlText(Code) + "'" +
            ",R_Unit='" + SqlText(Unit) + "'" +
            ",R_MeterialTypeID=" + TypeID +
            ",R_MeterialTypeName='" + SqlText(R_MeterialTypeName) + "'" +
            ",R_MeterialTypeCode='" + SqlText(R_MeterialTypeCode) + "'" +
            ",R_IsTurnOverMeterial=" + IsTurnOverMeterial +
            " where MeterialID=" + MeterialID.ToString();
            mySql = mySql + " Update Stock_ExitInputDetail set " +
            "R_MeterialName='" + SqlText(Name) + "'" +
            ",R_MeterialCode='" + SqlText(Code) + "'" +
            ",R_Unit='" + SqlText(Unit) + "'" +
            ",R_MeterialTypeID=" + TypeID + "" +
            ",R_MeterialTypeName='" + SqlText(R_MeterialTypeName) + "'" +
            ",R_MeterialTypeCode='" + SqlText(R_MeterialTypeCode) + "'" +
            ",R_IsTurnOverMeterial=" + IsTurnOverMeterial + "" +
            " where MeterialID=" + MeterialID.ToString();
            mySql = mySql + " Update Stock_ExitOutDetail set " +
            "R_MeterialName='" + SqlText(Name) + "'" +
            ",R_MeterialCode='" + SqlText(Code) + "'" +
            ",R_Unit='" + SqlText(Unit) + "'" +
            ",R_MeterialTypeID=" + TypeID +
            ",R_MeterialTypeName='" + SqlText(R_MeterialTypeName) + "'" +
            ",R_MeterialTypeCode='" + SqlText(R_MeterialTypeCode) + "'" +
            ",R_IsTurnOverMeterial=" + IsTurnOverMeterial + "" +
            " where MeterialID=" + MeterialID.ToString();
            mySql = mySql + " Update Stock_CheckDetail set " +
            "R_MeterialName='" + SqlText(Name) + "'" +
            ",R_MeterialCode='" + SqlText(Code) + "'" +
            ",R_Unit='" + SqlText(Unit) + "'" +
            ",R_MeterialTypeID=" + TypeID +
            ",R_MeterialTypeName='" + SqlText(R_MeterialTypeName) + "'" +
            ",R_MeterialTypeCode='" + SqlText(R_MeterialTypeCode) + "'" +
            ",R_IsTurnOverMeterial=" + IsTurnOverMeterial + "" +
            " where MeterialID=" + MeterialID.ToString();
            mySql = mySql + " Update Stock_WearDetail set " +
            "R_MeterialName='" + SqlText(Name) + "'" +
            ",R_MeterialCode='" + SqlText(Code) + "'" +
            ",R_Unit='" + SqlText(Unit) + "'" +
            ",R_MeterialTypeID=" + TypeID +
            ",R_MeterialTypeName='" + SqlText(R_MeterialTypeName) + "'" +
            ",R_MeterialTypeCode='" + SqlText(R_MeterialTypeCode) + "'" +
            ",R_IsTurnOverMeterial=" + IsTurnOverMeterial +
            " where MeterialID=" + MeterialID.ToString();
            mySql = mySql + " Update Stock_ExchageDetail set " +
            "R_MeterialName='" + SqlText(Name) + "'" +
            ",R_MeterialCode='" + SqlText(Code) + "'" +
            ",R_Unit='" + SqlText(Unit) + "'" +
            ",R_MeterialTypeID=" + TypeID +
            ",R_MeterialTypeName='" + SqlText(R_MeterialTypeName) + "'" +
            ",R_MeterialTypeCode='" + SqlText(R_MeterialTypeCode) + "'" +
            ",R_IsTurnOverMeterial=" + IsTurnOverMeterial +
            " where MeterialID=" + MeterialID.ToString();
            // Stock_Store is the last of the eleven statements; another table would be added as
            // one more statement appended before the ExecCommand call.
            mySql = mySql + " Update Stock_Store set " +
            "R_MeterialName='" + SqlText(Name) + "'" +
            ",R_MeterialCode='" + SqlText(Code) + "'" +
            ",R_Unit='" + SqlText(Unit) + "'" +
            ",R_MeterialTypeID=" + TypeID.ToString() +
            ",R_MeterialTypeName='" + SqlText(R_MeterialTypeName) + "'" +
            ",R_MeterialTypeCode='" + SqlText(R_MeterialTypeCode) + "'" +
            ",R_IsTurnOverMeterial=" + IsTurnOverMeterial +
            " where MeterialID=" + MeterialID.ToString() ;
            // A new connection is created from the configured connection string and the whole
            // batch goes through one ExecCommand call; how a failing statement affects the others
            // depends on DBHelper and the database. Values come from the current properties, so
            // run UpdateRedundanceData first when Name or TypeID has changed.
            Comm.DBHelper.ExecCommand(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), mySql);
        }
        /// <summary>
        /// 用于指定物料初始化
        /// </summary>
        public void InitMeterial()
        {
        }
        #endregion
    }
}

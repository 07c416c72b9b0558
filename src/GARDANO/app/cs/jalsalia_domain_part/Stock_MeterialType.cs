/*
 * Holds one material-category record as a change-tracked object and copies its name, code and
 * pinyin into the matching columns of other stock tables. An object built with an ID starts as
 * unchanged and not new. A parameterless one starts as new and changed. Every property setter
 * marks the object changed. UpdateRedundanceDataToTable writes whatever PY holds, so PY matches
 * TypeName only if UpdateRedundanceData ran after the last name change. InitMeterialType uses the
 * current ID to attach a default breed and a default supply relation to this category, so ID must
 * already be set.
 */
using System;
using System.Data.SqlClient;
using Comm;

namespace JALSALIA.MeterialManage
{
	/// <summary>
	/// 物资类别
	/// </summary>
	public class Stock_MeterialType
	{
		private Decimal _ID;		
		private Decimal _DEPID;	
		private String _TypeName;	
		private String _Code;	
		private String _Unit;	
		private String _LocalCode;	
		private int _Layer;	
		private String _PY;	
		/// <summary>
		/// Every property setter sets this, including ID, and no code here ever clears it.
		/// </summary>
		private bool _IsChange;
		/// <summary>
		/// 对象是否有变化
		/// </summary>
		public bool IsChange
		{
			get { return _IsChange; }
			private set { _IsChange = value; }
		}
		private bool _IsNewData;
		/// <summary>
		/// 对象是否是新建数据
		/// </summary>
		public bool IsNewData
		{
			get { return _IsNewData; }
			private set { _IsNewData = value; }
		}
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="ID"></param>
		public Stock_MeterialType(Decimal ID)
		{
			// Treated as an existing, unmodified record: _ID is written to the field rather than
			// through the ID property, so IsChange stays false.
			this.IsChange = false;
			this.IsNewData = false;
            this._ID = ID;
		}
		/// <summary>
		/// 构造函数
		/// </summary>
		public Stock_MeterialType()
		{
			// A new object counts as changed from the start, even before any property is assigned.
			this.IsNewData = true;
			this.IsChange = true;
		}
		/// <summary>
		/// ID
		/// </summary>
		public Decimal ID
		{
			get
			{
				return _ID;
			}
			set
			{
				_ID = value;
				this.IsChange = true;
			}
		}
		/// <summary>
		/// DEPID
		/// </summary>
		public Decimal DEPID
		{
			get
			{
				return _DEPID;
			}
			set
			{
				_DEPID = value;
				this.IsChange = true;
			}
		}
		/// <summary>
		/// TypeName
		/// </summary>
		public String TypeName
		{
			get
			{
				return _TypeName;
			}
			set
			{
				_TypeName = value;
				this.IsChange = true;
			}
		}
		/// <summary>
		/// Code
		/// </summary>
		public String Code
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
		/// Unit
		/// </summary>
		public String Unit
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
		/// LocalCode
		/// </summary>
		public String LocalCode
		{
			get
			{
				return _LocalCode;
			}
			set
			{
				_LocalCode = value;
				this.IsChange = true;
			}
		}
		/// <summary>
		/// Layer
		/// </summary>
		public int Layer
		{
			get
			{
				return _Layer;
			}
			set
			{
				_Layer = value;
				this.IsChange = true;
			}
		}
		/// <summary>
		/// PY
		/// </summary>
		public String PY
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
		/// 自动更新冗余数据
		/// </summary>
		public void UpdateRedundanceData()
		{
			// Assigning through the PY property marks the object changed, even when the computed
			// pinyin equals the old value.
			PY = Comm.Config.GetPY(TypeName);
		}
		/// <summary>
		/// SQL字符串转义
		/// </summary>
		private static string SqlText(string value)
		{
			// Doubles each single quote so the value can sit inside a quoted SQL literal: O'Neil
			// becomes O''Neil. Null stays null, and concatenating null adds nothing, so a null
			// property is written as an empty string, not SQL NULL.
			return value == null ? null : value.Replace("'", "''");
		}
		/// <summary>
		/// 自动更新所有表中记录的冗余数据
		/// </summary>
		public void UpdateRedundanceDataToTable()
		{
			string strSQL = "";          
			// Stock_Meterial matches on TypeID, while all the other tables match on
			// R_MeterialTypeID. Only this table and the next three also receive PY.
			strSQL += @" Update Stock_Meterial set R_MeterialTypePY='" + SqlText(PY) + "',R_MeterialTypeName='" + SqlText(TypeName) + "',R_MeterialTypeCode='" + SqlText(Code) + "' where TypeID=" + ID;
			strSQL += @" Update Stock_Supply set R_MeterialTypePY='" + SqlText(PY) + "',R_MeterialTypeName='" + SqlText(TypeName) + "',R_MeterialTypeCode='" + SqlText(Code) + "' where R_MeterialTypeID=" + ID;
			strSQL += @" Update Stock_MeterialBreed set R_MeterialTypePY='" + SqlText(PY) + "',R_MeterialTypeName='" + SqlText(TypeName) + "',R_MeterialTypeCode='" + SqlText(Code) + "' where R_MeterialTypeID=" + ID;
			strSQL += @" Update Stock_ProvideMeterialBreed set R_MeterialTypePY='" + SqlText(PY) + "',R_MeterialTypeName='" + SqlText(TypeName) + "',R_MeterialTypeCode='" + SqlText(Code) + "' where R_MeterialTypeID=" + ID;
			// From here on, the detail and store tables receive only the name and code copies.
			strSQL += @" Update Stock_InputDetail set R_MeterialTypeName='" + SqlText(TypeName) + "',R_MeterialTypeCode='" + SqlText(Code) + "' where R_MeterialTypeID=" + ID;
			strSQL += @" Update Stock_OutDetail set R_MeterialTypeName='" + SqlText(TypeName) + "',R_MeterialTypeCode='" + SqlText(Code) + "' where R_MeterialTypeID=" + ID;
			strSQL += @" Update Stock_ExitInputDetail set R_MeterialTypeName='" + SqlText(TypeName) + "',R_MeterialTypeCode='" + SqlText(Code) + "' where R_MeterialTypeID=" + ID;
			strSQL += @" Update Stock_ExitOutDetail set R_MeterialTypeName='" + SqlText(TypeName) + "',R_MeterialTypeCode='" + SqlText(Code) + "' where R_MeterialTypeID=" + ID;
			strSQL += @" Update Stock_CheckDetail set R_MeterialTypeName='" + SqlText(TypeName) + "',R_MeterialTypeCode='" + SqlText(Code) + "' where R_MeterialTypeID=" + ID;
			strSQL += @" Update Stock_WearDetail set R_MeterialTypeName='" + SqlText(TypeName) + "',R_MeterialTypeCode='" + SqlText(Code) + "' where R_MeterialTypeID=" + ID;
			strSQL += @" Update Stock_ExchageDetail set R_MeterialTypeName='" + SqlText(TypeName) + "',R_MeterialTypeCode='" + SqlText(Code) + "' where R_MeterialTypeID=" + ID;
			strSQL += @" Update Stock_Store set R_MeterialTypeName='" + SqlText(TypeName) + "',R_MeterialTypeCode='" + SqlText(Code) + "' where R_MeterialTypeID=" + ID;
			// All twelve UPDATE statements, separated only by spaces, go to the database as one
			// command text over a newly created connection.
			Comm.DBHelper.ExecCommand(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), strSQL);
        }
        /// <summary>
        /// 自动物资名称时添加默认供货关系
        /// </summary>
        public void InitMeterialType()
        {
            Decimal ProviderID = Comm.Config.DefaultProviderID;
            //创建一个默认品牌
            Stock_MeterialBreed CreateBreed = new Stock_MeterialBreed();
            CreateBreed.R_MeterialTypeID = this.ID;
            CreateBreed.Name = "默认品牌";
            // MeterialBreedID is read only after Add, and the breed code is derived from it. The
            // breed is therefore saved twice: first inserted without a code, then updated through
            // Edit.
            Stock_MeterialBreedOP.Add(CreateBreed);
            //计算品牌编号
            CreateBreed.Code = JALSALIA.MeterialManage.Base.Code.BreedCode((int)CreateBreed.MeterialBreedID);
            Stock_MeterialBreedOP.Edit(CreateBreed);
            //创建一个该物资（默认品牌）和默认进货方的供货关系
            Stock_Supply CreateSupply = new Stock_Supply();
            // Batch number and time span start at zero, and the relation is marked valid with 1.
            CreateSupply.BatNum = 0;
            CreateSupply.CreateDate = DateTime.Now;
            CreateSupply.IsVaild = 1;
            // The relation is tied to this category and to the configured default provider.
            // Nothing here links it to the breed created above.
            CreateSupply.R_MeterialTypeID = this.ID;
            CreateSupply.Note = "自动创建的默认供货关系";
            CreateSupply.ProviderID = ProviderID;
            CreateSupply.TimeSpan = 0;
            CreateSupply.R_IsTurnOverMeterial = 0;
            Stock_SupplyOP.Add(CreateSupply);
        }
	}
}

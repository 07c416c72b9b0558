/*
 * Maps one row of the Stock_DepotManage table, which ties a warehouse-manager role to a login
 * warehouse and a physical warehouse, onto an in-memory object. The parameterless constructor
 * makes a new, unsaved record, while the ID constructor stores the key and calls open to fill the
 * fields from the SelectOne_Stock_DepotManage stored procedure. Editable setters raise mIsChange
 * only when the value really differs, so IsChange together with IsNewData lets callers decide
 * whether a record needs saving. Name and pinyin fields are copies of related-table columns
 * returned in the same row.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using JALSALIA;
using Comm;
using JALSALIA.MeterialManage;

namespace JALSALIA.MeterialManage
{
/// <summary>
////// 库存资源 - 根据仓库权限查看到的仓库的表.
////// 本模块用于记录注册仓库与物理仓库的合并情况，用户通过本模块可以获得授权物理仓库的所有出入库、盘点数据，但出入库数据中需要特别注明具体的注册仓库，否则将无法追溯物品的流向
/// </summary>
/// <summary>
/// 类 Stock_DepotManage 的摘要说明，针对表[Stock_DepotManage]**
/// </summary>
public partial class Stock_DepotManage
{
	private int mDepotManageID;//[int]主键，当前表的主键，自动增加
	private int mManagerID;//[int]仓库管理角色.需要关联CertManager数据集.EnumValues="职位数据集.此数据集有系统预定义级和自定义级两种状态";Relationtable="Dict_JobTitle";		//仓库操作员
	private int mLogincDepotID;//[int]注册仓库标识.需要关联StockDepot数据集.EnumValues="";Relationtable="Stock_Depot";	//某仓管员同时管理多个仓库的时候，首先需要指定本次操作的是哪个仓库
	private int mR_PhyDepotID;//[int]物理仓库.需要关联StockDepot数据集.EnumValues="";Relationtable="Stock_Depot";		//一个仓库管理员管理几个仓库，而管理的这些仓里面存在1个物理仓库。本字段记录被管理的那个物理仓库
	private int mIsMaster;//[int]主仓库标识，Y就是，N反之。缺省为N.需要关联YesNo数据集.EnumValues="风格型 YesNo 的枚举是\r\n0 否\r\n1 是";Default="0";		//如果多个仓库属于同一个物理仓库，那么则出现主仓库的概念，主仓库收取日志数据，同时每天打印本日所有仓库流出流入数据的单据，让仓管员签字，目的是保证自己负责管理的物理仓不出问题。因此，只有主仓库可以记录日志
	private int mState;//[int]状态：无效仓库、有效仓库".缺省为"有效仓库.需要关联StockDepotManageState数据集.EnumValues="风格型 Stock_DepotManage.State 的枚举是\r\n0 有效仓库\r\n1 无效仓库";Default="0";
	private DateTime mCreateDate;//[Datetime]创建时间
	[NonSerialized]
	private int mIntFromLogincDepotID=-1;//冗余原表DepotID字段外键LogincDepotID
	[NonSerialized]
	private string mR_LoginDepotName="";//[冗余:Stock_Depot.DepotName]仓管名称
	[NonSerialized]
	private int mIntFromR_PhyDepotID=-1;//冗余原表DepotID字段外键R_PhyDepotID
	[NonSerialized]
	private string mR_PhyDepotName="";//[冗余:Stock_Depot.DepotName]物理仓库名称
	[NonSerialized]
	private int mIntFromManagerID=-1;//冗余原表ManagerID字段外键ManagerJob
	[NonSerialized]
	private string mR_ManagerName="";//[冗余:OffJobUser.JobName]仓库管理角色名称
	/// <summary>
	/// Raised by every property setter except DepotManageID; nothing in this class clears it, so
	/// once true it stays true for the object's lifetime.
	/// </summary>
	private bool mIsChange=false;//表示是否有属性发生了变化，辅助检测程序判断是否有更新
	/// <summary>
	/// Only the parameterless constructor sets this; the ID constructor leaves it false, which is
	/// what lets open query the database.
	/// </summary>
	private bool mIsNewData=false;//这条数据是否是刚刚新生成的数据，辅助检测程序判断是否有更新.默认为假，构造函数将其设置为真
	/// <summary>
	/// Read from Config once per instance during field initialisation; open builds its connection
	/// from it.
	/// </summary>
	private string connString=Config.JALSALIAApplicationConnectString;//默认的数据库连接,必须配置config.web中<add key="JALSALIAApplicationConnectString" value="server=203.0.113.10;database=AppDb;uid=app_user;pwd=<password>"/>
	[NonSerialized]
	private string mManagerJob="";//[冗余:OffJobUser.JobName]仓管名称
	/// <summary>
	/// CreateDate comes from the local clock here, not from the database, and IsNewData becomes
	/// true so open would skip loading.
	/// </summary>
	public Stock_DepotManage()
	{
		mCreateDate=DateTime.Now;
		mIsNewData=true;
	}
	[NonSerialized]
	private string mR_ManagerPY="";
	/// <summary>
	/// [冗余]仓库管理角色汉语拼音[String],所有拼音的汇总
	/// </summary>
	/// <value><c>R_ManagerPY</c>.</value>
	public string R_ManagerPY
	{
	   get
	   {
	      return this.mR_ManagerPY;
	   }
	  set 
	  {
		 // Compare-before-assign keeps IsChange false when the same value is written back, e.g.
		 // assigning "" to a fresh object changes nothing.
		 if(mR_ManagerPY != value)
		 {
		   this.mR_ManagerPY=value;
		   this.mIsChange=true;
		 }
		 
	  }
	}
	/// <summary>
	/// [冗余]注册仓库汉语拼音[String],所有拼音的汇总
	/// </summary>
	/// <value><c>R_LoginDepotPY</c>.</value>
	public string R_LoginDepotPY
	{
	   get
	   {
	      return this.mR_LoginDepotPY;
	   }
	  set 
	  {
		 if(mR_LoginDepotPY != value)
		 {
		   this.mR_LoginDepotPY=value;
		   this.mIsChange=true;
		 }
		 
	  }
	}
	[NonSerialized]
	private string mR_LoginDepotPY="";
	/// <summary>
	/// [冗余]物理仓库汉语拼音[String],所有拼音的汇总
	/// </summary>
	/// <value><c>R_PhyDepotPY</c>.</value>
	public string R_PhyDepotPY
	{
	   get
	   {
	      return this.mR_PhyDepotPY;
	   }
	  set 
	  {
		 if(mR_PhyDepotPY != value)
		 {
		   this.mR_PhyDepotPY=value;
		   this.mIsChange=true;
		 }
		 
	  }
	}
	[NonSerialized]
	private string mR_PhyDepotPY="";
	#region
    /// <summary>
    /// 构造函数  
    /// </summary>
    /// <param name="ID">主键，当前表的主键，自动增加</param>
    public Stock_DepotManage(int ID)
   {
		// The key must be stored before open runs, because open sends mDepotManageID as the
		// @DepotManageID parameter.
		mDepotManageID = ID ;
		open() ;
   }
   
   /// <summary>
   /// 打开一条数据，并且将之加载到本对象中
   /// </summary>
   private void open()
   {
		// A freshly built record (IsNewData true) never reaches the database; objects from the ID
		// constructor have it false, so the load proceeds.
		if(IsNewData !=true)
		{
			String strSQL="SelectOne_Stock_DepotManage";
					
			DataSet ds;
			SqlParameter[] parameters=
				new SqlParameter[1];
			parameters[0]=new SqlParameter("@DepotManageID",SqlDbType.Int);
			parameters[0].Value=mDepotManageID;
					
			try
			{
				// Builds a connection from connString and runs the stored procedure with the
				// single key parameter, giving the rows back as a DataSet.
				ds=DBHelper.ReadDataByStoredProcedure(DBHelper.CreateDataConnection(connString), strSQL, parameters);
			}
			catch (SqlException SQLex)
			{
				// Only SqlException is wrapped; the new message carries the requested key followed
				// by the SQL message, and the original stays as InnerException. Other exception
				// types pass through unchanged.
				throw new Exception("打开一个Stock_DepotManage数据时发生错误：DepotManageID:" + mDepotManageID.ToString() + "," + SQLex.Message, SQLex);
			} 
			// A null DataSet, no tables or zero rows leave the object as it was: DepotManageID
			// keeps the requested key and the other fields keep their defaults (0, empty string,
			// DateTime.MinValue for CreateDate).
			if (ds != null)
			{
				if (ds.Tables.Count > 0)
				{
					if (ds.Tables[0].Rows.Count > 0)
					{
						// Only the first row is used; further rows are ignored.
						DataRow dr = ds.Tables[0].Rows[0];

						// Each column is turned into a string, passed through Config.NullProcess
						// with a type hint and then parsed; a value that is not a valid int or
						// date makes int.Parse or DateTime.Parse throw out of the constructor.
						// These lines write the backing fields directly, so they do not raise
						// IsChange.
						this.mDepotManageID=int.Parse( Config.NullProcess("int",dr["DepotManageID"].ToString())); 
						//主键
						this.mManagerID=int.Parse( Config.NullProcess("int",dr["ManagerID"].ToString())); 
						//仓库管理角色.需要关联CertManager数据集.EnumValues="职位数据集.此数据集有系统预定义级和自定义级两种状态";Relationtable="Dict_JobTitle";		//仓库操作员
						this.mLogincDepotID=int.Parse( Config.NullProcess("int",dr["LogincDepotID"].ToString())); 
						//注册仓库标识.需要关联StockDepot数据集.EnumValues="";Relationtable="Stock_Depot";	//某仓管员同时管理多个仓库的时候，首先需要指定本次操作的是哪个仓库
						this.mR_PhyDepotID=int.Parse( Config.NullProcess("int",dr["R_PhyDepotID"].ToString())); 
						//物理仓库.需要关联StockDepot数据集.EnumValues="";Relationtable="Stock_Depot";		//一个仓库管理员管理几个仓库，而管理的这些仓里面存在1个物理仓库。本字段记录被管理的那个物理仓库
						this.mIsMaster=int.Parse( Config.NullProcess("int",dr["IsMaster"].ToString())); 
						//主仓库标识，Y就是，N反之。缺省为N.需要关联YesNo数据集.EnumValues="风格型 YesNo 的枚举是\r\n0 否\r\n1 是";Default="0";		//如果多个仓库属于同一个物理仓库，那么则出现主仓库的概念，主仓库收取日志数据，同时每天打印本日所有仓库流出流入数据的单据，让仓管员签字，目的是保证自己负责管理的物理仓不出问题。因此，只有主仓库可以记录日志
						this.mState=int.Parse( Config.NullProcess("int",dr["State"].ToString())); 
						//状态：无效仓库、有效仓库".缺省为"有效仓库.需要关联StockDepotManageState数据集.EnumValues="风格型 Stock_DepotManage.State 的枚举是\r\n0 有效仓库\r\n1 无效仓库";Default="0";
						this.mCreateDate=DateTime.Parse( Config.NullProcess("DateTime",dr["CreateDate"].ToString())); 
						//创建时间
						this.mR_LoginDepotName=Config.NullProcess("string",dr["R_LoginDepotName"].ToString()); 
						//[冗余:Stock_Depot.DepotName]仓管名称
						this.mR_PhyDepotName=Config.NullProcess("string",dr["R_PhyDepotName"].ToString()); 
						//[冗余:Stock_Depot.DepotName]物理仓库名称
						this.mR_ManagerName=Config.NullProcess("string",dr["R_ManagerName"].ToString()); 
						//[冗余:OffJobUser.JobName]仓库管理角色名称
					//附加冗余字段赋初值
					this.R_ManagerPY=Config.NullProcess("string",dr["R_ManagerPY"].ToString()); 
					// Unlike the columns above, the three pinyin values go through their property
					// setters, so any non-empty value read here sets IsChange although nothing was
					// edited.
					this.R_LoginDepotPY=Config.NullProcess("string",dr["R_LoginDepotPY"].ToString()); 
					this.R_PhyDepotPY=Config.NullProcess("string",dr["R_PhyDepotPY"].ToString()); 

					}
				}
			}
		}
    }
   #endregion


   #region Stock_DepotManageOP操作
   /// <summary>
    /// 获取或设置本对象的主键,该属性必须和数据库中的字段设置对等。
   /// </summary>
   public int DepotManageID
   {
      get
      {
         return this.mDepotManageID;
      }
      set
      {
         // Changing the key neither sets IsChange nor reloads the row.
         this.mDepotManageID=value;
      }
   }
	public int ManagerID
	{
	   get
	   {
	      return this.mManagerID;
	   }
	  set 
	  {
		 // Writing 0 to a new object leaves IsChange false, because the field already holds 0.
		 if(mManagerID != value)
		 {
		   this.mManagerID=value;
		   this.mIsChange=true;
		 }
		 
	  }
	}
	public int LogincDepotID
	{
	   get
	   {
	      return this.mLogincDepotID;
	   }
	  set 
	  {
		 if(mLogincDepotID != value)
		 {
		   this.mLogincDepotID=value;
		   this.mIsChange=true;
		 }
		 
	  }
	}
	public int R_PhyDepotID
	{
	   get
	   {
	      return this.mR_PhyDepotID;
	   }
	  set 
	  {
		 if(mR_PhyDepotID != value)
		 {
		   this.mR_PhyDepotID=value;
		   this.mIsChange=true;
		 }
		 
	  }
	}
	/// <summary>
	/// Any int is accepted; the field comment's 0/1 meaning is not enforced here.
	/// </summary>
	public int IsMaster
	{
	   get
	   {
	      return this.mIsMaster;
	   }
	  set 
	  {
		 if(mIsMaster != value)
		 {
		   this.mIsMaster=value;
		   this.mIsChange=true;
		 }
		 
	  }
	}
   /// <summary>
   /// 状态 - 返回数值对应的描述
   /// </summary>
	public int State
	{
	   get
	   {
	      return this.mState;
	   }
	  // Any int is accepted; per the field comment 0 means a valid and 1 an invalid warehouse,
	  // with no range check.
	  set 
	  {
		 if(mState != value)
		 {
		   this.mState=value;
		   this.mIsChange=true;
		 }
		 
	  }
	}
	public DateTime CreateDate
	{
	   get
	   {
	      return this.mCreateDate;
	   }
	  set 
	  {
		 if(mCreateDate != value)
		 {
		   this.mCreateDate=value;
		   this.mIsChange=true;
		 }
		 
	  }
	}
	/// <summary>
	/// [冗余]注册仓库标识的名称[String]
	/// </summary>
	/// <value><c>R_LoginDepotName</c>.</value>
	public string R_LoginDepotName
	{
	   get
	   {
	      return this.mR_LoginDepotName;
	   }
	  set 
	  {
		 if(mR_LoginDepotName != value)
		 {
		   this.mR_LoginDepotName=value;
		   this.mIsChange=true;
		 }
		 
	  }
	}
	/// <summary>
	/// [冗余]物理仓库的名称[String]
	/// </summary>
	/// <value><c>R_PhyDepotName</c>.</value>
	public string R_PhyDepotName
	{
	   get
	   {
	      return this.mR_PhyDepotName;
	   }
	  set 
	  {
		 if(mR_PhyDepotName != value)
		 {
		   this.mR_PhyDepotName=value;
		   this.mIsChange=true;
		 }
		 
	  }
	}
	/// <summary>
	/// [冗余]仓库管理角色的名称[String]
	/// </summary>
	/// <value><c>R_ManagerName</c>.</value>
	public string R_ManagerName
	{
	   get
	   {
	      return this.mR_ManagerName;
	   }
	  set 
	  {
		 if(mR_ManagerName != value)
		 {
		   this.mR_ManagerName=value;
		   this.mIsChange=true;
		 }
		 
	  }
	}
	 /// <summary>
	 /// No column read in open fills this field, so it stays "" on loaded objects unless a caller
	 /// sets it.
	 /// </summary>
	 [NonSerialized]
	private string mR_InDepotName="";
	/// <summary>
	/// [冗余]需要关联StockOrderFlow数据集的名称[String]
	/// </summary>
	/// <value><c>R_IndepotName</c>.</value>
	public string R_IndepotName
	{
	   get
	   {
	      return this.mR_InDepotName;
	   }
	  set 
	  {
		 if(mR_InDepotName != value)
		 {
		   this.mR_InDepotName=value;
		   this.mIsChange=true;
		 }
		 
	  }
	}
	/// <summary>
	/// [冗余]仓库管理角色的职务[String]
	/// </summary>
	/// <value><c>ManagerJob</c>.</value>
	public string ManagerJob
	{
	   // Like R_IndepotName, this is not filled by open and stays "" until set.
	   get
	   {
	      return this.mManagerJob;
	   }
	  set 
	  {
		 if(mManagerJob != value)
		 {
		   this.mManagerJob=value;
		   this.mIsChange=true;
		 }
		 
	  }
	}

	/// <summary>
	/// 表示本数据是否发生了改变，主要用于更新时的检查
	/// </summary>
	public bool IsChange
	{
		// Read-only to callers; setters can raise the flag, but nothing in this class lowers it.
		get
		{
			return this.mIsChange;
		}
	}
	
	/// <summary>
	/// 数据是否是刚刚新生成的
	/// </summary>
	public bool IsNewData
	{
		// True only for objects from the parameterless constructor; with no setter it cannot
		// change after creation.
		get
		{
			return this.mIsNewData;
		}
	}
	
	#endregion
}
}

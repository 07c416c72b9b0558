/*
 * Maps the five SMS tables: tasks, the outbox of pending messages, the sent table, the failed
 * table and the inbox. A pending message is copied whole into the sent or failed table, keeping
 * its ID and gaining SendedDate. Failed rows also keep the channel's error text. Replies land in
 * the inbox with their task number, which is matched against the task ID.
 */
using System;
using System.Data.Linq.Mapping;

namespace Applications.SMS
{
    ///<summary>短信任务 dbo.APP_SMS_Task: 发出的短信以任务号为附加号码, 回复按它找到任务及其处理类 (ITransactSMS)</summary>
    [Table(Name = "dbo.APP_SMS_Task")]
    public class APP_SMS_Task
    {
        /// <summary>
        /// Matched against the task number that a reply carries, so it must equal the task ID the
        /// outgoing message was sent with.
        /// </summary>
        [Column(DbType = "VarChar(50) NOT NULL", CanBeNull = false, IsPrimaryKey = true)]
        public string ID { get; set; }

        /// <summary>
        /// ClearDisabledTask deletes tasks whose DisabledDate is earlier than the current time.
        /// </summary>
        [Column(DbType = "DateTime NOT NULL")]
        public DateTime DisabledDate { get; set; }

        /// <summary>
        /// Passed unchanged to the handler's Transact together with the reply text.
        /// </summary>
        [Column(DbType = "NVarChar(MAX)")]
        public string Parameter { get; set; }

        [Column(DbType = "NVarChar(500)")]
        public string Describe { get; set; }

        /// <summary>
        /// A type name. An instance is created from it when a reply arrives, and the reply is
        /// skipped unless the instance is an ITransactSMS.
        /// </summary>
        [Column(DbType = "VarChar(500)")]
        public string Type { get; set; }
    }

    ///<summary>发件箱 dbo.APP_SMS_OutBox: 待发送的短信, 到 SendDate 时由短信作业发出</summary>
    [Table(Name = "dbo.APP_SMS_OutBox")]
    public class APP_SMS_OutBox
    {
        /// <summary>
        /// Reused as the ID of the sent or failed row, so a message keeps one ID as it moves
        /// between tables.
        /// </summary>
        [Column(DbType = "UniqueIdentifier NOT NULL", IsPrimaryKey = true)]
        public Guid ID { get; set; }

        [Column(DbType = "NVarChar(1000)")]
        public string Content { get; set; }

        [Column(DbType = "DateTime NOT NULL")]
        public DateTime CreateDate { get; set; }

        [Column(DbType = "VarChar(50)")]
        public string TaskID { get; set; }

        [Column(DbType = "UniqueIdentifier NOT NULL")]
        public Guid Receiver { get; set; }

        /// <summary>
        /// The mobile number handed to the channel as the destination.
        /// </summary>
        [Column(DbType = "VarChar(50)")]
        public string ReceiverTel { get; set; }

        [Column(DbType = "UniqueIdentifier NOT NULL")]
        public Guid Sender { get; set; }

        [Column(DbType = "NVarChar(200)")]
        public string Code { get; set; }

        /// <summary>
        /// SendSMS picks only rows whose SendDate is not later than now, earliest first, so a
        /// future date holds the message back.
        /// </summary>
        [Column(DbType = "DateTime NOT NULL")]
        public DateTime SendDate { get; set; }
    }

    ///<summary>已发送 dbo.APP_SMS_SendedOutBox: 网关已接收的短信</summary>
    [Table(Name = "dbo.APP_SMS_SendedOutBox")]
    public class APP_SMS_SendedOutBox
    {
        [Column(DbType = "UniqueIdentifier NOT NULL", IsPrimaryKey = true)]
        public Guid ID { get; set; }

        [Column(DbType = "NVarChar(1000)")]
        public string Content { get; set; }

        [Column(DbType = "DateTime NOT NULL")]
        public DateTime CreateDate { get; set; }

        [Column(DbType = "VarChar(50)")]
        public string TaskID { get; set; }

        [Column(DbType = "UniqueIdentifier NOT NULL")]
        public Guid Receiver { get; set; }

        [Column(DbType = "VarChar(50)")]
        public string ReceiverTel { get; set; }

        [Column(DbType = "UniqueIdentifier NOT NULL")]
        public Guid Sender { get; set; }

        [Column(DbType = "NVarChar(200)")]
        public string Code { get; set; }

        [Column(DbType = "DateTime NOT NULL")]
        public DateTime SendDate { get; set; }

        /// <summary>
        /// Set to the current time just after the channel answers the send.
        /// </summary>
        [Column(DbType = "DateTime NOT NULL")]
        public DateTime SendedDate { get; set; }
    }

    ///<summary>发送失败 dbo.APP_SMS_BadOutBox: 网关以错误回答的短信, Error 为错误的说明</summary>
    [Table(Name = "dbo.APP_SMS_BadOutBox")]
    public class APP_SMS_BadOutBox
    {
        [Column(DbType = "UniqueIdentifier NOT NULL", IsPrimaryKey = true)]
        public Guid ID { get; set; }

        [Column(DbType = "NVarChar(1000)")]
        public string Content { get; set; }

        [Column(DbType = "DateTime NOT NULL")]
        public DateTime CreateDate { get; set; }

        [Column(DbType = "VarChar(50)")]
        public string TaskID { get; set; }

        [Column(DbType = "UniqueIdentifier NOT NULL")]
        public Guid Receiver { get; set; }

        [Column(DbType = "VarChar(50)")]
        public string ReceiverTel { get; set; }

        [Column(DbType = "UniqueIdentifier NOT NULL")]
        public Guid Sender { get; set; }

        [Column(DbType = "NVarChar(200)")]
        public string Code { get; set; }

        [Column(DbType = "DateTime NOT NULL")]
        public DateTime SendDate { get; set; }

        [Column(DbType = "DateTime NOT NULL")]
        public DateTime SendedDate { get; set; }

        /// <summary>
        /// The channel's description of the return code that the send produced.
        /// </summary>
        [Column(DbType = "NVarChar(200)")]
        public string Error { get; set; }
    }

    ///<summary>收件箱 dbo.APP_SMS_InBox: 收到的回复, 及其任务处理类的结果 (State, Sender, Receiver)</summary>
    [Table(Name = "dbo.APP_SMS_InBox")]
    public class APP_SMS_InBox
    {
        [Column(DbType = "UniqueIdentifier NOT NULL", IsPrimaryKey = true)]
        public Guid ID { get; set; }

        [Column(DbType = "VarChar(50)")]
        public string TaskID { get; set; }

        [Column(DbType = "NVarChar(1000)")]
        public string Content { get; set; }

        [Column(DbType = "VarChar(50)")]
        public string SenderTel { get; set; }

        [Column(DbType = "UniqueIdentifier NOT NULL")]
        public Guid Sender { get; set; }

        [Column(DbType = "UniqueIdentifier NOT NULL")]
        public Guid Receiver { get; set; }

        /// <summary>
        /// Set to the time the reply was read from the channel.
        /// </summary>
        [Column(DbType = "DateTime NOT NULL")]
        public DateTime ReceiveDate { get; set; }

        /// <summary>
        /// Sender, Receiver and State come from the task handler's result. With no task or no
        /// handler they keep their default values.
        /// </summary>
        [Column(DbType = "Bit NOT NULL")]
        public bool State { get; set; }
    }
}

/*
 * Defines the contract for an SMS channel. A Message value carries a task id, the text and a phone
 * number. Each concrete channel is configured from an XElement section, sends a Message and gets
 * back an int code, interprets and describes that code, and returns received messages. The base
 * class also stores the range of task ids a channel accepts.
 */
using System.Xml.Linq;

namespace Applications.SMS
{
    /// <summary>
    /// 发送结构，传入对象为该结构
    /// </summary>
    public struct Message
    {
        /// <summary>
        /// Message is a struct, so every assignment or argument pass copies it; setting a property
        /// on a copy leaves the original unchanged.
        /// </summary>
        private string i_taskId;
        /// <summary>
        /// 任务Id，一般传ID
        /// </summary>
        public string taskId
        {
            get { return i_taskId; }
            set { i_taskId = value; }
        }

        private string i_content;
        /// <summary>
        /// 发送内容
        /// </summary>
        public string content
        {
            get { return i_content; }
            set { i_content = value; }
        }
        private string i_mobile;
        /// <summary>
        /// 发送的电话号码
        /// </summary>
        public string mobile
        {
            get { return i_mobile; }
            set { i_mobile = value; }
        }
    }
    /// <summary>
    /// 通道短信息接口
    /// </summary>
    public abstract class ChannelInterface
    {
        /// <summary>
        /// 初始化通道参数接口
        /// </summary>
        /// <param name="section"></param>
        public abstract void Initialization(XElement section);

        public abstract int Send(Message mo);
        
        /// <summary>
        /// 该通道接收的短信任务Id的最小值
        /// </summary>
        public int TaskIDMinNumber { get; private set; }

        /// <summary>
        /// 该通道接受的短信任务Id的最大值
        /// </summary>
        public int TaskIDMaxNumber { get; private set; }

        /// <summary>
        /// This is the only way to set the task id bounds, because their setters are private. The
        /// arguments come in the order min then max, and nothing checks that min is at most max.
        /// </summary>
        public void baseInitialization(int taskIDMinNumber,int taskIDMaxNumber)
        {
            this.TaskIDMaxNumber=taskIDMaxNumber;
            this.TaskIDMinNumber=taskIDMinNumber;
        }

        public abstract bool IsSendSuccess(int re);

        public abstract Message[] Receive();

        public abstract string GetReturnDescribeByReturn(int re);
    }
}

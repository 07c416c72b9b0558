using System;

namespace Applications.SMS
{
    /// <summary>
    /// 由短信模块提供的短信发送器实现的接口,短信模块根据给定的EPID查找指定的接口
    /// </summary>
    public interface ITransactSMS
    {
        /// <summary>
        /// 根据给定的EPID查找相应的实现类,并执行相应的短信发送,
        /// 短信发送接收者为EPID
        /// </summary>
        TaskResult Transact(string enID, String Parameter,  String Content);
    }

    /// <summary>
    /// 短信发送结果
    /// </summary>
    public struct TaskResult
    {
        /// <summary>
        /// 用户成功发送、接受
        /// </summary>
        public Boolean State;
        /// <summary>
        /// 接受者
        /// </summary>
        public Guid Receiver;
        /// <summary>
        /// 发送者
        /// </summary>
        public Guid Sender;
    }

}

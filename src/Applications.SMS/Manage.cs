/*
 * Sends due SMS messages and processes replies through a channel object built from the SMS
 * configuration section. SendSMS and ReceivSMS share one lock, so within one process they never
 * run at the same time. Sending moves each due outbox row into the sent or failed table. Receiving
 * stores every reply first, then hands each reply whose task is known to that task's handler.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using JALSALIA.EventLog;
using JALSALIA.Extensions;

namespace Applications.SMS
{
    /// <summary>
    /// 短信收发: 通道取自 Web.config 的 SMS 节; 发送发件箱中到时的短信, 接收回复并交给其任务的处理类
    /// </summary>
    public static class Manage
    {
        // 作业的两次执行不同时收发 (同一条短信只发一次)
        private static readonly object sync = new object();

        /// <summary>
        /// 短信通道 (ConfigurationSectionHandler 由 SMS 节建立)
        /// </summary>
        public static ChannelInterface channelInterface
        {
            // Each access asks ConfigurationManager for the section again, and SendSMS reads it up
            // to three times per message.
            get { return (ChannelInterface)ConfigurationManager.GetSection("SMS"); }
        }

        /// <summary>
        /// 清除过期的短信任务
        /// </summary>
        public static void ClearDisabledTask()
        {
            DateTime now = DateTime.Now;
            using (DataClassesDataContext DB = new DataClassesDataContext())
            {
                // Deletes tasks whose DisabledDate is strictly before now, so a task expiring at
                // exactly this moment stays.
                DB.APP_SMS_Task.DeleteAllOnSubmit(DB.APP_SMS_Task.Where(t => t.DisabledDate < now));
                DB.SubmitChanges();
            }
        }

        /// <summary>
        /// 发送发件箱中到时的短信: 网关接收的移入已发送, 以错误回答的移入发送失败 (记下错误的说明)
        /// </summary>
        public static void SendSMS()
        {
            lock (sync)
            {
                DateTime now = DateTime.Now;
                using (DataClassesDataContext DB = new DataClassesDataContext())
                {
                    // ToArray reads all due rows before any is sent, so rows added during the loop
                    // wait for the next run.
                    foreach (APP_SMS_OutBox o in DB.APP_SMS_OutBox.Where(o => o.SendDate <= now).OrderBy(o => o.SendDate).ToArray())
                    {
                        int re = channelInterface.Send(new Message { taskId = o.TaskID, content = o.Content, mobile = o.ReceiverTel });
                        // The channel judges the integer it returned from Send to decide whether
                        // the send succeeded.
                        if (channelInterface.IsSendSuccess(re))
                        {
                            DB.APP_SMS_SendedOutBox.InsertOnSubmit(new APP_SMS_SendedOutBox
                            {
                                ID = o.ID, Content = o.Content, CreateDate = o.CreateDate, TaskID = o.TaskID, Receiver = o.Receiver,
                                ReceiverTel = o.ReceiverTel, Sender = o.Sender, Code = o.Code, SendDate = o.SendDate, SendedDate = DateTime.Now
                            });
                        }
                        else
                        {
                            DB.APP_SMS_BadOutBox.InsertOnSubmit(new APP_SMS_BadOutBox
                            {
                                ID = o.ID, Content = o.Content, CreateDate = o.CreateDate, TaskID = o.TaskID, Receiver = o.Receiver,
                                ReceiverTel = o.ReceiverTel, Sender = o.Sender, Code = o.Code, SendDate = o.SendDate, SendedDate = DateTime.Now,
                                Error = channelInterface.GetReturnDescribeByReturn(re)
                            });
                        }
                        // The outbox delete and the copy's insert go out in one submit, one
                        // message at a time. If Send throws, the loop stops with earlier messages
                        // already moved and the current one still in the outbox.
                        DB.APP_SMS_OutBox.DeleteOnSubmit(o);
                        DB.SubmitChanges();
                    }
                }
            }
        }

        /// <summary>
        /// 接收回复: 存入收件箱; 回复的任务号 (附加号码) 找到任务时, 交给任务的处理类, 记下其结果
        /// </summary>
        public static void ReceivSMS()
        {
            lock (sync)
            {
                using (DataClassesDataContext DB = new DataClassesDataContext())
                {
                    APP_SMS_InBox[] tmpIn = channelInterface.Receive().Select(mo => new APP_SMS_InBox
                    {
                        ID = Share.ID.NewID(), TaskID = mo.taskId, Content = mo.content, SenderTel = mo.mobile, ReceiveDate = DateTime.Now
                    }).ToArray();
                    DB.APP_SMS_InBox.InsertAllOnSubmit(tmpIn);
                    // Replies are committed before any handler runs, so a failing handler never
                    // loses the stored reply.
                    DB.SubmitChanges();
                    foreach (APP_SMS_InBox i in tmpIn)
                    {
                        APP_SMS_Task tmpTask = DB.APP_SMS_Task.Where(t => t.ID == i.TaskID).FirstOrDefault();
                        // A missing task, or a Type that does not yield an ITransactSMS, skips
                        // this reply.
                        ITransactSMS tmpTransact = tmpTask == null ? null : Extensions.CreateTypeInstance(tmpTask.Type) as ITransactSMS;
                        if (tmpTransact == null) continue;
                        try
                        {
                            TaskResult r = tmpTransact.Transact(i.TaskID, tmpTask.Parameter, i.Content);
                            i.State = r.State;
                            i.Sender = r.Sender;
                            i.Receiver = r.Receiver;
                            // Each handled reply is submitted on its own, so a later failure does
                            // not undo earlier results.
                            DB.SubmitChanges();
                        }
                        catch (Exception ex)
                        {
                            // Handler errors are logged with the task number, sender mobile, reply
                            // text and exception, and the loop moves on to the next reply.
                            new Log { Title = "短信", Opcode = i.TaskID, Level = EventLogEntryType.Error, Data = "回复 " + i.SenderTel + ": " + i.Content + "\r\n\r\n" + ex }.InsertLog();
                        }
                    }
                }
            }
        }
    }
}

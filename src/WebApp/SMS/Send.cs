/*
 * Queues outgoing short messages by inserting rows into APP_SMS_OutBox through a LINQ to SQL
 * DataClassesDataContext, optionally together with an APP_SMS_Task row. Every Append overload
 * fills in defaults (send time now, empty code, no task) and forwards to the ten-argument
 * overload, which does all the database work. The overloads that take only a member id resolve the
 * phone number first through Helper.GetTelByMemID. Remove undoes queuing for a given code,
 * deleting the matching outbox rows and any task rows they refer to. Each call opens and disposes
 * its own data context, so calls share no state.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Share;
using JALSALIA.Workflow;

namespace Applications.SMS
{
    /// <summary>
    /// 短消息发送类
    /// </summary>
    public static class Send
    {

        /// <summary>
        /// 把待发送短信加入队列
        /// </summary>
        /// <param name="Sender">发送方</param>
        /// <param name="Receiver">接收方</param>
        /// <param name="Content">短信内容</param>
        public static bool Append(Guid Sender, Guid Receiver, string Content) {
            // Schedules the message for the current time with no code, so it can never be found by
            // Remove, which ignores empty codes.
            return Append(Sender, Receiver, Content, DateTime.Now, string.Empty);
        }
        public static bool Append(Guid Sender, Guid Receiver, string Content, DateTime sendDate, string code) {
            // A receiver without a phone number returns false and queues nothing; otherwise the
            // message is queued and true is returned.
            string Tel = Helper.GetTelByMemID(Receiver);
            if (string.IsNullOrEmpty(Tel)) {
                return false;
            } else {
                Append(Sender, Receiver, Tel, Content, sendDate, code);
                return true;
            }
        }

        /// <summary>
        /// 把待发送短信加入队列
        /// </summary>
        /// <param name="Sender">发送方</param>
        /// <param name="Receiver">接收方</param>
        /// <param name="ReceiverTel">接收方短信号码</param>
        /// <param name="Content">短信内容</param>
        public static void Append(Guid Sender, Guid Receiver, string ReceiverTel, string Content) {
            Append(Sender, Receiver, ReceiverTel, Content, DateTime.Now, string.Empty);
        }
        public static void Append(Guid Sender, Guid Receiver, string ReceiverTel, string Content, DateTime sendDate, string code) {
            // Passing null as taskType skips task creation, so the DateTime.Now given as the
            // disabled date is never stored.
            Append(Sender, Receiver, ReceiverTel, Content, sendDate, code, null, string.Empty, DateTime.Now, string.Empty);
        }
        public static string Append(Guid Sender, Guid Receiver, string ReceiverTel, string Content, Type taskType, string taskParameter, DateTime taskDisabledDate, string taskDescribe) {
            // Returns the generated task ID, or an empty string when taskType is null.
            return Append(Sender, Receiver, ReceiverTel, Content, DateTime.Now, string.Empty, taskType, taskParameter, taskDisabledDate, taskDescribe);
        }
        public static string Append(Guid Sender, Guid Receiver, string ReceiverTel, string Content, DateTime sendDate, string code, Type taskType, string taskParameter, DateTime taskDisabledDate, string taskDescribe) {
            using (DataClassesDataContext DB = new DataClassesDataContext())
            {
                string tmpTaskID = string.Empty;
                // A task row is created only when a task type is given; its Type column holds
                // taskType.ToString(), the type's full name.
                if (taskType != null) {
                    Random r = new Random();
                    APP_SMS_Task tmpTask = new APP_SMS_Task();
                    DB.APP_SMS_Task.InsertOnSubmit(tmpTask);
                    tmpTask.DisabledDate = taskDisabledDate;
                    tmpTask.Parameter = taskParameter;
                    tmpTask.Describe = taskDescribe;
                    tmpTask.Type = taskType.ToString();
                    // Each pass draws a new ID with Random.Next, whose upper bound is exclusive,
                    // so IDs fall in [TaskIDMinNumber, TaskIDMaxNumber). SQL Server errors 2627
                    // and 2601 are duplicate-key violations, meaning the ID is taken, so another
                    // ID is tried; any other error is rethrown.
                    while (true) {
                        tmpTask.ID = r.Next(Manage.channelInterface.TaskIDMinNumber, Manage.channelInterface.TaskIDMaxNumber).ToString();
                        try {
                            DB.SubmitChanges();
                            break;
                        } catch (System.Data.SqlClient.SqlException ex) {
                            if (ex.Number == 2627 || ex.Number == 2601) continue;
                            throw;
                        }
                    }
                    // tmpTaskID stays empty when no task was created, and the outbox row stores
                    // that empty value.
                    tmpTaskID = tmpTask.ID;
                }
                APP_SMS_OutBox tmpOutBox = new APP_SMS_OutBox();
                tmpOutBox.Content = Content;
                tmpOutBox.CreateDate = DateTime.Now;
                tmpOutBox.TaskID = tmpTaskID;
                tmpOutBox.ID = Share.ID.NewID();
                tmpOutBox.Receiver = Receiver;
                tmpOutBox.ReceiverTel = ReceiverTel;
                tmpOutBox.Sender = Sender;
                // A null code is stored as an empty string.
                tmpOutBox.Code = string.IsNullOrEmpty(code) ? string.Empty : code;
                tmpOutBox.SendDate = sendDate;
                DB.APP_SMS_OutBox.InsertOnSubmit(tmpOutBox);
                // The task row was already committed by the earlier SubmitChanges, so a failure
                // here leaves the task in place without an outbox row.
                DB.SubmitChanges();
                return tmpTaskID;
            }
        }


        public static void Remove(string code) {
            // Null or empty codes return at once, so uncoded messages are never removed here.
            if (string.IsNullOrEmpty(code)) return;
            using (DataClassesDataContext DB = new DataClassesDataContext())
            {
                // Both sides are lowercased, making the match case-insensitive; ToArray loads the
                // rows once because they are used both for the task list and for deletion.
                APP_SMS_OutBox[] tmpOut = DB.APP_SMS_OutBox.Where(o => o.Code.ToLower() == code.ToLower()).ToArray();
                string[] tmpTaskList = tmpOut.Where(o => !string.IsNullOrEmpty(o.TaskID)).Select(o => o.TaskID).ToArray();
                // Contains over the local array lets LINQ to SQL select every task row referenced
                // by the found messages in one query.
                DB.APP_SMS_Task.DeleteAllOnSubmit(DB.APP_SMS_Task.Where(t => tmpTaskList.Contains(t.ID)));
                DB.APP_SMS_OutBox.DeleteAllOnSubmit(tmpOut);
                // One SubmitChanges applies both deletions together.
                DB.SubmitChanges();
            }
        }

    }
}

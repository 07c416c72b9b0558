/*
 * Holds one platform event log record as plain settable properties, with severity given as a
 * System.Diagnostics EventLogEntryType; it has no behaviour of its own.
 */
using System;
using System.Diagnostics;

namespace JALSALIA.EventLog
{
    /// <summary>
    /// 平台事件日志的一条记录
    /// </summary>
    public class Log
    {
        public string Title { get; set; }
        public string Opcode { get; set; }
        public EventLogEntryType Level { get; set; }
        public string Data { get; set; }
        public string UserName { get; set; }
        public string Computer { get; set; }
        public DateTime TimeCreated { get; set; }
    }
}

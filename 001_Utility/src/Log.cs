/*
 * Wraps log4net with static per-level helpers and also collects Error and Info messages into a
 * shared queue that is uploaded in batches. Error, ElementFindError and Info call ReportLogs,
 * which stamps each message, drops one that matches the previous entry, and enqueues it under the
 * Obj lock. A one-second timer, started by the static constructor, drains the queue when it holds
 * 5 to 199 entries and discards it at 200 or more. The batch is joined with "^^" and sent
 * asynchronously through SendMessageToServer. ExitSendMessage drains and sends whatever remains,
 * synchronously on the calling thread.
 */
using System;
using System.Collections.Generic;
using System.Text;
using log4net;
using System.Threading;
using System.Timers;

namespace Utility
{
    /// <summary>
    /// 日志类 先调用Log类，再调用Global类
    /// </summary>
    public class Log
    {
        /// <summary>
        /// At this count or above, the timer tick clears the whole queue and sends nothing, and
        /// ExitSendMessage skips sending.
        /// </summary>
        private const int MaxSendCount = 200;  //超过此阀值的日志不再发送
        /// <summary>
        /// Below this count, a timer tick leaves the entries queued so they can build up over later
        /// ticks.
        /// </summary>
        private const int MinSendCount = 5;    //少于此阀值的日志不发送

        /// <summary>
        /// Shared by the reporting methods and the timer thread, so every access to it is made
        /// while holding Obj.
        /// </summary>
        private static readonly Queue<LogInfoData> LogsQueue = new Queue<LogInfoData>(); //存日志队列
        /// <summary>
        /// Holds the batch the timer copies out of the queue. It is filled under the lock and then
        /// read outside it to build the message.
        /// </summary>
        private static LogInfoData[] _tempLogInfoDatasArr;
        private static readonly Object Obj = new Object();
        /// <summary>
        /// Wrapped in a delegate so the timer can start SendMessageToServer with BeginInvoke and
        /// not wait for the network call.
        /// </summary>
        private static readonly Action<string> DoAction = SendMessageToServer;//异步发送日志
        /// <summary>
        /// The most recently queued entry, kept so ReportLogs can compare each new entry with it.
        /// </summary>
        private static LogInfoData _lastLogInfoData = new LogInfoData();

        private static System.Timers.Timer logTimer;
        /// <summary>
        /// 静态构造函数初始化定时收集日志
        /// </summary>
        static Log()
        {
            // The first use of Log runs this constructor, so batching starts then, with a tick
            // every 1000 ms.
            logTimer = new System.Timers.Timer();
            logTimer.Interval = 1000;
            logTimer.Elapsed += new ElapsedEventHandler(logTimer_Elapsed);
            logTimer.Start();
        }

        #region 日志级别

        /// <summary>
        /// 在字符来源{t}中报出警告(调试)信息{message}
        /// </summary>
        /// <param name="t">类型</param>
        /// <param name="message">日志信息</param>
        public static void Debug(Type t, string message)
        {
            // Debug, Fatal and Warn write only to log4net and never reach ReportLogs, so messages
            // at those levels are never uploaded.
            var log = LogManager.GetLogger(t);
            if (log.IsDebugEnabled)
            {
                log.Debug(message);
            }
        }

        /// <summary>
        /// 在类型{t}中报出警告(调试)信息{ex}
        /// </summary>
        /// <param name="t">类型</param>
        /// <param name="ex">错误信息</param>
        public static void Debug(Type t, Exception ex)
        {
            var log = LogManager.GetLogger(t);
            if (log.IsDebugEnabled)
            {
                log.Debug(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// 在类型{t}中报出错误信息{message}
        /// </summary>
        /// <param name="t">类型</param>
        /// <param name="message">日志信息</param>
        public static void Error(Type t, string message)
        {
            var log = LogManager.GetLogger(t);
            if (log.IsErrorEnabled)
            {
                log.Error(message);
                // The reported text is the type's full name, a "-", and the message, so the server
                // can see where each entry came from.
                ReportLogs(t.FullName + "-" + message, t);
            }
        }

        /// <summary>
        /// 元素未找到，报出信息{message}
        /// </summary>
        /// <param name="t"></param>
        /// <param name="message"></param>
        public static void ElementFindError(Type t, string message)
        {
            var log = LogManager.GetLogger(t);
            if (log.IsErrorEnabled)
            {
                // The "not found" prefix is added before both the local log and the report, so the
                // two carry the same text.
                message = "未能找到" + message;
                log.Error(message);
                ReportLogs(t.FullName + "-" + message, t);
            }
        }

        /// <summary>
        /// 在类型{t}中报出错误信息{ex}
        /// </summary>
        /// <param name="t">类型</param>
        /// <param name="ex">错误信息</param>
        public static void Error(Type t, Exception ex)
        {
            var log = LogManager.GetLogger(t);
            if (log.IsErrorEnabled)
            {
                // The exception's message and stack trace are joined with a newline into one
                // entry.
                var errorData = ex.Message + Environment.NewLine + ex.StackTrace;
                log.Error(errorData);
                ReportLogs(t.FullName + "-" + errorData, t);
            }
        }

        /// <summary>
        /// 在类型{t}中报出致命信息{message}
        /// </summary>
        /// <param name="t">类型</param>
        /// <param name="message">日志信息</param>
        public static void Fatal(Type t, string message)
        {
            var log = LogManager.GetLogger(t);
            if (log.IsFatalEnabled)
            {
                log.Fatal(message);
            }
        }

        /// <summary>
        /// 在类型{t}中报出致命信息{ex}
        /// </summary>
        /// <param name="t">类型</param>
        /// <param name="ex">错误信息</param>
        public static void Fatal(Type t, Exception ex)
        {
            var log = LogManager.GetLogger(t);
            if (log.IsFatalEnabled)
            {
                log.Fatal(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// 在类型{t}中报出信息资料{message}
        /// </summary>
        /// <param name="t">类型</param>
        /// <param name="message">日志信息</param>
        public static void Info(Type t, string message)
        {
            var log = LogManager.GetLogger(t);
            if (log.IsInfoEnabled)
            {
                log.Info(message);
                // Info also reports. Callers that log caught exceptions at Info level, such as
                // BusinessStatistics, therefore feed the upload queue too.
                ReportLogs(t.FullName + "-" + message, t);
            }
        }

        /// <summary>
        /// 在类型{t}中报出信息资料{ex}
        /// </summary>
        /// <param name="t">类型</param>
        /// <param name="ex">错误信息</param>
        public static void Info(Type t, Exception ex)
        {
            var log = LogManager.GetLogger(t);
            if (log.IsInfoEnabled)
            {
                var errorData = ex.Message + Environment.NewLine + ex.StackTrace;
                log.Info(errorData);
                ReportLogs(t.FullName + "-" + errorData, t);
            }
        }

        /// <summary>
        /// 在类型{t}中报出警告信息{message}
        /// </summary>
        /// <param name="t">类型</param>
        /// <param name="message">日志信息</param>
        public static void Warn(Type t, string message)
        {
            var log = LogManager.GetLogger(t);
            if (log.IsWarnEnabled)
            {
                log.Warn(message);
            }
        }

        /// <summary>
        /// 在类型{t}中报出警告信息{ex}
        /// </summary>
        /// <param name="t">类型</param>
        /// <param name="ex">错误信息</param>
        public static void Warn(Type t, Exception ex)
        {
            var log = LogManager.GetLogger(t);
            if (log.IsWarnEnabled)
            {
                log.Warn(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        #endregion
        #region 本类中公用函数

        /// <summary>
        /// 发送日志到服务器
        /// </summary>
        /// <param name="loginfo"></param>
        /// <param name="t"></param>
        private static void ReportLogs(string loginfo, Type t)
        {
            var log = LogManager.GetLogger(t);
            try
            {
                // An empty message is not queued. The check on the readonly queue field does not
                // depend on its value.
                if (LogsQueue == null || log == null || string.IsNullOrEmpty(loginfo))
                    return;

                // The "f" format stamp depends on the current culture and carries minutes but no
                // seconds.
                var logData = new LogInfoData { Stamp = DateTime.Now.ToString("f"), Info = loginfo };
                lock (Obj)
                {
                    // Depends on LogInfoData.CompareTo. Entries equal to the previous one are
                    // dropped, which includes repeats within the same minute since Stamp uses the
                    // "f" format.
                    if (_lastLogInfoData.CompareTo(logData) == 0) //忽略相同日志
                        return;
                    // Enqueueing and updating the last entry happen inside the same lock, so a
                    // concurrent caller cannot slip a duplicate in between.
                    LogsQueue.Enqueue(logData);
                    _lastLogInfoData = logData;
                }
            }
            catch (Exception exception)
            {
                // This uses the log4net logger directly rather than Log.Info. Going through
                // Log.Info would route the failure back into ReportLogs.
                if (log != null) log.Info("生成错误报告异常", exception);
            }
        }

        /// <summary>
        /// 发送消息到服务器
        /// </summary>
        private static void SendMessageToServer(string message)
        {
            //停止发送
            logTimer.Stop();
            // The batch has already been taken from the queue, so when no user is signed in the
            // message is dropped, and only the timer is restarted.
            User user = Global.GetCurrentUser();
            if (user == null)
            {
                //当前用户为空时不发送
                logTimer.Start();
            }
            else
            {
                try
                {
                    //获取收集信息服务器地址
                    string url = ConfigOpts.GetKeyOfValue("cjbatch");
                    // A missing address is thrown into the catch below, which only restarts the
                    // timer, so this batch is lost as well.
                    if (string.IsNullOrEmpty(url))
                    {
                        throw new Exception("未获取到收集信息地址");
                    }

                    //提交远程服务器上
                    Global.SubmitCollect(user, url, message, "100");
                    // The timer restarts only after the submit returns, so the next batch is not
                    // started while this call is running.
                    logTimer.Start();
                }
                catch (Exception)
                {
                    logTimer.Start();
                }
            }
        }

        /// <summary>
        /// 退出时发送本地已经获得日志
        /// </summary>
        public static void ExitSendMessage()
        {
            try
            {
                //停止定时器
                logTimer.Stop();
                //获得日志信息
                var stringBuilder = new StringBuilder();
                // Exit sends only when the queue holds 1 to 199 entries.
                lock (Obj)
                {
                    if (LogsQueue.Count > 0 && LogsQueue.Count < MaxSendCount)
                    {
                        // With 200 or more entries the queue is left untouched and nothing is
                        // built, so the method returns at the length check.
                        while (LogsQueue.Count > 0)
                        {
                            var pop = LogsQueue.Dequeue();
                            if (pop == null) continue;
                            stringBuilder.Append(pop.Info + pop.Stamp);
                            stringBuilder.Append("^^");
                        }
                    }
                }
                //发送日志信息
                if (stringBuilder.Length <= 0) return;
                // Removes the trailing "^^". For example, entries A and B with stamps S1 and S2
                // become "AS1^^BS2".
                var sMessage = stringBuilder
                    .Remove(stringBuilder.ToString().LastIndexOf("^^", StringComparison.Ordinal), 2).ToString();
                // Runs on the caller's thread. SendMessageToServer restarts the timer before it
                // returns, so the timer is running again after this call.
                SendMessageToServer(sMessage);
            }
            catch
            {
                //ignore
            }
        }

        #endregion

        #region 定时器收集日志 收集达到5条后 上传错误日志

        /// <summary>
        /// 定时器到时触发的事件
        /// </summary>
        private static void logTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                var stringBuilder = new StringBuilder();
                lock (Obj)
                {

                    // Once this many entries have built up, all of them are discarded rather than
                    // sent in one oversized batch.
                    if (LogsQueue.Count >= MaxSendCount)
                    {
                        LogsQueue.Clear(); //过多则全部抛弃
                        return;
                    }
                    // Fewer than five entries wait for a later tick. For example, three entries
                    // stay queued until at least two more arrive.
                    if (LogsQueue.Count < MinSendCount)
                    {
                        return;
                    }

                    // The batch is copied out and the queue cleared inside the lock, so the string
                    // building and the network call can happen outside it.
                    _tempLogInfoDatasArr = new LogInfoData[LogsQueue.Count];
                    LogsQueue.CopyTo(_tempLogInfoDatasArr, 0);
                    LogsQueue.Clear();
                }

                //把日志收集起来
                if (_tempLogInfoDatasArr.Length > 0)
                {
                    // Each entry contributes its text followed directly by its stamp, and "^^"
                    // separates entries. Seven entries therefore give six separators once the
                    // trailing one is removed.
                    foreach (var log in _tempLogInfoDatasArr)
                    {
                        //拼接日志
                        stringBuilder.Append(log.Info + log.Stamp);
                        stringBuilder.Append("^^");
                    }
                }

                //发送到服务器
                if (stringBuilder.Length <= 0) return;
                string message = stringBuilder.Remove(stringBuilder.ToString().LastIndexOf("^^", StringComparison.Ordinal), 2).ToString();

                // BeginInvoke runs the send on a thread-pool thread, so the tick returns at once.
                // The timer is stopped only when SendMessageToServer begins.
                DoAction.BeginInvoke(message, null, null);
            }
            catch (Exception ex)
            {
                // A failure in the tick goes through Error and is queued like any other message,
                // so it is uploaded in a later batch.
                Error(typeof(Log), ex);
            }
        }

        #endregion
    }
}

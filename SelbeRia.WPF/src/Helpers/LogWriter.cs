/*
 * Buffers log messages in a shared static queue and appends them to a per-day text file in the
 * application's base folder. Callers reach the single writer through Instance, which also creates
 * the queue, so Instance is read before any write. Each write stamps the message with date and
 * time, then flushes the whole queue once it holds 20 entries or 10 seconds have passed since the
 * last timed flush.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace SelbeRia.Helpers
{
	public class Log
	{
		public string Message { get; set; }
		public string LogTime { get; set; }
		public string LogDate { get; set; }

		public Log(string message)
		{
			Message = message;
			LogDate = DateTime.Now.ToString("yyyy-MM-dd");
			LogTime = DateTime.Now.ToString("hh:mm:ss.fff tt");
		}
	}

	public class LogWriter
	{
		private static LogWriter instance = null;
		private static Queue<Log> logQueue;
		private static object instanceLock = new object();
		private static DateTime LastFlushed = DateTime.Now;
		static int maxLogAge = 10; //Maximum age of unflushed log in seconds
		static int queueSize = 20; //Maximum size of queue to hold unflushed logs
		private static string logDir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
		private static string logFile = "log.txt";

		private LogWriter() { }

		public static LogWriter Instance
		{
			get
			{
				// The lock keeps two first readers from each creating a queue.
				lock (instanceLock)
				{
					if (instance == null)
					{
						instance = new LogWriter();
						logQueue = new Queue<Log>();
					}
					return instance;
				}
			}
		}

		public void WriteToLog(string message)
		{
			lock (logQueue)
			{
				Log log = new Log(message);
				logQueue.Enqueue(log);
				if (logQueue.Count >= queueSize || DoPeriodicFlush())
				{
					FlushLog();
				}
			}
		}

		private bool DoPeriodicFlush()
		{
			TimeSpan logAge = DateTime.Now - LastFlushed;
			if (logAge.TotalSeconds >= maxLogAge)
			{
				LastFlushed = DateTime.Now;
				return true;
			}
			else
			{
				return false;
			}
		}

		private void FlushLog()
		{
			while (logQueue.Count > 0)
			{
				var entry = logQueue.Dequeue();
				// Each entry picks its file from its own date, so one flush can write to two daily
				// files.
				var path = logDir + entry.LogDate + "_" + logFile;
				using (FileStream fs = File.Open(path, FileMode.Append, FileAccess.Write))
				using (StreamWriter log = new StreamWriter(fs))
				{
					log.WriteLine($"{entry.LogTime}\t{ entry.Message}");
				}
			}
		}
	}
}

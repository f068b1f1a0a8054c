/*
 * Checks that LogWriter.Instance writes each message to a file named after today's date in the
 * application base folder, one line per message, in call order.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using SelbeRia.Helpers;
using Xunit;

namespace SelbeRia.Tests
{
    public class LogWriterTests
    {
        [Fact]
        public void WriteToLog_FlushesAFullQueueToTheDaysFile()
        {
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DateTime.Now.ToString("yyyy-MM-dd") + "_log.txt");
            File.Delete(path);
            var messages = Enumerable.Range(1, 20).Select(i => "message " + i).ToList();

            messages.ForEach(LogWriter.Instance.WriteToLog);

            // No flush is called, so all twenty lines must already be on disk here.
            var lines = File.ReadAllLines(path);
            Assert.Equal(messages, lines.Select(line => line.Split('\t')[1]));
            Assert.All(lines, line => Assert.Matches(new Regex(@"^\d\d:\d\d:\d\d\.\d{3}.*\t"), line));
        }
    }
}

/*
 * Captures console output to check that a default-factory logger writes INFO and drops DEBUG;
 * parallel tests are off because the console writer and the log level are process-wide.
 */
using System;
using System.IO;
using Loxodon.Log;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LogTests
{
    [Fact]
    public void LoggerWritesAtFactoryLevelAndDropsBelowIt()
    {
        LogManager.Default.InUnity = false;
        LogManager.Default.Level = Level.INFO;
        ILog log = LogManager.GetLogger("LogTests");
        TextWriter old = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            log.Info("kept message");
            log.Debug("dropped message");
        }
        finally
        {
            // Restored in finally, so a throwing log call cannot leave later tests writing into
            // this buffer.
            Console.SetOut(old);
        }
        Assert.Contains("kept message", output.ToString());
        Assert.DoesNotContain("dropped message", output.ToString());
        Assert.False(log.IsDebugEnabled);
        Assert.Same(log, LogManager.GetLogger("LogTests"));
    }
}

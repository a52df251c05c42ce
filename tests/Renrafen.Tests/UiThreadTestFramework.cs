using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit.Abstractions;
using Xunit.Sdk;

namespace Renrafen.Tests
{
    /// <summary>
    /// Runs every test on one thread, as the toolbox runs its forms on its one UI thread. Mono's WinForms hands a
    /// BackgroundWorker's completion (the progress dialog's close) to the thread that made the first control, and
    /// InvokeLabel's calls to the thread that made it; tests taken up by other pool threads waited on them for ever.
    /// </summary>
    public class UiThreadTestFramework : XunitTestFramework
    {
        public UiThreadTestFramework(IMessageSink messageSink) : base(messageSink)
        {
        }

        /// <summary>
        /// Waits for a job that reports through this thread's forms' messages (a WinForms context), pumping them meanwhile.
        /// </summary>
        public static bool Pumped(WaitHandle done, TimeSpan timeout)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done.WaitOne(20))
            {
                if (watch.Elapsed > timeout)
                {
                    return false;
                }
                Application.DoEvents();
            }
            return true;
        }

        protected override ITestFrameworkExecutor CreateExecutor(AssemblyName assemblyName)
        {
            return new Executor(assemblyName, SourceInformationProvider, DiagnosticMessageSink);
        }

        private class Executor : XunitTestFrameworkExecutor
        {
            public Executor(AssemblyName assemblyName, ISourceInformationProvider sourceInformationProvider, IMessageSink diagnosticMessageSink)
                : base(assemblyName, sourceInformationProvider, diagnosticMessageSink)
            {
            }

            protected override void RunTestCases(IEnumerable<IXunitTestCase> testCases, IMessageSink executionMessageSink, ITestFrameworkExecutionOptions executionOptions)
            {
                Thread ui = new Thread(() =>
                {
                    // the runner's own steps come back to this thread through its forms' messages, as the toolbox's do
                    SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                    using (XunitTestAssemblyRunner runner = new XunitTestAssemblyRunner(TestAssembly, testCases, DiagnosticMessageSink, executionMessageSink, executionOptions))
                    {
                        Task run = runner.RunAsync();
                        while (!run.IsCompleted)
                        {
                            Application.DoEvents();
                            Thread.Sleep(5);
                        }
                    }
                });
                ui.SetApartmentState(ApartmentState.STA);
                ui.IsBackground = true;
                ui.Start();
            }
        }
    }
}

/*
 * Passes progress and error notices to subscribers through four events. ReportProgress raises the
 * message, the percentage and a timestamped log line, in that order, while ReportError raises only
 * ErrorOccurred.
 */
using System;

namespace JALVIVIK.Models.RPAFramework.Workflow
{
    public class AutomationProgressReporter
    {
        public event Action<string> ProgressChanged;
        public event Action<int> ProgressPercentageChanged;

        public event Action<string> LogMessage;
        public event Action<string> ErrorOccurred;
        public void ReportProgress(string message, int percentage)
        {
            // Each invoke is skipped when there are no subscribers. A handler that throws stops
            // the events after it.
            ProgressChanged?.Invoke(message);
            ProgressPercentageChanged?.Invoke(percentage);
            LogMessage?.Invoke(string.Format(n.fk(469343201), DateTime.Now, message));
        }

        public void ReportError(string errorMessage)
        {
            ErrorOccurred?.Invoke(errorMessage);
        }
    }
}

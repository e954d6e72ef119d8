using System.Threading;
using System;

namespace PathToUrl {

/// <summary>
/// Runs Work on a dedicated STA background thread, which the clipboard requires.
/// </summary>
abstract class StaHelper {

    readonly ManualResetEvent _complete = new ManualResetEvent(false);

    public bool DontRetryWorkOnFailed { get; set; }

    protected abstract void Work();

    public void Go() {
        // Waits for Work, and its one retry, so that Main does not end the thread before they finish.
        Thread staThread = new Thread(DoWork) { IsBackground = true };
        staThread.SetApartmentState(ApartmentState.STA);
        staThread.Start();
        _complete.WaitOne();
    }

    void DoWork() {
        try {
            _complete.Reset();
            Work();
        } catch (Exception) {
            if (DontRetryWorkOnFailed) {
                throw;
            }
            // One retry after a short pause; a second failure is swallowed.
            try {
                Thread.Sleep(500); // Retries used to fix HD asleep spin up problem.
                Work();
            } catch {
                // Ignore.
            }
        } finally {
            _complete.Set();
        }
    }
}

}

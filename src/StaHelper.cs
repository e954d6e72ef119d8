using System.Threading;
using System;

namespace PathToUrl {

/// <summary>
/// Runs Work on a dedicated STA background thread, which the clipboard requires.
/// </summary>
abstract class StaHelper {

    readonly ManualResetEvent _complete = new ManualResetEvent(false);

    Exception _error;

    public bool DontRetryWorkOnFailed { get; set; }

    protected abstract void Work();

    public void Go() {
        // Waits for Work, and its one retry, so that Main does not end the thread before they finish,
        // then throws the retry's failure to the caller.
        Thread staThread = new Thread(DoWork) { IsBackground = true };
        staThread.SetApartmentState(ApartmentState.STA);
        staThread.Start();
        _complete.WaitOne();
        if (_error != null) {
            throw _error;
        }
    }

    void DoWork() {
        try {
            _complete.Reset();
            Work();
        } catch (Exception) {
            if (DontRetryWorkOnFailed) {
                throw;
            }
            // One retry after a short pause; a second failure is kept for Go to throw.
            try {
                Thread.Sleep(500); // Retries used to fix HD asleep spin up problem.
                Work();
            } catch (Exception x) {
                _error = x;
            }
        } finally {
            _complete.Set();
        }
    }
}

}

/*
 * Drives the program through its assembly entry point by reflection, capturing console output, and
 * then checks what landed on the clipboard. The nested Fails helper throws IOException on its
 * first _failures runs of Work, which lets the last test expect one retry after a failure and the
 * second failure to be thrown.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System;
using Xunit;

namespace PathToUrl {

public class ProgramTests {

    static string Run(params string[] args) {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try {
            Assembly.Load("PathToUrl").EntryPoint.Invoke(null, new object[] { args });
        } finally {
            // Restoring Console.Out in finally keeps later tests off this writer even when the
            // entry point throws.
            Console.SetOut(console);
        }
        return output.ToString();
    }

    [Fact]
    public void CopyPutsTheUrlOnTheClipboard() {
        Assert.Equal("", Run("/tmp/my dir/a b.txt"));
        Assert.Equal("file:///tmp/my%20dir/a%20b.txt", Clipboard.GetText());
        Assert.Equal("", Run("/tmp/my dir"));
        Assert.Equal("file:///tmp/my%20dir", Clipboard.GetText());
    }

    [Fact]
    public void HelpPrintsUsageAndCopiesNothing() {
        // Seeding the clipboard lets the unchanged "kept" show that nothing was copied.
        Clipboard.SetText("kept");
        Assert.Contains("USAGE: PathToUrl [/?] path", Run());
        Assert.Contains("USAGE: PathToUrl [/?] path", Run("/?"));
        Assert.Equal("kept", Clipboard.GetText());
    }

    [Fact]
    public void RelativePathPrintsOneErrorLineAndCopiesNothing() {
        Clipboard.SetText("kept");
        // The pattern allows exactly one line, ending in a newline.
        Assert.Matches(@"^\*\*\* ERROR: .+\n$", Run("docs/readme.txt"));
        Assert.Equal("kept", Clipboard.GetText());
    }

    class Fails : StaHelper {

        public int _runs;
        public int _failures;

        protected override void Work() {
            // With _failures = 1, run 1 throws and run 2 passes, leaving _runs at 2.
            if (++_runs <= _failures) {
                throw new IOException();
            }
        }
    }

    [Fact]
    public void FailedWorkIsRunOnceMoreAndASecondFailureIsThrown() {
        Fails once = new Fails { _failures = 1 };
        once.Go();
        Assert.Equal(2, once._runs);
        Fails twice = new Fails { _failures = 2 };
        Assert.Throws<IOException>(() => twice.Go());
        Assert.Equal(2, twice._runs);
    }
}

}

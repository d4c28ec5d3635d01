/*
 * Drives the real program from tests. One shared Run fixture starts _Main on an STA background
 * thread and waits for its form to get a handle. Every check then reads or clicks that form
 * through Invoke, on the form's own thread. The three tests share this one run, so their order
 * matters: the first checks the fresh window, the second presses the button repeatedly, and the
 * last closes the window and expects the thread to end.
 */
using System.Linq;

/// <summary>
/// Runs _Main once, on a thread of its own as Main would, and does every look and click through
/// Invoke on its window. The tests run in the order they are written.
/// </summary>
[Xunit.TestCaseOrderer("ProgramTests+InWrittenOrder", "Lotto.Tests")]
public sealed class ProgramTests : Xunit.IClassFixture<ProgramTests.Run>
{
    private readonly Run run;

    public ProgramTests(Run run)
    {
        this.run = run;
    }

    [Xunit.Fact]
    public void Start_OpensTheWindowAsMainBuildsIt()
    {
        Xunit.Assert.Equal("K&Malinowski Zgadula", run.Look(form => form.Text));
        Xunit.Assert.Equal("Losuj", run.Look(form => form.Controls.OfType<System.Windows.Forms.Button>().Single().Text));
        Xunit.Assert.Equal(new[] { "", "", "", "", "", "" }, run.Boxes());
    }

    [Xunit.Fact]
    public void Losuj_FillsSixDistinctNumbersInTheHeadingsRange()
    {
        System.Text.RegularExpressions.Match range = System.Text.RegularExpressions.Regex.Match(
            run.Look(form => form.Controls.OfType<System.Windows.Forms.Label>().Single().Text), @"od (\d+) do (\d+)");
        int low = int.Parse(range.Groups[1].Value), high = int.Parse(range.Groups[2].Value);
        System.Collections.Generic.HashSet<int> shown = new System.Collections.Generic.HashSet<int>();
        System.Collections.Generic.HashSet<string> draws = new System.Collections.Generic.HashSet<string>();
        // Many presses make it very likely that both ends of the range turn up in shown and that
        // at least two draws differ.
        for (int press = 0; press < 300; press++)
        {
            run.Look(form => { form.Controls.OfType<System.Windows.Forms.Button>().Single().PerformClick(); return 0; });
            int[] numbers = run.Boxes().Select(int.Parse).ToArray();
            Xunit.Assert.Equal(6, numbers.Distinct().Count());
            Xunit.Assert.All(numbers, number => Xunit.Assert.InRange(number, low, high));
            shown.UnionWith(numbers);
            draws.Add(string.Join(",", numbers));
        }
        Xunit.Assert.True(draws.Count > 1, "a later press draws again");
        Xunit.Assert.Contains(low, shown);
        Xunit.Assert.Contains(high, shown);
    }

    [Xunit.Fact]
    public void Start_ClosingTheWindowLetsMainReturn()
    {
        run.Look(form => { form.Close(); return 0; });
        // Closing the form ends Application.Run inside PauseIfVisible, so _Main can return; Join
        // waits up to ten seconds for that.
        Xunit.Assert.True(run.ProgramThread.Join(10000));
    }

    /// <summary>
    /// The program's run: _Main on an STA thread, and its window once it is open.
    /// </summary>
    public sealed class Run
    {
        /// <summary>
        /// IsBackground lets the test process exit even if the window is never closed.
        /// </summary>
        public readonly System.Threading.Thread ProgramThread = new System.Threading.Thread(_SmallBasicProgram._Main) { IsBackground = true };

        public Run()
        {
            ProgramThread.SetApartmentState(System.Threading.ApartmentState.STA);
            ProgramThread.Start();
            // Invoke needs a created handle, so this polls every 50 ms until the first form exists
            // with one; there is no timeout, so a program that never opens a window hangs here.
            while (System.Windows.Forms.Application.OpenForms.Count == 0 || !System.Windows.Forms.Application.OpenForms[0].IsHandleCreated)
            {
                System.Threading.Thread.Sleep(50);
            }
        }

        public T Look<T>(System.Func<System.Windows.Forms.Form, T> look)
        {
            System.Windows.Forms.Form form = System.Windows.Forms.Application.OpenForms[0];
            // Runs look on the thread that made the form, since controls may only be touched
            // there; the object result is cast back to T.
            return (T)form.Invoke(look, form);
        }

        /// <summary>
        /// The six boxes' texts, top to bottom.
        /// </summary>
        public string[] Boxes()
        {
            // Sorting on Top gives screen order no matter how the boxes sit in Controls.
            return Look(form => form.Controls.OfType<System.Windows.Forms.TextBox>().OrderBy(box => box.Top).Select(box => box.Text).ToArray());
        }
    }

    public sealed class InWrittenOrder : Xunit.Sdk.ITestCaseOrderer
    {
        public System.Collections.Generic.IEnumerable<T> OrderTestCases<T>(System.Collections.Generic.IEnumerable<T> testCases)
            where T : Xunit.Abstractions.ITestCase
        {
            // Method metadata tokens follow declaration order, so sorting on them runs the tests
            // as written.
            return testCases.OrderBy(test => ((Xunit.Abstractions.IReflectionMethodInfo)test.TestMethod.Method).MethodInfo.MetadataToken);
        }
    }
}

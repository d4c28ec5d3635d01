/// <summary>
/// Starts the program.
/// </summary>
internal static class Program
{
    [System.STAThread]
    private static void Main()
    {
        _SmallBasicProgram._Main();
    }
}

/// <summary>
/// Entry class; all state lives in static fields, so each button press overwrites the previous
/// draw.
/// </summary>
internal sealed class _SmallBasicProgram 
{
    private static Microsoft.SmallBasic.Library.Primitive tbxodp;

    private static Microsoft.SmallBasic.Library.Primitive tbxodpo;

    private static Microsoft.SmallBasic.Library.Primitive tbxodpow;

    private static Microsoft.SmallBasic.Library.Primitive tbxodpowi;

    private static Microsoft.SmallBasic.Library.Primitive tbxodpowiedz;

    private static Microsoft.SmallBasic.Library.Primitive tbxo;

    private static Microsoft.SmallBasic.Library.Primitive btnzgadnij;

    /// <summary>
    /// Raw draws (wyl, wylo, wylos, wyloso, wylosowana, wy) are kept apart from the shown values so
    /// that later loops can compare against them.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive wyl;

    private static Microsoft.SmallBasic.Library.Primitive pra;

    private static Microsoft.SmallBasic.Library.Primitive wylo;

    private static Microsoft.SmallBasic.Library.Primitive praw;

    private static Microsoft.SmallBasic.Library.Primitive wylos;

    private static Microsoft.SmallBasic.Library.Primitive prawi;

    private static Microsoft.SmallBasic.Library.Primitive wyloso;

    private static Microsoft.SmallBasic.Library.Primitive prawid;

    private static Microsoft.SmallBasic.Library.Primitive wylosowana;

    private static Microsoft.SmallBasic.Library.Primitive prawidlowa;

    private static Microsoft.SmallBasic.Library.Primitive wy;

    private static Microsoft.SmallBasic.Library.Primitive pr;

    /// <summary>
    /// Builds the window: a title text, one button, and six boxes stacked 50 pixels apart from
    /// y=150 to y=400.
    /// </summary>
    internal static void _Main()
    {
        Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.BeginProgram();
        Microsoft.SmallBasic.Library.GraphicsWindow.Width = 480;
        Microsoft.SmallBasic.Library.GraphicsWindow.Height = 480;
        Microsoft.SmallBasic.Library.GraphicsWindow.BackgroundColor = (Microsoft.SmallBasic.Library.Primitive)"#999900";
        Microsoft.SmallBasic.Library.GraphicsWindow.Title = (Microsoft.SmallBasic.Library.Primitive)"K&Malinowski Zgadula";
        Microsoft.SmallBasic.Library.GraphicsWindow.DrawBoundText(130, 20, 130, (Microsoft.SmallBasic.Library.Primitive)"Gra Losowa Lotto Cyfry od 1 do 49");
        tbxodp = Microsoft.SmallBasic.Library.Controls.AddTextBox(100, 150);
        tbxodpo = Microsoft.SmallBasic.Library.Controls.AddTextBox(100, 200);
        tbxodpow = Microsoft.SmallBasic.Library.Controls.AddTextBox(100, 250);
        tbxodpowi = Microsoft.SmallBasic.Library.Controls.AddTextBox(100, 300);
        tbxodpowiedz = Microsoft.SmallBasic.Library.Controls.AddTextBox(100, 350);
        tbxo = Microsoft.SmallBasic.Library.Controls.AddTextBox(100, 400);
        btnzgadnij = Microsoft.SmallBasic.Library.Controls.AddButton((Microsoft.SmallBasic.Library.Primitive)"Losuj", 100, 100);
        // ButtonClicked fires for any button. The handler does not check which one was pressed,
        // which only works while "Losuj" is the sole button.
        Microsoft.SmallBasic.Library.Controls.ButtonClicked += zgadywanie;
        // Keeps the program alive so the graphics window can go on raising click events.
        Microsoft.SmallBasic.Library.TextWindow.PauseIfVisible();
        Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.EndProgram();
    }

    /// <summary>
    /// Draws six distinct numbers in a fixed order. Each loop redraws until its value differs from
    /// every earlier raw draw, so the loops must stay in this sequence.
    /// </summary>
    internal static void zgadywanie()
    {
        // GetRandomNumber(49) - 1 yields 0 to 48. The displayed value is that plus one, for example a
        // raw 0 shows as 1.
        wyl = (Microsoft.SmallBasic.Library.Math.GetRandomNumber(49) - 1);
        pra = (wyl + 1);
        Microsoft.SmallBasic.Library.Controls.SetTextBoxText(tbxodp, pra);
        while (true)
        {
            wylo = (Microsoft.SmallBasic.Library.Math.GetRandomNumber(49) - 1);
            // Comparing raw draws is enough, because adding 1 to each keeps distinct values
            // distinct.
            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(wyl != wylo))
            {
                praw = (wylo + 1);
                Microsoft.SmallBasic.Library.Controls.SetTextBoxText(tbxodpo, praw);
                break;
            }
        }
        while (true)
        {
            wylos = (Microsoft.SmallBasic.Library.Math.GetRandomNumber(49) - 1);
            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And(
                        (wyl != wylos), 
                        (wylo != wylos))))
            {
                prawi = (wylos + 1);
                Microsoft.SmallBasic.Library.Controls.SetTextBoxText(tbxodpow, prawi);
                break;
            }
        }
        while (true)
        {
            wyloso = (Microsoft.SmallBasic.Library.Math.GetRandomNumber(49) - 1);
            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And(
                        (wyloso != wyl), 
                        (wyloso != wylo)), 
                        (wyloso != wylos))))
            {
                prawid = (wyloso + 1);
                Microsoft.SmallBasic.Library.Controls.SetTextBoxText(tbxodpowi, prawid);
                break;
            }
        }
        while (true)
        {
            wylosowana = (Microsoft.SmallBasic.Library.Math.GetRandomNumber(49) - 1);
            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And(
                        (wylosowana != wyl), 
                        (wylosowana != wylo)), 
                        (wylosowana != wylos)), 
                        (wylosowana != wyloso))))
            {
                prawidlowa = (wylosowana + 1);
                Microsoft.SmallBasic.Library.Controls.SetTextBoxText(tbxodpowiedz, prawidlowa);
                break;
            }
        }
        // The last draw excludes five of 49 raw values, so at least 44 remain and the loop always
        // ends. Each earlier loop excludes fewer.
        while (true)
        {
            wy = (Microsoft.SmallBasic.Library.Math.GetRandomNumber(49) - 1);
            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And(
                        (wy != wyl), 
                        (wy != wylo)), 
                        (wy != wylos)), 
                        (wy != wyloso)), 
                        (wy != wylosowana))))
            {
                pr = (wy + 1);
                Microsoft.SmallBasic.Library.Controls.SetTextBoxText(tbxo, pr);
                break;
            }
        }
        // Plays only after all six boxes are filled.
        Microsoft.SmallBasic.Library.Sound.PlayMusic((Microsoft.SmallBasic.Library.Primitive)"O5 C8 C8 G8 G8 A8 G4 F8 F8 E8 E8 D8 D8 C4");
    }
}

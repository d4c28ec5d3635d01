/// <summary>
/// Draws six different numbers from 1 to 49 and shows them in six text boxes whenever a button is
/// clicked. _Main sizes and colours the graphics window, writes a heading, places six text boxes
/// and one button, and attaches zgadywanie to ButtonClicked. zgadywanie fills the draw fields in
/// order. Each draw after the first is repeated until it differs from every earlier draw of the
/// same click, and is then written to its box. A tune plays at the end. All state is held in static
/// fields that each click overwrites.
/// </summary>
internal sealed class _SmallBasicProgram 
{
    /// <summary>
    /// Text box handles from AddTextBox. zgadywanie writes draw N into box N. The boxes are stacked
    /// 50 pixels apart, from y 150 to y 400.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive tbxodpowiedz1;

    private static Microsoft.SmallBasic.Library.Primitive tbxodpowiedz2;

    private static Microsoft.SmallBasic.Library.Primitive tbxodpowiedz3;

    private static Microsoft.SmallBasic.Library.Primitive tbxodpowiedz4;

    private static Microsoft.SmallBasic.Library.Primitive tbxodpowiedz5;

    private static Microsoft.SmallBasic.Library.Primitive tbxodpowiedz6;

    /// <summary>
    /// ButtonClicked is attached for every button, not for this handle, so any other button added
    /// later would also start a draw.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive btnzgadnij;

    /// <summary>
    /// Raw draws (wylosowana1 to wylosowana6) are kept apart from the shown values (prawidlowa1 to
    /// prawidlowa6) so that later loops can compare against them.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive wylosowana1;

    /// <summary>
    /// Always equals wylosowana1 plus one, so it runs from 1 to 49 when the raw value runs from 0
    /// to 48.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive prawidlowa1;

    private static Microsoft.SmallBasic.Library.Primitive wylosowana2;

    private static Microsoft.SmallBasic.Library.Primitive prawidlowa2;

    private static Microsoft.SmallBasic.Library.Primitive wylosowana3;

    private static Microsoft.SmallBasic.Library.Primitive prawidlowa3;

    private static Microsoft.SmallBasic.Library.Primitive wylosowana4;

    private static Microsoft.SmallBasic.Library.Primitive prawidlowa4;

    private static Microsoft.SmallBasic.Library.Primitive wylosowana5;

    private static Microsoft.SmallBasic.Library.Primitive prawidlowa5;

    private static Microsoft.SmallBasic.Library.Primitive wylosowana6;

    private static Microsoft.SmallBasic.Library.Primitive prawidlowa6;

    internal static void _Main()
    {
        Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.BeginProgram();
        // With a 480 by 480 window, the lowest text box at y 400 still fits inside.
        Microsoft.SmallBasic.Library.GraphicsWindow.Width = 480;
        Microsoft.SmallBasic.Library.GraphicsWindow.Height = 480;
        Microsoft.SmallBasic.Library.GraphicsWindow.BackgroundColor = (Microsoft.SmallBasic.Library.Primitive)"#999900";
        Microsoft.SmallBasic.Library.GraphicsWindow.Title = (Microsoft.SmallBasic.Library.Primitive)"K&Malinowski Zgadula";
        // The third argument is the wrap width, so the heading wraps within 130 pixels starting at
        // x 130.
        Microsoft.SmallBasic.Library.GraphicsWindow.DrawBoundText(130, 20, 130, (Microsoft.SmallBasic.Library.Primitive)"Gra Losowa Lotto Cyfry od 1 do 49");
        tbxodpowiedz1 = Microsoft.SmallBasic.Library.Controls.AddTextBox(100, 150);
        tbxodpowiedz2 = Microsoft.SmallBasic.Library.Controls.AddTextBox(100, 200);
        tbxodpowiedz3 = Microsoft.SmallBasic.Library.Controls.AddTextBox(100, 250);
        tbxodpowiedz4 = Microsoft.SmallBasic.Library.Controls.AddTextBox(100, 300);
        tbxodpowiedz5 = Microsoft.SmallBasic.Library.Controls.AddTextBox(100, 350);
        tbxodpowiedz6 = Microsoft.SmallBasic.Library.Controls.AddTextBox(100, 400);
        btnzgadnij = Microsoft.SmallBasic.Library.Controls.AddButton((Microsoft.SmallBasic.Library.Primitive)"Losuj", 100, 100);
        // This is attached only after all six text box fields are assigned, so no click can reach
        // zgadywanie while a box handle is still unset.
        Microsoft.SmallBasic.Library.Controls.ButtonClicked += zgadywanie;
        // This pauses only if the text window is visible, and nothing in this program shows it.
        Microsoft.SmallBasic.Library.TextWindow.PauseIfVisible();
        Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.EndProgram();
    }

    internal static void zgadywanie()
    {
        // GetRandomNumber(49) - 1 yields 0 to 48. The displayed value is that plus one, for example a
        // raw 0 shows as 1.
        wylosowana1 = (Microsoft.SmallBasic.Library.Math.GetRandomNumber(49) - 1);
        // The first draw has nothing to avoid, so it needs no retry loop.
        prawidlowa1 = (wylosowana1 + 1);
        Microsoft.SmallBasic.Library.Controls.SetTextBoxText(tbxodpowiedz1, prawidlowa1);
        // Retry loop: draw again until the value differs from draw one. With one value excluded,
        // 48 of 49 outcomes end the loop on the first try.
        while (true)
        {
            wylosowana2 = (Microsoft.SmallBasic.Library.Math.GetRandomNumber(49) - 1);
            // The code compares raw values. Adding one to both sides keeps equal values equal, so
            // this also keeps the shown values distinct.
            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(wylosowana1 != wylosowana2))
            {
                prawidlowa2 = (wylosowana2 + 1);
                Microsoft.SmallBasic.Library.Controls.SetTextBoxText(tbxodpowiedz2, prawidlowa2);
                break;
            }
        }
        while (true)
        {
            wylosowana3 = (Microsoft.SmallBasic.Library.Math.GetRandomNumber(49) - 1);
            // op_And joins the two Primitive comparisons. For example, if draw one is 3 and draw
            // two is 10, a raw 10 here makes the second test false and the loop draws again.
            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And(
                        (wylosowana1 != wylosowana3), 
                        (wylosowana2 != wylosowana3))))
            {
                prawidlowa3 = (wylosowana3 + 1);
                Microsoft.SmallBasic.Library.Controls.SetTextBoxText(tbxodpowiedz3, prawidlowa3);
                break;
            }
        }
        while (true)
        {
            wylosowana4 = (Microsoft.SmallBasic.Library.Math.GetRandomNumber(49) - 1);
            // Each later loop nests one more op_And, one for each earlier draw, so every new value
            // is checked against all values drawn before it.
            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And(
                        (wylosowana4 != wylosowana1), 
                        (wylosowana4 != wylosowana2)), 
                        (wylosowana4 != wylosowana3))))
            {
                prawidlowa4 = (wylosowana4 + 1);
                Microsoft.SmallBasic.Library.Controls.SetTextBoxText(tbxodpowiedz4, prawidlowa4);
                break;
            }
        }
        while (true)
        {
            wylosowana5 = (Microsoft.SmallBasic.Library.Math.GetRandomNumber(49) - 1);
            // Draw five must avoid four earlier values. The box is written only once the value
            // passes all four checks.
            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And(
                        (wylosowana5 != wylosowana1), 
                        (wylosowana5 != wylosowana2)), 
                        (wylosowana5 != wylosowana3)), 
                        (wylosowana5 != wylosowana4))))
            {
                prawidlowa5 = (wylosowana5 + 1);
                Microsoft.SmallBasic.Library.Controls.SetTextBoxText(tbxodpowiedz5, prawidlowa5);
                break;
            }
        }
        // The last draw excludes five of 49 raw values, so at least 44 remain and the loop always
        // ends. Each earlier loop excludes fewer.
        while (true)
        {
            wylosowana6 = (Microsoft.SmallBasic.Library.Math.GetRandomNumber(49) - 1);
            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And(
                        (wylosowana6 != wylosowana1), 
                        (wylosowana6 != wylosowana2)), 
                        (wylosowana6 != wylosowana3)), 
                        (wylosowana6 != wylosowana4)), 
                        (wylosowana6 != wylosowana5))))
            {
                prawidlowa6 = (wylosowana6 + 1);
                Microsoft.SmallBasic.Library.Controls.SetTextBoxText(tbxodpowiedz6, prawidlowa6);
                break;
            }
        }
        // This plays only after all six boxes hold their new values, because every loop above must
        // break first.
        Microsoft.SmallBasic.Library.Sound.PlayMusic((Microsoft.SmallBasic.Library.Primitive)"O5 C8 C8 G8 G8 A8 G4 F8 F8 E8 E8 D8 D8 C4");
    }
}

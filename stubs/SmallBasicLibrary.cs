// Stand-in for Microsoft Small Basic's library (SmallBasicLibrary.dll), which no registry serves:
// only the members that src/_SmallBasicProgram.cs calls, drawn with Windows Forms. Sound is the
// sound device's plain stand-in: each note is one Console.Beep.
namespace Microsoft.SmallBasic.Library
{
    /// <summary>
    /// A Small Basic event handler: no arguments, no result.
    /// </summary>
    public delegate void SmallBasicCallback();

    /// <summary>
    /// A Small Basic value: text, read as a number where it is one. Numbers are made in one form,
    /// so equal values have equal text.
    /// </summary>
#pragma warning disable CS0660, CS0661
    public sealed class Primitive
#pragma warning restore CS0660, CS0661
    {
        private readonly string text;

        private Primitive(string text)
        {
            this.text = text;
        }

        internal double Number
        {
            get
            {
                double number;
                double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number);
                return number;
            }
        }

        public static implicit operator Primitive(string text)
        {
            return new Primitive(text);
        }

        public static implicit operator Primitive(double number)
        {
            return new Primitive(number.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        public static Primitive operator +(Primitive a, Primitive b)
        {
            return a.Number + b.Number;
        }

        public static Primitive operator -(Primitive a, Primitive b)
        {
            return a.Number - b.Number;
        }

        public static Primitive operator ==(Primitive a, Primitive b)
        {
            return a.text == b.text ? "True" : "False";
        }

        public static Primitive operator !=(Primitive a, Primitive b)
        {
            return a.text == b.text ? "False" : "True";
        }

        public static Primitive op_And(Primitive a, Primitive b)
        {
            return ConvertToBoolean(a) && ConvertToBoolean(b) ? "True" : "False";
        }

        public static bool ConvertToBoolean(Primitive primitive)
        {
            return primitive.text == "True";
        }

        public override string ToString()
        {
            return text;
        }
    }

    /// <summary>
    /// The graphics window: one form, made by BeginProgram and shown by TextWindow.PauseIfVisible.
    /// </summary>
    public static class GraphicsWindow
    {
        internal static System.Windows.Forms.Form Window;

        public static Primitive Width
        {
            set { Window.ClientSize = new System.Drawing.Size((int)value.Number, Window.ClientSize.Height); }
        }

        public static Primitive Height
        {
            set { Window.ClientSize = new System.Drawing.Size(Window.ClientSize.Width, (int)value.Number); }
        }

        public static Primitive BackgroundColor
        {
            set { Window.BackColor = System.Drawing.ColorTranslator.FromHtml(value.ToString()); }
        }

        public static Primitive Title
        {
            set { Window.Text = value.ToString(); }
        }

        /// <summary>
        /// Draws text at (x, y), wrapped within width.
        /// </summary>
        public static void DrawBoundText(Primitive x, Primitive y, Primitive width, Primitive text)
        {
            System.Windows.Forms.Label label = new System.Windows.Forms.Label
            {
                Location = new System.Drawing.Point((int)x.Number, (int)y.Number),
                Width = (int)width.Number,
                Text = text.ToString(),
            };
            label.Height = label.GetPreferredSize(label.Size).Height;
            Window.Controls.Add(label);
        }
    }

    /// <summary>
    /// Text boxes and buttons on the graphics window, each known by the name that its Add returns.
    /// </summary>
    public static class Controls
    {
        /// <summary>
        /// Raised when any button is clicked.
        /// </summary>
        public static event SmallBasicCallback ButtonClicked;

        public static Primitive AddTextBox(Primitive left, Primitive top)
        {
            return Add(new System.Windows.Forms.TextBox(), left, top);
        }

        public static Primitive AddButton(Primitive caption, Primitive left, Primitive top)
        {
            System.Windows.Forms.Button button = new System.Windows.Forms.Button { Text = caption.ToString(), AutoSize = true };
            button.Click += delegate { ButtonClicked?.Invoke(); };
            return Add(button, left, top);
        }

        public static void SetTextBoxText(Primitive textBoxName, Primitive text)
        {
            GraphicsWindow.Window.Controls[textBoxName.ToString()].Text = text.ToString();
        }

        private static Primitive Add(System.Windows.Forms.Control control, Primitive left, Primitive top)
        {
            control.Name = control.GetType().Name + GraphicsWindow.Window.Controls.Count;
            control.Location = new System.Drawing.Point((int)left.Number, (int)top.Number);
            GraphicsWindow.Window.Controls.Add(control);
            return control.Name;
        }
    }

    /// <summary>
    /// The text window, never shown by this program.
    /// </summary>
    public static class TextWindow
    {
        /// <summary>
        /// Shows the graphics window and answers its events until the user closes it.
        /// </summary>
        public static void PauseIfVisible()
        {
            System.Windows.Forms.Application.Run(GraphicsWindow.Window);
        }
    }

    public static class Math
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>
        /// A random whole number from 1 to maxNumber.
        /// </summary>
        public static Primitive GetRandomNumber(Primitive maxNumber)
        {
            return random.Next(1, (int)maxNumber.Number + 1);
        }
    }

    public static class Sound
    {
        /// <summary>
        /// Sounds each note of notes: "O5" sets the octave, a letter A to G is a note, and the
        /// number after it its length (4 a quarter, 8 an eighth).
        /// </summary>
        public static void PlayMusic(Primitive notes)
        {
            string text = notes.ToString().ToUpperInvariant();
            int octave = 4;
            for (int i = 0; i < text.Length; i++)
            {
                int end = i + 1;
                while (end < text.Length && char.IsDigit(text[end]))
                {
                    end++;
                }
                int number = end > i + 1 ? int.Parse(text.Substring(i + 1, end - i - 1)) : 4;
                // The first index of a letter in "CCDDEFFGGAAB" is its semitones above C.
                int semitone = "CCDDEFFGGAAB".IndexOf(text[i]);
                if (text[i] == 'O')
                {
                    octave = number;
                }
                else if (semitone >= 0)
                {
                    System.Console.Beep((int)(440 * System.Math.Pow(2, octave - 4 + (semitone - 9) / 12.0)), 2000 / number);
                }
            }
        }
    }
}

namespace Microsoft.SmallBasic.Library.Internal
{
    public static class SmallBasicApplication
    {
        public static void BeginProgram()
        {
            GraphicsWindow.Window = new System.Windows.Forms.Form();
        }

        /// <summary>
        /// Nothing is left to do: the window was disposed when it closed.
        /// </summary>
        public static void EndProgram()
        {
        }
    }
}

/*
 * Runs the program end to end. The command-line tests start NordaRel.exe under mono in a chosen
 * folder, capture its standard output, and then read the result and log files written next to the
 * input. The window test joins Form1, TransPresenter and ConverterSettings, sets Form1's private
 * controls through reflection, and closes the message boxes with a timer. Each test writes its
 * input to a new temporary folder, so a directory listing can show that a failed run wrote
 * nothing.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using NordaRel.Interfaces;
using Xunit;

namespace NordaRel.Tests
{
    /// <summary>
    /// The program as its users start it: NordaRel.exe under mono for the command line, and
    /// Form1 joined to ConverterSettings and TransPresenter as Program.Main joins them (needs X).
    /// </summary>
    public class ProgramTests
    {
        /// <summary>
        /// The program, its configuration, its libraries and the help file are expected in the test
        /// output directory.
        /// </summary>
        static readonly string ProgramDir = AppDomain.CurrentDomain.BaseDirectory;

        static string NewFolderWithPoints(out string input)
        {
            // The GUID in "N" form makes the folder unique for each call. The folder is not
            // deleted afterwards.
            var dir = Path.Combine(Path.GetTempPath(), "nordarel-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            input = Path.Combine(dir, "pts.txt");
            // The input has a header line and then three points. They use spaces with trailing
            // text, decimal commas, and tabs with text.
            File.WriteAllText(input, "Numer X Y\n1 486991.385 636999.958 a\n2 487000,000 637000,000\n3\t487100.5\t637100.25\tb\n");
            return dir;
        }

        static string Run(string programDir, params string[] args)
        {
            // Each argument is wrapped in double quotes so that a path with spaces stays one
            // argument.
            var info = new ProcessStartInfo("mono", "NordaRel.exe " + string.Join(" ", args.Select(a => "\"" + a + "\"")))
            {
                WorkingDirectory = programDir,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                StandardOutputEncoding = Encoding.UTF8
            };
            // This makes mono write its Polish messages as UTF-8, matching StandardOutputEncoding.
            info.EnvironmentVariables["LANG"] = "C.UTF-8";
            using (var process = Process.Start(info))
            {
                // Output is read to the end before waiting, so the child cannot block on a full
                // pipe. Line endings are then normalised.
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output.Replace("\r\n", "\n");
            }
        }

        static T Field<T>(Form1 form, string name)
        {
            // This reads a private instance field of the form by its exact name.
            return (T)typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        [Fact]
        public void CommandLine_ConvertsAndLogs()
        {
            string input;
            var dir = NewFolderWithPoints(out input);
            // The arguments are input file, output folder, separator, conversion key, write type,
            // format and number option. The results go to "<input name>_out_<output system>.txt"
            // with a matching .log file.
            var output = Run(ProgramDir, input, dir, "wc", "92-2000.21", "a", "xy", "t");
            Assert.Equal("Rozpoczęto konwersję.\nPrzekonwertowano 3 punktów.\n", output);
            var lines = File.ReadAllLines(Path.Combine(dir, "pts_out_Cs2000.txt"));
            // This is a header plus three rows. The program prints 5788701.216, within the
            // tolerance of the 5788701.217 reference in the cartography tests.
            Assert.Equal(new[] { "Numer\tXwe\tYwe\tH\tXwy\tYwy\tH", "1\t486991.385\t636999.958\ta\t5788701.216\t7500457.726\ta" }, lines.Take(2));
            Assert.Equal(4, lines.Length);
            var log = File.ReadAllText(Path.Combine(dir, "pts_out_Cs2000.log"));
            Assert.Contains("Rozpoczęto konwersję z układu Cs92 do układu Cs2000.", log);
            Assert.Contains("Przekonwertowano 3 punktów.", log);
        }

        [Fact]
        public void CommandLine_RefusesBadArgumentsAndWritesNothing()
        {
            string input;
            var dir = NewFolderWithPoints(out input);
            Assert.Equal("Wywołanie aplikacji z nieprawidłową listą parametrów.\nAby sprawdzić jakie parametry należy podać wywołaj aplikację z przełącznikiem /?\n",
                Run(ProgramDir, input, dir));
            // Each call changes one argument of an otherwise valid set, so the message names that
            // argument. The upper-case A, XY and T pass here, while the successful run used lower
            // case.
            Assert.Equal("Wywołanie aplikacją z nieobsługiwanym parametrem (Typ konwersji)\n", Run(ProgramDir, input, dir, "wc", "92-1942", "A", "XY", "T"));
            Assert.Equal("Wywołanie aplikacją z nieobsługiwanym parametrem (Zapis wyników)\n", Run(ProgramDir, input, dir, "wc", "92-2000.21", "X", "XY", "T"));
            Assert.Equal("Wywołanie aplikacją z nieobsługiwanym parametrem (Format zapisu)\n", Run(ProgramDir, input, dir, "wc", "92-2000.21", "A", "ZZ", "T"));
            Assert.Equal("Wywołanie aplikacją z nieobsługiwanym parametrem (Numer punktu)\n", Run(ProgramDir, input, dir, "wc", "92-2000.21", "A", "YX", "?"));
            // No rejected call leaves any file beside the input.
            Assert.Equal(new[] { input }, Directory.GetFiles(dir));
        }

        [Fact]
        public void CommandLine_WithoutTheSection_SaysSoAndEnds()
        {
            string input;
            var dir = NewFolderWithPoints(out input);
            var program = Path.Combine(dir, "program");
            Directory.CreateDirectory(program);
            foreach (var file in Directory.GetFiles(ProgramDir).Where(f => f.EndsWith(".dll") || f.EndsWith(".exe") || f.EndsWith(".so")))
                File.Copy(file, Path.Combine(program, Path.GetFileName(file)));
            // The copied program gets a configuration without the conversionSettings section. It
            // keeps the kernel32 mapping so that native calls still resolve off Windows.
            File.WriteAllText(Path.Combine(program, "NordaRel.exe.config"),
                "<configuration><dllmap dll=\"kernel32.dll\" target=\"libkernel32.so\" os=\"!windows\" /></configuration>");
            Assert.Equal("W pliku konfiguracyjnym nie odnaleziono sekcji \"conversionSettings\".\nAplikacja zostanie zamknięta.\n",
                Run(program, input, dir, "wc", "92-2000.21", "A", "XY", "T"));
            Assert.Equal(new[] { input }, Directory.GetFiles(dir));
        }

        [Fact]
        public void Help_IsACompiledHelpFileBesideTheProgram()
        {
            var help = File.ReadAllBytes(Path.Combine(ProgramDir, "NordaRelformacja.chm"));
            // "ITSF" is the signature at the start of a compiled HTML Help file.
            Assert.Equal("ITSF", Encoding.ASCII.GetString(help, 0, 4));
            Assert.Contains("/NordaRelformacja.html", Encoding.ASCII.GetString(help));
        }

        /// <summary>
        /// Presses the button and closes the message box it opens, returning the box's caption.
        /// </summary>
        static string ClickAndCloseMessageBox(Form1 form, Button button)
        {
            string caption = null;
            // The forms timer ticks on the UI thread while the modal box's message loop runs.
            // PerformClick only returns after the tick has closed the box. Any open form other
            // than the main form is taken to be the box.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                {
                    caption = open.Text;
                    open.Close();
                    timer.Stop();
                }
            };
            timer.Start();
            button.PerformClick();
            timer.Dispose();
            return caption;
        }

        [Fact]
        public void Window_ConvertsThroughThePresenter()
        {
            string input;
            var dir = NewFolderWithPoints(out input);
            using (var form = new Form1())
            {
                // Show lets the presenter fill the combo boxes. Their counts match what
                // ConverterSettings reads from the same section.
                form.Presenter = new TransPresenter(new ConverterSettings("conversionSettings"), form);
                form.Show();
                Assert.Equal("Spacja lub tabulator", Field<ComboBox>(form, "_cbSeparator").Text);
                Assert.Equal(6, Field<ComboBox>(form, "_cbTransform").Items.Count);
                Assert.Equal(2, Field<ComboBox>(form, "_cbWriteType").Items.Count);

                Field<ComboBox>(form, "_cbTransform").SelectedValue = "65.1-92";
                Field<ComboBox>(form, "_cbWriteType").SelectedValue = WriteType.OnlyOutput;
                // No input file is set yet, so the start fails with an error box, and the
                // program's log names InputFile.
                Assert.Equal("Wystąpił błąd", ClickAndCloseMessageBox(form, Field<Button>(form, "_btnStart")));
                Assert.Contains("InputFile", File.ReadAllText(Path.Combine(ProgramDir, "NordaRel.log")));

                Field<TextBox>(form, "_tbInputFileName").Text = input;
                Field<TextBox>(form, "_tbOutputDirectory").Text = dir;
                Field<ComboBox>(form, "_cbTransform").SelectedValue = "92-2000.21";
                // The write type stays OnlyOutput from the earlier selection, so the first line of
                // the file is a data row with no header.
                Assert.Equal("Info", ClickAndCloseMessageBox(form, Field<Button>(form, "_btnStart")));
                Assert.Equal("1\t5788701.216\t7500457.726\ta", File.ReadAllLines(Path.Combine(dir, "pts_out_Cs2000.txt"))[0]);
                Assert.Contains("Przekonwertowano 3 punktów.", File.ReadAllText(Path.Combine(dir, "pts_out_Cs2000.log")));
            }
        }
    }
}

/*
 * Tests drive the program end to end by swapping the console's reader and writer, invoking the
 * PR04 assembly's entry point, and checking printed lines by their index. Run restores the console
 * in a finally block so later tests see the original streams even if Main throws.
 */
namespace PR04.Tests
{
    using System;
    using System.IO;
    using System.Reflection;
    using Xunit;

    /// <summary>
    /// Runs the program through its own Main, as its users do: typed lines in, printed lines out.
    /// All tests stay in this one class, since the console is shared.
    /// </summary>
    public class ProgramTests
    {
        private static string[] Run(params string[] input)
        {
            TextReader oldIn = Console.In;
            TextWriter oldOut = Console.Out;
            StringWriter output = new StringWriter();
            try
            {
                // The trailing newline ends the last input line the same way the earlier ones end.
                Console.SetIn(new StringReader(string.Join("\n", input) + "\n"));
                Console.SetOut(output);
                // Main is static, so the target is null, and it receives an empty argument array.
                Assembly.Load("PR04").EntryPoint.Invoke(null, new object[] { new string[0] });
            }
            finally
            {
                Console.SetIn(oldIn);
                Console.SetOut(oldOut);
            }

            // Splitting on Environment.NewLine makes lines[0] the first printed line.
            return output.ToString().Split(Environment.NewLine);
        }

        [Theory]
        [InlineData("Hello 42", "AFAGXXXXDG")]
        [InlineData("Jim", "FAFAXD")]
        public void SquareStepPrintsTheCode(string text, string code)
        {
            string[] lines = Run(text, "KEY", "");

            Assert.Equal("Введите текст для шифрования", lines[0]);
            Assert.Equal(code, lines[1]);
        }

        [Theory]
        [InlineData("Hello 42", "CAB", "FXXAXDAGXG")]
        [InlineData("Hello 42", "Cab", "AGXGFXXAXD")]
        [InlineData("attack at dawn", "ABA", "FGFXFGFXXGDFXDGDFXFGFDFA")]
        public void KeywordStepPrintsTheCipherText(string text, string key, string cipher)
        {
            string[] lines = Run(text, key, "");

            // Both cases run "Hello 42" yet expect different output for "CAB" and "Cab", so the
            // key's letter case changes the result.
            Assert.Equal("Введите ключевое слово: ", lines[2]);
            Assert.Equal(cipher, lines[3]);
        }
    }
}

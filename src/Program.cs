namespace PR04
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Лабораторная работа №4
    /// </summary>
    internal class Program
    {
        private static void Main(string[] args)
        {
            List<List<char>> square = new List<List<char>>()
            {
                new List<char>() {'F', 'N', 'H', 'E', 'Q'},
                new List<char>() { 'R', 'D', 'Z', 'O', 'C' },
                new List<char>() { 'J', 'S', 'A', 'G', 'U' },
                new List<char>() { 'B', 'V', 'K', 'P', 'W' },
                new List<char>() { 'X', 'M', 'Y', 'T', 'L' }
            };

            Console.WriteLine("Введите текст для шифрования");
            // Upper case is needed because the square holds only capital letters.
            string text = Console.ReadLine().ToUpper();

            try
            {
                // Посик первого вхождения
                text.First(x => x == ' ');
            }
            catch (Exception)
            {
            }

            List<char> symbols = text.ToList();

            string code = "";
            int i = 0;
            string temp = "";

            while (i != text.Length)
            {
                for (int j = 0; j < 5; j++)
                {
                    // Characters that are not in the square, such as spaces or digits, add nothing
                    // to the code.
                    if (square[j].Exists(x => x == symbols[i] || (x == 'J' && symbols[i] == 'I')))
                    {
                        for (int k = 0; k < 5; k++)
                        {
                            if ((j == 2 && symbols[i] == 'I') || (symbols[i] == 'J'))
                            {
                                // IJ - Совпадение
                                if (square[j][k] == 'J')
                                {
                                    temp += GetSym(j) + GetSym(k);
                                }
                            }
                            else if (symbols[i] == square[j][k])
                            {
                                // Each letter becomes its row letter followed by its column
                                // letter. For example, 'N' at row 0, column 1 gives "AD".
                                temp += GetSym(j) + GetSym(k);
                            }
                        }

                        code += temp;
                        temp = "";
                    }
                }
                i++;
            }

            Console.WriteLine(code);

            Console.WriteLine("Введите ключевое слово: ");
            string key = Console.ReadLine();
            List<List<char>> table1 = new List<List<char>>();
            // The row count is rounded up, so a last, shorter row holds the letters that are left.
            // For example, 14 code letters with a 4-letter key give 4 rows, the last of 2 letters.
            for (int j = 0; j < Math.Ceiling(Convert.ToDecimal(code.Length) / key.Length); j++)
            {
                table1.Add(new List<char>());
                for (int k = 0; k < key.Length && k + key.Length * j < code.Length; k++)
                {
                    // Rows are filled in reading order, so row j holds code letters j*len through
                    // j*len+len-1.
                    table1[j].Add(code[k + key.Length * j]);
                }
            }

            char[] a = key.ToCharArray();
            // The sort orders the characters by their code values, so upper case sorts before
            // lower case.
            Array.Sort(a);
            string sortedKey = new string(a);
            List<List<char>> ciphercode = new List<List<char>>();
            for (int n = 0; n < sortedKey.Length; n++)
            {
                // Each column is read top to bottom under its key letter; equal key letters take
                // their columns left to right, so the n-th of them in the sorted key is the n-th in
                // the key.
                int column = Enumerable.Range(0, key.Length).Where(k => key[k] == sortedKey[n]).ElementAt(n - sortedKey.IndexOf(sortedKey[n]));
                ciphercode.Add(table1.Where(row => column < row.Count).Select(row => row[column]).ToList());
            }

            Console.WriteLine(string.Concat(ciphercode.SelectMany(x => x)));

            Console.ReadLine();
        }

        /// <summary>
        /// Возвращает значение символа для нужного числа.
        /// </summary>
        /// <param name="n">Число.</param>
        /// <returns>Символ</returns>
        private static string GetSym(int n)
        {
            // Maps the indices 0 to 4 to the coordinate letters A, D, F, G, X.
            switch (n)
            {
                case 0:
                    return "A";
                case 1:
                    return "D";
                case 2:
                    return "F";
                case 3:
                    return "G";
                case 4:
                    return "X";

                // Any index outside 0 to 4 adds no letter.
                default:
                    return "";
            }
        }
    }
}

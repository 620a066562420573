// Stand-in for the maker's DMI library (not available): the conversions, strings, console and
// file names that the project calls, and no others.
using System;
using System.Globalization;
using System.Text;

namespace DMI
{
    public class DMIConvert
    {
        public static int boolToInt(bool v) { return v ? 1 : 0; }

        /// <summary>
        /// Montant avec deux décimales, à la française : 150,00
        /// </summary>
        public static string currencyToString(decimal v) { return v.ToString("0.00", CultureInfo.GetCultureInfo("fr-FR")); }
    }

    public class DMIFunctions
    {
        public static string newLine() { return Environment.NewLine; }
    }

    public class DMIString
    {
        public static bool isAlphaNum(char c) { return char.IsLetterOrDigit(c); }

        /// <summary>
        /// Ne garde que les chiffres
        /// </summary>
        public static string DelNoNum(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in s)
                if (c >= '0' && c <= '9')
                    sb.Append(c);
            return sb.ToString();
        }

        /// <summary>
        /// Lettres accentuées remplacées par les lettres simples
        /// </summary>
        public static string replaceAccent(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in s.Normalize(NormalizationForm.FormD))
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                    sb.Append(c);
            return sb.ToString().Normalize(NormalizationForm.FormC);
        }
    }

    public class DMIConsoleCE
    {
        /// <summary>
        /// Active addLineIfDebug2
        /// </summary>
        public static bool debug2 = false;

        public static void addLine(string line) { Console.WriteLine(line); }

        public static void addLineIfDebug2(string line)
        {
            if (debug2)
                addLine(line);
        }
    }

    public class DMIFileNameFunctions
    {
        /// <summary>
        /// Le fichier à côté de l'exécutable
        /// </summary>
        public static string AddToApplicationPath(string fileName)
        {
            return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
        }
    }

    public class MsgEventArgs : EventArgs
    {
        public string msg;

        public MsgEventArgs(string v_msg) { msg = v_msg; }
    }
}

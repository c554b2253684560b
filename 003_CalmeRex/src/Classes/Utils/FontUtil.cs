/*
 * Converts fonts to and from text with the Font type converter, using an it-IT culture whose
 * decimal separator is forced to a dot. Writing shows any error in a message box and returns an
 * empty string; reading falls back to the system default font on any error, including a null
 * input.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace CalmeRex.Classes.Utils
{
    static class FontUtil
    {
        public static string sConvertFontToString(System.Drawing.Font fToConvert)
        {
            string sReturn = "";
            TypeConverter fontConverter = TypeDescriptor.GetConverter(typeof(Font));

            try
            {
                CultureInfo invariantCultureInfo = new CultureInfo("it-IT");
                invariantCultureInfo.NumberFormat.NumberDecimalDigits = 2;
                invariantCultureInfo.NumberFormat.NumberDecimalSeparator = ".";

                sReturn = fontConverter.ConvertToString(null, invariantCultureInfo, fToConvert);
            }
            catch (Exception excp)
            {
                MessageBox.Show(excp.Message);
            }

            return sReturn;
        }

        public static Font oConvertStringToFont(string sFont)
        {
            System.Drawing.Font fReturn = null;
            TypeConverter fontConverter = TypeDescriptor.GetConverter(typeof(Font));

            try
            {
                // rimuovo possibili errori nel recupero della stringa dal file di properties
                int valore = -1;
                // Cuts the text at the first "False" unless it is at the very start, e.g. "Arial,
                // 9pt False" becomes "Arial, 9pt "; the loop then ends because no such word
                // remains.
                while ( (valore = sFont.IndexOf("False")) > 0)
                {
                    sFont = sFont.Substring(0, valore);
                }

                CultureInfo invariantCultureInfo = new CultureInfo("it-IT");
                invariantCultureInfo.NumberFormat.NumberDecimalDigits = 2;
                invariantCultureInfo.NumberFormat.NumberDecimalSeparator = ".";

                fReturn = (Font)(fontConverter.ConvertFromString(null, invariantCultureInfo, sFont));
            }
            catch (Exception)
            {
                fReturn = SystemFonts.DefaultFont;
            }

            return fReturn;
        }
    }
}

/*
 * Helpers for finding the smallest unused positive number, and for joining strings with a fixed
 * separator and splitting them back.
 */
using System;
using System.Collections.Generic;

namespace CalmeRex.Classes.Utils
{
    static class ListUtil
    {
        private static string[] STRING_SEPARATOR = new string[] { "#+&%&+#" };

        public static int iGetMinNotUsed(List<int> lListaInt)
        {
            int iReturn = 0;

            // Only 1 to Count+1 need checking, since Count values cannot fill Count+1 slots; e.g.
            // [1, 2, 4] gives 3 and an empty list gives 1.
            for (int iCounter = 1; iCounter <= lListaInt.Count + 1; iCounter++)
            {
                if (!lListaInt.Contains(iCounter))
                {
                    iReturn = iCounter;
                    break;
                }
            }

            return iReturn;
        }

        public static string sMakeStringFromList (List<string> lsLista)
        {
            string sReturn = "";

            for (int iCounter = 0; iCounter < lsLista.Count; iCounter++)
            {
                if (iCounter != lsLista.Count - 1)
                {
                    sReturn += lsLista[iCounter] + "#+&%&+#";
                }
                else
                {
                    sReturn += lsLista[iCounter];
                }
            }

            return sReturn;
        }

        public static List<string> lsGetFromString(string sString)
        {
            List<string> lsReturn = new List<string>();

            // Empty pieces are kept, so an empty string yields one empty item rather than an empty
            // list, and an item holding the separator splits in two.
            string[] aSplittedString = sString.Split(STRING_SEPARATOR, System.StringSplitOptions.None);

            for (int iCounter = 0; iCounter < aSplittedString.Length; iCounter++)
            {
                lsReturn.Add(aSplittedString[iCounter]);
            }

            return lsReturn;
        }
    }
}

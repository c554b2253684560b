/*
 * Rough email check: true only when the text is non-empty, its last "@" is not first and lies
 * before its last ".", and that dot is not the last character.
 */
using System;

namespace CalmeRex.Classes.Utils
{
    static class EmailUtils
    {
        public static Boolean bCheckEmailAddress(String sEmailAddress)
        {
            Boolean bReturn = true;

            int iDotIndex = -1;
            int iAtIndex = -1;

            if (sEmailAddress == null || sEmailAddress.Equals("") )
            {
                bReturn = false;
            }
            else
            {
                iDotIndex = sEmailAddress.LastIndexOf(".");
                iAtIndex = sEmailAddress.LastIndexOf("@");
            }

            if (iDotIndex == -1 || iAtIndex == -1)
            {
                bReturn = false;
            }
            else if (iAtIndex > iDotIndex || iDotIndex == sEmailAddress.Length - 1 || iAtIndex == 0)
            {
                bReturn = false;
            }

            return bReturn;
        }
    }
}

/*
 * Reports whether the document has at least one element with the given tag name at any depth.
 */
using System;
using System.Xml;

namespace CalmeRex.Classes.Utils
{
    static class XMLUtils
    {
        public static bool bCheckIfXMLNodeExist(XmlDocument oXMLDoc, String sElementName)
        {
            bool bReturn = false;

            if ( oXMLDoc.GetElementsByTagName(sElementName).Count > 0)
            {
                bReturn = true;
            }

            return bReturn;
        }
    }
}

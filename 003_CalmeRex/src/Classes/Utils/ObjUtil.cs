/*
 * Lists each public property of an object as "Name : value" per line; properties whose read
 * throws, such as indexers, are skipped without a trace.
 */
using System;

namespace CalmeRex.Classes.Utils
{
    static class ObjUtil
    {
        public static string sGetAllProperties(object obj)
        {
            string sReturn = "";

            System.Reflection.PropertyInfo[] aMembers = obj.GetType().GetProperties();

            foreach (System.Reflection.PropertyInfo m in aMembers)
            {
                try
                {
                    sReturn += m.Name + " : " + m.GetValue(obj, null) + "\n";
                }
                catch (Exception)
                {

                }
            }

            return sReturn;
        }
    }
}

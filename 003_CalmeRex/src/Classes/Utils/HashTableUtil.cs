/*
 * Converts between ArrayList, Hashtable, Dictionary and array forms. The two htGetFromAl overloads
 * pair keys and values by index and return an empty map when the lists differ in length.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace CalmeRex.Classes.Utils
{
    static class HashTableUtil
    {
        public static ArrayList alGetFromHT(ICollection icToConvert)
        {
            ArrayList alReturn = new ArrayList();

            foreach (Object o in icToConvert)
            {
                // Nulls are dropped here, unlike alGetFromArray, which keeps every element.
                if (o != null)
                {
                    alReturn.Add(o);
                }
            }

            return alReturn;
        }

        public static Hashtable htGetFromAl (ArrayList al1, ArrayList al2)
        {
            Hashtable htReturn = new Hashtable();

            if (al1.Count == al2.Count)
            {
                for (int iCounter = 0; iCounter < al1.Count; iCounter++ )
                {
                    // A duplicate or null key makes Add throw, e.g. keys [a, a] with values [1,
                    // 2].
                    htReturn.Add (al1[iCounter], al2[iCounter]);
                }
            }

            return htReturn;
        }

        public static IDictionary<TKey, TValue> htGetFromAl<TKey, TValue>(IList<TKey> al1, IList<TValue> al2)
        {
            Dictionary<TKey, TValue> dicReturn = new Dictionary<TKey, TValue>();

            if (al1.Count == al2.Count)
            {
                for (int iCounter = 0; iCounter < al1.Count; iCounter++)
                {
                    dicReturn.Add(al1[iCounter], al2[iCounter]);
                }
            }

            return dicReturn;
        }

        public static ArrayList alGetFromArray(Array a1)
        {
            ArrayList alReturn = new ArrayList();

            // A multi-dimensional array is flattened in its enumeration order.
            foreach (Object o in a1)
            {
                alReturn.Add(o);
            }

            return alReturn;
        }
    }
}

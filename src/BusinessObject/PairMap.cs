/*
 * Keeps a one-to-one pairing between objects in two mirrored Hashtables, so either member of a
 * pair finds the other.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ZENROVIA.Audit.Investigation.BusinessObject
{
    //成对IDictionary对象
    class PairMap
    {
        //建立键值对
        public void AddPair(object key, object value)
        {
            // An object already in any pair, on either side, blocks the new pair. After AddPair(a,
            // b), AddPair(b, c) is ignored, while GetPair(a) gives b and GetPair(b) gives a.
            if (keyvalue.Contains(key)
                || keyvalue.Contains(value)
                || valuekey.Contains(key)
                || valuekey.Contains(value))
                return;
            keyvalue.Add(key, value);
            valuekey.Add(value, key);
        }

        //获取配对项
        public object GetPair(object o)
        {
            if (keyvalue.Contains(o))
                return keyvalue[o];
            else if (valuekey.Contains(o))
                return valuekey[o];
            return null;
        }

        //移除一对键值
        public void Remove(object key)
        {
            // Either member of the pair can be passed, and both directions are removed together.
            if (keyvalue.Contains(key)) {
                valuekey.Remove(keyvalue[key]);
                keyvalue.Remove(key);
            }
            else if (valuekey.Contains(key))
            {
                keyvalue.Remove(valuekey[key]);
                valuekey.Remove(key);
            }
        }

        private IDictionary keyvalue = new Hashtable();
        private IDictionary valuekey = new Hashtable();
    }
}

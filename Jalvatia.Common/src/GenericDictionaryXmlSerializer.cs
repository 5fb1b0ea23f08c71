/*
 * Writes a dictionary to XML as a list of Entry key/value items, and rebuilds a dictionary from
 * such a list, because XmlSerializer cannot serialize Dictionary directly. Both directions build
 * an XmlSerializer for the same list type, so the reader and the writer must use matching TKey and
 * TValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace Jalvatia.Common
{
    public class GenericDictionaryXmlSerializer<TKey, TValue>
    {
        public void Serialize(XmlWriter writer, Dictionary<TKey, TValue> dictionary)
        {
            List<Entry<TKey, TValue>> list = new List<Entry<TKey, TValue>>(dictionary.Count);
            foreach (KeyValuePair<TKey, TValue> pair in dictionary)
            {
                list.Add(new Entry<TKey, TValue>(pair.Key, pair.Value));
            }
            XmlSerializer xmlser = new XmlSerializer(typeof(List<Entry<TKey, TValue>>));
            xmlser.Serialize(writer, list);
        }

        public Dictionary<TKey, TValue> Deserialize(XmlReader reader)
        {
            XmlSerializer xmlser = new XmlSerializer(typeof(List<Entry<TKey, TValue>>));
            List<Entry<TKey, TValue>> list = xmlser.Deserialize(reader) as List<Entry<TKey, TValue>>;
            Dictionary<TKey, TValue> dic = new Dictionary<TKey, TValue>();
            foreach (Entry<TKey, TValue> e in list)
            {
                // Assigning through the indexer means a repeated key keeps its last value instead
                // of throwing.
                dic[e.Key] = e.Value;
            }
            return dic;
        }
    }
}

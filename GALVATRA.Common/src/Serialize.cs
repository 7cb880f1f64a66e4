using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System.Xml;

namespace GALVATRA.Common
{
    
    /// <summary>
    /// Serialize and deserialize objects to and from Xml strings by using the
    /// <see cref="XmlSerializer"/> class.
    /// </summary>
    /// <typeparam name="T">The type of the objects to be serialized.</typeparam>
    public sealed class Serialize<T>
    {
        /// <summary>
        /// Deserializes an object from a Xml string. The Xml string can be ASCII
        /// or Unicode encoded.
        /// </summary>
        /// <param name="xmlField">The Xml string which contains the serialized 
        /// data.</param>
        /// <returns>The deserialized object.</returns>
        public T DeserializeField(string xmlField)
        {
            T result = default(T);

            if (!string.IsNullOrEmpty(xmlField))
            {
                try
                {
                    TextReader reader = new StringReader(xmlField);
                    XmlSerializer serializer = new XmlSerializer(typeof(T));

                    result = (T)serializer.Deserialize(reader);

                    reader.Close();

                    return result;
                }
                catch (InvalidOperationException)
                {
                    return default(T);
                }
            }
            else
            {
                return default(T);
            }
        }

        /// <summary>
        /// Deserializes a list of objects from a Xml string. The Xml string can be 
        /// ASCII or Unicode encoded.
        /// </summary>
        /// <param name="xmlFieldList">The Xml string which contains the serialized 
        /// data.</param>
        /// <returns>The deserialized object.</returns>
        public List<T> DeserializeFieldList(string xmlFieldList)
        {
            List<T> result = new List<T>();

            if (!string.IsNullOrEmpty(xmlFieldList))
            {
                TextReader reader = new StringReader(xmlFieldList);
                XmlSerializer serializer = new XmlSerializer(typeof(List<T>));

                result = (List<T>)serializer.Deserialize(reader);

                reader.Close();
            }

            return result;
        }

        /// <summary>
        /// Serializes a single object to a Xml string. The Xml string will be encoded
        /// using the ASCII character set.
        /// </summary>
        /// <param name="value">The object to serialize.</param>
        /// <returns>The serialized object.</returns>
        public string SerializeField(T value)
        {
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add(string.Empty, string.Empty);

            XmlSerializer serializer = new XmlSerializer(typeof(T));

            StringWriter writer =
                new StringWriter
                (
                    new System.Text.StringBuilder(),
                    System.Globalization.CultureInfo.CurrentCulture);

            serializer.Serialize(writer, value, ns);

            string result = writer.ToString();

            writer.Close();

            return result;
        }

        /// <summary>
        /// Serializes a list of objects to a Xml string. The Xml string will be 
        /// encoded using the ASCII character set.
        /// </summary>
        /// <param name="list">The list to serialize.</param>
        /// <returns>The serialized object.</returns>
        public string SerializeFieldList(IList<T> list)
        {
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add(string.Empty, string.Empty);

            XmlSerializer serializer = new XmlSerializer(typeof(List<T>));

            StringWriter writer =
                new StringWriter
                (
                    new System.Text.StringBuilder(),
                    System.Globalization.CultureInfo.CurrentCulture);

            serializer.Serialize(writer, list, ns);

            string result = writer.ToString();

            writer.Close();

            return result;
        }
    }
}

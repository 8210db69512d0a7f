/*
 * Static helpers for reading and building XML with System.Xml: loaders turn a file, a string or a
 * memory stream into an XmlDocument, and typed readers pull node text or attributes out as string,
 * int, long, float, bool, enum or Vector3. Most readers avoid throwing: a null node, a missing
 * node or a missing attribute yields an empty string or a zero-like default, and a parse failure
 * is logged through MyDebug and yields the same default. The ref-based LoadAttribute overloads
 * assign the matching typed reader's result, and all attribute reads share one private
 * case-insensitive search.
 */
using System;
using System.Xml;
using System.IO;

namespace Util {
    public class Xml {
        public static XmlDocument LoadXmlFile(string fileName) {
            try {
                var document = new XmlDocument();
                // With no resolver, external resources such as DTDs or external entities are not
                // fetched while loading.
                document.XmlResolver = null;
                document.Load(fileName);

                return document;
            } catch (Exception exception) {
                MyDebug.Debug.LogException(exception);

                return null;
            }
        }

        /// <summary>
        /// Same as LoadXmlFile, but parses XML held in a string instead of reading a path.
        /// </summary>
        public static XmlDocument LoadXmlText(string text) {
            try {
                var document = new XmlDocument();
                document.XmlResolver = null;
                document.LoadXml(text);

                return document;
            } catch (Exception exception) {
                MyDebug.Debug.LogException(exception);

                return null;
            }
        }

        /// <summary>
        /// Reads from the stream's current position.
        /// </summary>
        public static XmlDocument LoadXmlMemory(MemoryStream ms) {
            try {
                var document = new XmlDocument();
                document.XmlResolver = null;
                document.Load(ms);

                return document;
            } catch (Exception exception) {
                MyDebug.Debug.LogException(exception);

                return null;
            }
        }

        /// <summary>
        /// Creates an element owned by xmlDocument and attaches it only when parentNode is given; a
        /// null parent returns a detached element, and a null document returns null.
        /// </summary>
        public static XmlElement ApeendElement(XmlDocument xmlDocument, XmlNode parentNode, string name) {
            if (xmlDocument == null) {
                return null;
            }

            XmlElement element = xmlDocument.CreateElement(name);
            if (parentNode != null) {
                parentNode.AppendChild(element);
            }

            return element;
        }

        /// <summary>
        /// Returns the first XPath match, or null when nothing matches or the node is null.
        /// </summary>
        public static XmlNode GetXmlNode(XmlNode xmlDocument, string xpath) {
            if (xmlDocument == null) {
                return null;
            }

            return xmlDocument.SelectSingleNode(xpath);
        }

        public static string GetXmlNodeValue(XmlNode xmlNode) {
            if (xmlNode == null) {
                return string.Empty;
            }
            // InnerText joins the text of all descendants, so a node with children returns their
            // text concatenated.
            return xmlNode.InnerText;
        }

        public static T GetXmlNodeValueEnum<T>(XmlNode xmlNode, string xpath) where T : struct, IConvertible, IFormattable {
            // A non-enum T returns default at once; otherwise a missing node gives an empty
            // string, Enum.Parse throws, and default(T) is returned after logging.
            if (!typeof(T).IsEnum) return default(T);

            try {
                string value = GetXmlNodeValue(GetXmlNode(xmlNode, xpath));
                // Enum.Parse is case-sensitive here and also accepts numeric strings.
                T result = (T)Enum.Parse(typeof(T), value);
                return result;
            } catch(Exception exception) {
                MyDebug.Debug.LogException(exception);

                return default(T);
            }
        }

        public static string GetXmlNodeValue(XmlNode xmlNode, string xpath) {
            return GetXmlNodeValue(GetXmlNode(xmlNode, xpath));
        }

        /// <summary>
        /// Empty text returns 0 without logging; text that is not an integer, e.g. "12a" or "3.5",
        /// is logged and also returns 0.
        /// </summary>
        public static int GetXmlNodeValueInt(XmlNode xmlNode) {
            try {
                string value = GetXmlNodeValue(xmlNode);

                if (value.Equals(string.Empty))
                    return 0;

                return Convert.ToInt32(GetXmlNodeValue(xmlNode));
            } catch(Exception exception) {
                MyDebug.Debug.LogException(exception);

                return 0;
            }
        }

        /// <summary>
        /// Same contract as GetXmlNodeValueInt, with a 64-bit range.
        /// </summary>
        public static Int64 GetXmlNodeValueLong(XmlNode xmlNode) {
            try {
                string value = GetXmlNodeValue(xmlNode);

                if (value.Equals(string.Empty))
                    return 0;
                return Convert.ToInt64(GetXmlNodeValue(xmlNode));
            } catch (Exception exception) {
                MyDebug.Debug.LogException(exception);

                return 0;
            }
        }

        /// <summary>
        /// Single.Parse uses the current culture's number format, so the decimal separator it
        /// expects follows the running system.
        /// </summary>
        public static float GetXmlNodeValueFloat(XmlNode xmlNode) {
            try {
                string value = GetXmlNodeValue(xmlNode);

                if (value.Equals(string.Empty))
                    return 0f;
                return Single.Parse(GetXmlNodeValue(xmlNode));
            } catch (Exception exception) {
                MyDebug.Debug.LogException(exception);

                return 0f;
            }
        }

        /// <summary>
        /// These XPath overloads resolve the node first; a missing node reads as empty and so
        /// returns 0 without logging.
        /// </summary>
        public static int GetXmlNodeValueInt(XmlNode xmlNode, string xpath) {
            try {
                string value = GetXmlNodeValue(xmlNode, xpath);

                if (value.Equals(string.Empty))
                    return 0;

                return Convert.ToInt32(GetXmlNodeValue(xmlNode, xpath));
            } catch (Exception exception) {
                MyDebug.Debug.LogException(exception);

                return 0;
            }
        }

        public static Int64 GetXmlNodeValueLong(XmlNode xmlNode, string xpath) {
            try {
                string value = GetXmlNodeValue(xmlNode, xpath);

                if (value.Equals(string.Empty))
                    return 0;

                return Convert.ToInt64(GetXmlNodeValue(xmlNode, xpath));
            } catch (Exception exception) {
                MyDebug.Debug.LogException(exception);

                return 0;
            }
        }

        public static float GetXmlNodeValueFloat(XmlNode xmlNode, string xpath) {
            try {
                string value = GetXmlNodeValue(xmlNode, xpath);

                if (value.Equals(string.Empty))
                    return 0f;

                return Single.Parse(GetXmlNodeValue(xmlNode, xpath));
            } catch (Exception exception) {
                MyDebug.Debug.LogException(exception);

                return 0f;
            }
        }

        /// <summary>
        /// Returns null for a null node, and an empty list when the XPath matches nothing.
        /// </summary>
        public static XmlNodeList GetXmlNodes(XmlNode xmlDoucment, string xpath) {
            if (xmlDoucment == null) {
                return null;
            }

            return xmlDoucment.SelectNodes(xpath);
        }

        /// <summary>
        /// Compares lowercased names, so "ID" and "id" match; the first match wins.
        /// </summary>
        private static XmlAttribute GetAttribute(XmlNode xmlNode, string key) {
            if (xmlNode == null) {
                return null;
            }

            foreach (XmlAttribute attribute in xmlNode.Attributes) {
                if (attribute.Name.ToLower() == key.ToLower())
                    return attribute;
            }

            return null;
        }

        /// <summary>
        /// A missing attribute or a null node gives an empty string.
        /// </summary>
        public static string LoadAttributeString(XmlNode xmlNode, string key) {
            XmlAttribute attribute = GetAttribute(xmlNode, key);

            if (attribute != null)
                return attribute.Value;

            return string.Empty;
        }

        /// <summary>
        /// A missing attribute returns 0 silently; an unparsable value such as "x" is logged and
        /// returns 0, so a result of 0 cannot tell absence from a stored zero.
        /// </summary>
        public static int LoadAttributeInt(XmlNode xmlNode, string key) {
            XmlAttribute attribute = GetAttribute(xmlNode, key);

            if (attribute != null)
                try {
                    return Convert.ToInt32(attribute.Value);
                } catch(Exception exception) {
                    MyDebug.Debug.LogException(exception);

                    return 0;
                }

            return 0;
        }

        /// <summary>
        /// Same rules as LoadAttributeInt, for 64-bit values.
        /// </summary>
        public static Int64 LoadAttributeLong(XmlNode xmlNode, string key) {
            XmlAttribute attribute = GetAttribute(xmlNode, key);

            if (attribute != null)
                try {
                    return Convert.ToInt64(attribute.Value);
                } catch (Exception exception) {
                    MyDebug.Debug.LogException(exception);

                    return 0L;
                }

            return 0L;
        }

        /// <summary>
        /// Same rules as LoadAttributeInt, parsed with the current culture through Single.Parse.
        /// </summary>
        public static float LoadAttributeFloat(XmlNode xmlNode, string key) {
            XmlAttribute attribute = GetAttribute(xmlNode, key);

            if (attribute != null)
                try {
                    return Single.Parse(attribute.Value);
                } catch (Exception exception) {
                    MyDebug.Debug.LogException(exception);

                    return 0f;
                }

            return 0f;
        }

        public static bool LoadAttributeBool(XmlNode xmlNode, string key) {
            XmlAttribute attribute = GetAttribute(xmlNode, key);

            if (attribute != null)
                try {
                    // Convert.ToBoolean accepts "true" or "false" in any case; "1" or "yes"
                    // throws, is logged and gives false.
                    return Convert.ToBoolean(attribute.Value);
                } catch (Exception exception) {
                    MyDebug.Debug.LogException(exception);

                    return false;
                }

            return false;
        }

        /// <summary>
        /// Unlike the other attribute readers, a missing attribute is logged here, because the
        /// empty string fails Enum.Parse.
        /// </summary>
        public static T LoadAttributeEnum<T>(XmlNode xmlNode, string key) where T : struct, IConvertible, IFormattable {
            if (!typeof(T).IsEnum) return default(T);

            try {
                string value = LoadAttributeString(xmlNode, key);
                T enumType = (T)Enum.Parse(typeof(T), value);
                return enumType;
            } catch (Exception exception) {
                MyDebug.Debug.LogException(exception);
                return default(T);
            }
        }

        /// <summary>
        /// Reads "x,y,z"; e.g. "1,2.5,3" gives (1, 2.5, 3), and extra parts are ignored.
        /// </summary>
        public static UnityEngine.Vector3 LoadAttributeVector3(XmlNode xmlNode, string key) {
            XmlAttribute attribute = GetAttribute(xmlNode, key);

            if (attribute != null) {
                string[] value = attribute.Value.Split(',');
                if(value != null && value.Length >= 3) {
                    float x = 0.0f, y = 0.0f, z = 0.0f;
                    // TryParse leaves 0 on failure, so one bad part zeroes only that axis; fewer
                    // than three parts yields Vector3.zero.
                    float.TryParse(value[0], out x);
                    float.TryParse(value[1], out y);
                    float.TryParse(value[2], out z);

                    return new UnityEngine.Vector3(x, y, z);
                }
            }

            return UnityEngine.Vector3.zero;
        }

        /// <summary>
        /// These overloads overwrite value in every case, so a missing attribute resets it to the
        /// reader's default instead of keeping the old value.
        /// </summary>
        public static void LoadAttribute(XmlNode xmlNode, string key, ref string value) {
            value = LoadAttributeString(xmlNode, key);
        }

        public static void LoadAttribute(XmlNode xmlNode, string key, ref int value) {
            value = LoadAttributeInt(xmlNode, key);
        }

        public static void LoadAttribute(XmlNode xmlNode, string key, ref Int64 value) {
            value = LoadAttributeLong(xmlNode, key);
        }

        public static void LoadAttribute(XmlNode xmlNode, string key, ref float value) {
            value = LoadAttributeFloat(xmlNode, key);
        }

        public static void LoadAttribute(XmlNode xmlNode, string key, ref bool value) {
            value = LoadAttributeBool(xmlNode, key);
        }

        /// <summary>
        /// Overload resolution prefers the non-generic versions for their types; this one serves
        /// enums, and any other matching struct gets default(T).
        /// </summary>
        public static void LoadAttribute<T>(XmlNode xmlNode, string key, ref T value) where T : struct, IConvertible, IFormattable {
            value = LoadAttributeEnum<T>(xmlNode, key);
        }

        public static void LoadAttribute(XmlNode xmlNode, string key, ref UnityEngine.Vector3 value) {
            value = LoadAttributeVector3(xmlNode, key);
        }

        /// <summary>
        /// Does nothing when the element or the value is null; otherwise it stores value.ToString()
        /// and replaces any existing attribute of that name.
        /// </summary>
        public static void SetAttribute(XmlElement xmlElement, string key, object value) {
            if (xmlElement != null && value != null)
                xmlElement.SetAttribute(key, value.ToString());
        }
    }
}

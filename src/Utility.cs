/*
 * Turns a DirectoryEntry property value into a display string, with the format chosen by the
 * value's runtime type. Byte arrays become hex pairs, other arrays are joined with semicolons, COM
 * objects are read as 64-bit file times, and anything else uses ToString. The helpers log and
 * return null on failure, and the main method returns an empty string when its input or the value
 * is missing.
 */
using System;
using System.DirectoryServices;

namespace PrinoVex.Migration.ADBrowser
{
    using log4net;
    using System.Reflection;
    class Utility
    {
        static ILog m_logFile = LogManager.GetLogger("Form1 class");

        internal string getAttributeValue(DirectoryEntry dirEntry, string propertyName)
        {
            try
            {
                // Returns string.Empty when the entry is null, the name is empty, the value is
                // null, or its ToString is empty.
                if (dirEntry != null && !String.IsNullOrEmpty(propertyName) && dirEntry.Properties[propertyName].Value != null && !string.IsNullOrEmpty(dirEntry.Properties[propertyName].Value.ToString()))
                {
                    // The byte-array check must come before the general array check, because a
                    // byte[] is also an array but cannot be cast to object[]; for example, bytes
                    // 0x01 and 0xAB give "01-AB".
                    if (dirEntry.Properties[propertyName].Value is byte[])
                    {
                        return BitConverter.ToString((byte[])dirEntry.Properties[propertyName].Value);
                    }
                    else if (dirEntry.Properties[propertyName].Value.GetType().IsArray)
                    {
                        return getSemicolonSeparatedStringFromObjArray((object[])dirEntry.Properties[propertyName].Value);
                    }
                    else if (dirEntry.Properties[propertyName].Value.GetType().IsCOMObject)
                    {
                        return getDateFromComObject(dirEntry.Properties[propertyName].Value);
                    }
                    else
                    {
                        return dirEntry.Properties[propertyName].Value.ToString();
                    }
                }
            }
            catch (Exception Ex) 
            {
                m_logFile.Error("Utility class getAttributeValue():" + Ex.Message);
                m_logFile.Error("StackTrace:" + Ex.StackTrace);
            }
            
            return string.Empty;
        }

        private string getDateFromComObject(object p_comObject)
        {
            try
            {
                int highInt32 = (Int32)(p_comObject.GetType().InvokeMember("HighPart", BindingFlags.Public | BindingFlags.GetProperty, null, p_comObject, null));
                int lowInt32 = (Int32)(p_comObject.GetType().InvokeMember("LowPart", BindingFlags.Public | BindingFlags.GetProperty, null, p_comObject, null));
                // Casting LowPart to uint keeps its bits unsigned so they add instead of subtract;
                // for example, HighPart 1 and LowPart -1 give 4294967296 + 4294967295 =
                // 8589934591.
                Int64 propValue = ((Int64)highInt32 << 32) + (uint)lowInt32;
                // These two values are shown as "Unspecified" instead of being converted to a
                // date.
                if (propValue == 0 || propValue == 698441)
                {
                    return "Unspecified";
                }
                else if (propValue == Int64.MaxValue)
                {
                    // The largest Int64 value is shown as "Never".
                    return "Never";
                }
                else
                {
                    // Converts the 100-nanosecond file time to local time and formats it with the
                    // current culture.
                    return System.DateTime.FromFileTime(propValue).ToString();
                }
            }
            catch (Exception Ex)
            {
                m_logFile.Error("Utility class getDateFromComObject():" + Ex.Message);
                m_logFile.Error("StackTrace:" + Ex.StackTrace);
            }
            return null;
        }

        private string getSemicolonSeparatedStringFromObjArray(object[] p_property)
        {
            string tempVal = null; try
            {
                foreach (object obj in p_property)
                    tempVal += obj.ToString() + ";";
                // TrimEnd removes every trailing semicolon, so {"a", "b;"} becomes "a;b". An empty
                // array leaves tempVal null, so TrimEnd throws, and the catch logs it and returns
                // null.
                return tempVal.TrimEnd(';');
            }
            catch (Exception Ex)
            {
                m_logFile.Error("Utility class getSemicolonSeparatedStringFromObjArray():" + Ex.Message);
                m_logFile.Error("StackTrace:" + Ex.StackTrace);
            }
            return null;
        }
    }
}

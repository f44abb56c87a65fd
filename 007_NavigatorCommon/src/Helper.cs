/*
 * Parses an XML message definition into a map from message type to the Tags that describe it, and
 * holds that map with licence data and a database accessor on one shared instance. ReadXML finds
 * the Messages element, ReadTags reads one Tag per child element, and ReadTag fills each Tag from
 * its child elements. ReadValueTag reads the same element again through ReadTag, so value tags can
 * nest to any depth. MessageTypes is replaced only after every message has parsed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Interfaces;

namespace Navigator.Common
{
    public class Helper
    {
        /// <summary>
        /// Created once by the static constructor, so every caller shares the same MessageTypes and
        /// LicenseData.
        /// </summary>
        public static readonly Helper Instance;

        private IDatabaseAccessor dbAccessor;
        /// <summary>
        /// get the Database Accessor
        /// </summary>
        public IDatabaseAccessor DbAccessor
        {
            get
            {
                return dbAccessor;
            }
        }

        /// <summary>
        /// Keyed by each message element's "type" attribute; ReadXML assigns it only when it finds
        /// a Messages element.
        /// </summary>
        public Dictionary<string,List<Tag>> MessageTypes {get; set;}

        /// <summary>The licence document ReadNavLicense loaded last.</summary>
        public XmlDocument LicenseData {get; set;}

        /// <summary>
        /// ctor
        /// </summary>
        static Helper()
        {
            Instance = new Helper();
        }
        
        /// <summary>
        /// Private ctor for Singleton Pattern
        /// </summary>
        private Helper() 
        {
        }


        public void ReadXML(XmlDocument xDoc)
        {
            XmlNode e = xDoc.FirstChild;
            // Moves to the next sibling first and goes down to the first child only at the last
            // sibling; if neither exists, it returns and leaves MessageTypes as it was.
            while (e.Name != "Messages")
            {
                if (e.NextSibling != null)
                {
                    e = e.NextSibling;
                }
                else if (e.ChildNodes.Count > 0)
                {
                    e = e.ChildNodes[0];
                }
                else
                {
                    return;
                }
            }

            // Built locally so that an exception leaves the earlier map in place; a repeated
            // "type" value makes Dictionary.Add throw ArgumentException.
            var messageTypes = new Dictionary<string, List<Tag>>();
            foreach (XmlNode message in e.ChildNodes)
            {
                if (message.NodeType == XmlNodeType.Whitespace || message.NodeType == XmlNodeType.Comment)
                    continue;

                List<Tag> tags = ReadTags(message);

                messageTypes.Add(message.Attributes["type"].Value, tags);
            }

            MessageTypes = messageTypes;
        }

        /// <summary>
        /// Create the Standard Message Tags (from XML) of a message
        /// </summary>
        /// <param name="e">XML data</param>
        /// <returns></returns>
        private List<Tag> ReadTags(XmlNode e)
        {
            var tags = new List<Tag>();
            foreach (XmlNode child in e.ChildNodes)
            {
                if (child.NodeType == XmlNodeType.Whitespace || child.NodeType == XmlNodeType.Comment)
                    continue;

                Tag tag = ReadTag(child);

                tags.Add(tag);
            }

            return tags;
            
        }

        private Tag ReadTag(XmlNode e)
        {
            Tag ret = new Tag();

            // The Type attribute must name a TagType member, matched case-sensitively, or
            // Enum.Parse throws.
            ret.TagType = (TagType)Enum.Parse(typeof(TagType), e.Attributes["Type"].Value);

            for (int i = 0; i < e.ChildNodes.Count; i++)
            {
                XmlNode child = e.ChildNodes[i];

                if (child.NodeType == XmlNodeType.Whitespace || child.NodeType == XmlNodeType.Comment)
                    continue;

                // Runs once per child but reads e's own attributes, and only when they stand
                // second; a tag element without such a child keeps the defaults.
                if (e.Attributes.Count > 1 && e.Attributes.Item(1).Name == "Separator")
                    ret.Seperator = Convert.ToString(e.Attributes["Separator"].Value);

                if (e.Attributes.Count > 1 && e.Attributes.Item(1).Name == "SplitIntoMultipleLines")
                    ret.SplitIntoMultipleLines = Convert.ToInt32(e.Attributes["SplitIntoMultipleLines"].Value);

                if (child.Name == "Qualifier")
                {
                    ret.Qualifier = child.FirstChild.Value;
                }
                else if (child.Name == "CSVColumn")
                {
                    // CSVColumn's meaning depends on TagType: content tags collect one column per
                    // element, and the two parent-based types keep only the last ParentOffset; any
                    // other type ignores the element.
                    if (ret.TagType == TagType.Content || ret.TagType == TagType.ContentOptional)
                    {
                        // int.Parse throws when TagValue is not an integer.
                        CSVColumn csvColumn = (CSVColumn)int.Parse(child.Attributes["TagValue"].Value);

                        // IsNewLine counts only as the second attribute, Amount wherever it
                        // stands, each with the exact lowercase value "true".
                        if (child.Attributes.Count > 1 && child.Attributes.Item(1).Name == "IsNewLine"
                            && Convert.ToString(child.Attributes["IsNewLine"].Value) == "true")
                            ret.IsNewLine = true;

                        if (child.Attributes["Amount"] != null
                            && Convert.ToString(child.Attributes["Amount"].Value) == "true")
                            csvColumn.IsAmount = true;

                        ret.AddCSVColumn(csvColumn);
                    }
                    else if (ret.TagType == TagType.ValueBased)
                    {
                        ret.ParentCSVColumn = int.Parse(child.Attributes["ParentOffset"].Value);
                    }
                    else if (ret.TagType == TagType.OptionalDependingOnOther)
                    {
                        ret.ParentCSVColumn = int.Parse(child.Attributes["ParentOffset"].Value);
                    }
                }
                else if (child.Name == "ValueTag")
                {
                    // ValueTag and NestedTag are read the same way; only the IsNested attribute
                    // decides nesting.
                    ret.ValueTag.Add(ReadValueTag(child));
                }
                else if (child.Name == "NestedTag")
                {
                    ret.ValueTag.Add(ReadValueTag(child));
                }
                else if (child.Name == "AppendTime")
                {
                    // The time is taken at parse time, e.g. Qualifier "X" becomes "X3:05:09 PM" in
                    // the current culture; a later Qualifier element overwrites it.
                    if (child.FirstChild.Value == "true")
                        ret.Qualifier = ret.Qualifier + DateTime.Now.ToString("h:mm:ss tt");
                }
                else if (child.Name == "Format")
                {
                    ret.Format = child.FirstChild.Value;
                }
                else if (child.Name == "ChildQ")
                {
                    ret.ChildQ.Add(child.FirstChild.Value);
                }
            }

            // Runs after every child element is read, so BuildTag sees the final field values.
            ret.BuildTag();

            return ret;
        }

        private ValueTag ReadValueTag(XmlNode e)
        {
            ValueTag ret = new ValueTag();

            // bool.Parse accepts "true" or "false" in any case; IsNested and ParentValue must both
            // be present.
            ret.IsNested = bool.Parse(e.Attributes["IsNested"].Value);

            ret.ParentValue = e.Attributes["ParentValue"].Value;

            if (e.Attributes["ValueType"] != null)
            {
                ret.ValueType = e.Attributes["ValueType"].Value;
            }

            if (ret.IsNested)
            {
                // The same element is parsed as a full Tag, so its Type attribute and children
                // serve both the value tag and the nested Tag.
                ret.NestedTag = ReadTag(e);
            }
            else
            {
                Tag tag = ReadTag(e);

                ret.Qualifier = tag.Qualifier;

                ret.TagType = tag.TagType;

                int counter = 0;

                // Only the Qualifier, TagType and column indices are copied into the flat value
                // tag; the Tag's other fields are dropped.
                while(counter < tag.CSVColumnIndex.Count)
                {
                    ret.AddCSVColumn((int)tag.CSVColumnIndex[counter]);

                    ++counter;
                }
            }

            return ret;
        }

    }
}

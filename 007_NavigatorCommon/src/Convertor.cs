/*
 * Builds a line-based text message from one record held as an object array, using the tag list
 * that Helper.Instance.MessageTypes registers for the message type. GetMessage first checks the
 * sender field and writes a header, whose form depends on the message type and, for the default
 * type, on the configured receiver type. It then walks the tags in list order and emits one line
 * per tag according to its TagType, and finally appends a closing string. A flag set while writing
 * content tags is read later by value-based tags, so content tags placed before value-based ones
 * can change how the value-based tags are written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DataTypes;
namespace Navigator.Common
{
    public partial class Convertor
    {
        /// <summary>
        /// details is cast to object[] everywhere and messageType to string, so other runtime types
        /// throw InvalidCastException. isValuePresent selects a partial message: body output starts
        /// at the last STR_OTHRPRTY tag, and for the default message type no header is written. A
        /// failed sender check returns a string from the table in place of the message.
        /// </summary>
        private static string GetMessage(object details, object messageType, bool isValuePresent)
        {
            // Accumulates header, tag lines and trailer; returned only at the end, except on the
            // early returns below.
            StringBuilder TransmittedData = new StringBuilder();

            // The default message type is recognised by the name of MessageType's default value;
            // it reads its sender from column 0, while every other type reads it from column 21.
            if ((string)messageType == default(MessageType).ToString())
            {
                // With isValuePresent set, the default type is only validated here and no header
                // is appended.
                if (isValuePresent)
                {
                    if (!GenericFunctions.IsValidSender(Convert.ToString(((object[])details)[0])))
                    {
                        return HiddenStrings.StringTable.GetString(17830);
                    }
                }
                else
                {
                    if (!GenericFunctions.IsValidSender(Convert.ToString(((object[])details)[0])))
                    {
                        return HiddenStrings.StringTable.GetString(17746);
                    }

                    // The header for the default type depends on
                    // Configuration.Instance.RecieverType: ESBBUS uses column 15 next to the
                    // sender, ETOBI uses column 1.
                    if (Configuration.Instance.RecieverType == RECIEVERTYPE.ESBBUS)
                    {
                        TransmittedData.Append(HiddenStrings.StringTable.GetString(17628) + (string)messageType + HiddenStrings.StringTable.GetString(17634) + ((object[])details)[0].ToString() + HiddenStrings.StringTable.GetString(17642) + ((object[])details)[15].ToString() + HiddenStrings.StringTable.GetString(17650));
                    }
                    else if (Configuration.Instance.RecieverType == RECIEVERTYPE.ETOBI)
                    {
                        TransmittedData.Append(HiddenStrings.StringTable.GetString(17656) + (string)messageType + HiddenStrings.StringTable.GetString(17662) + ((object[])details)[0].ToString() + HiddenStrings.StringTable.GetString(17670) + ((object[])details)[1].ToString() + HiddenStrings.StringTable.GetString(17678));
                    }
                    else
                    {
                        // Any other receiver type returns a table string at once, so no body is
                        // built.
                        return HiddenStrings.StringTable.GetString(17684);
                    }
                }
            }
            else
            {
                // Non-default types validate column 21 and write a header from columns 21 and 20,
                // whatever isValuePresent is.
                if (!GenericFunctions.IsValidSender(Convert.ToString(((object[])details)[21])))
                {
                    return HiddenStrings.StringTable.GetString(17942);
                }

                TransmittedData.Append(HiddenStrings.StringTable.GetString(17914) + (string)messageType + HiddenStrings.StringTable.GetString(17920) + ((object[])details)[21].ToString() + HiddenStrings.StringTable.GetString(17928) + ((object[])details)[20].ToString() + HiddenStrings.StringTable.GetString(17936));
            }

            // Only full messages get this extra header line.
            if (!isValuePresent)
            {
                TransmittedData.Append(HiddenStrings.StringTable.GetString(18026) + Environment.NewLine);
            }

            List<Tag> messageTags;
            // An unregistered message type falls back to an empty tag list, so the result is just
            // the header and the trailer.
            if (!Helper.Instance.MessageTypes.TryGetValue((string)messageType, out messageTags))
            {
                messageTags = new List<Tag>();
            }

            // When several tags carry STR_OTHRPRTY the last one wins. For tags [A, STR_OTHRPRTY,
            // B, STR_OTHRPRTY], startIndex becomes 3, and A and B are not written.
            int startIndex = 0;
            if (isValuePresent)
            {
                for (int tagCount = 0; tagCount < messageTags.Count; tagCount++)
                {
                    if (messageTags[tagCount].Name == OBVATOConstants.STR_OTHRPRTY)
                    {
                        startIndex = tagCount;
                    }
                }
            }

            // Set by a Content or ContentOptional tag whose text contains a given table string. It
            // stays set for the rest of the walk and chooses between column 0 and column 11 in the
            // nested static branch further down.
            bool markerFound = false;

            // Tags are processed in list order. Each tag either produces output and a line break,
            // or is skipped with continue.
            for (int tagCount = startIndex; tagCount < messageTags.Count; tagCount++)
            {
                Tag tag = messageTags[tagCount];
                //refresh the flag.
                bool optionalSegmentEmpty = true;

                // A tag with children is treated as an empty optional segment, and skipped, when
                // none of its child segments has a column with a value other than string.Empty.
                for (int childCount = 0; childCount < tag.ChildQ.Count; childCount++)
                {
                    Tag segment = null;
                    // The child segment is looked up by name across the whole list, starting from
                    // index 0 and not from startIndex. The first tag with a matching Name is used.
                    for (int segmentCount = 0; segment == null; segmentCount++)
                    {
                        if (messageTags[segmentCount].Name == tag.ChildQ[childCount])
                        {
                            segment = messageTags[segmentCount];
                        }
                    }

                    for (int j = 0; j < segment.CSVColumnIndex.Count; j++)
                    {
                        try
                        {
                            // An index equal to the array length is skipped by the check. A larger
                            // index throws, and the empty catch swallows it, so that column counts
                            // as empty. For example, with 22 columns, index 22 is skipped and
                            // index 25 throws.
                            if ((((System.Array)details).Length != segment.CSVColumnIndex[j]) && (!Equals(((object[])details)[segment.CSVColumnIndex[j]], string.Empty)))
                            {
                                optionalSegmentEmpty = false;
                            }
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                }

                // Tags without children can never be skipped as empty segments.
                if (tag.ChildQ.Count == 0)
                {
                    optionalSegmentEmpty = false;
                }

                if (optionalSegmentEmpty)
                {
                    continue;
                }

                // The default TagType value is handled like the explicit content and static types.
                if (tag.TagType == TagType.ContentOptional || tag.TagType == TagType.Content || tag.TagType == default(TagType) || tag.TagType == TagType.Static)
                {
                    string tagName = tag.Qualifier;
                    bool allColumnsEmpty = true;

                    // A ContentOptional tag counts as filled as soon as any of its column indexes
                    // lies inside the array, whatever that column holds. Other types need a value
                    // other than string.Empty, but the result only leads to a skip for
                    // ContentOptional.
                    for (int j = 0; j < tag.CSVColumnIndex.Count; j++)
                    {
                        if (tag.TagType == TagType.ContentOptional)
                        {
                            if (((System.Array)details).Length > tag.CSVColumnIndex[j])
                            {
                                allColumnsEmpty = false;
                                break;
                            }
                        }
                        else if (!Equals(((object[])details)[tag.CSVColumnIndex[j]], string.Empty))
                        {
                            allColumnsEmpty = false;
                            break;
                        }
                    }

                    // A ContentOptional tag whose columns all lie past the array end is left out
                    // entirely, without even a blank line. With 10 columns and index 12, for
                    // example, the tag is dropped.
                    if (allColumnsEmpty && tag.TagType == TagType.ContentOptional)
                    {
                        continue;
                    }

                    // Tag.GetValue receives every column as a string. Convert.ToString turns a
                    // null element into string.Empty, so nulls do not fail here.
                    tagName = tagName + tag.GetValue(Array.ConvertAll((object[])details, Convert.ToString));

                    // A line that contains one table string but ends with neither of two others is
                    // replaced as a whole by a fixed table string.
                    if (tagName.Contains(HiddenStrings.StringTable.GetString(18032)) && !tagName.EndsWith(HiddenStrings.StringTable.GetString(18060)) && !tagName.EndsWith(HiddenStrings.StringTable.GetString(18096)))
                    {
                        tagName = HiddenStrings.StringTable.GetString(18132);
                    }

                    if (tag.TagType == TagType.Content || tag.TagType == TagType.ContentOptional)
                    {
                        // Removing the qualifier and trimming leaves only the value part, which
                        // decides whether the line carries data.
                        string content = tagName.Replace(tag.Qualifier, string.Empty).Trim();

                        // A content line is written when its value is non-empty and differs from a
                        // given table string. Otherwise it is still written unless it ends with
                        // one of four table strings.
                        if (content != string.Empty && content != HiddenStrings.StringTable.GetString(18160))
                        {
                            if (tagName.Contains(HiddenStrings.StringTable.GetString(18168)))
                            {
                                markerFound = true;
                            }

                            TransmittedData.Append(tagName);
                        }
                        else if (!tagName.EndsWith(HiddenStrings.StringTable.GetString(18204)) && !tagName.EndsWith(HiddenStrings.StringTable.GetString(18232)) && !tagName.EndsWith(HiddenStrings.StringTable.GetString(18260)) && !tagName.EndsWith(HiddenStrings.StringTable.GetString(18288)))
                        {
                            TransmittedData.Append(tagName);
                        }
                    }
                    else
                    {
                        // Static and default-typed tags are written without any emptiness check.
                        TransmittedData.Append(tagName);
                    }

                    // The line break is added even when nothing was appended for this tag, so a
                    // suppressed content line leaves an empty line.
                    TransmittedData.AppendLine(string.Empty);
                }
                else if (tag.TagType == TagType.OptionalDependingOnOther)
                {
                    // The column named by ParentCSVColumn picks which value tags apply. Only exact
                    // string equality with ParentValue counts here, with no numeric normalising.
                    string selectedValue = ((object[])details)[tag.ParentCSVColumn].ToString();

                    foreach (ValueTag valueTag in tag.ValueTag)
                    {
                        if (valueTag.IsNested || valueTag.ParentValue != selectedValue)
                        {
                            continue;
                        }

                        // Non-static value tags take their data from their first column, with a
                        // table string removed. The qualifier is written only if something remains
                        // after the removal.
                        if (valueTag.TagType != TagType.Static)
                        {
                            if (((object[])details)[valueTag.CSVColumnIndex[0]].ToString().Replace(HiddenStrings.StringTable.GetString(18316), "") != string.Empty)
                            {
                                TransmittedData.Append(valueTag.Qualifier + ((object[])details)[valueTag.CSVColumnIndex[0]].ToString().Replace(HiddenStrings.StringTable.GetString(18322), ""));
                            }
                        }
                        else
                        {
                            TransmittedData.Append(valueTag.Qualifier);
                        }
                    }

                    // All matching value tags of one tag share a single output line.
                    TransmittedData.AppendLine(string.Empty);
                }
                else if (tag.TagType == TagType.ValueBased)
                {
                    // For ValueBased tags, non-nested entries can end the whole value-tag loop
                    // early. Nested entries can recurse one level into NestedTag.
                    string selectedValue = ((object[])details)[tag.ParentCSVColumn].ToString();

                    foreach (ValueTag valueTag in tag.ValueTag)
                    {
                        if (!valueTag.IsNested)
                        {
                            string comparedValue = selectedValue;

                            // When the DataType matches, a numeric value is normalised through
                            // int, so "007" becomes "7". Only comparedValue is normalised; the
                            // match against valueTag.ParentValue below still uses the raw selectedValue.
                            if (valueTag.ValueType != string.Empty && valueTag.ValueType == HiddenStrings.StringTable.GetString(18328))
                            {
                                int number = -1;
                                if (int.TryParse(selectedValue, out number))
                                {
                                    comparedValue = number.ToString();
                                }
                            }

                            // A matching entry writes its qualifier, plus the cleaned first-column
                            // value when it is not static.
                            if (valueTag.ParentValue == selectedValue && valueTag.TagType != TagType.Static)
                            {
                                TransmittedData.Append(valueTag.Qualifier + ((object[])details)[valueTag.CSVColumnIndex[0]].ToString().Replace(HiddenStrings.StringTable.GetString(18338), ""));
                            }
                            else if (valueTag.ParentValue == selectedValue && valueTag.TagType == TagType.Static)
                            {
                                TransmittedData.Append(valueTag.Qualifier);
                            }

                            // When comparedValue equals either of two table strings, the loop
                            // moves on to the next value tag. Any other value appends a table
                            // string and ends the loop, so for most inputs only the first
                            // non-nested entry is considered.
                            if (comparedValue == HiddenStrings.StringTable.GetString(18344) || comparedValue == HiddenStrings.StringTable.GetString(18356))
                            {
                                continue;
                            }

                            TransmittedData.Append(HiddenStrings.StringTable.GetString(18368));
                            break;
                        }

                        // A nested entry whose ParentValue matches the selected value has its
                        // NestedTag children checked against the NestedTag's own parent column.
                        if (valueTag.ParentValue == selectedValue)
                        {
                            foreach (ValueTag childValueTag in valueTag.NestedTag.ValueTag)
                            {
                                string childValue = childValueTag.ParentValue;
                                string columnValue = ((object[])details)[valueTag.NestedTag.ParentCSVColumn].ToString();

                                // When the child's ValueType matches, both sides are compared as
                                // integers turned back into text, so "01" and "1" both become "1"
                                // and match. A side that does not parse stays as it is.
                                if (childValueTag.ValueType != string.Empty && childValueTag.ValueType == HiddenStrings.StringTable.GetString(18384))
                                {
                                    int parsedChildValue = -1;
                                    int parsedColumnValue = -1;

                                    if (int.TryParse(childValueTag.ParentValue, out parsedChildValue))
                                    {
                                        childValue = parsedChildValue.ToString();
                                    }

                                    if (int.TryParse(((object[])details)[valueTag.NestedTag.ParentCSVColumn].ToString(), out parsedColumnValue))
                                    {
                                        columnValue = parsedColumnValue.ToString();
                                    }
                                }

                                if (childValue == columnValue && childValueTag.TagType != TagType.Static)
                                {
                                    // The written value comes from the first nested value tag's
                                    // first column when one exists, or else from the nested parent
                                    // column itself. After writing, the loop moves on to the next
                                    // child.
                                    if (valueTag.NestedTag.ValueTag.Count > 0 && valueTag.NestedTag.ValueTag[0].CSVColumnIndex.Count > 0)
                                    {
                                        TransmittedData.Append(childValueTag.Qualifier + ((object[])details)[valueTag.NestedTag.ValueTag[0].CSVColumnIndex[0]].ToString().Replace(HiddenStrings.StringTable.GetString(18394), ""));
                                    }
                                    else
                                    {
                                        TransmittedData.Append(childValueTag.Qualifier + ((object[])details)[valueTag.NestedTag.ParentCSVColumn].ToString().Replace(HiddenStrings.StringTable.GetString(18400), ""));
                                    }
                                    continue;
                                }

                                // A non-static child that did not match writes nothing.
                                if (childValueTag.TagType != TagType.Static)
                                {
                                    continue;
                                }

                                // Static children write a fixed table string plus an identifier,
                                // then stop the child loop. The identifier is column 0 when
                                // markerFound is set and column 11 otherwise, and which table
                                // string is used depends on whether the child value matched and on
                                // a substring of the qualifier.
                                if (childValue == columnValue)
                                {
                                    if (markerFound)
                                    {
                                        if (childValueTag.Qualifier.Contains(HiddenStrings.StringTable.GetString(18406)))
                                        {
                                            TransmittedData.Append(HiddenStrings.StringTable.GetString(18434) + ((object[])details)[0].ToString());
                                            break;
                                        }
                                        if (childValueTag.Qualifier.Contains(HiddenStrings.StringTable.GetString(18462)))
                                        {
                                            TransmittedData.Append(HiddenStrings.StringTable.GetString(18490) + ((object[])details)[0].ToString());
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        // Without the marker, the fallback identifier comes from
                                        // column 11.
                                        if (childValueTag.Qualifier.Contains(HiddenStrings.StringTable.GetString(18518)))
                                        {
                                            TransmittedData.Append(HiddenStrings.StringTable.GetString(18546) + ((object[])details)[11].ToString());
                                            break;
                                        }
                                        if (childValueTag.Qualifier.Contains(HiddenStrings.StringTable.GetString(18574)))
                                        {
                                            TransmittedData.Append(HiddenStrings.StringTable.GetString(18602) + ((object[])details)[11].ToString());
                                            break;
                                        }
                                    }
                                }
                                else if (markerFound)
                                {
                                    // With no value match but the marker set, the column 0
                                    // identifier is used with a different pair of table strings.
                                    if (childValueTag.Qualifier.Contains(HiddenStrings.StringTable.GetString(18630)))
                                    {
                                        TransmittedData.Append(HiddenStrings.StringTable.GetString(18658) + ((object[])details)[0].ToString());
                                        break;
                                    }
                                    if (childValueTag.Qualifier.Contains(HiddenStrings.StringTable.GetString(18686)))
                                    {
                                        TransmittedData.Append(HiddenStrings.StringTable.GetString(18714) + ((object[])details)[0].ToString());
                                        break;
                                    }
                                }
                                else
                                {
                                    // The same substrings are checked without the marker and with
                                    // no value match, and column 11 is appended.
                                    if (childValueTag.Qualifier.Contains(HiddenStrings.StringTable.GetString(18742)))
                                    {
                                        TransmittedData.Append(HiddenStrings.StringTable.GetString(18770) + ((object[])details)[11].ToString());
                                        break;
                                    }
                                    if (childValueTag.Qualifier.Contains(HiddenStrings.StringTable.GetString(18798)))
                                    {
                                        TransmittedData.Append(HiddenStrings.StringTable.GetString(18826) + ((object[])details)[11].ToString());
                                        break;
                                    }
                                }
                            }
                            // A matched nested entry goes on to the next value tag and never
                            // reaches the break below.
                            continue;
                        }

                        // A nested entry that does not match ends the loop with a table string,
                        // unless the selected value is one of two table strings.
                        if (selectedValue != HiddenStrings.StringTable.GetString(18854) && selectedValue != HiddenStrings.StringTable.GetString(18866))
                        {
                            TransmittedData.Append(HiddenStrings.StringTable.GetString(18878));
                            break;
                        }
                    }

                    // Each ValueBased tag ends its line here. Tags of any type not handled above
                    // produce no output at all.
                    TransmittedData.AppendLine(string.Empty);
                }
            }

            // The trailer is written on every path that reaches this point, including when the tag
            // list is empty.
            TransmittedData.Append(HiddenStrings.StringTable.GetString(18894) + Environment.NewLine);

            return TransmittedData.ToString();

        }
    }
}

/*
 * Turns delimited text into a string-to-string collection and back, using the field and row
 * delimiter characters set in the constructor. Parse(string) splits the text on the row delimiter
 * and each non-blank row on the field delimiter, storing the first part as key and the second as
 * value, replacing any earlier value for that key. Parse(string[]) does the same for rows already
 * split. ToString writes the entries back in the same layout. Both Parse methods swallow any
 * exception, so a bad row stops parsing but keeps the pairs stored before it.
 */
using System;
using System.Text;
using System.Collections.Specialized;
using System.Linq;

namespace Common
{
    /// <summary>
    /// a string to string collection
    /// </summary>
    public class NameValuePairs : System.Collections.Specialized.NameValueCollection
    {
        public char m_FieldDelim;
        public char m_RowDelim;

        public NameValuePairs(char fieldDelimiter, char rowDelimiter)
            : base()
        {
            m_RowDelim = rowDelimiter;
            m_FieldDelim = fieldDelimiter;
        }

        private void ParseType1(string s)
        {
            string[] ss;

            int i;
            char[] chars;

            if (s == null)
            {
                return;
            }

            if (s.Trim().Length == 0)
            {
                return;
            }

            chars = new char[2];

            chars[0] = m_RowDelim;
            chars[1] = m_FieldDelim;

            ss = s.Split(chars);

            // Splitting on both delimiters at once gives alternating name and value tokens, so an
            // odd count cannot pair up and nothing is added; with '=' and ';', "a=1;b=2" gives
            // four tokens, two pairs.
            if ((ss.Length % 2) != 0)
            {
                return;
            }

            i = 0;
            //add all the strings to this collection
            while (i < ss.Length - 1)
            {
                if ((ss[i] != null) && (ss[i + 1] != null))
                {
                    // Add appends rather than replaces, so a repeated name collects several
                    // values; names are trimmed and upper-cased, values only trimmed.
                    this.Add(ss[i].Trim().ToUpper(),
                        ss[i + 1].Trim());
                }
                i += 2;
            }
        }

        public void Parse(string s)
        {
            try
            {
                string[] ss;
                string[] fields;

                ss = s.Split(new char[] { m_RowDelim });

                foreach (string field in ss)
                {
                    if (field.Trim().Length == 0)
                    {
                        continue;
                    }
                    fields = field.Split(new char[] { m_FieldDelim });
                    // A row without the field delimiter makes fields[1] throw, ending the parse;
                    // text after a second field delimiter is dropped.
                    this[fields[0]] = fields[1];
                }
            }
            catch (Exception)
            {
            }
        }

        public void Parse(string[] s)
        {
            string[] ss;
            string[] fields;

            try
            {
                ss = s;
                // Unlike Parse(string), blank rows are not skipped here, so an empty element
                // throws and stops the parse.
                foreach(string field in ss)
                {
                    fields = field.Split(new char[] { m_FieldDelim});
                    this[fields[0]] = fields[1];
                }
            }
            catch(Exception)
            {}
        }

        override public string ToString()
        {
            StringBuilder s;
            string[] strings;
            string t;
            int i;

            strings = this.AllKeys;
            i = 0;
            if (strings.Length > 0)
            {
                //new stringbuilder
                s = new StringBuilder();
                while (i <= strings.Length - 1)
                {
                    t = strings[i];
                    s.Append(t);
                    s.Append(m_FieldDelim);
                    // For a key holding several values the indexer joins them with commas; every
                    // entry, including the last, is followed by the row delimiter.
                    s.Append(this[t]);
                    s.Append(m_RowDelim);
                    i++;
                }
                return s.ToString();
            }
            return string.Empty;
        }
    }
}

/*
 * Holds the four parts of a database login and converts them to and from a pipe-separated text of
 * key=value pairs. ToString writes the same keys that Parse reads, so for values without '|' or
 * '=' its output parses back into the same fields. ToUIString writes the same shape with the
 * password masked for display.
 */
using System;
using System.Linq;

namespace Common
{
    [Serializable]
    public class DBInfo
    {
        public string ServerName;
        public string Database;
        public string UserId;
        public string Password;

        public DBInfo()
        {
        }

        public DBInfo(string server, string database, string userid, string password)
        {
            ServerName = server;
            Database = database;
            UserId = userid;
            Password = password;
        }

        /// <summary>
        /// Splits on '|', then each item on '=', and copies the text after the first '=' into the
        /// field whose key matches exactly, case included. Unknown keys are ignored, and a repeated
        /// key overwrites the earlier value. For example "Server=s1|Initial Catalog=d1" gives
        /// ServerName s1 and Database d1, leaving UserId and Password null.
        /// </summary>
        public static DBInfo Parse(string dbInfo)
        {
            string[] s = dbInfo.Split('|');

            string[] t;

            DBInfo DbInfo = new DBInfo();

            foreach (var item in s)
            {
                t = item.Split('=');
                if (t[0] == "Initial Catalog")
                {
                    DbInfo.Database = t[1].ToString();
                }
                if (t[0] == "User ID")
                {
                    DbInfo.UserId = t[1].ToString();
                }
                if (t[0] == "password")
                {
                    DbInfo.Password = t[1].ToString();
                }
                if (t[0] == "Server")
                {
                    DbInfo.ServerName = t[1].ToString();
                }
            }
            return DbInfo;
        }

        public string ToUIString()
        {
            string[] s = new string[7];
            s[0] = "Server=";
            s[1] = ServerName;
            s[2] = "|Initial Catalog=";
            s[3] = Database;
            s[4] = "|User ID=";
            s[5] = UserId;
            s[6] = "|password=";
            // Adds one asterisk per password character, so "abc" shows as "|password=***"; a null
            // password leaves just "|password=".
            for (int i = 0; Password != null && i < Password.Length; i++)
            {
                s[6] += "*";
            }
            // string.Concat treats null entries as empty, so unset fields produce an empty value
            // after their key.
            string e = string.Concat(s);
            return e;
        }
        public override string ToString()
        {
            string[] s = new string[8];
            s[0] = "Server=";
            s[1] = ServerName;
            s[2] = "|Initial Catalog=";
            s[3] = Database;
            s[4] = "|User ID=";
            s[5] = UserId;
            s[6] = "|password=";
            s[7] = Password;
            string e = string.Concat(s);
            return e;
        }
    }
}

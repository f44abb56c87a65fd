using System;
using System.Data;
using System.Xml;
using System.Management;
using System.Windows.Forms;

namespace Navigator.Common
{
    public partial class GenericFunctions
    {
        /// <summary>
        /// Get the value of the element based on the node
        /// </summary>
        /// <param name="Node">Element to find</param>
        /// <param name="Xml">Xml to look in</param>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetElementValueByNode(string Node, XmlDocument Xml)
        {
            string res = String.Empty;
            XmlNodeList nodes;

            nodes = Xml.SelectNodes(Node);

            // No match gives an empty string, never null, so callers cannot tell a missing element
            // from an empty one.
            if (nodes.Count > 0)
            {
                try
                {
                    // Get the first node in the list and return its value
                    if (nodes.Item(0).InnerText != null)
                    {
                        res = nodes.Item(0).InnerText;
                    }
                }
                catch (Exception)
                {
                    res = "";
                }
            }

            return res;
        }


        /// <summary>
        /// Get the XML value of the element based on the node
        /// </summary>
        /// <param name="Node">Element to find</param>
        /// <param name="Xml">Xml to look in</param>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetXMLValueByNode(string Node, XmlDocument Xml)
        {
            string res = String.Empty;

            XmlNodeList nodes = Xml.SelectNodes(Node);

            // Get the first node in the list and return its XML
            if (nodes.Count > 0)
            {
                XmlNode node = nodes.Item(0);

                // OuterXml includes the element's own tags and attributes, so <a>1</a> comes back
                // whole and not as "1".
                res = node.OuterXml;
            }

            return res;
        }

        /// <summary>
        /// Get the value of the desired element based on the node
        /// </summary>
        /// <param name="Node">Element to find</param>
        /// <param name="Xml">Xml to look in</param>
        /// <param name="Index">The index where the element occurs in the node</param>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetElementValueByNode(string Node, XmlDocument Xml, int Index)
        {
            string res = String.Empty;
            XmlNodeList nodes;
            XmlNode node;

            nodes = Xml.SelectNodes(Node);

            if (nodes.Count > 0)
            {
                // Index is not checked against the match count: an Index past the last match, or a
                // match with no children, throws instead of returning an empty string.
                node = nodes.Item(Index).ChildNodes.Item(0);

                // Only a first child that is a text node is read; if the element starts with a
                // child element or a comment, the result stays empty.
                if (node.Name == "#text")
                {
                    res = node.InnerText;
                }
            }

            return res;
        }

        /// <summary>
        /// The Configuration dataset describing the navigator configuration
        /// </summary>
        private static DataSet euHKpfAmp;
        private static DataSet r9siBMKjV;

        public static DataSet NavigatorConfiguration
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return euHKpfAmp; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { euHKpfAmp = value; }
        }

        /// <summary>
        /// Holds the service's configuration data set; like NavigatorConfiguration it is static, so
        /// one value is shared by every caller in the process.
        /// </summary>
        public static DataSet ServiceConfiguration
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return r9siBMKjV; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { r9siBMKjV = value; }
        }

#if false // One GetMACAddress is built: the one in GenericFunctions.LoadConfiguration.cs.
        /// <summary>
        /// Get the MAC address for the current system
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetMACAddress()
        {
            try
            {
                var manager = new ManagementClass("Win32_NetworkAdapterConfiguration");
                var adapters = manager.GetInstances();

                var mac = String.Empty;

                foreach (ManagementObject adapter in adapters)
                {
                    // The first IP-enabled adapter wins; later adapters are still visited only so
                    // that each one gets disposed.
                    if (mac == String.Empty)
                    {
                        // IPEnabled is unboxed straight to bool, so an instance without that value
                        // throws and is reported through the catch below.
                        if ((bool)adapter["IPEnabled"] == true)
                        {
                            mac = adapter["MacAddress"].ToString();
                        }
                    }

                    adapter.Dispose();
                }

                // An empty string means no adapter was IP-enabled.
                return mac;
            }
            catch (Exception ex)
            {
                // Only the message is kept; the original exception type and stack trace are lost
                // to callers.
                throw new Exception(ex.Message);
            }
        }
#endif
    }
}

namespace Pritatro.CommonCPS.Server.EntityModel
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;

    using Pritatro.CommonCPS.Server.EntityModel.DBNodeDataModels;

    /// <summary>
    /// Query node extentions
    /// </summary>
    public static class QueryNodeExtentions
    {
        /// <summary>
        /// Add child node to <see cref="QueryNode"/> instance.
        /// </summary>
        /// <param name="node"> The <see cref="QueryNode"/> instance</param>
        /// <param name="childNode">The child node instance.</param>
        public static void AddChildNode(this QueryNode node, QueryNode childNode)
        {
            // The child list is created on first use, so a node with no children can keep a null
            // list.
            if (node.ChildNodeList == null)
            {
                node.ChildNodeList = new List<QueryNode>();
            }

            node.ChildNodeList.Add(childNode);
        }

        /// <summary>
        /// Add child nodes to <see cref="QueryNode"/> instance.
        /// </summary>
        /// <param name="node"> The <see cref="QueryNode"/> instance</param>
        /// <param name="childNodes">The child nodes instance.</param>
        public static void AddChildNode(this QueryNode node, params QueryNode[] childNodes)
        {
            // An empty params array still leaves the node with an empty, non-null child list.
            if (node.ChildNodeList == null)
            {
                node.ChildNodeList = new List<QueryNode>();
            }

            foreach (var childNode in childNodes)
            {
                node.ChildNodeList.Add(childNode);
            }
        }

        /// <summary>
        /// Convert query node instance to Xml.
        /// </summary>
        /// <param name="node">Query node instance</param>
        /// <returns>String content of query node in Xml.</returns>
        public static string ToXML(this QueryNode node)
        {
            // The serializer uses the runtime type, so a subclass instance is written with its own
            // members.
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(node.GetType());

            // InvariantCulture keeps the XML text the same whatever the server's culture.
            using (StringWriter stream = new StringWriter(CultureInfo.InvariantCulture))
            {
                serializer.Serialize(stream, node);

                return stream.ToString();
            }
        }

        /// <summary>
        /// Convert Xml to query node instance.
        /// </summary>
        /// <param name="xml">Xml string</param>
        /// <returns>The query node instance</returns>
        public static QueryNode ToObject(this string xml)
        {
            // Always reads the root as QueryNode; XML for another root type fails here or gives
            // null from the cast.
            var serializer = new System.Xml.Serialization.XmlSerializer(typeof(QueryNode));

            using (StringReader reader = new StringReader(xml))
            {
                return serializer.Deserialize(reader) as QueryNode;
            }
        }

        /// <summary>
        /// Serialize Properties.
        /// </summary>
        /// <param name="node">The query node instance</param>
        /// <returns>Byte array</returns>
        public static byte[] Serialize(this QueryNode node)
        {
            // The byte form is zipped, so it can only be read back by Deserialize below, not by
            // ToObject.
            return ConfigurationDataModelUtils.SerializeAndZip(node);
        }

        /// <summary>
        /// Deserialize Properties.
        /// </summary>
        /// <param name="DataSource">Source byte array.</param>
        /// <returns>The query node instance</returns>
        public static QueryNode Deserialize(this byte[] DataSource)
        {
            return ConfigurationDataModelUtils.DeserializeAndUnzip<QueryNode>(DataSource);
        }

        /// <summary>
        /// Union operation.
        /// </summary>
        /// <param name="node">The query node instance</param>
        /// <param name="targetSet">Source set.</param>
        public static void UnionOp(this QueryNode node, List<Guid> targetSet)
        {
            // A null result set is treated as empty before the set operation.
            if (node.ResultSet == null)
            {
                node.ResultSet = new List<Guid>();
            }

            // Union drops duplicates and keeps first-seen order: the node's own ids first, then
            // new ones from targetSet.
            node.ResultSet = node.ResultSet.Union(targetSet).ToList();
        }

        /// <summary>
        /// Intersect operation.
        /// </summary>
        /// <param name="node">The query node instance</param>
        /// <param name="targetSet">Source set.</param>
        public static void IntersectOp(this QueryNode node, List<Guid> targetSet)
        {
            // With a null or empty result set, the intersection is always empty whatever targetSet
            // holds.
            if (node.ResultSet == null)
            {
                node.ResultSet = new List<Guid>();
            }

            // Duplicates are removed and the order of the node's own ids is kept.
            node.ResultSet = node.ResultSet.Intersect(targetSet).ToList();
        }
    }
}

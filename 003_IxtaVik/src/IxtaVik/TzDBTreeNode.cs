/*
 * Models a tree of data-row records: each node owns a child collection, and each collection knows
 * the node that owns it. Both share one interface, which supplies each new node's data row. Nodes
 * are made through a collection's NewNode, which links the new node to that collection but does
 * not add it to the list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IxtaVik
{
    public class TzDBTreeNode
    {
        private TzDBTreeNodes m_nodes;
        private TzDBTreeNodes m_parentNodes;
        private ITzDBTreeNode m_nodeInterface;
        public int ItemID;
        private TzDataRow m_dataRow;

        /// <summary>
        /// The data row is fetched once here and kept for the node's lifetime. The child collection
        /// is owned by this node and passes on the same interface.
        /// </summary>
        public TzDBTreeNode(TzDBTreeNodes parentCollection, ITzDBTreeNode nodeInterface)
        {
            m_nodeInterface = nodeInterface;
            m_dataRow = nodeInterface.GetDataRow();
            m_parentNodes = parentCollection;
            m_nodes = new TzDBTreeNodes(this, m_nodeInterface);

        }

        public TzDataCell this[string name]
        {
            get
            {
                return DataRow[name];
            }
        }

        public TzDataCell this[Enum enumValue]
        {
            get
            {
                return DataRow[enumValue];
            }
        }

        public TzDataRow DataRow
        {
            get
            {
                return m_dataRow;
            }
            // The incoming row is copied into the held row, so the node keeps its own row object
            // instead of storing the caller's.
            set
            {
                value.CopyTo(m_dataRow);
            }
        }

        public TzDBTreeNodes Nodes
        {
            get
            {
                return m_nodes;
            }
        }

        public TzDBTreeNode Owner
        {
            get
            {
                return m_parentNodes.Owner;
            }
        }

        /// <summary>
        /// Returns -1 when the parent collection has no owner node.
        /// </summary>
        public int ParentID
        {
            get
            {
                if (Owner != null)
                    return Owner.ItemID;
                else
                    return -1;
            }
        }

        /// <summary>
        /// List.IndexOf gives -1 until this node has been added to its parent collection.
        /// </summary>
        public int Order
        {
            get
            {
                return m_parentNodes.IndexOf(this);
            }
        }
    }

    public class TzDBTreeNodes: List<TzDBTreeNode>
    {
        private TzDBTreeNode m_ownerNode;
        private ITzDBTreeNode m_nodeInterface;

        internal TzDBTreeNodes(TzDBTreeNode ownerNode, ITzDBTreeNode nodeInterface)
        {
            m_ownerNode = ownerNode;
            m_nodeInterface = nodeInterface;
        }

        public TzDBTreeNode Owner
        {
            get
            {
                return m_ownerNode;
            }
        }

        /// <summary>
        /// The new node points to this collection but is not added to it, so the caller must Add it
        /// before Order reflects its position.
        /// </summary>
        public TzDBTreeNode NewNode()
        {
            return new TzDBTreeNode(this, m_nodeInterface);
        }

    }

}

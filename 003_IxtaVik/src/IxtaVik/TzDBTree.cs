/*
 * Turns a flat table of rows, read through ITzDBTreeNode as item ID, parent item FID and order,
 * into a node tree and back. Load groups rows by parent FID and descends from the -1 group,
 * sorting siblings by ItemOrder, pushing parent fields down and rolling summary fields up. Save
 * writes the nodes parent-first into a new table. FindNode and GetSubIDList search the loaded tree
 * depth-first.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace IxtaVik
{

	public class TzDBTree
	{
		private TzDBTreeNodes m_nodes;
		private ITzDBTreeNode m_nodeInterface;

		public TzDBTree(ITzDBTreeNode nodeInterface)
		{
			m_nodeInterface = nodeInterface;
			m_nodes = new TzDBTreeNodes(null, m_nodeInterface);
		}

		public TzDBTreeNodes Nodes
		{
			get
			{
				return m_nodes;
			}
		}

		private TzDataRow GetNodeFrom(TzDataRow dr)
		{
			TzDataRow row = m_nodeInterface.GetDataRow();
			dr.CopyTo(row);
			return row;
		}

		private class NodeHelper : IComparable
		{
			public readonly TzDataRow DataRow;
			public NodeHelper(TzDataRow row)
			{
				DataRow = row;
			}
		
			#region IComparable Members
			public int CompareTo(object obj)
			{
				// Orders by ItemOrder ascending, e.g. orders 3 and 1 give 2, so the order-1 row
				// sorts first.
				return (this.DataRow as ITzDBTreeNode).ItemOrder - ((obj as NodeHelper).DataRow as ITzDBTreeNode).ItemOrder;
			}

			#endregion
		}

		/// <summary>
		/// Maps each ParentItemFID to the list of rows under it, kept in table order until
		/// LoadLevel sorts them.
		/// </summary>
		private Hashtable GetLevelNodes(TzDataTable dtTreeView)
		{
			Hashtable nodes = new Hashtable();
			TzDataRow dr;
			ArrayList al;
			foreach(TzDataRow row in dtTreeView.Rows)
			{
				dr = GetNodeFrom(row);
				if(nodes.ContainsKey((dr as ITzDBTreeNode).ParentItemFID))
				{
					al = nodes[(dr as ITzDBTreeNode).ParentItemFID] as ArrayList;
				}
				else
				{
					al = new ArrayList();
					nodes.Add((dr as ITzDBTreeNode).ParentItemFID, al);
				}
				al.Add(new NodeHelper(dr));
			}
			return nodes;
		}

		/// <summary>
		/// level is the parent item ID whose children are loaded; rows whose parent is never
		/// reached from -1 are left out of the tree.
		/// </summary>
		private void LoadLevel(TzDBTreeNodes nodes, int level, Hashtable nodesHash, TzDBTreeNode parentNode)
		{
			if (nodesHash.ContainsKey(level))
			{
				ArrayList al = nodesHash[level] as ArrayList;
				al.Sort();
				TzDBTreeNode node;
				foreach (NodeHelper helper in al)
				{
					node = nodes.NewNode();
					node.ItemID = (helper.DataRow as ITzDBTreeNode).ItemID;
					node.DataRow = helper.DataRow;
					nodes.Add(node);
					// Parent fields are copied before recursion, so grandchildren inherit the
					// values already set on this node.
					if (parentNode != null)
						SetParentFields(parentNode, node);
					// A child with ItemID -1 would look up the root group again, so it gets no
					// children.
					if (node.ItemID != -1)
						LoadLevel(node.Nodes, node.ItemID, nodesHash, node);
					// Summing after the recursion rolls totals bottom-up: with leaves 5 and 7
					// under B, B has already absorbed both before B is added to its parent.
					if (parentNode != null)
						AddSummary(parentNode, node);
				}
			}
		}
		
		/// <summary>
		/// Refreshes the row's ID, parent and order from the node, then adds its children, so each
		/// parent row precedes its descendants.
		/// </summary>
		private void SaveNode(TzDBTreeNode node, TzDataTable dtTreeView)
		{
			TzDataRow dr=node.DataRow;
			(dr as ITzDBTreeNode).ItemID=node.ItemID;
			(dr as ITzDBTreeNode).ParentItemFID = node.ParentID;
			(dr as ITzDBTreeNode).ItemOrder = node.Order;
			dtTreeView.Rows.Add(dr);
			SaveNodes(node.Nodes, dtTreeView);
		}
		
		private void SaveNodes(TzDBTreeNodes nodes, TzDataTable dtTreeView)
		{
			foreach(TzDBTreeNode node in nodes)
			{
				SaveNode(node, dtTreeView);
			}
		}

		private void AddSummary(TzDBTreeNode parentNode, TzDBTreeNode childNode)
		{
		
			foreach(Enum en in (parentNode.DataRow as ITzDBTreeNode).GetSummaryFields())
			{
				((parentNode.DataRow as ITzDBTreeNode)).AddSummary(en,  childNode.DataRow[en].Value);
			}
			
		}

		private void SetParentFields(TzDBTreeNode parentNode, TzDBTreeNode childNode)
		{

			foreach (Enum en in ((parentNode.DataRow as ITzDBTreeNode)).GetParentFields())
			{
				childNode[en].Value = parentNode[en].Value;
			}

		}

		private List<int> GetSubID(TzDBTreeNodes nodes)
		{
			List<int> LstSubNodesID = new List<int>();
			foreach(TzDBTreeNode node in nodes)
			{
				LstSubNodesID.Add(node.ItemID);
				LstSubNodesID.AddRange(GetSubID(node.Nodes));
			}
			return LstSubNodesID;
		}

		public void Load(DataTable dtTreeView)
		{
			Load(new TzDataTable(dtTreeView));
		}

		public void Load(TzDataTable dtTreeView)
		{
			Nodes.Clear();
			LoadLevel(m_nodes, -1, GetLevelNodes(dtTreeView), null);
		}

		public TzDataTable Save()
		{
			TzDataTable dtTreeView = new TzDataTable(m_nodeInterface.GetDataRow().TableEnum);
			dtTreeView.Rows.Clear();
			SaveNodes(m_nodes, dtTreeView);
			return dtTreeView;
		}

		/// <summary>
		/// Normalizes a table: rows come back in tree order with parent fields and summaries
		/// applied and unreachable rows dropped.
		/// </summary>
		public TzDataTable BuildFixed(TzDataTable dtTreeView)
		{
			Load(dtTreeView);
			return Save();
		}

		/// <summary>
		/// Returns all descendant IDs depth-first, excluding the parent itself; an unknown ID gives
		/// an empty list.
		/// </summary>
		public List<int> GetSubIDList(int parentItemID)
		{
			TzDBTreeNode foundNode = FindNode(parentItemID, Nodes);
			if (foundNode != null)
				return GetSubID(foundNode.Nodes);
			return new List<int>();
		}

		public TzDBTreeNode FindNode(int ID, TzDBTreeNodes nodes)
		{
			TzDBTreeNode result;
			foreach(TzDBTreeNode node in nodes)
			{
				if(node.ItemID==ID)
					return node;
				result=FindNode(ID, node.Nodes);
				if(result!=null)
					return result;
			}
			return null;
		}
	}

}

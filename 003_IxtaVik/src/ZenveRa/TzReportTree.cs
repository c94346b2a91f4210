/*
 * Provides a report tree control: TzReportTree hosts a TzReportTreeBase that fills its area,
 * passes most properties straight through to it and re-raises its select, check, label-edit and
 * cross-tree drop events. TzReportTreeBase lets the user reorder nodes by dragging. OnMouseDown
 * arms a drag, OnDragEnter locks selection, OnDragOver checks whether the target accepts the node
 * and draws a green arrow indicator, and OnDragDrop moves the node, hands the move to
 * ConfigManager and unlocks selection. Node tags set the rules: untagged nodes accept children,
 * TzReportInfo tags mark reports, and other tags such as TzReportGroup mark group nodes.
 * ConfigManager must be assigned before any label edit, drop or deletion reaches it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using IxtaVik;

namespace ZenveRa
{
	public class TzReportTree : UserControl
	{

		protected TzReportTreeBase tree;
		public static bool toSaveConfigBeforeGetList = true;

		public event NodeFromOtherTreeDroppedEventHandler NodeFromOtherTreeDropped;
		/// <summary>
		/// These events are re-raised with the inner TzReportTreeBase as sender, not this control.
		/// </summary>
		public event TreeViewEventHandler AfterSelect;
		public event TreeViewEventHandler AfterCheck;
        public event NodeLabelEditEventHandler AfterLabelEdit;
		
		public bool ShowPlusMinus
		{
			get
			{
				return tree.ShowPlusMinus;
			}
			set
			{
				tree.ShowPlusMinus = value;
			}
		}

        public bool Scrollable
        {
            get
            {
                return tree.Scrollable;
            }
            set
            {
                tree.Scrollable = value;
            }
        }

        public bool HideSelection
        {
            get
            {
                return tree.HideSelection;
            }
            set
            {
                tree.HideSelection = value;
            }
        }

		public TzReportGroup ReportGroup
		{
			get
			{
				return tree.reportGroup;
			}
			set
			{
				tree.reportGroup = value;
			}
		}

		TzEventLocker lockSelect
		{
			get
			{
				return tree.lockSelect;
			}
		}


		public TzTreeConfigManager ConfigManager
		{
			get
			{
				return tree.ConfigManager;
			}
			set
			{
				tree.ConfigManager = value;
			}
		}

		public ImageList ImageList 
		{
			get
			{
				return tree.ImageList;
			}
			set
			{
				tree.ImageList = value;
			}
		}

		public TreeNodeCollection Nodes
		{
			get
			{
				return tree.Nodes;
			}
		}

		/// <summary>
		/// While true, the inner tree permits label editing even when the click that started the
		/// edit changed the selection.
		/// </summary>
		public bool AfterCreateNewFolder
		{
			get
			{
				return tree.afterCreateNewFolder;
			}
			set
			{
				tree.afterCreateNewFolder = value;
			}
		}


		#region Public getters/setters
		public bool CheckBoxes
		{
			get
			{
				return tree.CheckBoxes;
			}
			set
			{
				tree.CheckBoxes = value;
			}
		}

		public bool LabelEdit
		{
			get
			{
				return tree.LabelEdit;
			}
			set
			{
				tree.LabelEdit = value;
			}
		}

		public TreeNode SelectedNode
		{
			get
			{
				return tree.SelectedNode;
			}
			set
			{
				tree.SelectedNode = value;
			}
		}
		#endregion

		
		/// <summary>
		/// Initializes the nodes and links with the ControlEvents.
		/// </summary>
		public TzReportTree()
		{
			// The inner tree is docked to fill this control and its events are routed to the
			// handlers below. Setting ReportGroup to ALL makes drag-over work out each node's
			// group from its tag or ancestors, instead of treating the whole tree as one group.
			tree = new TzReportTreeBase();
			tree.Dock = DockStyle.Fill;
			this.Controls.Add(tree);
			tree.NodeFromOtherTreeDropped += new NodeFromOtherTreeDroppedEventHandler(tree_NodeFromOtherTreeDropped);
			tree.BeforeSelect += new TreeViewCancelEventHandler(OnTreeBeforeSelect);
			tree.AfterSelect += new TreeViewEventHandler(OnAfterSelect);
            tree.AfterCheck += new TreeViewEventHandler(tree_AfterCheck);
            tree.AfterLabelEdit += new NodeLabelEditEventHandler(OnAfterLabelEdit);

            this.tree.MouseDoubleClick += new MouseEventHandler(OnMouseDoubleClick);
			this.tree.MouseDown += new MouseEventHandler(OnMouseDown);
			
			ReportGroup = TzReportGroup.ALL;
		}

        /// <summary>
        /// These are empty here; subclasses override them to react to clicks and pending selections
        /// on the inner tree.
        /// </summary>
        protected virtual void OnMouseDown(object sender, MouseEventArgs e)
        {
        }
        protected virtual void OnMouseDoubleClick(object sender, MouseEventArgs e)
        {
        }
		protected virtual void OnTreeBeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
		}

        /// <summary>
        /// Reached only for label edits that the inner tree passes to its base handler, which it
        /// skips for untagged nodes that received a new label.
        /// </summary>
        protected virtual void OnAfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if(AfterLabelEdit!=null)
                AfterLabelEdit(sender,e);
        }

        void tree_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if(AfterCheck!=null)
                AfterCheck(sender,e);
        }

		protected virtual void OnAfterSelect(object sender, TreeViewEventArgs e)
		{
			if(AfterSelect!=null)
				AfterSelect(sender, e);
		}

		void tree_NodeFromOtherTreeDropped(TreeNode node)
		{
			if(NodeFromOtherTreeDropped!=null)
				NodeFromOtherTreeDropped(node);
		}

		public void BeginUpdate()
		{
			tree.BeginUpdate();
		}

		public void EndUpdate()
		{
			tree.EndUpdate();
		}

		/// <summary>
		/// toRemove is passed on, so callers can delete the configuration entry of a node that is
		/// already detached from the view.
		/// </summary>
		protected void DeleteNode(TreeNode node, bool toRemove)
		{
			tree.DeleteNode(node, toRemove);
		}

	}

	/// <summary>
	/// Enables the user to select a single node in a tree of nodes, where each node 
	/// except the root node has one parent node and zero or more child nodes.
	/// </summary>
	public class TzReportTreeBase : TreeView
	{
		/// <summary>
		/// Set by a single left click in OnMouseDown and cleared once a drag has run, so a drag
		/// starts only from such a click.
		/// </summary>
		bool canDrag;

		/// <summary>
		/// Node and position the drop indicator was last drawn for; DrawArray reads both, so
		/// erasing repaints exactly what was shown.
		/// </summary>
		TreeNode m_DragNode = null;
		TzTreeSelectedType m_WorkType;

		/// <summary>
		/// ALL means groups are worked out per node during drag-over; any other value makes every
		/// node count as that one group.
		/// </summary>
		public TzReportGroup reportGroup;
        public TzTreeConfigManager ConfigManager;

        public bool afterCreateNewFolder=false;

		#region Public event declaration
		//NodeFromOtherTreeDroppedEventHandler needs to be defined as public, 
		//otherwise form cannot access it when it subscribes to the event
		public event NodeFromOtherTreeDroppedEventHandler NodeFromOtherTreeDropped;
		#endregion

		#region Public locker
		/// <summary>
		/// When locked, the standard AfterSelect event is not fired.
		/// </summary>
		public TzEventLocker lockSelect = new TzEventLocker();
		#endregion

		#region Constructor
		public TzReportTreeBase()
		{
			this.AllowDrop = true;
		}
		#endregion
		
		#region On mouse down
		/// <summary>
		/// Selection before the latest mouse down; OnBeforeLabelEdit compares it with the current
		/// selection.
		/// </summary>
		TreeNode oldSelectedNode;
		Point pointDrag = Point.Empty;

		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			//Select the node on mouse down
			TreeNode newSelected = this.GetNodeAt(e.X, e.Y);
			// The old selection is captured before the node under the pointer becomes selected, so
			// a click on an already selected node leaves both equal; clicking empty space sets
			// SelectedNode to null.
			oldSelectedNode = SelectedNode;
			if(newSelected != SelectedNode)
				SelectedNode = newSelected;
			
			if(e.Button == MouseButtons.Left && e.Clicks == 1)
			{
				canDrag = true;
				pointDrag = new Point(e.X,e.Y);
			}
			base.OnMouseDown(e);
		}

		#endregion
		#region On before label edit
		protected override void OnBeforeLabelEdit(System.Windows.Forms.NodeLabelEditEventArgs e)
		{
            // Editing is refused when the click changed the selection (unless AfterCreateNewFolder
            // is set), when there is no node, or when the node carries a tag other than
            // TzReportInfo. Untagged and report nodes can therefore be renamed by clicking them
            // again once they are selected.
            if((!afterCreateNewFolder && oldSelectedNode!=SelectedNode) ||
                e.Node==null ||
                (e.Node.Tag!=null && !(e.Node.Tag is TzReportInfo)))
				e.CancelEdit=true;

			base.OnBeforeLabelEdit(e);
		}
		#endregion
        #region On after label edit
        protected override void OnAfterLabelEdit(System.Windows.Forms.NodeLabelEditEventArgs e)
        {
            // For an untagged node with a new label, the name goes to ConfigManager.SaveNode and
            // the base handler is skipped, so the AfterLabelEdit event is not raised. A null Label
            // means the edit was cancelled, and that case goes to the base handler.
            if (e.Node.Tag == null && e.Label != null)
            {
                ConfigManager.SaveNode(e.Node, e.Label);
            }
            else
                base.OnAfterLabelEdit(e);
        }
        #endregion
		#region On before select
		protected override void OnBeforeSelect(System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			// The lock is held from drag enter until the drop or the leave, so no selection change
			// goes through while a drag is over this tree.
			e.Cancel = lockSelect.Locked;

			base.OnBeforeSelect(e);
		}
		#endregion
		#region On item drag
		protected override void OnItemDrag(System.Windows.Forms.ItemDragEventArgs drgevent)
		{
			if (drgevent.Button == MouseButtons.Left && canDrag)
			{
				//Convert the node
				TreeNode node = (TreeNode)drgevent.Item;
				//Set the drag node and initiate the DragDrop
				this.DoDragDrop(node, DragDropEffects.Move);
				canDrag = false;
			}

			base.OnItemDrag(drgevent);
		}
		#endregion
		#region On drag enter
		protected override void OnDragEnter(System.Windows.Forms.DragEventArgs drgevent)
		{
			if(drgevent.Data.GetDataPresent(typeof(TreeNode)))
			{
				// Selection stays locked until OnDragLeave or OnDragDrop releases it; Copy is only
				// the starting effect, and OnDragOver replaces it as the pointer moves.
				lockSelect.Lock();
				drgevent.Effect = DragDropEffects.Copy;
			}
			
			base.OnDragEnter(drgevent);
		}
		#endregion

		#region OnDragLeave
		protected override void OnDragLeave(System.EventArgs drgevent)
		{
			if(lockSelect.Locked)
				lockSelect.Unlock();
			HideArray();
			base.OnDragLeave (drgevent);
		}
		#endregion
		#region On drag drop
		protected override void OnDragDrop(System.Windows.Forms.DragEventArgs drgevent)
		{
			if(drgevent.Data.GetDataPresent(typeof(TreeNode)))
			{
				TreeNode newNode = (TreeNode) drgevent.Data.GetData(typeof(TreeNode));
				// A node from another tree is not moved here. Subscribers receive it through
				// NodeFromOtherTreeDropped, and the method returns early without erasing the
				// indicator or calling the base handler.
				if(newNode.TreeView != this)
				{
					if(NodeFromOtherTreeDropped != null)
						NodeFromOtherTreeDropped(newNode);

					if(lockSelect.Locked)
						lockSelect.Unlock();
					
					return;
				}


				Point point = new Point(drgevent.X,drgevent.Y); 
				// Drag event coordinates are in screen space and must be converted before nodes
				// are hit-tested.
				Point clientPoint = PointToClient(point);
				TreeNode dropNode = GetNodeAt(clientPoint);

				BeginUpdate();

				// Below the last root node there is no node to hit, so the last root node becomes
				// the target; Nodes cannot be empty here, because the dragged node belongs to this
				// tree.
				if(dropNode == null)
				{
					//Special actions performed if drop point is at the end of the visible list
					Rectangle lastNodeBounds = Nodes[Nodes.Count - 1].Bounds;
					if(lastNodeBounds.Bottom <= clientPoint.Y)
						dropNode = Nodes[Nodes.Count - 1];
				}

				if(dropNode != null)
				{
					// A drop lands inside the target when the pointer is more than 2 pixels inside
					// its top and bottom edges and the target has no tag; with bounds 40 to 56, Y
					// from 43 to 53 counts as inside. Group-tagged targets take untagged or report
					// nodes as children anywhere on them. A GL_VAT_OFFICIAL_SAVED report dropped
					// beside a GL_VAT_OFFICIAL report becomes its child.
					bool asChild = clientPoint.Y > dropNode.Bounds.Top + 2 && clientPoint.Y < dropNode.Bounds.Bottom - 2 && dropNode.Tag == null;
					if(!asChild && dropNode.Tag!=null &&!(dropNode.Tag is TzReportInfo))
					{
						if(newNode.Tag==null || newNode.Tag is TzReportInfo)
							asChild = true;
					}
					else if(!asChild && dropNode.Tag!=null && dropNode.Tag is TzReportInfo && newNode.Tag!=null && newNode.Tag is TzReportInfo)
					{
						TzReportInfo drpNodeInfo = (TzReportInfo)dropNode.Tag;
						TzReportType drpNode_type = (TzReportType)drpNodeInfo["reportType"].IntValue;
						TzReportInfo curNodeInfo = (TzReportInfo)newNode.Tag;
						TzReportType curNode_type = (TzReportType)curNodeInfo["reportType"].IntValue;

						if(curNode_type==TzReportType.GL_VAT_OFFICIAL_SAVED && drpNode_type==TzReportType.GL_VAT_OFFICIAL)						
							asChild = true;
					}

					// With Top 40 and Height 16, any Y above 48 inserts after the target;
					// otherwise the node goes before it.
					bool IsBelowCenterY =
						clientPoint.Y > dropNode.Bounds.Top+dropNode.Bounds.Height/2;

					if(newNode.Parent == null)
					{
						Nodes.Remove(newNode);
						if(asChild)
							dropNode.Nodes.Add(newNode);
						else 
						{
							// The index is read after the dragged node was removed, so a sibling
							// shift is already counted. With siblings A, B, C, dropping A below C
							// removes A, C's index becomes 1, plus one gives 2, and the order ends
							// as B, C, A.
							int dropIndex = dropNode.Index;
							if(IsBelowCenterY)
								dropIndex ++;

							if(dropNode.Parent != null)
								dropNode.Parent.Nodes.Insert(dropIndex, newNode);
							else
								Nodes.Insert(dropIndex, newNode);
						}
					}
					else
					{
						// Placement is the same as above; only the collection the node leaves
						// differs.
						newNode.Parent.Nodes.Remove(newNode);
						if(asChild)
							dropNode.Nodes.Add(newNode);
						else 
						{
							int dropIndex = dropNode.Index;
							if(IsBelowCenterY)
								dropIndex ++;
							
							if(dropNode.Parent != null)
								dropNode.Parent.Nodes.Insert(dropIndex, newNode);
							else
								Nodes.Insert(dropIndex, newNode);
						}
					}
					// ConfigManager records the move only after the view is updated, using the
					// same target and flags. Unlocking comes before setting SelectedNode, so
					// OnBeforeSelect does not cancel that selection.
					ConfigManager.DragAndDrop(newNode,dropNode,asChild,IsBelowCenterY);
					//unlock the event in the tree view
					lockSelect.Unlock();
					SelectedNode = newNode;
				}

				EndUpdate();

			}
			
			// This covers drops without a TreeNode payload or without a target node, which would
			// otherwise leave the lock held.
			if(lockSelect.Locked)
				lockSelect.Unlock();

			HideArray();
			base.OnDragDrop(drgevent);
		}
		#endregion
		#region On drag over

		/// <summary>
		/// Walks up from the node until it finds a TzReportGroup tag, or a report tag whose type
		/// TzReportUtils maps to a group. It relies on such a tag existing on the node or one of
		/// its ancestors; otherwise the root's null Parent is passed on.
		/// </summary>
		TzReportGroup GetReportGroup(TreeNode node)
		{
			if(node.Tag!=null && node.Tag is TzReportGroup)
				return (TzReportGroup)node.Tag;

			if(node.Tag!=null && node.Tag is TzReportInfo)
			{
				TzReportType reportType = (TzReportType)((TzReportInfo)node.Tag)["reportType"].IntValue;
				return TzReportUtils.GetReportGroup(reportType);
			}

			return GetReportGroup(node.Parent);
		}

		/// <summary>
		/// Returns false when node is an ancestor of nodeAt, so a node cannot be dropped into its
		/// own subtree. With R over F over G, dragging R onto G checks G's parent F, then F's
		/// parent R, which matches and yields false; a root-level nodeAt always yields true.
		/// </summary>
		bool CheckForParent(TreeNode node, TreeNode nodeAt)
		{
			if(nodeAt.Parent == null) return true;
			return nodeAt.Parent != node && CheckForParent(node, nodeAt.Parent);
		}

		protected override void OnDragOver(System.Windows.Forms.DragEventArgs drgevent)
		{
			TzTreeSelectedType type = TzTreeSelectedType.None;
			TreeNode nodeSelected = null;
			if(drgevent.Data.GetDataPresent(typeof(TreeNode)))
			{
				TreeNode newNode = (TreeNode) drgevent.Data.GetData(typeof(TreeNode));
				Point point = new Point(drgevent.X,drgevent.Y); 
				Point clientPoint = PointToClient(point);
				nodeSelected = GetNodeAt(clientPoint);

				// Unlike in OnDragDrop, the tree may be empty here, because the dragged node can
				// come from another tree.
				if(nodeSelected == null && Nodes.Count > 0)
				{
					// Shows the sorting array also if leaving node is tested
					Rectangle lastNodeBounds = Nodes[Nodes.Count - 1].Bounds;
					if(lastNodeBounds.Bottom <= clientPoint.Y)
						nodeSelected = Nodes[Nodes.Count - 1];
				}

				if(nodeSelected == null)
					drgevent.Effect = DragDropEffects.None;

				bool asChild = nodeSelected != null && clientPoint.Y > nodeSelected.Bounds.Top+2 && clientPoint.Y < nodeSelected.Bounds.Bottom-2 && nodeSelected.Tag==null;
				if(nodeSelected != null && nodeSelected != newNode && CheckForParent(newNode, nodeSelected))
				{
					// When the tree is bound to one group, both sides get that group, so the group
					// comparison below always passes.
					TzReportGroup newNodeGroup = reportGroup==TzReportGroup.ALL? GetReportGroup(newNode): reportGroup;
					TzReportGroup targetNodeGroup = reportGroup==TzReportGroup.ALL? GetReportGroup(nodeSelected): reportGroup;

					bool IsAllowed = true;
					bool drgFolder = false;
					bool drpFolder = false;
					// A GL_VAT_OFFICIAL_SAVED report may only be dropped on a GL_VAT_OFFICIAL
					// report; every other report is allowed, subject to the group check.
					if(newNode.Tag!=null && newNode.Tag is TzReportInfo)
					{
						TzReportType reportType = (TzReportType)((TzReportInfo)newNode.Tag)["reportType"].IntValue;
						if(reportType==TzReportType.GL_VAT_OFFICIAL_SAVED)
							IsAllowed = false;
					
						if(nodeSelected !=null && nodeSelected.Tag is TzReportInfo)
						{
							reportType = (TzReportType)((TzReportInfo)nodeSelected.Tag)["reportType"].IntValue;
							if(reportType==TzReportType.GL_VAT_OFFICIAL)
								IsAllowed = true;
						}
					}
					else if(newNode.Tag!=null)
					{
						// When the dragged node carries a tag that is not a report, drpFolder is
						// the only way past the check below, so such a node is accepted only over
						// another node whose tag is set and is not a report.
						drgFolder = true;
						drpFolder = nodeSelected.Tag!=null && (nodeSelected.Tag as TzReportInfo)==null;
					}



					if (( IsAllowed && newNodeGroup == targetNodeGroup && drgFolder==false) || drpFolder==true)
					{
						bool IsBelowCenterY =
							clientPoint.Y > nodeSelected.Bounds.Top+nodeSelected.Bounds.Height/2;

						// The indicator is skipped when the drop would leave the node where it is:
						// below the target while the dragged node is already its next sibling, or
						// above it while it is already its previous sibling. An untagged target
						// always shows it, and above a TzReportGroup target it appears only when a
						// group-tagged node is dragged.
						if((IsBelowCenterY && nodeSelected.NextNode!=newNode) ||
							(!IsBelowCenterY && nodeSelected.PrevNode!=newNode && (asChild==true || drpFolder==true || nodeSelected.Tag==null || !(nodeSelected.Tag is TzReportGroup)) || nodeSelected.Tag==null))
							//not on the same position
						{
							drgevent.Effect = DragDropEffects.Move;
							// In is used for inside drops, Down below the target's middle and Up
							// above it.
							type = asChild?TzTreeSelectedType.In:IsBelowCenterY?TzTreeSelectedType.Down:TzTreeSelectedType.Up;
							ShowArray(nodeSelected, type);
						}
					}
					else
						drgevent.Effect = DragDropEffects.None;
				}
				else
					drgevent.Effect = DragDropEffects.None;
			}
			base.OnDragOver(drgevent);
		}

		#endregion

		#region DeleteNode
		public void DeleteNode(TreeNode node, bool toRemove)
		{
			// ConfigManager.DeleteNode runs whether or not the node is detached from the view.
			if(toRemove)
				node.Remove();
			ConfigManager.DeleteNode(node);
		}
		#endregion
	

		/// <summary>
		/// The previous indicator is erased while the old node and type are still in the fields,
		/// and only then are the fields switched and the new indicator drawn; a null node erases
		/// the indicator and clears the fields.
		/// </summary>
		private void ShowArray(TreeNode node, TzTreeSelectedType type)
		{
			if(node != null) // a node is selected
			{
				if(m_DragNode != null)   // another is selected and must be updated first
				{
					DrawArray(false);
					m_DragNode = node; m_WorkType = type; 
					DrawArray(true);
				}
				else
				{
					// No old selection,
					m_DragNode = node; m_WorkType = type;
					DrawArray(true);
				}
			}
			else
				if(m_DragNode != null)
			{
				DrawArray(false);
				m_DragNode = node; m_WorkType = type;
			}
		}

		/// <summary>
		/// Erases without clearing m_DragNode, so a later ShowArray erases the same spot once more
		/// before drawing.
		/// </summary>
		private void HideArray()
		{
			if(m_DragNode != null)
				DrawArray(false);
		}

		/// <summary>
		/// Drawing in the control's BackColor erases, so hiding repeats the same geometry as
		/// showing.
		/// </summary>
		private void DrawArray(bool state)
		{
			// state = true display / false hide
			Graphics g = this.CreateGraphics();
			Color c = (state) ? Color.LimeGreen : this.BackColor;
			SolidBrush b = new SolidBrush(c);
			Pen drawPen = new Pen(c,1);
			Point arrayPoint = Point.Empty;
			int w = 12; int h = 6; // array size
			int gapX = 8; int lineWidth = 10; // drawing space
			switch (m_WorkType)
			{
				case TzTreeSelectedType.Up: // left pointing
				{
					// The line runs along the target's top edge, starting 11 pixels left of it and
					// spanning its width plus 10; the arrow sits 8 pixels right of whichever
					// reaches further right, the target or the visible node above it.
					TreeNode upperTreeNode = m_DragNode;
					TreeNode prevTreenode = m_DragNode.PrevVisibleNode;
					int intMaxX = upperTreeNode.Bounds.Right;
					if(prevTreenode != null)
						intMaxX = (upperTreeNode.Bounds.Right > prevTreenode.Bounds.Right) ? upperTreeNode.Bounds.Right : prevTreenode.Bounds.Right;
					int lineWidthNode = m_DragNode.Bounds.Width + lineWidth;
					int intLineHeight = m_DragNode.Bounds.Height;
					Point leftLinePoint = new Point(upperTreeNode.Bounds.Left - lineWidth - 1,upperTreeNode.Bounds.Top);
					Point rightLinePoint = new Point(leftLinePoint.X + lineWidthNode,leftLinePoint.Y);
					arrayPoint = new Point(intMaxX + gapX,rightLinePoint.Y);
					g.DrawLine(drawPen,leftLinePoint,rightLinePoint);
					break;
				}
				case TzTreeSelectedType.In:
				{
					// No line is drawn for an inside drop; the arrow alone points at the middle of
					// the target's right edge, 8 pixels away.
					int lineWidthNode = m_DragNode.Bounds.Width ;
					int intLineHeight = m_DragNode.Bounds.Height ;
					lineWidthNode += lineWidth;
					Point upperLinePoint = new Point(m_DragNode.Bounds.Right,m_DragNode.Bounds.Top);
					Point lowerLinePoint = new Point(m_DragNode.Bounds.Right,m_DragNode.Bounds.Bottom);
					arrayPoint = new Point(upperLinePoint.X + gapX, (upperLinePoint.Y + lowerLinePoint.Y)/2);
					break;
				}
				case TzTreeSelectedType.Down: // left pointing
				{
					TreeNode upperTreeNode;
					TreeNode nextTreenode;
					// An expanded target gets the line under its last direct child, so a drop
					// below appears after its visible children; the arrow sits right of whichever
					// reaches further right, the target or that child.
					if(m_DragNode.IsExpanded)
					{
						int intNodeCount = m_DragNode.Nodes.Count;
						upperTreeNode = m_DragNode;
						nextTreenode = intNodeCount > 0 ? m_DragNode.Nodes[intNodeCount - 1] : null;
						int intMaxX = upperTreeNode.Bounds.Right;
						int intMaxY = upperTreeNode.Bounds.Bottom;
						if(nextTreenode != null)
						{
							intMaxX = (upperTreeNode.Bounds.Right > nextTreenode.Bounds.Right)?upperTreeNode.Bounds.Right:nextTreenode.Bounds.Right;
							intMaxY = nextTreenode.Bounds.Bottom;
						}
						int lineWidthNode = upperTreeNode.Bounds.Width + lineWidth;
						int intLineHeight = upperTreeNode.Bounds.Height ;
						Point leftLinePoint = new Point(upperTreeNode.Bounds.Left - lineWidth - 1,(intMaxY));
						Point rightLinePoint = new Point(intMaxX,leftLinePoint.Y);
						arrayPoint = new Point(intMaxX + gapX,rightLinePoint.Y);
						g.DrawLine(drawPen,leftLinePoint,rightLinePoint);

					}
					else
					{
						upperTreeNode = m_DragNode;
						nextTreenode = m_DragNode.NextVisibleNode;
						int intMaxX = upperTreeNode.Bounds.Right;
						if(nextTreenode != null)
							intMaxX = (upperTreeNode.Bounds.Right > nextTreenode.Bounds.Right)?upperTreeNode.Bounds.Right:nextTreenode.Bounds.Right;
						int lineWidthNode = m_DragNode.Bounds.Width + lineWidth;
						int intLineHeight = m_DragNode.Bounds.Height ;
						Point leftLinePoint = new Point(upperTreeNode.Bounds.Left - lineWidth - 1,upperTreeNode.Bounds.Bottom);
						Point rightLinePoint = new Point(leftLinePoint.X + lineWidthNode,leftLinePoint.Y);
						arrayPoint = new Point(intMaxX + gapX,rightLinePoint.Y);
						g.DrawLine(drawPen,leftLinePoint,rightLinePoint);

					}


					break;
				}
			}
			// draw arrow
			GraphicsPath arrayGraphics = new GraphicsPath();
			arrayGraphics.AddPolygon(new Point[] {
					new Point(arrayPoint.X + w / 2,arrayPoint.Y - h/3),
					new Point(arrayPoint.X + w,arrayPoint.Y - h/3),
					new Point(arrayPoint.X + w,arrayPoint.Y + h/3 + 1),
					new Point(arrayPoint.X + w / 2,arrayPoint.Y + h/3 + 1),
					new Point(arrayPoint.X + w / 2,arrayPoint.Y - h/3)});
			arrayGraphics.AddPolygon(new Point[] {
					  new Point(arrayPoint.X +0   ,  arrayPoint.Y),
					  new Point(arrayPoint.X + w/2 , arrayPoint.Y - h),
					  new Point(arrayPoint.X + w/2 , arrayPoint.Y + h),
					  new Point(arrayPoint.X,       arrayPoint.Y)});

			g.FillRegion(b,new Region(arrayGraphics));
			b.Dispose();
			drawPen.Dispose();
			g.Dispose();
		}
	}
}

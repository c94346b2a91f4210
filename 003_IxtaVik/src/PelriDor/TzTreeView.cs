/*
 * A TreeView that exposes its nodes through TzTreeNodeCollection and delays selection notices.
 * Each AfterSelect starts a 50 ms timer. On its first tick the timer stops itself and raises
 * NodeSelected with the node selected at that moment, so consumers react after the selection has
 * settled rather than inside AfterSelect. Disposing the view disposes its top-level TzTreeNode
 * items and the timer.
 */
using System;
using System.Windows.Forms;
using System.Collections;

using IxtaVik;

namespace PelriDor
{
	public class TzTreeView : System.Windows.Forms.TreeView
	{

		#region Delegates and enumerators

		public event TreeViewEventHandler NodeSelected;

		#endregion

		#region Fields

		private TzTreeNodeCollection m_Nodes;
		private Timer timer = null;

		#endregion

		#region Constructors and Destructors

		public TzTreeView()
		{
			// This call is required by the Windows.Forms Designer.
			InitControl();
			InitializeComponent();
		}

		#endregion

		#region Init / Done

		/// <summary>
		/// Runs before InitializeComponent, so the node wrapper and timer exist before anything
		/// else is set up.
		/// </summary>
		private void InitControl()
		{
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            m_Nodes = new TzTreeNodeCollection(base.Nodes);

            timer = new Timer();
            timer.Interval = 50;
		}

		private void DoneControl()
		{
            // Only top-level nodes are visited; nodes of other types are skipped.
            foreach (TreeNode node in m_Nodes)
            {
                if (node is TzTreeNode)
                {
                    (node as TzTreeNode).Dispose();
                }
            }

            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
		}

		private void InitializeComponent()
		{
		}
        #endregion

		#region Properties

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                createParams.Style |= 0x00100000;

                return createParams;
            }
        }

		/// <summary>
		/// Declared without override, so code that holds the control as a TreeView still gets the
		/// base Nodes collection.
		/// </summary>
		public TzTreeNodeCollection Nodes
		{
			get { return m_Nodes; }
		}

		#endregion
		
		#region Overrides

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            // Removing the handler before adding it keeps at most one subscription, however many
            // selections occur before the tick.
            this.timer.Tick -= new EventHandler(timer_Tick);
            this.timer.Tick += new EventHandler(timer_Tick);
            this.timer.Start();
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				DoneControl();
			}

			base.Dispose( disposing );
		}
		#endregion

        private void timer_Tick(object sender, EventArgs e)
        {
            // The handler detaches and stops the timer, so each AfterSelect leads to one
            // NodeSelected at most.
            this.timer.Tick -= new EventHandler(timer_Tick);
            this.timer.Stop();

            if (NodeSelected != null)
                NodeSelected(this, new TreeViewEventArgs(this.SelectedNode));
        }
	}

	public class TzTreeNodeCollection : IEnumerable
	{
		#region Fields

		private TreeNodeCollection	m_nodes;

		#endregion

		#region Constructors and Destructors

		public TzTreeNodeCollection(TreeNodeCollection nodes)
		{
			m_nodes = nodes;
		}
		
		#endregion
		
		#region Properties

		public TzTreeNode this[int index]
		{
			// A node that is not a TzTreeNode comes back as null instead of throwing.
			get { return m_nodes[index] as TzTreeNode; }
			set { m_nodes[index] = value; }
		}

		public int Count
		{
			get { return m_nodes.Count; }
		}

		/// <summary>
		/// The wrapped collection itself, for operations the wrapper does not expose.
		/// </summary>
		public TreeNodeCollection RealNodes
		{
			get { return m_nodes; }
		}
		
		#endregion

		#region Methods

        public int Add(TzTreeNode node)
        {
            TreeNode n = node;
            return m_nodes.Add(n);
        }

        public void Remove(TzTreeNode node)
        {
            m_nodes.Remove(node);
        }

        public void Clear()
        {
            m_nodes.Clear();
        }

        #endregion

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return m_nodes.GetEnumerator();
		}

		#endregion
}
}

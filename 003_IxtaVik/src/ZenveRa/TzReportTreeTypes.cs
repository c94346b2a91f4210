using System.Windows.Forms;

namespace ZenveRa
{
	public delegate void NodeFromOtherTreeDroppedEventHandler(TreeNode node);

	/// <summary>
	/// Where a dragged node lands relative to the node under the mouse.
	/// </summary>
	public enum TzTreeSelectedType
	{
		None,
		Up,
		In,
		Down
	}
}

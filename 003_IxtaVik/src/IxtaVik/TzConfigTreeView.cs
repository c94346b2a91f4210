/*
 * Describes a tree as config classes. TzConfigTreeView holds the top-level nodes, and each
 * TzConfigTreeNode holds a name, an integer tag, a node type, an expanded flag and its own child
 * nodes, so the tree nests to any depth. Every field carries the TzConfigItem mark.
 */
using System;

namespace IxtaVik
{
  // --------------------------------------------- CLASS TzConfigTreeView

  [TzCustomConfigClass]
  public class TzConfigTreeView
  {
    #region Data

    [TzConfigItem]
    public TzConfigArray Nodes = new TzConfigArray(typeof(TzConfigTreeNode));

    #endregion
  }

  // --------------------------------------------- CLASS TzConfigTreeNode

  [TzConfigClass]
  public class TzConfigTreeNode
  {
    #region Data

    [TzConfigItem]
    public string Name;             // Name of Obbenix-Table or FixedTree-Node

    [TzConfigItem]
    public int TagID;                             // ObbenixObjectType or e.g. (Int32)FixedTreeNodeType.MasterData or (Int32)ReportTreeNodeType.COA

    [TzConfigItem]
    public TzConfigNodeType ItemType;    // (e.g. TzConfigNodeType.Obbenix or TzConfigNodeType.ReportList, TzConfigNodeType.GLList)

    [TzConfigItem]
    public bool Expanded;

    [TzConfigItem]
    public TzConfigArray Nodes = new TzConfigArray(typeof(TzConfigTreeNode));

    #endregion

    #region Constructors

    /// <summary>
    /// Defaults are an empty name, TagID -1, type None and collapsed. The child list comes from the
    /// field initializer, so both constructors get one.
    /// </summary>
    public TzConfigTreeNode()
    {
      Name = string.Empty;
      TagID = -1;
      ItemType = TzConfigNodeType.None;
      Expanded = false;
    }

    public TzConfigTreeNode(string name, int tagID, TzConfigNodeType itemType, bool expanded)
    {
      Name = name;
      TagID = tagID;
      ItemType = itemType;
      Expanded = expanded;
    }

    #endregion

    #region Overrides

    public override string ToString() { return Name; }

    #endregion
}
}

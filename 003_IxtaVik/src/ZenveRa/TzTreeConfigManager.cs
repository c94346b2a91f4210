/*
 * Builds a WinForms report tree from saved per-group layout strings and writes the user's edits
 * back into the same TzReportTreeConfig. The constructor deserializes one TzConfigTreeView per
 * report group, plus tree_Groups, which holds the group order and the group nodes' expanded state.
 * Load fills the tree. AddNode recreates saved folders and reports recursively and prunes config
 * entries whose report is gone. In ALL mode, reports sitting under another group are moved, and
 * reports with no saved place are appended. Afterwards SaveNode, DeleteNode and DragAndDrop keep
 * the config trees in step through two maps keyed by TreeNode, and Save serializes the shown
 * groups back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;



using IxtaVik;

using WinForms = System.Windows.Forms;
namespace ZenveRa
{
    public class TzTreeConfigManager
    {
        /// <summary>
        /// Image index for folder nodes; it is left at 0 unless the owner sets it.
        /// </summary>
        public int FolderImageIndex;
        /// <summary>
        /// Image index given to the top-level group nodes made by GetGroupNode.
        /// </summary>
        public int FolderGroupImageIndex;
        /// <summary>
        /// Image index for reports whose "isWithoutFrames" flag is true; other reports use
        /// ReportFramesImageIndex.
        /// </summary>
        public int ReportImageIndex = 2;
        public int ReportFramesImageIndex = 3;

        /// <summary>
        /// Tree being filled; set by Load, cleared by Done, and used by GetGroupNode to attach
        /// group nodes at the root.
        /// </summary>
        TzReportTree reportTree = null;
        /// <summary>
        /// Official VAT report node, or a "VAT Oficial" placeholder that holds the saved VAT
        /// reports; reset on every Load.
        /// </summary>
        TreeNode nodeVAT = null;
        /// <summary>
        /// Group passed to the last Load; ALL means one top-level node per group, any other value
        /// shows a single group's reports at the root.
        /// </summary>
        TzReportGroup reportGroup = TzReportGroup.NONE;

        /// <summary>
        /// Holds one config entry per group, whose TagID is the group's enum value; its order sets
        /// the order of the group nodes in ALL mode.
        /// </summary>
        TzConfigTreeView tree_Groups = new TzConfigTreeView();
        TzConfigTreeView tree_MasterData = new TzConfigTreeView();
        TzConfigTreeView tree_Client = new TzConfigTreeView();
        TzConfigTreeView tree_GL = new TzConfigTreeView();
        TzConfigTreeView tree_Debtor = new TzConfigTreeView();
        TzConfigTreeView tree_Creditor = new TzConfigTreeView();
        TzConfigTreeView tree_Party = new TzConfigTreeView();
        TzConfigTreeView tree_COA = new TzConfigTreeView();
        TzConfigTreeView tree_Budget = new TzConfigTreeView();
        

        /// <summary>
        /// Holds the serialized strings that are read in the constructor and overwritten by
        /// SaveGroup.
        /// </summary>
        public TzReportTreeConfig reportTreeConfig;
        /// <summary>
        /// Group node created for each group in ALL mode; empty in single-group mode, because
        /// GetGroupNode returns null there.
        /// </summary>
        Dictionary<TzReportGroup, TreeNode> ht_ReportGroup_Nodes = new Dictionary<TzReportGroup, TreeNode>();
        /// <summary>
        /// Layout tree for each group that can be parsed and saved; tree_Groups is deliberately not
        /// among its values.
        /// </summary>
        Dictionary<TzReportGroup, TzConfigTreeView> ht_ReportGroup_ConfigTree = new Dictionary<TzReportGroup, TzConfigTreeView>();

        /// <summary>
        /// Maps each shown TreeNode to the config node that persists it; saved VAT report nodes are
        /// left out, so Save, DeleteNode and DragAndDrop ignore them.
        /// </summary>
        Dictionary<TreeNode, TzConfigTreeNode> ht_node_ConfigNode = new Dictionary<TreeNode, TzConfigTreeNode>();
        /// <summary>
        /// Maps each shown TreeNode to the config array that contains its config node, so the node
        /// can be removed or repositioned without searching.
        /// </summary>
        Dictionary<TreeNode, TzConfigArray> ht_node_ParentConfigArray = new Dictionary<TreeNode, TzConfigArray>();

        /// <summary>
        /// Reports still waiting to be placed; AddNode moves each placed entry to
        /// list_ParsedReports, and Load appends whatever is left as new nodes.
        /// </summary>
        Dictionary<int, TzReportInfo> list_Reports = new Dictionary<int, TzReportInfo>();
        /// <summary>
        /// Every known report, outside OTHER, passed to Load; AddNode consults it when an item's
        /// report is not in list_Reports.
        /// </summary>
        Dictionary<int, TzReportInfo> list_AllReports = new Dictionary<int, TzReportInfo>();
        Dictionary<int, TzReportInfo> list_ParsedReports = new Dictionary<int, TzReportInfo>();
        
        /// <summary>
        /// Groups to skip when loading and saving; the five-argument Load replaces it with the
        /// caller's list.
        /// </summary>
        public List<TzReportGroup> list_groupToHide = new List<TzReportGroup>();

        /// <summary>
        /// Deserializes all nine layout strings, then registers the eight group trees; groups
        /// missing from ht_ReportGroup_ConfigTree cannot be parsed or saved.
        /// </summary>
        public TzTreeConfigManager(TzReportTreeConfig reportTreeConfig)
        {
            this.reportTreeConfig = reportTreeConfig;
            TzConfigManager.Deserialize(tree_Groups, reportTreeConfig.str_Groups);
            TzConfigManager.Deserialize(tree_MasterData, reportTreeConfig.str_MasterData);
            TzConfigManager.Deserialize(tree_Client, reportTreeConfig.str_Client);
            TzConfigManager.Deserialize(tree_GL, reportTreeConfig.str_GL);
            TzConfigManager.Deserialize(tree_Debtor, reportTreeConfig.str_Debtor);
            TzConfigManager.Deserialize(tree_Creditor, reportTreeConfig.str_Creditor);
            TzConfigManager.Deserialize(tree_Party, reportTreeConfig.str_Party);
            TzConfigManager.Deserialize(tree_Budget, reportTreeConfig.str_Budget);
            TzConfigManager.Deserialize(tree_COA, reportTreeConfig.str_COA);

            ht_ReportGroup_ConfigTree.Add(TzReportGroup.CLIENT, tree_Client);
            ht_ReportGroup_ConfigTree.Add(TzReportGroup.GL, tree_GL);
            ht_ReportGroup_ConfigTree.Add(TzReportGroup.RECEIVABLES, tree_Debtor);
            ht_ReportGroup_ConfigTree.Add(TzReportGroup.PAYABLES, tree_Creditor);
            ht_ReportGroup_ConfigTree.Add(TzReportGroup.PARTY, tree_Party);
            ht_ReportGroup_ConfigTree.Add(TzReportGroup.MASTERDATA, tree_MasterData);
            ht_ReportGroup_ConfigTree.Add(TzReportGroup.BUDGET, tree_Budget);
            ht_ReportGroup_ConfigTree.Add(TzReportGroup.COA, tree_COA);
        }

        /// <summary>
        ///  the VAT node is added on the fly and cannot be found in the reports parsed list !!
        /// </summary>
        public TreeNode GetVATNode()
        {
            return nodeVAT;
        }

        /// <summary>
        /// Returns the top-level node for a group, creating it on first request; returns null
        /// unless Load was called with ALL and the group is not hidden. Load therefore has to set
        /// this.reportGroup and reportTree before calling it.
        /// </summary>
        public TreeNode GetGroupNode(TzReportGroup reportGroup)
        {
            if (this.reportGroup != TzReportGroup.ALL || list_groupToHide.Contains(reportGroup))
            {
                return null;
            }

            TreeNode nodeGroup = null;
            if (!ht_ReportGroup_Nodes.ContainsKey(reportGroup))
            {
                nodeGroup = new TreeNode();
                nodeGroup.Text = TzLocalization.GetEnumText(reportGroup);
                nodeGroup.Tag = reportGroup;
                nodeGroup.ImageIndex = nodeGroup.SelectedImageIndex = FolderGroupImageIndex;
                ht_ReportGroup_Nodes.Add(reportGroup, nodeGroup);
                reportTree.Nodes.Add(nodeGroup);
            }
#region Config Tree
            // Looks up the group's entry in tree_Groups by TagID. If there is none, an empty item
            // is appended so that the group's position and expanded state will be saved.
            TzConfigTreeNode configGroup = null;
            foreach (TzConfigTreeNode group in tree_Groups.Nodes)
                if (group.TagID == (int)reportGroup)
                {
                    configGroup = group;
                    break;
                }
            if (configGroup == null)
            {
                configGroup = new TzConfigTreeNode("", (int)reportGroup, TzConfigNodeType.Item, false);
                tree_Groups.Nodes.Add(configGroup);
            }

            // The group node is mapped to its tree_Groups entry so that Save records its expanded
            // state and DragAndDrop accepts it as a drop target.
            nodeGroup = ht_ReportGroup_Nodes[reportGroup];
            if (!ht_node_ConfigNode.ContainsKey(nodeGroup))
            {
                ht_node_ConfigNode.Add(nodeGroup, configGroup);
            }
#endregion
            return nodeGroup;
        }

        /// <summary>
        /// Recreates one config node and its subtree under parentCollection. It returns false when
        /// no tree node was made, so the caller removes configNode from parentArray. Example: an
        /// item whose report was deleted yields false and drops out of the saved layout on the next
        /// Save.
        /// </summary>
        bool AddNode(TreeNodeCollection parentCollection, TzConfigTreeNode configNode, TzConfigArray parentArray)
        {
            TreeNode newNode = null;
            bool cacheNode = false;
            if (configNode.ItemType == TzConfigNodeType.Folder)
            {
                #region Folder  
                newNode = new TreeNode(configNode.Name);
                newNode.ImageIndex = newNode.SelectedImageIndex = FolderImageIndex;
                parentCollection.Add(newNode);
	            #endregion          
			}
			else if(configNode.ItemType == TzConfigNodeType.Item)
			{
				#region Item
                // An item with TagID -1 but a name is matched by trimmed report name. Example:
                // name "Sales" finds report 42, and the item is rewritten to TagID 42 with an
                // empty name, so later loads match it by id.
                int reportId = configNode.TagID;
                if (reportId == -1 && configNode.Name != string.Empty)
                {
                    foreach (int idCandidate in list_Reports.Keys)
                        if(list_Reports[idCandidate]["name"].StringTrimValue == configNode.Name)
                        {//someone attached (by changing saved forms in the reports update ie)
                            reportId = idCandidate;
                            configNode.TagID = reportId;
                            configNode.Name = string.Empty;
                            break;
                        }
                }
                // A report is placed only once: it is moved from list_Reports to
                // list_ParsedReports, so a second item with the same id falls through and is
                // pruned.
                if (list_Reports.ContainsKey(reportId))
                {
                    TzReportInfo report = list_Reports[reportId];
                    TzReportType reportType = (TzReportType)report["reportType"].IntValue;
                    string reportName = report["name"].StringTrimValue;
                    
                    newNode = new TreeNode(reportName);
                    newNode.Tag = report;

                    // Remembers the official VAT report node so that saved VAT reports appended
                    // later by Load can be nested under it.
                    if (reportType == TzReportType.GL_VAT_OFFICIAL)
                    {
                        nodeVAT = newNode;
                    }
                    else if (reportType == TzReportType.GL_VAT_OFFICIAL_SAVED)//ok in TreeMove (if folder is moved VAT is moved). Set as newNode (vat saved will be removed by TreeView)
                    {
                        // Saved VAT reports still get a tree node and children, but stay out of
                        // both maps below.
                        cacheNode = true;
                    }

                    newNode.ImageIndex =
                    newNode.SelectedImageIndex =
                     report["isWithoutFrames"].BooleanValue
                     ?
                     ReportImageIndex
                     :
                     ReportFramesImageIndex;

                    parentCollection.Add(newNode);

                    list_ParsedReports.Add(reportId, report);
                    list_Reports.Remove(reportId);
                }
                else if(!list_AllReports.ContainsKey(reportId))
                {
                    return false;//suppress this node
                }
				#endregion
            }
            else
                throw new Exception("Internal error : reportNode of type NONE");
            
            if (newNode == null)
            {
                return false;
            }
            if (!cacheNode)
            {
                ht_node_ConfigNode.Add(newNode, configNode);
                ht_node_ParentConfigArray.Add(newNode, parentArray);
            }
#region parse children
            
            // Children to prune are collected first and removed after the loop, so the collection
            // being enumerated is not changed mid-loop.
            List<TzConfigTreeNode> nodesForSuppress = new List<TzConfigTreeNode>();

            foreach (TzConfigTreeNode childConfigNode in configNode.Nodes)
                if(!AddNode(newNode.Nodes, childConfigNode, configNode.Nodes))
                {
                    nodesForSuppress.Add(childConfigNode);
                }
            
            foreach (TzConfigTreeNode nodeForSuppress in nodesForSuppress)
            {
                configNode.Nodes.Remove(nodeForSuppress);
            }
#endregion
            // Restores the expanded state stored in the config node, which Save refreshes from
            // node.IsExpanded.
            if (configNode.Expanded)
            {
                newNode.Expand();
            }

            return true;
        }

        /// <summary>
        /// Records, recursively, each placed report whose tree node sits under a different group
        /// node than the group derived from its report type, mapped to its correct group node. In
        /// single-group mode GetGroupNode returns null, so nothing is recorded.
        /// </summary>
        void ParseForChangedGroup(Dictionary<TreeNode, TreeNode> ht_nodesChangedGroup, TzConfigTreeNode configNode)
        {
            if (    configNode.ItemType == TzConfigNodeType.Item 
                &&  list_ParsedReports.ContainsKey(configNode.TagID))
            {
                // Finds the tree node for this config node by linear search of the map's keys;
                // node stays null when the report node is unmapped.
                TreeNode node = null;
                foreach (TreeNode _node in ht_node_ConfigNode.Keys)
                    if (ht_node_ConfigNode[_node] == configNode)
                    {
                        node = _node;
                        break;
                    }
                TzReportInfo report = list_ParsedReports[configNode.TagID];
                TzReportType reportType = (TzReportType)report["reportType"].IntValue;
                TzReportGroup reportGroupActual = TzReportUtils.GetReportGroup(reportType);
                
                TzReportGroup parentGroup = reportGroup;
                // In ALL mode, the current group is read from the Tag of the node's topmost
                // ancestor, which is a group node.
                if (reportGroup == TzReportGroup.ALL && node != null)
                {
                    TreeNode nodeCP = node;
                    while (nodeCP.Parent != null)//go up to one node before root
                    {
                        nodeCP = nodeCP.Parent;
                    }
                    parentGroup = (TzReportGroup)nodeCP.Tag;
                }
                if (node != null && reportGroupActual != parentGroup && GetGroupNode(reportGroupActual) != null)
                {
                    ht_nodesChangedGroup.Add(node, GetGroupNode(reportGroupActual));
                }
            }
            
            foreach (TzConfigTreeNode childConfigNode in configNode.Nodes)
                ParseForChangedGroup(ht_nodesChangedGroup, childConfigNode);
        }
        /// <summary>
        /// Builds one group's nodes under its group node in ALL mode, or under the tree root
        /// otherwise. It then prunes config entries that produced no node and moves misfiled
        /// reports to their own group.
        /// </summary>
        void ParseGroup(bool isObbenixReportSystem, TzReportGroup reportGroup)
        {
            TzConfigTreeView tree = ht_ReportGroup_ConfigTree[reportGroup];

            if (isObbenixReportSystem && !ht_ReportGroup_Nodes.ContainsKey(reportGroup))
            {
                GetGroupNode(reportGroup);
            }

            List<TzConfigTreeNode> nodesForSuppress = new List<TzConfigTreeNode>();
            foreach (TzConfigTreeNode configNode in tree.Nodes)
            {
                // The group node is looked up in each pass; in ALL mode it exists because
                // GetGroupNode ran above.
                TreeNodeCollection nodeCollection = isObbenixReportSystem ? ht_ReportGroup_Nodes[reportGroup].Nodes : reportTree.Nodes;
                if (!AddNode(nodeCollection, configNode, ht_ReportGroup_ConfigTree[reportGroup].Nodes))
                {
                    nodesForSuppress.Add(configNode);
                }
            }
            foreach (TzConfigTreeNode nodeForSuppress in nodesForSuppress)
            {
                tree.Nodes.Remove(nodeForSuppress);
            }
            #region Change group of nodes
            Dictionary<TreeNode, TreeNode> ht_nodesChangedGroup = new Dictionary<TreeNode, TreeNode>();
            foreach (TzConfigTreeNode configNode in tree.Nodes)
            {
                ParseForChangedGroup(ht_nodesChangedGroup, configNode);
            }
            // DragAndDrop with at and after both true moves the config node to the end of the
            // target group's config tree. The TreeNode is then moved to match, so both sides
            // agree.
            foreach (TreeNode node in ht_nodesChangedGroup.Keys)
            {
                DragAndDrop(node, ht_nodesChangedGroup[node], true, true);
                node.Remove();
                ht_nodesChangedGroup[node].Nodes.Add(node);
            }

            #endregion
        }
        /// <summary>
        /// Same as the four-argument Load, but first replaces the hidden-group list. The list is
        /// stored by reference, not copied.
        /// </summary>
        public void Load(TzReportTree tree, TzReportGroup reportGroup, IList reports, List<TzReportInfo> allReports, List<TzReportGroup> list_groupToHide
            )
        {
            this.list_groupToHide = list_groupToHide;
            Load(tree, reportGroup, reports, allReports);
        }
        /// <summary>
        /// Rebuilds the tree from scratch. It resets all maps and lists, creates group nodes in
        /// saved order, places reports per the saved layout, appends any reports left unplaced, and
        /// restores expanded states. NONE and OTHER leave the tree untouched.
        /// </summary>
        public void Load(TzReportTree tree, TzReportGroup reportGroup, IList reports, List<TzReportInfo> allReports)
        {
            if (reportGroup == TzReportGroup.NONE || reportGroup == TzReportGroup.OTHER)
            {
                return;
            }
            ht_ReportGroup_Nodes.Clear();
            ht_node_ConfigNode.Clear();
            ht_node_ParentConfigArray.Clear();
            list_AllReports.Clear();
            list_ParsedReports.Clear();
            list_Reports.Clear();
            nodeVAT = null;

            reportTree = tree;
            this.reportGroup = reportGroup;
            // BeginUpdate/EndUpdate bracket the rebuild so the control redraws once at the end.
            tree.BeginUpdate();
            tree.Nodes.Clear();

            #region set Report lists
            bool isObbenixReportSystem = reportGroup == TzReportGroup.ALL;
            // Creating every group node first, in tree_Groups order, fixes the group order before
            // any reports are added.
            if (isObbenixReportSystem)
            {
                foreach (TzConfigTreeNode configNode in tree_Groups.Nodes)
                {
                    TzReportGroup newReportGroup = (TzReportGroup)configNode.TagID;
                    GetGroupNode(newReportGroup);
                }
            }
            // Reports of group OTHER are excluded. Ids are used as keys with Dictionary.Add, so a
            // duplicate report id throws.
            foreach (TzReportInfo report in reports)
            {
                TzReportGroup newReportGroup = TzReportUtils.GetReportGroup((TzReportType)report["reportType"].IntValue);
                if(newReportGroup != TzReportGroup.OTHER)
                    list_Reports.Add(report.ID.IntValue, report);
            }
            foreach (TzReportInfo report in allReports)
            {
                TzReportGroup newReportGroup = TzReportUtils.GetReportGroup((TzReportType)report["reportType"].IntValue);
                if (newReportGroup != TzReportGroup.OTHER)
                    list_AllReports.Add(report.ID.IntValue, report);
            }
            #endregion

            if (!isObbenixReportSystem)
            {
                ParseGroup(isObbenixReportSystem, reportGroup);
            }
            else
            {
                // Hidden groups are skipped, so their config trees are neither parsed nor pruned.
                foreach (TzReportGroup currentReportGroup in ht_ReportGroup_ConfigTree.Keys)
                {
                    if (list_groupToHide.Contains(currentReportGroup))
                    {
                        continue;
                    }
                    ParseGroup(isObbenixReportSystem, currentReportGroup);
                }
            }

            #region parse rest of new reports
            // Every report not placed from the saved layout gets a new node at the end of its
            // group, or at the root in single-group mode. A matching config item is also appended,
            // so the report keeps its place once saved.
            foreach (int reportId in list_Reports.Keys)
            {
                TzReportInfo report = list_Reports[reportId];
                TzConfigTreeNode configNode = null;

                TzReportGroup newReportGroup = TzReportUtils.GetReportGroup((TzReportType)report["reportType"].IntValue);
                if (isObbenixReportSystem && !ht_ReportGroup_Nodes.ContainsKey(newReportGroup))
                {
                    GetGroupNode(newReportGroup);
                }

                TreeNodeCollection nodeCollection = isObbenixReportSystem ? ht_ReportGroup_Nodes[newReportGroup].Nodes : reportTree.Nodes;

                TreeNode newNode = new TreeNode(report["name"].StringTrimValue);
                newNode.ImageIndex =  report["isWithoutFrames"].BooleanValue 
                    ? 
                    ReportImageIndex 
                    : 
                    ReportFramesImageIndex;
                newNode.SelectedImageIndex = report["isWithoutFrames"].BooleanValue 
                    ? 
                    ReportImageIndex
                    :
                    ReportFramesImageIndex;
                newNode.Tag = report;
                TzReportType reportType = (TzReportType)report["reportType"].IntValue;
                // When an official VAT node already exists, a further official VAT report is not
                // added here.
                if (reportType != TzReportType.GL_VAT_OFFICIAL||nodeVAT==null)
                {
                    configNode = new TzConfigTreeNode("", report.ID.IntValue, TzConfigNodeType.Item, false);
                    TzConfigArray array = ht_ReportGroup_ConfigTree[newReportGroup].Nodes;

                    // A saved VAT report is nested under nodeVAT. If no official VAT node exists
                    // yet, a "VAT Oficial" placeholder is created; the placeholder is mapped to
                    // this report's config item and put at the end of the group.
                    if (reportType == TzReportType.GL_VAT_OFFICIAL_SAVED)
                    {
                        if(nodeVAT==null)
                        {
                            nodeVAT = new TreeNode("VAT Oficial", 2, 2);
                            nodeVAT.ImageIndex = ReportImageIndex;
                            nodeVAT.SelectedImageIndex = ReportImageIndex;
                            nodeCollection.Add(nodeVAT);

                            ht_node_ConfigNode.Add(nodeVAT, configNode);
                            ht_node_ParentConfigArray.Add(nodeVAT, array);
                            array.Add(configNode);
                        }
                        nodeVAT.Nodes.Add(newNode);
                    }
                    else
                    {
                        if(reportType == TzReportType.GL_VAT_OFFICIAL)
                        {
                            nodeVAT = newNode;
                            newNode.ImageIndex = ReportImageIndex;
                            newNode.SelectedImageIndex = ReportImageIndex;
                        }
                        else
                        {
                            newNode.ImageIndex =  report["isWithoutFrames"].BooleanValue 
                                ? 
                                ReportImageIndex 
                                : 
                                ReportFramesImageIndex;
                            newNode.SelectedImageIndex = report["isWithoutFrames"].BooleanValue 
                                ? 
                                ReportImageIndex
                                :
                                ReportFramesImageIndex;
                        }
                        nodeCollection.Add(newNode);

                        ht_node_ConfigNode.Add(newNode, configNode);
                        ht_node_ParentConfigArray.Add(newNode, array);
                        array.Add(configNode);
                    }

                    list_ParsedReports.Add(reportId, report);
                }
            }
            list_Reports.Clear();
            #endregion

            // Group nodes are expanded only after all their children exist, using the state kept
            // in their tree_Groups entries.
            if (isObbenixReportSystem)
            {
                foreach (TreeNode nodeGroup in reportTree.Nodes)
                {
                    if (ht_node_ConfigNode.ContainsKey(nodeGroup))
                    {
                        TzConfigTreeNode configNode = ht_node_ConfigNode[nodeGroup];
                        if (configNode.Expanded)
                        {
                            nodeGroup.Expand();
                        }
                    }
                }
            }

            //Expand vat
            if (nodeVAT != null 
                && ht_node_ConfigNode.ContainsKey(nodeVAT) 
                && ht_node_ConfigNode[nodeVAT].Expanded)
            {
                nodeVAT.Expand();
            }

            tree.EndUpdate();
        }

        /// <summary>
        /// Serializes one config tree and stores it in the matching config string, unless that
        /// group is hidden. The group order is written only when no group is hidden at all.
        /// </summary>
        void SaveGroup(TzConfigTreeView treeView, TreeNodeCollection nodeCollection)
        {            
            string sGroup = TzConfigManager.Serialize(treeView);

            if ( treeView == tree_Client && !list_groupToHide.Contains(TzReportGroup.CLIENT))
                reportTreeConfig.str_Client = sGroup;
            else if (treeView == tree_MasterData && !list_groupToHide.Contains(TzReportGroup.MASTERDATA))
                reportTreeConfig.str_MasterData = sGroup;
            else if (treeView == tree_GL && !list_groupToHide.Contains(TzReportGroup.GL))
                reportTreeConfig.str_GL = sGroup;
            else if (treeView == tree_Debtor && !list_groupToHide.Contains(TzReportGroup.RECEIVABLES))
                reportTreeConfig.str_Debtor = sGroup;
            else if (treeView == tree_COA  && !list_groupToHide.Contains(TzReportGroup.COA))
                reportTreeConfig.str_COA  = sGroup;
            else if (treeView == tree_Creditor && !list_groupToHide.Contains(TzReportGroup.PAYABLES))
                reportTreeConfig.str_Creditor = sGroup;
            else if (treeView == tree_Party && !list_groupToHide.Contains(TzReportGroup.PARTY))
                reportTreeConfig.str_Party = sGroup;
            else if (treeView == tree_Groups && list_groupToHide.Count == 0)
                reportTreeConfig.str_Groups = sGroup;
            else if (treeView == tree_Budget && !list_groupToHide.Contains(TzReportGroup.BUDGET))
                reportTreeConfig.str_Budget = sGroup;
        }
        /// <summary>
        /// Copies each mapped node's expanded state into its config node, then writes the shown
        /// groups back to reportTreeConfig. Hidden groups keep their previous strings.
        /// </summary>
        public void Save(TzReportTree tree)
        {
            if (reportGroup == TzReportGroup.NONE)
            {
                return;
            }

            foreach (TreeNode node in ht_node_ConfigNode.Keys)
            {
                ht_node_ConfigNode[node].Expanded = node.IsExpanded;
            }

            if (reportGroup == TzReportGroup.ALL)
            {
                SaveGroup(tree_Groups, tree.Nodes);
                foreach (TzReportGroup currentReportGroup in ht_ReportGroup_ConfigTree.Keys)
                {
                    if(list_groupToHide.Contains(currentReportGroup))
                    {
                        continue;
                    }
                    if(ht_ReportGroup_Nodes.ContainsKey(currentReportGroup))//if not, node was empty => not shown in tree 
                        SaveGroup(ht_ReportGroup_ConfigTree[currentReportGroup], ht_ReportGroup_Nodes[currentReportGroup].Nodes);
                }
            }
            else
                SaveGroup(ht_ReportGroup_ConfigTree[reportGroup], tree.Nodes);

            // This also empties the list handed to the five-argument Load, because that list is
            // held by reference.
            list_groupToHide.Clear();

	    }

        /// <summary>
        /// Persists a node after an edit. A mapped folder (Tag null) gets its config name replaced.
        /// An unmapped node gets a new config node, inserted at the position that mirrors the tree.
        /// Mapped report nodes are not changed here.
        /// </summary>
        public void SaveNode(TreeNode node, string text)
        {   
            if (    //dokument is renamed
                ht_node_ConfigNode.ContainsKey(node) && node.Tag == null
            )
                ht_node_ConfigNode[node].Name = text;

            
            else if (!ht_node_ConfigNode.ContainsKey(node))
            {
                // Nodes with a Tag are reports stored by id, while folders are stored by name.
                TzConfigNodeType itemType = node.Tag != null ? TzConfigNodeType.Item : TzConfigNodeType.Folder;
               
                int reportId = itemType == TzConfigNodeType.Item ? (node.Tag as TzReportInfo).ID.IntValue : -1;

                string name = itemType == TzConfigNodeType.Folder ? node.Text : "";

                TzConfigTreeNode configNode = new TzConfigTreeNode(
                    name
                    , reportId
                    , itemType
                    , node.IsExpanded
                );
                // Saved VAT reports are never stored, matching AddNode, which keeps them out of
                // the maps.
                if (reportId != -1)
                {
                    TzReportInfo report = (TzReportInfo)node.Tag;
                    TzReportType reportType = (TzReportType)report["reportType"].IntValue;
                    if (reportType == TzReportType.GL_VAT_OFFICIAL_SAVED)
                    {
                        return;//not to store in vat_offial_saved child => duplicate of primordial vat !
                    }

                }
                else if (itemType == TzConfigNodeType.Item && node.Tag is TzReportInfo)
                {
                    configNode.Name = node.Text;
                }

                // The new config node goes right after the previous sibling's config node, in the
                // same array. That sibling must already be mapped, so sibling nodes have to be
                // saved top to bottom.
                if (node.PrevNode != null)
                {
                    TzConfigTreeNode prevConfigNode = ht_node_ConfigNode[node.PrevNode];
                    TzConfigArray array = ht_node_ParentConfigArray[node.PrevNode];
                    int index = array.IndexOf(prevConfigNode);
                    array.Insert(index + 1, configNode);
                    ht_node_ParentConfigArray.Add(node, array);
                }
                else if (node.Parent != null)
                {
                    // For the first child of a node, the config node is inserted at the same index
                    // as the tree node. A group node's children live in that group's config tree,
                    // not in its tree_Groups entry.
                    TzConfigArray array = ht_ReportGroup_Nodes.ContainsValue(node.Parent)
                        ? ht_ReportGroup_ConfigTree[(TzReportGroup)node.Parent.Tag].Nodes
                        : ht_node_ConfigNode[node.Parent].Nodes;
                    array.Insert(node.Parent.Nodes.IndexOf(node), configNode);
                    ht_node_ParentConfigArray.Add(node, array);
                }
                else
                {
                    // At the root in single-group mode, the node is appended to the current
                    // group's tree. In ALL mode, the group is taken from the Tag of the topmost
                    // node reached by walking up the Parent links.
                    TzConfigTreeView rootConfig = reportGroup != TzReportGroup.ALL
                        ? ht_ReportGroup_ConfigTree[reportGroup]
                        : null;
                    if (rootConfig == null)//generate group
                    {
                        TreeNode nodeCP = node;
                        while (nodeCP.Parent != null)//go up to one node before root
                        {
                            nodeCP = nodeCP.Parent;
                        }
                        TzReportGroup _reportGroup = (TzReportGroup)nodeCP.Tag;
                        rootConfig = ht_ReportGroup_ConfigTree[_reportGroup];
                    }
                    
                    rootConfig.Nodes.Add(configNode);
                    ht_node_ParentConfigArray.Add(node, rootConfig.Nodes);
                }

                ht_node_ConfigNode.Add(node, configNode);
            }
	    }

        /// <summary>
        /// Removes a node's config entry from its parent array and drops both map entries. Group
        /// nodes and unmapped nodes are left alone.
        /// </summary>
        public void DeleteNode(TreeNode node)
        {
            if (ht_node_ConfigNode.ContainsKey(node) && !ht_ReportGroup_Nodes.ContainsValue(node))
            {
                TzConfigTreeNode configNode = ht_node_ConfigNode[node];
                ht_node_ParentConfigArray[node].Remove(configNode);
                ht_node_ParentConfigArray.Remove(node);
                ht_node_ConfigNode.Remove(node);
            }
        }

        /// <summary>
        /// Moves the config node of node to mirror a tree move. With at true, it is appended to
        /// nodeAt's children. Otherwise it is inserted before nodeAt, or after it when after is
        /// true, in nodeAt's array. Both nodes must be mapped, or nothing happens.
        /// </summary>
        public void DragAndDrop(TreeNode node, TreeNode nodeAt, bool at, bool after)
        {
            if (ht_node_ConfigNode.ContainsKey(node) && ht_node_ConfigNode.ContainsKey(nodeAt))
            {
                TzConfigTreeNode nodeAtConfig = ht_node_ConfigNode[nodeAt];
                TzConfigTreeNode nodeConfig = ht_node_ConfigNode[node];
                
                if (node.Tag != null && node.Tag is TzReportGroup)//should never occur, groups are top level stubborn nodes, only moved by internal algo
                {
                    // The node is removed before nodeAt's index is taken, so the index reflects
                    // the shortened list. Example: in [A,B,C], moving A after C removes A, finds C
                    // at 1, and inserts at 2, giving [B,C,A].
                    tree_Groups.Nodes.Remove(nodeConfig);
                    int index = tree_Groups.Nodes.IndexOf(nodeAtConfig);
                    if (after) index++;
                    tree_Groups.Nodes.Insert(index, nodeConfig);
                }
                else
                {
                    ht_node_ParentConfigArray[node].Remove(nodeConfig);
                    ht_node_ParentConfigArray.Remove(node);

                    // Dropping onto a group node targets that group's config tree; dropping onto
                    // any other node uses its own children, or its parent array when at is false.
                    TzConfigArray array = at
                        ? (ht_ReportGroup_Nodes.ContainsValue(nodeAt)
                            ? ht_ReportGroup_ConfigTree[(TzReportGroup)nodeAt.Tag].Nodes
                            : ht_node_ConfigNode[nodeAt].Nodes)
                        : ht_node_ParentConfigArray[nodeAt];

                    if (at)
                    {
                        array.Add(nodeConfig);
                    }
                    else
                    {
                        int index = array.IndexOf(nodeAtConfig);
                        if (after) index++;
                        array.Insert(index, nodeConfig);
                    }
                    ht_node_ParentConfigArray.Add(node, array);
                }
            }
        }
        /// <summary>
        /// Releases the tree and VAT node references. The config trees and maps are kept until the
        /// next Load clears them.
        /// </summary>
        public void Done()
        {
            reportTree = null;
            nodeVAT = null;
        }
    }
}

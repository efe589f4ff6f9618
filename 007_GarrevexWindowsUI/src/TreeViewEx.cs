/*
 * Supports lazy loading of tree nodes: a node gets a single "Loading..." child so it shows an
 * expand button. On expand that placeholder is removed before base.OnAfterExpand raises
 * AfterExpand, so handlers can add the real children.
 */
using System;
using System.Windows.Forms;

namespace Garrevex.Windows.UI
{
    public class TreeViewEx : TreeView
    {
        const String loading = "Loading...";

        public TreeViewEx()
        {
        }

        public TreeNode AddaLoadingNode(TreeNodeCollection parentNode, string nodeText)
        {
            TreeNode ret = parentNode.Add(nodeText);
            ret.Nodes.Add(loading);
            return ret;
        }

        public void SetNodeAsLoading(TreeNode node)
        {
            node.Nodes.Clear();
            node.Nodes.Add(loading);
        }

        public Boolean IsLoadingNode(TreeNode node)
        {
            // A node counts as unloaded only with exactly one child whose text equals the
            // placeholder.
            if (node.Nodes.Count == 1 && node.Nodes[0].Text == loading)
                return true;
            else
                return false;
        }

        protected override void OnAfterExpand(TreeViewEventArgs e)
        {
            if (IsLoadingNode(e.Node))
            {
                e.Node.Nodes.Clear();
                base.OnAfterExpand(e);
            }
        }
    }
}

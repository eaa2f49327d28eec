using System.Windows.Forms;

namespace Migrant
{
    /// <summary>
    /// 树控件的辅助方法:子节点随父节点勾选,父节点随子节点勾选
    /// </summary>
    public static class TreeTools
    {
        public static TreeNode AddRoot(TreeView tree, string name, string text, int imageIndex)
        {
            var node = new TreeNode(text) { Name = name, ImageIndex = imageIndex, SelectedImageIndex = imageIndex };
            tree.Nodes.Add(node);
            return node;
        }

        public static TreeNode AddNode(TreeNode parent, string name, string text, int imageIndex, int selectedImageIndex)
        {
            var node = new TreeNode(text) { Name = name, ImageIndex = imageIndex, SelectedImageIndex = selectedImageIndex };
            parent.Nodes.Add(node);
            return node;
        }

        /// <summary>
        /// Each ancestor is checked exactly when all its children are.
        /// </summary>
        public static void CheckUp(TreeNode node)
        {
            for (var parent = node.Parent; parent != null; parent = parent.Parent)
            {
                var all = true;
                foreach (TreeNode child in parent.Nodes) all &= child.Checked;
                if (parent.Checked != all) parent.Checked = all;
            }
        }

        /// <summary>
        /// The node and its descendants take the parent's state.
        /// </summary>
        public static void CheckDown(TreeNode node)
        {
            if (node.Parent != null && node.Checked != node.Parent.Checked) node.Checked = node.Parent.Checked;
            foreach (TreeNode child in node.Nodes) CheckDown(child);
        }
    }

    /// <summary>
    /// 树中的点菜宝
    /// </summary>
    public class PDA
    {
        public PDA(byte code)
        {
            Code = code;
        }

        public byte Code { get; private set; }

        /// <summary>
        /// Set when the terminal stopped answering during a download.
        /// </summary>
        public bool Interrupted { get; set; }
    }
}

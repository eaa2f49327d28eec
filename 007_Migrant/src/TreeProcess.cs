/*
 * Binds a TreeView to download items and receivers. The constructor hooks the check and collapse
 * events. Initialize builds a data-item root and a receiver root, giving each receiver one child
 * per terminal code, and subscribes to the download monitor. Checking a node cascades to its
 * parent and children, copies the checked state into the item's Selected or the receiver's
 * InAccessing, and calls the supplied action. Monitor callbacks match receivers by port name and
 * rewrite each terminal node's text to show progress or an interruption, and nodes are kept from
 * collapsing.
 */
using System.Windows.Forms;
using System;
using System.Collections.Generic;

namespace Migrant
{
    /// <summary>
    /// 处理树控件
    /// </summary>
    public class TreeProcess
    {
        /// <summary>
        /// 树控件
        /// </summary>
        private readonly TreeView _tree;
        /// <summary>
        /// 数据项节点
        /// </summary>
        private TreeNode _root数据项;
        /// <summary>
        /// 接收器节点
        /// </summary>
        private TreeNode _root点菜机;
        /// <summary>
        /// 检查选择变化后，用于更改其他关联控件的状态的动作
        /// </summary>
        private readonly Action _actionAfterCheck;
        /// <summary>
        /// 下载的总数
        /// </summary>
        private int _total;
        /// <summary>
        /// 下载监视者
        /// </summary>
        private IDownloadMonitor _monitor;
        /// <summary>
        /// 标记正在检查
        /// </summary>
        private bool _inchecking;

        /// <summary>
        /// 创建处理树节点的处理器
        /// </summary>
        /// <param name="view">树控件</param>
        /// <param name="actionAfterCheck">检查选择变化后，用于更改其他关联控件的状态的动作</param>
        public TreeProcess(TreeView view, Action actionAfterCheck)
        {
            _tree = view;
            _actionAfterCheck = actionAfterCheck;
            // These handlers stay attached for the life of the view, and this class keeps no way
            // to detach them.
            _tree.AfterCheck += AfterCheck;
            _tree.BeforeCollapse += BeforeCollapse;
        }
        /// <summary>
        /// 树控件初始化
        /// </summary>
        /// <param name="monitor">监视下载</param>
        /// <param name="items">下载项</param>
        /// <param name="accessors">接收存取器</param>
        public void Initialize(IDownloadMonitor monitor, IEnumerable<IDownloadItem> items, IEnumerable<IAccessing> accessors)
        {
            // The monitor is kept only to hook its events at the end of Initialize.
            _monitor = monitor;

            _root数据项 = TreeTools.AddRoot(_tree, "node数据项", "数据项", 10);
            _root点菜机 = TreeTools.AddRoot(_tree, "node接收器", "接收器", 5);

            TreeNode node;
            foreach (var item in items)
            {
                // Each item starts unselected. Its Selected follows its node only once that node's
                // check state changes.
                item.Selected = false;
                node = TreeTools.AddNode(_root数据项, "node" + item.Name, item.Name, item.ImageIndex, item.ImageIndex);
                // The Tag links a node back to its item, receiver or terminal; AfterCheck and the
                // monitor handlers recover the object by casting Tag.
                node.Tag = item;
            }
            TreeNode pda;
            foreach (var accessor in accessors)
            {
                node = TreeTools.AddNode(_root点菜机, accessor.ToString(), accessor.ToString(), 5, 5);
                node.Tag = accessor;
                // A receiver node starts checked when the receiver is already accessing.
                node.Checked = accessor.InAccessing;

                foreach (var code in accessor.Codes)
                {
                    // Each terminal gets its own PDA in Tag, which carries the Interrupted flag
                    // used when its progress text is drawn.
                    pda = new TreeNode(code.ToString())
                    {
                        ImageIndex = 5,
                        Tag = new PDA(code)
                    };
                    node.Nodes.Add(pda);
                }
            }
            // Together with the cancelled collapse, this keeps every node visible.
            _tree.ExpandAll();

            // The action runs once here so dependent controls reflect the initial selection before
            // any check change.
            _actionAfterCheck(); // 初始调动

            // Monitor events are hooked last, after _root点菜机 exists, because their handlers walk
            // its nodes.
            _monitor.OnSetPackageNumber += OnSetPackageNumber;
            _monitor.OnBeginAtAccessor += OnBeginAtAccessor;
            _monitor.OnProcessing += OnProcessing;
        }
        /// <summary>
        /// 监视下载时设置包裹元数具体操作实现
        /// </summary>
        /// <param name="total">数量</param>
        private void OnSetPackageNumber(int total)
        {
            // The stored total is the denominator in every progress text until the monitor sets a
            // new one.
            _total = total;
        }
        /// <summary>
        /// 监视下载时开始接收操作实现
        /// </summary>
        /// <param name="com">所用端口号</param>
        /// <param name="portName">所用端口名称</param>
        /// <param name="information">返回信息</param>
        private void OnBeginAtAccessor(int com, string portName, ReturnInfomation information)
        {
            // A download starting on a port clears Interrupted for every terminal under the
            // receivers on that port, so their nodes accept progress text again.
            IAccessing accessor;
            PDA pda;
            foreach (TreeNode node in _root点菜机.Nodes)
            {
                accessor = node.Tag as IAccessing;
                if (accessor == null) continue;
                if (accessor.PortName != portName) continue;
                foreach (TreeNode pdaNode in node.Nodes)
                {
                    pda = pdaNode.Tag as PDA;
                    if (pda == null) continue;
                    pda.Interrupted = false;
                }
            }
        }
        /// <summary>
        /// 监视下载时下载中操作实现
        /// </summary>
        /// <param name="com">所用端口号</param>
        /// <param name="portName">所用端口名称</param>
        /// <param name="porpertytName">下载项的名称</param>
        /// <param name="complete">完成数量</param>
        /// <param name="codes">下载中止的终端编号</param>
        private void OnProcessing(int com, string portName, string porpertytName, int complete, byte[] codes)
        {
            // A null code list leaves every node's text unchanged.
            if (codes == null) return;
            IAccessing accessor;
            foreach (TreeNode node in _root点菜机.Nodes)
            {
                accessor = node.Tag as IAccessing;
                if (accessor == null) continue;
                if (accessor.PortName != portName) continue;
                // Only receivers whose PortName equals portName are refreshed; terminals under
                // other receivers keep their text.
                foreach (TreeNode pda in node.Nodes)
                    Refresh(pda, complete, codes);
            }
        }
        /// <summary>
        /// 刷新接收器节点
        /// </summary>
        /// <param name="pdaNode">接收器节点</param>
        /// <param name="complete">完成数量</param>
        /// <param name="codes">下载中止的终端编号</param>
        private void Refresh(TreeNode pdaNode, int complete, IEnumerable<byte> codes)
        {
            var pda = pdaNode.Tag as PDA;
            if (pda == null) return;
            // Once interrupted, a node keeps its interruption text until OnBeginAtAccessor clears
            // the flag.
            if (pda.Interrupted) return;
            pdaNode.Text = GetText(pda, complete, codes);
        }
        /// <summary>
        /// 获得刷新文本
        /// </summary>
        /// <param name="pda">接收器</param>
        /// <param name="complete">完成数量</param>
        /// <param name="codes">下载中止的终端编号</param>
        /// <returns>获得刷新文本</returns>
        private string GetText(PDA pda, int complete, IEnumerable<byte> codes)
        {
            // A terminal whose code is in the list shows progress: code 3, complete 40 and total
            // 120 give "3:40/120". A terminal missing from the list is flagged interrupted and
            // shows the count at which it dropped out.
            foreach (var code in codes)
                if (pda.Code == code)
                    return String.Format("{0}:{1}/{2}", pda.Code, complete, _total);
            pda.Interrupted = true;
            return String.Format("{0}:下载中断 @ {1}/{2}", pda.Code, complete, _total);
        }
        /// <summary>
        /// 树节点检查变化处理
        /// </summary>
        /// <param name="sender">事件源对象</param>
        /// <param name="e">事件参数</param>
        private void AfterCheck(Object sender, TreeViewEventArgs e)
        {
            // The event form just forwards the node, so all check handling lives in one method.
            AfterCheck(e.Node);
        }
        /// <summary>
        /// 确保每次选择只是改变一次关联的节点的状态
        /// </summary>
        /// <param name="node">检查的树节点</param>
        private void AfterCheck(TreeNode node)
        {
            // 支持对全部节点进行全选的操作
            Check(node);

            // Roots and terminal nodes carry neither an item nor a receiver, so for them only the
            // cascade and the action run.
            var item = node.Tag as IDownloadItem;
            if (item != null) Check(node, item);

            var accessor = node.Tag as IAccessing;
            if (accessor != null) Check(node, accessor);

            // The action runs after every check change that reaches here, including any raised
            // during a cascade.
            _actionAfterCheck(); // 检查后的处理
        }
        /// <summary>
        /// 根据树的检查变化处理树节点
        /// </summary>
        /// <param name="node">检查的树节点</param>
        private void Check(TreeNode node)
        {
            // _inchecking lets the cascade run only for the node where the change started. Any
            // AfterCheck raised for other nodes during it skips the cascade but still updates its
            // own item or receiver.
            if (_inchecking) return;
            _inchecking = true;

            // The parent side is handled first, then each child, through TreeTools.
            TreeTools.CheckUp(node);
            foreach (TreeNode m in node.Nodes) TreeTools.CheckDown(m);

            _inchecking = false;
        }
        /// <summary>
        /// 根据树的检查变化处理下载项，使其在状态上达到一致
        /// </summary>
        /// <param name="node">树节点</param>
        /// <param name="item">下载项</param>
        private static void Check(TreeNode node, IDownloadItem item)
        {
            // Selected is copied straight from the check box, so the two never disagree after a
            // change.
            item.Selected = node.Checked;
        }
        /// <summary>
        /// 根据树的检查变化处理接收器，使其在状态和样式上达到一致
        /// </summary>
        /// <param name="node">树节点</param>
        /// <param name="accessor">接收器</param>
        private static void Check(TreeNode node, IAccessing accessor)
        {
            var value = node.Checked;
            accessor.InAccessing = value;
            // Checked receivers show image 0 and unchecked ones image 1, set for both normal and
            // selected states so the icon stays the same when the node is selected.
            var imgIndex = value ? 0 : 1;
            node.ImageIndex = imgIndex;
            node.SelectedImageIndex = imgIndex;
        }
        /// <summary>
        /// 树节点收拢操作处理
        /// </summary>
        /// <param name="sender">事件源对象</param>
        /// <param name="e">事件参数</param>
        private static void BeforeCollapse(Object sender, TreeViewCancelEventArgs e)
        {
            // Cancelling every collapse keeps the tree as ExpandAll left it.
            e.Cancel = true;
        }
    }
}

// Stand-in for the tree-table controls library that the sources import and that no registry
// serves: the model side, written from the callers in src/ alone.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace _3S.CoDeSys.Controls.Controls
{
    /// <summary>
    /// One row of a model: the view shows GetValue of each column and edits a cell through
    /// SetValue where IsEditable is true.
    /// </summary>
    public interface ITreeTableNode
    {
        int ChildCount { get; }
        ITreeTableNode GetChild(int nIndex);
        int GetIndex(ITreeTableNode node);
        object GetValue(int nColumnIndex);
        bool HasChildren { get; }
        bool IsEditable(int nColumnIndex);
        ITreeTableNode Parent { get; }
        void SetValue(int nColumnIndex, object value);
        void SwapChildren(int nIndex1, int nIndex2);
    }

    /// <summary>
    /// Tells the view which node changed; a null node means that the rows themselves changed.
    /// </summary>
    public class TreeTableModelEventArgs : EventArgs
    {
        private ITreeTableNode _node;

        public TreeTableModelEventArgs(ITreeTableNode parentNode, int nIndex, ITreeTableNode node)
        {
            _node = node;
        }

        public ITreeTableNode Node
        {
            get { return _node; }
        }
    }

    public delegate void TreeTableModelEventHandler(object sender, TreeTableModelEventArgs e);

    /// <summary>
    /// A model that a TreeTableView shows: its columns and rows stand in UnderlyingModel.
    /// </summary>
    public abstract class AbstractTreeTableModel
    {
        private UnderlyingTreeTableModel _underlyingModel;

        /// <summary>
        /// Raised by RaiseChanged; the view redraws on it.
        /// </summary>
        public event TreeTableModelEventHandler Changed;

        protected AbstractTreeTableModel()
        {
            _underlyingModel = new UnderlyingTreeTableModel(this);
        }

        public UnderlyingTreeTableModel UnderlyingModel
        {
            get { return _underlyingModel; }
        }

        public void RaiseChanged(TreeTableModelEventArgs e)
        {
            if (Changed != null)
                Changed(this, e);
        }
    }

    /// <summary>
    /// Holds the columns and the root nodes of an AbstractTreeTableModel.
    /// </summary>
    public class UnderlyingTreeTableModel
    {
        private AbstractTreeTableModel _owner;
        private List<ColumnHeader> _columns = new List<ColumnHeader>();
        private List<ITreeTableNode> _rootNodes = new List<ITreeTableNode>();

        internal UnderlyingTreeTableModel(AbstractTreeTableModel owner)
        {
            _owner = owner;
        }

        internal List<ColumnHeader> Columns
        {
            get { return _columns; }
        }

        internal List<ITreeTableNode> RootNodes
        {
            get { return _rootNodes; }
        }

        /// <summary>
        /// Adds a column headed with stName. The view draws every cell as text and edits it in a
        /// text box, whatever renderer and editor are named; no caller shows what bFlag changes.
        /// </summary>
        public void AddColumn(string stName, HorizontalAlignment alignment, object renderer, object editor, bool bFlag)
        {
            ColumnHeader column = new ColumnHeader();
            column.Text = stName;
            column.TextAlign = alignment;
            column.Width = 100;
            _columns.Add(column);
        }

        public void AddRootNode(ITreeTableNode node)
        {
            _rootNodes.Add(node);
            _owner.RaiseChanged(new TreeTableModelEventArgs(null, -1, null));
        }

        public void ClearRootNodes()
        {
            _rootNodes.Clear();
            _owner.RaiseChanged(new TreeTableModelEventArgs(null, -1, null));
        }
    }

    /// <summary>
    /// A cell value made of an icon and a label; the view shows the label.
    /// </summary>
    public class IconLabelTreeTableViewCellData
    {
        private string _label;

        public IconLabelTreeTableViewCellData(Image image, string label)
        {
            _label = label;
        }

        public override string ToString()
        {
            return _label;
        }
    }

    public class IconLabelTreeTableViewRenderer
    {
        public static readonly object NormalString = new IconLabelTreeTableViewRenderer();
    }

    public class LabelTreeTableViewRenderer
    {
        public static readonly object NormalString = new LabelTreeTableViewRenderer();
    }

    public class IconTextBoxTreeTableViewEditor
    {
        public static readonly object TextBox = new IconTextBoxTreeTableViewEditor();
    }

    public class MultiLineTextBoxTreeTableViewEditor
    {
        public static readonly object TextBox = new MultiLineTextBoxTreeTableViewEditor();
    }
}

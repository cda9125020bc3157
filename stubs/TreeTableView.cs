// Stand-in for the tree-table controls library that the sources import and that no registry
// serves: the view, written from the callers in src/ alone. It shows the model's root nodes as
// the rows of a ListView in Details view, one column per model column.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace _3S.CoDeSys.Controls.Controls
{
    /// <summary>
    /// A row of a TreeTableView, bound to the model node it shows.
    /// </summary>
    public class TreeTableViewNode : ListViewItem
    {
        private ITreeTableNode _modelNode;

        internal TreeTableViewNode(ITreeTableNode modelNode)
        {
            _modelNode = modelNode;
        }

        internal ITreeTableNode ModelNode
        {
            get { return _modelNode; }
        }

        /// <summary>
        /// Writes each column's GetValue into the row's cells.
        /// </summary>
        internal void Fill(int nColumns)
        {
            for (int i = 0; i < nColumns; i++)
            {
                string stText = Convert.ToString(_modelNode.GetValue(i));
                if (i < SubItems.Count)
                    SubItems[i].Text = stText;
                else
                    SubItems.Add(stText);
            }
        }
    }

    /// <summary>
    /// Shows an AbstractTreeTableModel and edits its editable cells in place: a click (a double
    /// click where OpenEditOnDblClk is set) opens a text box over the cell; Enter or leaving the
    /// box hands its text to SetValue, Escape drops it. Only the flat list that the callers use
    /// is shown, so the tree settings are kept and change nothing.
    /// </summary>
    public class TreeTableView : ListView
    {
        private AbstractTreeTableModel _model;
        private bool _doNotShrinkColumnsAutomatically;
        private bool _immediateEdit;
        private uint _indent;
        private bool _keepColumnWidthsAdjusted;
        private bool _openEditOnDblClk;
        private bool _readOnly;
        private bool _showLines;
        private bool _showPlusMinus;
        private bool _showRootLines;

        private TextBox _editBox;
        private TreeTableViewNode _editNode;
        private int _editColumn;

        public TreeTableView()
        {
            View = View.Details;
            FullRowSelect = true;
        }

        /// <summary>
        /// Gets or sets the model; setting it builds the columns and the rows anew.
        /// </summary>
        public AbstractTreeTableModel Model
        {
            get { return _model; }
            set
            {
                if (_model != null)
                    _model.Changed -= new TreeTableModelEventHandler(OnModelChanged);
                _model = value;
                Columns.Clear();
                if (_model != null)
                {
                    _model.Changed += new TreeTableModelEventHandler(OnModelChanged);
                    foreach (ColumnHeader column in _model.UnderlyingModel.Columns)
                        Columns.Add(column.Text, column.Width, column.TextAlign);
                }
                FillRows();
            }
        }

        public List<TreeTableViewNode> SelectedNodes
        {
            get
            {
                List<TreeTableViewNode> nodes = new List<TreeTableViewNode>();
                foreach (ListViewItem item in SelectedItems)
                    nodes.Add((TreeTableViewNode)item);
                return nodes;
            }
        }

        public ITreeTableNode GetModelNode(TreeTableViewNode node)
        {
            return node.ModelNode;
        }

        public bool DoNotShrinkColumnsAutomatically
        {
            get { return _doNotShrinkColumnsAutomatically; }
            set { _doNotShrinkColumnsAutomatically = value; }
        }

        public bool ImmediateEdit
        {
            get { return _immediateEdit; }
            set { _immediateEdit = value; }
        }

        public uint Indent
        {
            get { return _indent; }
            set { _indent = value; }
        }

        public bool KeepColumnWidthsAdjusted
        {
            get { return _keepColumnWidthsAdjusted; }
            set { _keepColumnWidthsAdjusted = value; }
        }

        public bool OpenEditOnDblClk
        {
            get { return _openEditOnDblClk; }
            set { _openEditOnDblClk = value; }
        }

        /// <summary>
        /// Gets or sets whether no cell can be edited.
        /// </summary>
        public bool ReadOnly
        {
            get { return _readOnly; }
            set { _readOnly = value; }
        }

        public bool ShowLines
        {
            get { return _showLines; }
            set { _showLines = value; }
        }

        public bool ShowPlusMinus
        {
            get { return _showPlusMinus; }
            set { _showPlusMinus = value; }
        }

        public bool ShowRootLines
        {
            get { return _showRootLines; }
            set { _showRootLines = value; }
        }

        /// <summary>
        /// A change of one node redraws its row; a change without a node redraws all rows.
        /// </summary>
        private void OnModelChanged(object sender, TreeTableModelEventArgs e)
        {
            if (e.Node == null)
            {
                FillRows();
                return;
            }
            foreach (TreeTableViewNode item in Items)
            {
                if (item.ModelNode == e.Node)
                    item.Fill(Columns.Count);
            }
        }

        private void FillRows()
        {
            EndEdit(false);
            BeginUpdate();
            Items.Clear();
            if (_model != null)
            {
                foreach (ITreeTableNode node in _model.UnderlyingModel.RootNodes)
                {
                    TreeTableViewNode item = new TreeTableViewNode(node);
                    item.Fill(Columns.Count);
                    Items.Add(item);
                }
            }
            EndUpdate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (!_openEditOnDblClk && e.Button == MouseButtons.Left)
                BeginEdit(e.X, e.Y);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (_openEditOnDblClk && e.Button == MouseButtons.Left)
                BeginEdit(e.X, e.Y);
        }

        private void BeginEdit(int x, int y)
        {
            ListViewHitTestInfo hit = HitTest(x, y);
            if (_readOnly || hit.Item == null || hit.SubItem == null)
                return;
            int nColumn = hit.Item.SubItems.IndexOf(hit.SubItem);
            TreeTableViewNode node = (TreeTableViewNode)hit.Item;
            if (!node.ModelNode.IsEditable(nColumn))
                return;

            EndEdit(true);
            _editNode = node;
            _editColumn = nColumn;
            _editBox = new TextBox();
            _editBox.Bounds = hit.SubItem.Bounds;
            _editBox.Text = hit.SubItem.Text;
            _editBox.KeyDown += new KeyEventHandler(OnEditBoxKeyDown);
            _editBox.Leave += new EventHandler(OnEditBoxLeave);
            Controls.Add(_editBox);
            _editBox.Focus();
            _editBox.SelectAll();
        }

        private void OnEditBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                EndEdit(e.KeyCode == Keys.Enter);
                Focus();
            }
        }

        private void OnEditBoxLeave(object sender, EventArgs e)
        {
            EndEdit(true);
        }

        /// <summary>
        /// Closes an open text box and, with bCommit, hands its text to the model node.
        /// </summary>
        private void EndEdit(bool bCommit)
        {
            if (_editBox == null)
                return;
            TextBox editBox = _editBox;
            _editBox = null;
            Controls.Remove(editBox);
            if (bCommit)
                _editNode.ModelNode.SetValue(_editColumn, editBox.Text);
            editBox.Dispose();
        }
    }
}

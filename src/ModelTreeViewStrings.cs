/*
 * Provides the flat, two-column table model behind the message list: language in column 0, message
 * text in column 1. Each StringNode is wrapped in a TreeNodeString row that reads and writes the
 * node and raises the model's Changed event when the node reports a new value. Rows have no
 * children or parent, so the table is a plain list, and AddNode and RemoveNodes only manipulate
 * root rows. StringImage lazily loads the one icon shown beside every language.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using _3S.CoDeSys.Controls.Controls;

namespace AEConfiguration
{
    public class ModelTreeViewStrings : AbstractTreeTableModel
    {
        public ModelTreeViewStrings()
        {
            // Column order matters: index 0 and 1 here are the indices GetValue, SetValue and
            // IsEditable switch on.
            UnderlyingModel.AddColumn(   global::AEConfiguration.Properties.Resources.Language, 
                                          HorizontalAlignment.Left, 
                                          IconLabelTreeTableViewRenderer.NormalString, 
                                          IconTextBoxTreeTableViewEditor.TextBox, false);
    
            UnderlyingModel.AddColumn(   global::AEConfiguration.Properties.Resources.ColumnDescription, 
                                           HorizontalAlignment.Left, 
                                           LabelTreeTableViewRenderer.NormalString, 
                                           MultiLineTextBoxTreeTableViewEditor.TextBox, true);
        }

        public void AddNode(StringNode node)
        {
            // Each call creates a new row wrapper that subscribes to the node's value changes.
            UnderlyingModel.AddRootNode(new TreeNodeString(this, node));
        }

        internal void RemoveNodes()
        {
            UnderlyingModel.ClearRootNodes();
        }
    }


    public class StringImage
    {
        private static Image _stringImage;

        private StringImage()
        {
            // The constructor fills the static field, so the image is loaded once on the first
            // GetStringImage call.
            _stringImage = global::AEConfiguration.Properties.Resources.String;
        }

        private static StringImage instance =null;

        public static Image GetStringImage()
        {
            if (instance == null)
                instance = new StringImage();

            return _stringImage;
        }
    }

    public class TreeNodeString : ITreeTableNode
    {
        private ModelTreeViewStrings	_model;
        private StringNode              _node;
        
        public TreeNodeString(ModelTreeViewStrings model, StringNode node)
        {
            _model = model;
            _node = node;
            // The subscription lets edits made to the node elsewhere refresh this row.
            _node.OnValueChanged += new EventHandler(_node_OnValueChanged);
        }

        private void _node_OnValueChanged(object sender,System.EventArgs e)
        {
            try
            {
                // Any exception from the refresh is caught and dropped, so it does not reach the
                // code that changed the node.
                _model.RaiseChanged(new TreeTableModelEventArgs(null, -1, this));
            }
            catch
            {
            }
        }

        public StringNode StringNode
        { 
            get{return _node ;}
        }

 		#region ITreeTableNode Member

        public int ChildCount
        {
            get
            {
                // Rows are leaves: no children, no parent, and GetIndex reports -1 for any node.
                return 0;
            }
        }

        public ITreeTableNode GetChild(int nIndex)
        {
            return null;
        }

        public int GetIndex(ITreeTableNode node)
        {
            return -1;
        }

        public object GetValue(int nColumnIndex)
        {
            // Column 0 with a null language, column 1 with a null value and any other index all
            // yield an empty string.
            string stValue = String.Empty;
            if(nColumnIndex == 0)
            {
                if( _node.Language != null)
                    return new IconLabelTreeTableViewCellData(StringImage.GetStringImage(),_node.Language.ToUpper());
            }
            else if(nColumnIndex == 1)
            {
                if(_node.Value != null)
                    stValue = _node.Value;
            }

            return stValue;
        }

        public bool HasChildren
        {
            get
            {
                return false;
            }
        }
        
        public bool IsEditable(int nColumnIndex)
        {
            // Only the message column can be edited in place.
            return (nColumnIndex == 1);
        }
        
        public ITreeTableNode Parent
        {
            get
            {
                return null;
            }
        }
        
        public void SetValue(int nColumnIndex, object value)
        {
            if(nColumnIndex == 0)
            {
                _node.Language = value.ToString();
            }
            else if(nColumnIndex == 1)
                _node.SetValue(value.ToString(),false);

            // The change is announced after either column is written so the view redraws the row.
            _model.RaiseChanged(new TreeTableModelEventArgs(null, -1, this));
        }
        
        public void SwapChildren(int nIndex1, int nIndex2)
        {
        }

        #endregion
    }
}

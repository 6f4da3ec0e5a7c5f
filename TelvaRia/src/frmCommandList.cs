/*
 * Shows a fixed tree of reader commands and turns each node selection into an ItemSelect event
 * carrying the node's text and full path.
 */
using System;
using System.Windows.Forms;

namespace TelvaRia {
    public partial class frmCommandList : Form {

        

        public frmCommandList() {
            InitializeComponent();
        }


        #region ItemSelectEvents
        public event EventHandler ItemSelect;

        #endregion

        private void frmCommandList_Load(object sender, EventArgs e) {
        }



        private void trvCommands_AfterSelect(object sender, TreeViewEventArgs e) {
            
            
            ItemSelectArgs Ret = new ItemSelectArgs();
            Ret.strItemName = e.Node.Text;
            // FullPath joins ancestor texts with the tree's path separator, e.g.
            // "ISO14443A\Standard\Get UID", telling apart the many leaves that share the text "Get
            // UID".
            Ret.strFullPath = e.Node.FullPath;
            // A handler must be attached before any node is selected, because the event is raised
            // without a null check.
            ItemSelect(this, Ret);


        }
    }

    public class ItemSelectArgs : EventArgs {

        public String strItemName { get; set; }
        public String strFullPath { get; set; }
        /// <summary>
        /// Left unset when the event is raised.
        /// </summary>
        public String strResult { get; set; }
    }
}

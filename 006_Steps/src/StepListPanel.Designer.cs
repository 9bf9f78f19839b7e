namespace Steps
{
    partial class StepListPanel
    {
        /// <summary>
        /// 工步表：一个表格与它的右键菜单
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataGridView1 = new CommonCtrl.DataGridViewNF();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemPause = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemClear = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemRecovery = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemShowAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemCustomVar = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.ContextMenuStrip = this.contextMenuStrip1;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersWidth = 30;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridView1.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridView1_CellBeginEdit);
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.dataGridView1.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridView1_CellValidating);
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.CurrentCellChanged += new System.EventHandler(this.dataGridView1_CurrentCellChanged);
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            this.dataGridView1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseClick);
            this.dataGridView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseDown);
            this.dataGridView1.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridView1_RowPostPaint);
            this.dataGridView1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dataGridView1_Scroll);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemInsert,
            this.MenuItemDelete,
            this.MenuItemCopy,
            this.toolStripSeparator1,
            this.MenuItemPause,
            this.MenuItemClear,
            this.MenuItemRecovery,
            this.toolStripSeparator2,
            this.MenuItemShowAll,
            this.toolStripSeparator3,
            this.MenuItemCustomVar});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            // 
            // MenuItems
            // 
            this.MenuItemInsert.Name = "MenuItemInsert";
            this.MenuItemInsert.Text = "Insert";
            this.MenuItemInsert.Click += new System.EventHandler(this.MenuItemInsert_Click);
            this.MenuItemDelete.Name = "MenuItemDelete";
            this.MenuItemDelete.Text = "Delete";
            this.MenuItemDelete.Click += new System.EventHandler(this.MenuItemDelete_Click);
            this.MenuItemCopy.Name = "MenuItemCopy";
            this.MenuItemCopy.Text = "Copy";
            this.MenuItemCopy.Click += new System.EventHandler(this.MenuItemCopy_Click);
            this.MenuItemPause.Name = "MenuItemPause";
            this.MenuItemPause.Text = "Pause";
            this.MenuItemPause.Click += new System.EventHandler(this.MenuItemPause_Click);
            this.MenuItemClear.Name = "MenuItemClear";
            this.MenuItemClear.Text = "Clear";
            this.MenuItemClear.Click += new System.EventHandler(this.MenuItemClear_Click);
            this.MenuItemRecovery.Name = "MenuItemRecovery";
            this.MenuItemRecovery.Text = "Recovery";
            this.MenuItemRecovery.Click += new System.EventHandler(this.MenuItemRecovery_Click);
            this.MenuItemShowAll.CheckOnClick = true;
            this.MenuItemShowAll.Name = "MenuItemShowAll";
            this.MenuItemShowAll.Text = "Show all";
            this.MenuItemShowAll.CheckedChanged += new System.EventHandler(this.MenuItemShowAll_Check);
            this.MenuItemCustomVar.Name = "MenuItemCustomVar";
            this.MenuItemCustomVar.Text = "Custom variables";
            this.MenuItemCustomVar.Click += new System.EventHandler(this.MenuItemCustomVar_Click);
            // 
            // StepListPanel
            // 
            this.Controls.Add(this.dataGridView1);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

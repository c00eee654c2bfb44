namespace CONFIGURATOR
{
    partial class debugViewer
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.mainBox = new System.Windows.Forms.SplitContainer();
            this.leftBox = new System.Windows.Forms.SplitContainer();
            this.rightBox = new System.Windows.Forms.SplitContainer();
            this.splitContainer1.SuspendLayout();
            this.mainBox.Panel1.SuspendLayout();
            this.mainBox.Panel2.SuspendLayout();
            this.mainBox.SuspendLayout();
            this.leftBox.SuspendLayout();
            this.rightBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(0, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(128, 322);
            this.splitter1.TabIndex = 0;
            this.splitter1.TabStop = false;
            // 
            // splitter2
            // 
            this.splitter2.Location = new System.Drawing.Point(128, 0);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(146, 322);
            this.splitter2.TabIndex = 1;
            this.splitter2.TabStop = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(274, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Size = new System.Drawing.Size(236, 322);
            this.splitContainer1.SplitterDistance = 78;
            this.splitContainer1.TabIndex = 2;
            // 
            // mainBox
            // 
            this.mainBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.mainBox.Location = new System.Drawing.Point(0, 0);
            this.mainBox.Name = "mainBox";
            // 
            // mainBox.Panel1
            // 
            this.mainBox.Panel1.Controls.Add(this.leftBox);
            // 
            // mainBox.Panel2
            // 
            this.mainBox.Panel2.AutoScroll = true;
            this.mainBox.Panel2.Controls.Add(this.rightBox);
            this.mainBox.Size = new System.Drawing.Size(494, 387);
            this.mainBox.SplitterDistance = 164;
            this.mainBox.SplitterWidth = 1;
            this.mainBox.TabIndex = 0;
            this.mainBox.Paint += new System.Windows.Forms.PaintEventHandler(this.mainBox_Paint);
            // 
            // leftBox
            // 
            this.leftBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.leftBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.leftBox.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.leftBox.Location = new System.Drawing.Point(0, 0);
            this.leftBox.Margin = new System.Windows.Forms.Padding(0);
            this.leftBox.Name = "leftBox";
            // 
            // leftBox.Panel1
            // 
            this.leftBox.Panel1.BackColor = System.Drawing.Color.White;
            // 
            // leftBox.Panel2
            // 
            this.leftBox.Panel2.BackColor = System.Drawing.Color.White;
            this.leftBox.Size = new System.Drawing.Size(164, 387);
            this.leftBox.SplitterDistance = 54;
            this.leftBox.SplitterWidth = 1;
            this.leftBox.TabIndex = 0;
            // 
            // rightBox
            // 
            this.rightBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rightBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rightBox.Location = new System.Drawing.Point(0, 0);
            this.rightBox.Name = "rightBox";
            // 
            // rightBox.Panel1
            // 
            this.rightBox.Panel1.BackColor = System.Drawing.Color.White;
            // 
            // rightBox.Panel2
            // 
            this.rightBox.Panel2.AutoScroll = true;
            this.rightBox.Panel2.BackColor = System.Drawing.Color.White;
            this.rightBox.Panel2.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.rightBox_Panel2_ControlAdded);
            this.rightBox.Panel2.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.rightBox_Panel2_ControlRemoved);
            this.rightBox.Size = new System.Drawing.Size(329, 387);
            this.rightBox.SplitterDistance = 109;
            this.rightBox.SplitterWidth = 1;
            this.rightBox.TabIndex = 0;
            // 
            // debugViewer
            // 
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.mainBox);
            this.Name = "debugViewer";
            this.Size = new System.Drawing.Size(494, 390);
            this.splitContainer1.ResumeLayout(false);
            this.mainBox.Panel1.ResumeLayout(false);
            this.mainBox.Panel2.ResumeLayout(false);
            this.mainBox.ResumeLayout(false);
            this.leftBox.ResumeLayout(false);
            this.rightBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer mainBox;
        private System.Windows.Forms.SplitContainer leftBox;
        private System.Windows.Forms.SplitContainer rightBox;
    }
}

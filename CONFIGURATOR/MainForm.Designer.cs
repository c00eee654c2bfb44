namespace CONFIGURATOR
{
    partial class MainForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Обязательная метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnStart = new System.Windows.Forms.Button();
            this.playPauseIconList = new System.Windows.Forms.ImageList(this.components);
            this.btnMake = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.MainListView = new System.Windows.Forms.ListView();
            this.cmEditDel = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.редактироватьToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.устройствоToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.sMSсообщениеToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.иКколмандуToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.переменнуюToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.таймерToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ключToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.удалитьToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.редактироватьТипToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.CommentBox = new System.Windows.Forms.TextBox();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabIfThenElse = new System.Windows.Forms.TabPage();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.groupIf = new System.Windows.Forms.GroupBox();
            this.IfListBox = new System.Windows.Forms.ListBox();
            this.cmScriptIF = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.доюавитьОператорToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.редактироватьToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.отключитьToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.удалитьToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.поднятьToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.опуститьToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.groupThen = new System.Windows.Forms.GroupBox();
            this.ThenListBox = new System.Windows.Forms.ListBox();
            this.cmScriptThen = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.добавитьДействиеToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.редактироватьToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.отключитьToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.удалитьToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.поднятьToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.опуститьToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.groupElse = new System.Windows.Forms.GroupBox();
            this.ElseListBox = new System.Windows.Forms.ListBox();
            this.cmScriptElse = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.добавитьДействиеToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.редактироватьToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.отключитьToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.удалитьToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.поднятьToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.опуститьToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolScriptName = new System.Windows.Forms.ToolStripDropDownButton();
            this.изменитьИмяToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolAddOperator = new System.Windows.Forms.ToolStripDropDownButton();
            this.условиеToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.действиепрямоеToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.действиеобратноеToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.btnAddScript = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonUp = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDown = new System.Windows.Forms.ToolStripButton();
            this.groupScript = new System.Windows.Forms.GroupBox();
            this.ScriptListBox = new System.Windows.Forms.ListView();
            this.cmScripts = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.новыйСценарийToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.отключитьToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.копироватьToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.удалитьToolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.поднятьToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.опуститьToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabDebug = new System.Windows.Forms.TabPage();
            this.debugPanel = new System.Windows.Forms.Panel();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.splitContainerCpp = new System.Windows.Forms.SplitContainer();
            this.Rtlogccp = new System.Windows.Forms.RichTextBox();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.изменитьИмяToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.openFileDialogLd2 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialogLd2 = new System.Windows.Forms.SaveFileDialog();
            this.freqTimer = new System.Windows.Forms.Timer(this.components);
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.StateStatusBox = new System.Windows.Forms.ToolStripStatusLabel();
            this.MainMenu = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.новыйToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemView = new System.Windows.Forms.ToolStripMenuItem();
            this.маленькиеИконкиToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.крупныеИконкиToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.списокToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemService = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem15 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem16 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem17 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem18 = new System.Windows.Forms.ToolStripMenuItem();
            this.таймерToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ключIButtonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem19 = new System.Windows.Forms.ToolStripMenuItem();
            this.логфайлToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.посмотретьToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.очиститьToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemController = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemConfiguringPLC = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemInformationPLC = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemConfiguration = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemWriteToPLC = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemStartPausePLC = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemStopPLC = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemReadFromPLC = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDateTime = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSetDateTime = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemGetDateTime = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemRebootPLC = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemRebootPLCLight = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemRebootPLCFull = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemFirmware = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemFirmwareToPLC = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemFirmwareFromPLC = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemScript = new System.Windows.Forms.ToolStripMenuItem();
            this.новыйСценарийToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.изменитьИмяToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.ДобавитьToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.условиеToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.прямоеДействиеToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.обратноеДействиеToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemTest = new System.Windows.Forms.ToolStripMenuItem();
            this.nodeListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newTabToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xmlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readEthConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.firmwaretestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveNodeListDlg = new System.Windows.Forms.SaveFileDialog();
            this.UpdateStatusProcess = new System.ComponentModel.BackgroundWorker();
            this.btnRemoveScript = new System.Windows.Forms.ToolStripButton();
            this.openFileDialogFirmware = new System.Windows.Forms.OpenFileDialog();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.cmEditDel.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabIfThenElse.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.groupIf.SuspendLayout();
            this.cmScriptIF.SuspendLayout();
            this.groupThen.SuspendLayout();
            this.cmScriptThen.SuspendLayout();
            this.groupElse.SuspendLayout();
            this.cmScriptElse.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.groupScript.SuspendLayout();
            this.cmScripts.SuspendLayout();
            this.tabDebug.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.splitContainerCpp.Panel2.SuspendLayout();
            this.splitContainerCpp.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.MainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.White;
            this.splitContainer1.Panel2.Controls.Add(this.tabControl);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.MainListView, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.CommentBox, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel2.Controls.Add(this.btnStart, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnMake, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnStop, 2, 0);
            this.tableLayoutPanel2.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // btnStart
            // 
            resources.ApplyResources(this.btnStart, "btnStart");
            this.btnStart.BackColor = System.Drawing.Color.Transparent;
            this.btnStart.ImageList = this.playPauseIconList;
            this.btnStart.Name = "btnStart";
            this.btnStart.UseVisualStyleBackColor = false;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // playPauseIconList
            // 
            for (int i = 0; i < 2; i++) this.playPauseIconList.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.playPauseIconList.TransparentColor = System.Drawing.Color.Transparent;
            this.playPauseIconList.Images.SetKeyName(0, "player_pause.png");
            this.playPauseIconList.Images.SetKeyName(1, "player_play.png");
            // 
            // btnMake
            // 
            resources.ApplyResources(this.btnMake, "btnMake");
            this.btnMake.BackColor = System.Drawing.Color.Transparent;
            this.btnMake.BackgroundImage = global::CONFIGURATOR.Properties.Resources.player_record;
            this.btnMake.Image = global::CONFIGURATOR.Properties.Resources.player_record;
            this.btnMake.Name = "btnMake";
            this.btnMake.UseVisualStyleBackColor = false;
            this.btnMake.Click += new System.EventHandler(this.btnMake_Click);
            // 
            // btnStop
            // 
            resources.ApplyResources(this.btnStop, "btnStop");
            this.btnStop.BackColor = System.Drawing.Color.Transparent;
            this.btnStop.BackgroundImage = global::CONFIGURATOR.Properties.Resources.player_stop;
            this.btnStop.Image = global::CONFIGURATOR.Properties.Resources.player_stop;
            this.btnStop.Name = "btnStop";
            this.btnStop.UseVisualStyleBackColor = false;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // MainListView
            // 
            resources.ApplyResources(this.MainListView, "MainListView");
            this.MainListView.AllowDrop = true;
            this.MainListView.BackgroundImageTiled = true;
            this.MainListView.ContextMenuStrip = this.cmEditDel;
            this.MainListView.GridLines = true;
            this.MainListView.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            new System.Windows.Forms.ListViewGroup("listGroupDevices", "Устройства"),
            new System.Windows.Forms.ListViewGroup("listGrVar", "Переменные"),
            new System.Windows.Forms.ListViewGroup("listGrTms", "Таймеры"),
            new System.Windows.Forms.ListViewGroup("listGrIrCmd", "ИК-команды"),
            new System.Windows.Forms.ListViewGroup("listGrSmsMess", "СМС-сообщения"),
            new System.Windows.Forms.ListViewGroup("listGrKeys", "Ключи")});
            this.MainListView.LargeImageList = this.imageList1;
            this.MainListView.MultiSelect = false;
            this.MainListView.Name = "MainListView";
            this.MainListView.ShowItemToolTips = true;
            this.MainListView.SmallImageList = this.imageList1;
            this.MainListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.MainListView.UseCompatibleStateImageBehavior = false;
            this.MainListView.View = System.Windows.Forms.View.Tile;
            this.MainListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.mainListView_ItemDrag);
            this.MainListView.SelectedIndexChanged += new System.EventHandler(this.mainListView_SelectedIndexChanged);
            this.MainListView.DoubleClick += new System.EventHandler(this.mainListView_DoubleClick);
            this.MainListView.Resize += new System.EventHandler(this.MainListView_Resize);
            // 
            // cmEditDel
            // 
            this.cmEditDel.BackgroundImage = global::CONFIGURATOR.Properties.Resources.menu2;
            resources.ApplyResources(this.cmEditDel, "cmEditDel");
            this.cmEditDel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.редактироватьToolStripMenuItem,
            this.удалитьToolStripMenuItem,
            this.редактироватьТипToolStripMenuItem,
            this.toolStripSeparator1});
            this.cmEditDel.Name = "contextMenuStrip1";
            this.cmEditDel.Opening += new System.ComponentModel.CancelEventHandler(this.cmEditDel_Opening);
            // 
            // редактироватьToolStripMenuItem
            // 
            this.редактироватьToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.устройствоToolStripMenuItem2,
            this.sMSсообщениеToolStripMenuItem1,
            this.иКколмандуToolStripMenuItem,
            this.переменнуюToolStripMenuItem1,
            this.таймерToolStripMenuItem1,
            this.ключToolStripMenuItem});
            this.редактироватьToolStripMenuItem.Image = global::CONFIGURATOR.Properties.Resources.add;
            this.редактироватьToolStripMenuItem.Name = "редактироватьToolStripMenuItem";
            resources.ApplyResources(this.редактироватьToolStripMenuItem, "редактироватьToolStripMenuItem");
            // 
            // устройствоToolStripMenuItem2
            // 
            this.устройствоToolStripMenuItem2.Image = global::CONFIGURATOR.Properties.Resources.kcmpci;
            this.устройствоToolStripMenuItem2.Name = "устройствоToolStripMenuItem2";
            resources.ApplyResources(this.устройствоToolStripMenuItem2, "устройствоToolStripMenuItem2");
            this.устройствоToolStripMenuItem2.Click += new System.EventHandler(this.устройтсвоToolStripMenuItem_Click);
            // 
            // sMSсообщениеToolStripMenuItem1
            // 
            this.sMSсообщениеToolStripMenuItem1.Image = global::CONFIGURATOR.Properties.Resources.mail_generic;
            this.sMSсообщениеToolStripMenuItem1.Name = "sMSсообщениеToolStripMenuItem1";
            resources.ApplyResources(this.sMSсообщениеToolStripMenuItem1, "sMSсообщениеToolStripMenuItem1");
            this.sMSсообщениеToolStripMenuItem1.Click += new System.EventHandler(this.sMSToolStripMenuItem_Click);
            // 
            // иКколмандуToolStripMenuItem
            // 
            this.иКколмандуToolStripMenuItem.Image = global::CONFIGURATOR.Properties.Resources.irkick;
            this.иКколмандуToolStripMenuItem.Name = "иКколмандуToolStripMenuItem";
            resources.ApplyResources(this.иКколмандуToolStripMenuItem, "иКколмандуToolStripMenuItem");
            this.иКколмандуToolStripMenuItem.Click += new System.EventHandler(this.иККомандуToolStripMenuItem1_Click);
            // 
            // переменнуюToolStripMenuItem1
            // 
            this.переменнуюToolStripMenuItem1.Image = global::CONFIGURATOR.Properties.Resources.kfm3;
            this.переменнуюToolStripMenuItem1.Name = "переменнуюToolStripMenuItem1";
            resources.ApplyResources(this.переменнуюToolStripMenuItem1, "переменнуюToolStripMenuItem1");
            this.переменнуюToolStripMenuItem1.Click += new System.EventHandler(this.переменнуюToolStripMenuItem_Click);
            // 
            // таймерToolStripMenuItem1
            // 
            this.таймерToolStripMenuItem1.Image = global::CONFIGURATOR.Properties.Resources.history;
            this.таймерToolStripMenuItem1.Name = "таймерToolStripMenuItem1";
            resources.ApplyResources(this.таймерToolStripMenuItem1, "таймерToolStripMenuItem1");
            this.таймерToolStripMenuItem1.Click += new System.EventHandler(this.таймерToolStripMenuItem_Click);
            // 
            // ключToolStripMenuItem
            // 
            this.ключToolStripMenuItem.Image = global::CONFIGURATOR.Properties.Resources.key_icon;
            this.ключToolStripMenuItem.Name = "ключToolStripMenuItem";
            resources.ApplyResources(this.ключToolStripMenuItem, "ключToolStripMenuItem");
            this.ключToolStripMenuItem.Click += new System.EventHandler(this.ключToolStripMenuItem_Click);
            // 
            // удалитьToolStripMenuItem
            // 
            this.удалитьToolStripMenuItem.Image = global::CONFIGURATOR.Properties.Resources.remove;
            this.удалитьToolStripMenuItem.Name = "удалитьToolStripMenuItem";
            resources.ApplyResources(this.удалитьToolStripMenuItem, "удалитьToolStripMenuItem");
            this.удалитьToolStripMenuItem.Click += new System.EventHandler(this.удалитьToolStripMenuItem_Click);
            // 
            // редактироватьТипToolStripMenuItem
            // 
            resources.ApplyResources(this.редактироватьТипToolStripMenuItem, "редактироватьТипToolStripMenuItem");
            this.редактироватьТипToolStripMenuItem.Name = "редактироватьТипToolStripMenuItem";
            this.редактироватьТипToolStripMenuItem.Click += new System.EventHandler(this.редактироватьТипToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // imageList1
            // 
            for (int i = 0; i < 8; i++) this.imageList1.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "folder.png");
            this.imageList1.Images.SetKeyName(1, "mail_generic.png");
            this.imageList1.Images.SetKeyName(2, "irkick.png");
            this.imageList1.Images.SetKeyName(3, "kcmpci.png");
            this.imageList1.Images.SetKeyName(4, "kfm3.png");
            this.imageList1.Images.SetKeyName(5, "history.png");
            this.imageList1.Images.SetKeyName(6, "key-icon.png");
            this.imageList1.Images.SetKeyName(7, "cancel.jpg");
            // 
            // CommentBox
            // 
            resources.ApplyResources(this.CommentBox, "CommentBox");
            this.CommentBox.Name = "CommentBox";
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabIfThenElse);
            this.tabControl.Controls.Add(this.tabDebug);
            this.tabControl.Controls.Add(this.tabPage1);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl_Selecting);
            // 
            // tabIfThenElse
            // 
            this.tabIfThenElse.BackColor = System.Drawing.Color.White;
            this.tabIfThenElse.Controls.Add(this.splitContainer2);
            resources.ApplyResources(this.tabIfThenElse, "tabIfThenElse");
            this.tabIfThenElse.Name = "tabIfThenElse";
            this.tabIfThenElse.UseVisualStyleBackColor = true;
            // 
            // splitContainer2
            // 
            this.splitContainer2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.tableLayoutPanel5);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.tableLayoutPanel3);
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.groupIf, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.groupThen, 0, 2);
            this.tableLayoutPanel5.Controls.Add(this.groupElse, 0, 3);
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel6, 0, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // groupIf
            // 
            this.groupIf.Controls.Add(this.IfListBox);
            resources.ApplyResources(this.groupIf, "groupIf");
            this.groupIf.Name = "groupIf";
            this.groupIf.TabStop = false;
            // 
            // IfListBox
            // 
            this.IfListBox.AllowDrop = true;
            this.IfListBox.ContextMenuStrip = this.cmScriptIF;
            resources.ApplyResources(this.IfListBox, "IfListBox");
            this.IfListBox.Name = "IfListBox";
            this.IfListBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.IfListBox_DragDrop);
            this.IfListBox.DragEnter += new System.Windows.Forms.DragEventHandler(this.IfListBox_DragEnter);
            this.IfListBox.DoubleClick += new System.EventHandler(this.lbIf_DoubleClick);
            // 
            // cmScriptIF
            // 
            this.cmScriptIF.BackgroundImage = global::CONFIGURATOR.Properties.Resources.menu2;
            resources.ApplyResources(this.cmScriptIF, "cmScriptIF");
            this.cmScriptIF.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.доюавитьОператорToolStripMenuItem,
            this.редактироватьToolStripMenuItem1,
            this.отключитьToolStripMenuItem,
            this.удалитьToolStripMenuItem1,
            this.toolStripSeparator12,
            this.поднятьToolStripMenuItem1,
            this.опуститьToolStripMenuItem1});
            this.cmScriptIF.Name = "cmScriptIF";
            this.cmScriptIF.Opening += new System.ComponentModel.CancelEventHandler(this.cmScriptIF_Opening);
            // 
            // доюавитьОператорToolStripMenuItem
            // 
            this.доюавитьОператорToolStripMenuItem.Image = global::CONFIGURATOR.Properties.Resources.adept_install1;
            this.доюавитьОператорToolStripMenuItem.Name = "доюавитьОператорToolStripMenuItem";
            resources.ApplyResources(this.доюавитьОператорToolStripMenuItem, "доюавитьОператорToolStripMenuItem");
            this.доюавитьОператорToolStripMenuItem.Click += new System.EventHandler(this.addIfOperator_Click);
            // 
            // редактироватьToolStripMenuItem1
            // 
            resources.ApplyResources(this.редактироватьToolStripMenuItem1, "редактироватьToolStripMenuItem1");
            this.редактироватьToolStripMenuItem1.Image = global::CONFIGURATOR.Properties.Resources.edit;
            this.редактироватьToolStripMenuItem1.Name = "редактироватьToolStripMenuItem1";
            this.редактироватьToolStripMenuItem1.Click += new System.EventHandler(this.lbIf_DoubleClick);
            // 
            // отключитьToolStripMenuItem
            // 
            resources.ApplyResources(this.отключитьToolStripMenuItem, "отключитьToolStripMenuItem");
            this.отключитьToolStripMenuItem.Name = "отключитьToolStripMenuItem";
            this.отключитьToolStripMenuItem.Click += new System.EventHandler(this.отключитьToolStripMenuItem_Click);
            // 
            // удалитьToolStripMenuItem1
            // 
            resources.ApplyResources(this.удалитьToolStripMenuItem1, "удалитьToolStripMenuItem1");
            this.удалитьToolStripMenuItem1.Image = global::CONFIGURATOR.Properties.Resources.remove;
            this.удалитьToolStripMenuItem1.Name = "удалитьToolStripMenuItem1";
            this.удалитьToolStripMenuItem1.Click += new System.EventHandler(this.удалитьToolStripMenuItem1_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
            // 
            // поднятьToolStripMenuItem1
            // 
            resources.ApplyResources(this.поднятьToolStripMenuItem1, "поднятьToolStripMenuItem1");
            this.поднятьToolStripMenuItem1.Image = global::CONFIGURATOR.Properties.Resources.up;
            this.поднятьToolStripMenuItem1.Name = "поднятьToolStripMenuItem1";
            this.поднятьToolStripMenuItem1.Click += new System.EventHandler(this.поднятьToolStripMenuItem1_Click);
            // 
            // опуститьToolStripMenuItem1
            // 
            resources.ApplyResources(this.опуститьToolStripMenuItem1, "опуститьToolStripMenuItem1");
            this.опуститьToolStripMenuItem1.Image = global::CONFIGURATOR.Properties.Resources.down2;
            this.опуститьToolStripMenuItem1.Name = "опуститьToolStripMenuItem1";
            this.опуститьToolStripMenuItem1.Click += new System.EventHandler(this.опуститьToolStripMenuItem1_Click);
            // 
            // groupThen
            // 
            this.groupThen.Controls.Add(this.ThenListBox);
            resources.ApplyResources(this.groupThen, "groupThen");
            this.groupThen.Name = "groupThen";
            this.groupThen.TabStop = false;
            // 
            // ThenListBox
            // 
            this.ThenListBox.AllowDrop = true;
            this.ThenListBox.ContextMenuStrip = this.cmScriptThen;
            resources.ApplyResources(this.ThenListBox, "ThenListBox");
            this.ThenListBox.FormattingEnabled = true;
            this.ThenListBox.Name = "ThenListBox";
            this.ThenListBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.ThenListBox_DragDrop);
            this.ThenListBox.DragEnter += new System.Windows.Forms.DragEventHandler(this.ThenListBox_DragEnter);
            this.ThenListBox.DoubleClick += new System.EventHandler(this.lbThen_DoubleClick);
            // 
            // cmScriptThen
            // 
            this.cmScriptThen.BackgroundImage = global::CONFIGURATOR.Properties.Resources.menu2;
            resources.ApplyResources(this.cmScriptThen, "cmScriptThen");
            this.cmScriptThen.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.добавитьДействиеToolStripMenuItem,
            this.редактироватьToolStripMenuItem2,
            this.отключитьToolStripMenuItem1,
            this.удалитьToolStripMenuItem2,
            this.toolStripSeparator13,
            this.поднятьToolStripMenuItem2,
            this.опуститьToolStripMenuItem2});
            this.cmScriptThen.Name = "cmScriptThen";
            this.cmScriptThen.Opening += new System.ComponentModel.CancelEventHandler(this.cmScriptThen_Opening);
            // 
            // добавитьДействиеToolStripMenuItem
            // 
            this.добавитьДействиеToolStripMenuItem.Image = global::CONFIGURATOR.Properties.Resources.adept_install1;
            this.добавитьДействиеToolStripMenuItem.Name = "добавитьДействиеToolStripMenuItem";
            resources.ApplyResources(this.добавитьДействиеToolStripMenuItem, "добавитьДействиеToolStripMenuItem");
            this.добавитьДействиеToolStripMenuItem.Click += new System.EventHandler(this.addThenOperator_Click);
            // 
            // редактироватьToolStripMenuItem2
            // 
            resources.ApplyResources(this.редактироватьToolStripMenuItem2, "редактироватьToolStripMenuItem2");
            this.редактироватьToolStripMenuItem2.Image = global::CONFIGURATOR.Properties.Resources.edit;
            this.редактироватьToolStripMenuItem2.Name = "редактироватьToolStripMenuItem2";
            this.редактироватьToolStripMenuItem2.Click += new System.EventHandler(this.lbThen_DoubleClick);
            // 
            // отключитьToolStripMenuItem1
            // 
            resources.ApplyResources(this.отключитьToolStripMenuItem1, "отключитьToolStripMenuItem1");
            this.отключитьToolStripMenuItem1.Name = "отключитьToolStripMenuItem1";
            this.отключитьToolStripMenuItem1.Click += new System.EventHandler(this.отключитьToolStripMenuItem1_Click);
            // 
            // удалитьToolStripMenuItem2
            // 
            resources.ApplyResources(this.удалитьToolStripMenuItem2, "удалитьToolStripMenuItem2");
            this.удалитьToolStripMenuItem2.Image = global::CONFIGURATOR.Properties.Resources.remove;
            this.удалитьToolStripMenuItem2.Name = "удалитьToolStripMenuItem2";
            this.удалитьToolStripMenuItem2.Click += new System.EventHandler(this.удалитьToolStripMenuItem2_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
            // 
            // поднятьToolStripMenuItem2
            // 
            resources.ApplyResources(this.поднятьToolStripMenuItem2, "поднятьToolStripMenuItem2");
            this.поднятьToolStripMenuItem2.Image = global::CONFIGURATOR.Properties.Resources.up;
            this.поднятьToolStripMenuItem2.Name = "поднятьToolStripMenuItem2";
            this.поднятьToolStripMenuItem2.Click += new System.EventHandler(this.поднятьToolStripMenuItem2_Click);
            // 
            // опуститьToolStripMenuItem2
            // 
            resources.ApplyResources(this.опуститьToolStripMenuItem2, "опуститьToolStripMenuItem2");
            this.опуститьToolStripMenuItem2.Image = global::CONFIGURATOR.Properties.Resources.down2;
            this.опуститьToolStripMenuItem2.Name = "опуститьToolStripMenuItem2";
            this.опуститьToolStripMenuItem2.Click += new System.EventHandler(this.опуститьToolStripMenuItem2_Click);
            // 
            // groupElse
            // 
            this.groupElse.Controls.Add(this.ElseListBox);
            resources.ApplyResources(this.groupElse, "groupElse");
            this.groupElse.Name = "groupElse";
            this.groupElse.TabStop = false;
            // 
            // ElseListBox
            // 
            this.ElseListBox.AllowDrop = true;
            this.ElseListBox.ContextMenuStrip = this.cmScriptElse;
            resources.ApplyResources(this.ElseListBox, "ElseListBox");
            this.ElseListBox.FormattingEnabled = true;
            this.ElseListBox.Name = "ElseListBox";
            this.ElseListBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.ElseListBox_DragDrop);
            this.ElseListBox.DragEnter += new System.Windows.Forms.DragEventHandler(this.ElseListBox_DragEnter);
            this.ElseListBox.DoubleClick += new System.EventHandler(this.lbElse_DoubleClick);
            // 
            // cmScriptElse
            // 
            this.cmScriptElse.BackgroundImage = global::CONFIGURATOR.Properties.Resources.menu2;
            resources.ApplyResources(this.cmScriptElse, "cmScriptElse");
            this.cmScriptElse.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.добавитьДействиеToolStripMenuItem1,
            this.редактироватьToolStripMenuItem3,
            this.отключитьToolStripMenuItem2,
            this.удалитьToolStripMenuItem3,
            this.toolStripSeparator14,
            this.поднятьToolStripMenuItem3,
            this.опуститьToolStripMenuItem3});
            this.cmScriptElse.Name = "cmScriptElse";
            this.cmScriptElse.Opening += new System.ComponentModel.CancelEventHandler(this.cmScriptElse_Opening);
            // 
            // добавитьДействиеToolStripMenuItem1
            // 
            this.добавитьДействиеToolStripMenuItem1.Image = global::CONFIGURATOR.Properties.Resources.adept_install1;
            this.добавитьДействиеToolStripMenuItem1.Name = "добавитьДействиеToolStripMenuItem1";
            resources.ApplyResources(this.добавитьДействиеToolStripMenuItem1, "добавитьДействиеToolStripMenuItem1");
            this.добавитьДействиеToolStripMenuItem1.Click += new System.EventHandler(this.addElseOperator_Click);
            // 
            // редактироватьToolStripMenuItem3
            // 
            resources.ApplyResources(this.редактироватьToolStripMenuItem3, "редактироватьToolStripMenuItem3");
            this.редактироватьToolStripMenuItem3.Image = global::CONFIGURATOR.Properties.Resources.edit;
            this.редактироватьToolStripMenuItem3.Name = "редактироватьToolStripMenuItem3";
            this.редактироватьToolStripMenuItem3.Click += new System.EventHandler(this.lbElse_DoubleClick);
            // 
            // отключитьToolStripMenuItem2
            // 
            resources.ApplyResources(this.отключитьToolStripMenuItem2, "отключитьToolStripMenuItem2");
            this.отключитьToolStripMenuItem2.Name = "отключитьToolStripMenuItem2";
            this.отключитьToolStripMenuItem2.Click += new System.EventHandler(this.отключитьToolStripMenuItem2_Click);
            // 
            // удалитьToolStripMenuItem3
            // 
            resources.ApplyResources(this.удалитьToolStripMenuItem3, "удалитьToolStripMenuItem3");
            this.удалитьToolStripMenuItem3.Image = global::CONFIGURATOR.Properties.Resources.remove;
            this.удалитьToolStripMenuItem3.Name = "удалитьToolStripMenuItem3";
            this.удалитьToolStripMenuItem3.Click += new System.EventHandler(this.удалитьToolStripMenuItem3_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            resources.ApplyResources(this.toolStripSeparator14, "toolStripSeparator14");
            // 
            // поднятьToolStripMenuItem3
            // 
            resources.ApplyResources(this.поднятьToolStripMenuItem3, "поднятьToolStripMenuItem3");
            this.поднятьToolStripMenuItem3.Image = global::CONFIGURATOR.Properties.Resources.up;
            this.поднятьToolStripMenuItem3.Name = "поднятьToolStripMenuItem3";
            this.поднятьToolStripMenuItem3.Click += new System.EventHandler(this.поднятьToolStripMenuItem3_Click);
            // 
            // опуститьToolStripMenuItem3
            // 
            resources.ApplyResources(this.опуститьToolStripMenuItem3, "опуститьToolStripMenuItem3");
            this.опуститьToolStripMenuItem3.Image = global::CONFIGURATOR.Properties.Resources.down2;
            this.опуститьToolStripMenuItem3.Name = "опуститьToolStripMenuItem3";
            this.опуститьToolStripMenuItem3.Click += new System.EventHandler(this.опуститьToolStripMenuItem3_Click);
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.Controls.Add(this.toolStrip1, 0, 0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolScriptName,
            this.toolAddOperator,
            this.toolStripSeparator9,
            this.toolStripSeparator8});
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // toolScriptName
            // 
            this.toolScriptName.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolScriptName.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.изменитьИмяToolStripMenuItem1});
            resources.ApplyResources(this.toolScriptName, "toolScriptName");
            this.toolScriptName.Name = "toolScriptName";
            // 
            // изменитьИмяToolStripMenuItem1
            // 
            this.изменитьИмяToolStripMenuItem1.Name = "изменитьИмяToolStripMenuItem1";
            resources.ApplyResources(this.изменитьИмяToolStripMenuItem1, "изменитьИмяToolStripMenuItem1");
            this.изменитьИмяToolStripMenuItem1.Click += new System.EventHandler(this.изменитьИмяToolStripMenuItem_Click);
            // 
            // toolAddOperator
            // 
            this.toolAddOperator.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolAddOperator.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.условиеToolStripMenuItem,
            this.действиепрямоеToolStripMenuItem,
            this.действиеобратноеToolStripMenuItem});
            resources.ApplyResources(this.toolAddOperator, "toolAddOperator");
            this.toolAddOperator.Image = global::CONFIGURATOR.Properties.Resources.add;
            this.toolAddOperator.Name = "toolAddOperator";
            // 
            // условиеToolStripMenuItem
            // 
            this.условиеToolStripMenuItem.Name = "условиеToolStripMenuItem";
            resources.ApplyResources(this.условиеToolStripMenuItem, "условиеToolStripMenuItem");
            this.условиеToolStripMenuItem.Click += new System.EventHandler(this.addIfOperator_Click);
            // 
            // действиепрямоеToolStripMenuItem
            // 
            this.действиепрямоеToolStripMenuItem.Name = "действиепрямоеToolStripMenuItem";
            resources.ApplyResources(this.действиепрямоеToolStripMenuItem, "действиепрямоеToolStripMenuItem");
            this.действиепрямоеToolStripMenuItem.Click += new System.EventHandler(this.addThenOperator_Click);
            // 
            // действиеобратноеToolStripMenuItem
            // 
            this.действиеобратноеToolStripMenuItem.Name = "действиеобратноеToolStripMenuItem";
            resources.ApplyResources(this.действиеобратноеToolStripMenuItem, "действиеобратноеToolStripMenuItem");
            this.действиеобратноеToolStripMenuItem.Click += new System.EventHandler(this.addElseOperator_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.toolStrip2, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.groupScript, 0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // toolStrip2
            // 
            this.toolStrip2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.toolStrip2, "toolStrip2");
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAddScript,
            this.toolStripButtonDel,
            this.toolStripSeparator15,
            this.toolStripButtonUp,
            this.toolStripButtonDown});
            this.toolStrip2.Name = "toolStrip2";
            // 
            // btnAddScript
            // 
            this.btnAddScript.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAddScript.Image = global::CONFIGURATOR.Properties.Resources.adept_install1;
            resources.ApplyResources(this.btnAddScript, "btnAddScript");
            this.btnAddScript.Name = "btnAddScript";
            this.btnAddScript.Click += new System.EventHandler(this.btnAddScript_Click);
            // 
            // toolStripButtonDel
            // 
            this.toolStripButtonDel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonDel, "toolStripButtonDel");
            this.toolStripButtonDel.Image = global::CONFIGURATOR.Properties.Resources.remove;
            this.toolStripButtonDel.Name = "toolStripButtonDel";
            this.toolStripButtonDel.Click += new System.EventHandler(this.toolStripButtonDel_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            resources.ApplyResources(this.toolStripSeparator15, "toolStripSeparator15");
            // 
            // toolStripButtonUp
            // 
            this.toolStripButtonUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonUp, "toolStripButtonUp");
            this.toolStripButtonUp.Image = global::CONFIGURATOR.Properties.Resources.up;
            this.toolStripButtonUp.Name = "toolStripButtonUp";
            this.toolStripButtonUp.Click += new System.EventHandler(this.поднятьToolStripMenuItem_Click);
            // 
            // toolStripButtonDown
            // 
            this.toolStripButtonDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonDown, "toolStripButtonDown");
            this.toolStripButtonDown.Image = global::CONFIGURATOR.Properties.Resources.down2;
            this.toolStripButtonDown.Name = "toolStripButtonDown";
            this.toolStripButtonDown.Click += new System.EventHandler(this.опуститьToolStripMenuItem_Click);
            // 
            // groupScript
            // 
            this.groupScript.Controls.Add(this.ScriptListBox);
            resources.ApplyResources(this.groupScript, "groupScript");
            this.groupScript.Name = "groupScript";
            this.groupScript.TabStop = false;
            // 
            // ScriptListBox
            // 
            this.ScriptListBox.AllowDrop = true;
            this.ScriptListBox.ContextMenuStrip = this.cmScripts;
            resources.ApplyResources(this.ScriptListBox, "ScriptListBox");
            this.ScriptListBox.GridLines = true;
            this.ScriptListBox.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.ScriptListBox.HideSelection = false;
            this.ScriptListBox.MultiSelect = false;
            this.ScriptListBox.Name = "ScriptListBox";
            this.ScriptListBox.ShowGroups = false;
            this.ScriptListBox.SmallImageList = this.imageList1;
            this.ScriptListBox.UseCompatibleStateImageBehavior = false;
            this.ScriptListBox.View = System.Windows.Forms.View.List;
            this.ScriptListBox.SelectedIndexChanged += new System.EventHandler(this.scriptListBox_SelectedIndexChanged);
            // 
            // cmScripts
            // 
            this.cmScripts.BackgroundImage = global::CONFIGURATOR.Properties.Resources.menu2;
            resources.ApplyResources(this.cmScripts, "cmScripts");
            this.cmScripts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.новыйСценарийToolStripMenuItem1,
            this.отключитьToolStripMenuItem3,
            this.копироватьToolStripMenuItem,
            this.удалитьToolStripMenuItem4,
            this.toolStripSeparator11,
            this.поднятьToolStripMenuItem,
            this.опуститьToolStripMenuItem});
            this.cmScripts.Name = "cmScripts";
            this.cmScripts.Opening += new System.ComponentModel.CancelEventHandler(this.cmScripts_Opening);
            // 
            // новыйСценарийToolStripMenuItem1
            // 
            this.новыйСценарийToolStripMenuItem1.Image = global::CONFIGURATOR.Properties.Resources.adept_install1;
            this.новыйСценарийToolStripMenuItem1.Name = "новыйСценарийToolStripMenuItem1";
            resources.ApplyResources(this.новыйСценарийToolStripMenuItem1, "новыйСценарийToolStripMenuItem1");
            this.новыйСценарийToolStripMenuItem1.Click += new System.EventHandler(this.btnAddScript_Click);
            // 
            // отключитьToolStripMenuItem3
            // 
            this.отключитьToolStripMenuItem3.Name = "отключитьToolStripMenuItem3";
            resources.ApplyResources(this.отключитьToolStripMenuItem3, "отключитьToolStripMenuItem3");
            this.отключитьToolStripMenuItem3.Click += new System.EventHandler(this.отключитьToolStripMenuItem3_Click);
            // 
            // копироватьToolStripMenuItem
            // 
            this.копироватьToolStripMenuItem.Name = "копироватьToolStripMenuItem";
            resources.ApplyResources(this.копироватьToolStripMenuItem, "копироватьToolStripMenuItem");
            this.копироватьToolStripMenuItem.Click += new System.EventHandler(this.копироватьToolStripMenuItem_Click);
            // 
            // удалитьToolStripMenuItem4
            // 
            resources.ApplyResources(this.удалитьToolStripMenuItem4, "удалитьToolStripMenuItem4");
            this.удалитьToolStripMenuItem4.Image = global::CONFIGURATOR.Properties.Resources.remove;
            this.удалитьToolStripMenuItem4.Name = "удалитьToolStripMenuItem4";
            this.удалитьToolStripMenuItem4.Click += new System.EventHandler(this.toolStripButtonDel_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            // 
            // поднятьToolStripMenuItem
            // 
            resources.ApplyResources(this.поднятьToolStripMenuItem, "поднятьToolStripMenuItem");
            this.поднятьToolStripMenuItem.Image = global::CONFIGURATOR.Properties.Resources.up;
            this.поднятьToolStripMenuItem.Name = "поднятьToolStripMenuItem";
            this.поднятьToolStripMenuItem.Click += new System.EventHandler(this.поднятьToolStripMenuItem_Click);
            // 
            // опуститьToolStripMenuItem
            // 
            resources.ApplyResources(this.опуститьToolStripMenuItem, "опуститьToolStripMenuItem");
            this.опуститьToolStripMenuItem.Image = global::CONFIGURATOR.Properties.Resources.down2;
            this.опуститьToolStripMenuItem.Name = "опуститьToolStripMenuItem";
            this.опуститьToolStripMenuItem.Click += new System.EventHandler(this.опуститьToolStripMenuItem_Click);
            // 
            // tabDebug
            // 
            this.tabDebug.AllowDrop = true;
            this.tabDebug.Controls.Add(this.debugPanel);
            resources.ApplyResources(this.tabDebug, "tabDebug");
            this.tabDebug.Name = "tabDebug";
            this.tabDebug.UseVisualStyleBackColor = true;
            // 
            // debugPanel
            // 
            this.debugPanel.AllowDrop = true;
            resources.ApplyResources(this.debugPanel, "debugPanel");
            this.debugPanel.Name = "debugPanel";
            this.debugPanel.DragDrop += new System.Windows.Forms.DragEventHandler(this.debugPanel_DragDrop);
            this.debugPanel.DragEnter += new System.Windows.Forms.DragEventHandler(this.debugPanel_DragEnter);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.splitContainerCpp);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // splitContainerCpp
            // 
            resources.ApplyResources(this.splitContainerCpp, "splitContainerCpp");
            this.splitContainerCpp.Name = "splitContainerCpp";
            // 
            // splitContainerCpp.Panel2
            // 
            this.splitContainerCpp.Panel2.Controls.Add(this.Rtlogccp);
            // 
            // Rtlogccp
            // 
            resources.ApplyResources(this.Rtlogccp, "Rtlogccp");
            this.Rtlogccp.Name = "Rtlogccp";
            this.Rtlogccp.ReadOnly = true;
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanelVisible = false;
            // 
            // toolStripContainer1.ContentPanel
            // 
            resources.ApplyResources(this.toolStripContainer1.ContentPanel, "toolStripContainer1.ContentPanel");
            resources.ApplyResources(this.toolStripContainer1, "toolStripContainer1");
            this.toolStripContainer1.LeftToolStripPanelVisible = false;
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.RightToolStripPanelVisible = false;
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // изменитьИмяToolStripMenuItem
            // 
            this.изменитьИмяToolStripMenuItem.Name = "изменитьИмяToolStripMenuItem";
            resources.ApplyResources(this.изменитьИмяToolStripMenuItem, "изменитьИмяToolStripMenuItem");
            this.изменитьИмяToolStripMenuItem.Click += new System.EventHandler(this.изменитьИмяToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // openFileDialogLd2
            // 
            resources.ApplyResources(this.openFileDialogLd2, "openFileDialogLd2");
            // 
            // saveFileDialogLd2
            // 
            resources.ApplyResources(this.saveFileDialogLd2, "saveFileDialogLd2");
            this.freqTimer.Interval = 1000;
            // 
            // statusStrip1
            // 
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StateStatusBox});
            this.statusStrip1.Name = "statusStrip1";
            // 
            // StateStatusBox
            // 
            this.StateStatusBox.BackColor = System.Drawing.Color.Transparent;
            this.StateStatusBox.Name = "StateStatusBox";
            resources.ApplyResources(this.StateStatusBox, "StateStatusBox");
            // 
            // MainMenu
            // 
            this.MainMenu.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.MainMenu, "MainMenu");
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemFile,
            this.toolStripMenuItemView,
            this.toolStripMenuItemService,
            this.toolStripMenuItemController,
            this.toolStripMenuItemScript,
            this.toolStripMenuItemHelp,
            this.toolStripMenuItemTest});
            this.MainMenu.Name = "MainMenu";
            // 
            // toolStripMenuItemFile
            // 
            this.toolStripMenuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.новыйToolStripMenuItem,
            this.toolStripMenuItem5,
            this.toolStripMenuItem6,
            this.toolStripMenuItem7,
            this.toolStripSeparator6,
            this.toolStripMenuItem8});
            this.toolStripMenuItemFile.Name = "toolStripMenuItemFile";
            resources.ApplyResources(this.toolStripMenuItemFile, "toolStripMenuItemFile");
            // 
            // новыйToolStripMenuItem
            // 
            this.новыйToolStripMenuItem.Name = "новыйToolStripMenuItem";
            resources.ApplyResources(this.новыйToolStripMenuItem, "новыйToolStripMenuItem");
            this.новыйToolStripMenuItem.Click += new System.EventHandler(this.новыйToolStripMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Image = global::CONFIGURATOR.Properties.Resources.fileopen1;
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
            this.toolStripMenuItem5.Click += new System.EventHandler(this.открытьToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Image = global::CONFIGURATOR.Properties.Resources.filesave;
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            this.toolStripMenuItem6.Click += new System.EventHandler(this.сохранитьToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Image = global::CONFIGURATOR.Properties.Resources.filesaveas;
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
            this.toolStripMenuItem7.Click += new System.EventHandler(this.сохранитьКакToolStripMenuItem1_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            resources.ApplyResources(this.toolStripMenuItem8, "toolStripMenuItem8");
            this.toolStripMenuItem8.Click += new System.EventHandler(this.выходToolStripMenuItem_Click);
            // 
            // toolStripMenuItemView
            // 
            this.toolStripMenuItemView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.маленькиеИконкиToolStripMenuItem,
            this.крупныеИконкиToolStripMenuItem,
            this.списокToolStripMenuItem});
            this.toolStripMenuItemView.Name = "toolStripMenuItemView";
            resources.ApplyResources(this.toolStripMenuItemView, "toolStripMenuItemView");
            // 
            // маленькиеИконкиToolStripMenuItem
            // 
            this.маленькиеИконкиToolStripMenuItem.Checked = true;
            this.маленькиеИконкиToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.маленькиеИконкиToolStripMenuItem.Name = "маленькиеИконкиToolStripMenuItem";
            resources.ApplyResources(this.маленькиеИконкиToolStripMenuItem, "маленькиеИконкиToolStripMenuItem");
            this.маленькиеИконкиToolStripMenuItem.Click += new System.EventHandler(this.маленькиеИконкиToolStripMenuItem_Click);
            // 
            // крупныеИконкиToolStripMenuItem
            // 
            this.крупныеИконкиToolStripMenuItem.Name = "крупныеИконкиToolStripMenuItem";
            resources.ApplyResources(this.крупныеИконкиToolStripMenuItem, "крупныеИконкиToolStripMenuItem");
            this.крупныеИконкиToolStripMenuItem.Click += new System.EventHandler(this.крупныеИконкиToolStripMenuItem_Click);
            // 
            // списокToolStripMenuItem
            // 
            this.списокToolStripMenuItem.Name = "списокToolStripMenuItem";
            resources.ApplyResources(this.списокToolStripMenuItem, "списокToolStripMenuItem");
            this.списокToolStripMenuItem.Click += new System.EventHandler(this.списокToolStripMenuItem_Click);
            // 
            // toolStripMenuItemService
            // 
            this.toolStripMenuItemService.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem14,
            this.toolStripSeparator2,
            this.toolStripMenuItem19,
            this.логфайлToolStripMenuItem});
            this.toolStripMenuItemService.Name = "toolStripMenuItemService";
            resources.ApplyResources(this.toolStripMenuItemService, "toolStripMenuItemService");
            // 
            // toolStripMenuItem14
            // 
            this.toolStripMenuItem14.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem15,
            this.toolStripMenuItem16,
            this.toolStripMenuItem17,
            this.toolStripMenuItem18,
            this.таймерToolStripMenuItem,
            this.ключIButtonToolStripMenuItem});
            this.toolStripMenuItem14.Image = global::CONFIGURATOR.Properties.Resources.add;
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            resources.ApplyResources(this.toolStripMenuItem14, "toolStripMenuItem14");
            // 
            // toolStripMenuItem15
            // 
            this.toolStripMenuItem15.Image = global::CONFIGURATOR.Properties.Resources.kcmpci;
            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            resources.ApplyResources(this.toolStripMenuItem15, "toolStripMenuItem15");
            this.toolStripMenuItem15.Click += new System.EventHandler(this.устройтсвоToolStripMenuItem_Click);
            // 
            // toolStripMenuItem16
            // 
            this.toolStripMenuItem16.Image = global::CONFIGURATOR.Properties.Resources.mail_generic;
            this.toolStripMenuItem16.Name = "toolStripMenuItem16";
            resources.ApplyResources(this.toolStripMenuItem16, "toolStripMenuItem16");
            this.toolStripMenuItem16.Click += new System.EventHandler(this.sMSToolStripMenuItem_Click);
            // 
            // toolStripMenuItem17
            // 
            this.toolStripMenuItem17.Image = global::CONFIGURATOR.Properties.Resources.irkick;
            this.toolStripMenuItem17.Name = "toolStripMenuItem17";
            resources.ApplyResources(this.toolStripMenuItem17, "toolStripMenuItem17");
            this.toolStripMenuItem17.Click += new System.EventHandler(this.иККомандуToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem18
            // 
            this.toolStripMenuItem18.Image = global::CONFIGURATOR.Properties.Resources.kfm3;
            this.toolStripMenuItem18.Name = "toolStripMenuItem18";
            resources.ApplyResources(this.toolStripMenuItem18, "toolStripMenuItem18");
            this.toolStripMenuItem18.Click += new System.EventHandler(this.переменнуюToolStripMenuItem_Click);
            // 
            // таймерToolStripMenuItem
            // 
            this.таймерToolStripMenuItem.Image = global::CONFIGURATOR.Properties.Resources.history;
            this.таймерToolStripMenuItem.Name = "таймерToolStripMenuItem";
            resources.ApplyResources(this.таймерToolStripMenuItem, "таймерToolStripMenuItem");
            this.таймерToolStripMenuItem.Click += new System.EventHandler(this.таймерToolStripMenuItem_Click);
            // 
            // ключIButtonToolStripMenuItem
            // 
            this.ключIButtonToolStripMenuItem.Image = global::CONFIGURATOR.Properties.Resources.key_icon;
            this.ключIButtonToolStripMenuItem.Name = "ключIButtonToolStripMenuItem";
            resources.ApplyResources(this.ключIButtonToolStripMenuItem, "ключIButtonToolStripMenuItem");
            this.ключIButtonToolStripMenuItem.Click += new System.EventHandler(this.ключToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripMenuItem19
            // 
            this.toolStripMenuItem19.Name = "toolStripMenuItem19";
            resources.ApplyResources(this.toolStripMenuItem19, "toolStripMenuItem19");
            this.toolStripMenuItem19.Click += new System.EventHandler(this.типыУстройствToolStripMenuItem_Click);
            // 
            // логфайлToolStripMenuItem
            // 
            this.логфайлToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.посмотретьToolStripMenuItem,
            this.очиститьToolStripMenuItem});
            this.логфайлToolStripMenuItem.Name = "логфайлToolStripMenuItem";
            resources.ApplyResources(this.логфайлToolStripMenuItem, "логфайлToolStripMenuItem");
            // 
            // посмотретьToolStripMenuItem
            // 
            this.посмотретьToolStripMenuItem.Name = "посмотретьToolStripMenuItem";
            resources.ApplyResources(this.посмотретьToolStripMenuItem, "посмотретьToolStripMenuItem");
            this.посмотретьToolStripMenuItem.Click += new System.EventHandler(this.посмотретьToolStripMenuItem_Click);
            // 
            // очиститьToolStripMenuItem
            // 
            this.очиститьToolStripMenuItem.Name = "очиститьToolStripMenuItem";
            resources.ApplyResources(this.очиститьToolStripMenuItem, "очиститьToolStripMenuItem");
            this.очиститьToolStripMenuItem.Click += new System.EventHandler(this.очиститьToolStripMenuItem_Click);
            // 
            // toolStripMenuItemController
            // 
            this.toolStripMenuItemController.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemConfiguringPLC,
            this.toolStripMenuItemInformationPLC,
            this.toolStripMenuItemConfiguration,
            this.toolStripMenuItemDateTime,
            this.toolStripMenuItemRebootPLC,
            this.toolStripMenuItemFirmware});
            this.toolStripMenuItemController.Name = "toolStripMenuItemController";
            resources.ApplyResources(this.toolStripMenuItemController, "toolStripMenuItemController");
            // 
            // toolStripMenuItemConfiguringPLC
            // 
            this.toolStripMenuItemConfiguringPLC.Name = "toolStripMenuItemConfiguringPLC";
            resources.ApplyResources(this.toolStripMenuItemConfiguringPLC, "toolStripMenuItemConfiguringPLC");
            this.toolStripMenuItemConfiguringPLC.Click += new System.EventHandler(this.информацияToolStripMenuItem_Click_1);
            // 
            // toolStripMenuItemInformationPLC
            // 
            this.toolStripMenuItemInformationPLC.Name = "toolStripMenuItemInformationPLC";
            resources.ApplyResources(this.toolStripMenuItemInformationPLC, "toolStripMenuItemInformationPLC");
            this.toolStripMenuItemInformationPLC.Click += new System.EventHandler(this.информацияОПЛКToolStripMenuItem_Click);
            // 
            // toolStripMenuItemConfiguration
            // 
            this.toolStripMenuItemConfiguration.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemWriteToPLC,
            this.toolStripMenuItemStartPausePLC,
            this.toolStripMenuItemStopPLC,
            this.toolStripMenuItemReadFromPLC});
            this.toolStripMenuItemConfiguration.Name = "toolStripMenuItemConfiguration";
            resources.ApplyResources(this.toolStripMenuItemConfiguration, "toolStripMenuItemConfiguration");
            // 
            // toolStripMenuItemWriteToPLC
            // 
            this.toolStripMenuItemWriteToPLC.Name = "toolStripMenuItemWriteToPLC";
            resources.ApplyResources(this.toolStripMenuItemWriteToPLC, "toolStripMenuItemWriteToPLC");
            this.toolStripMenuItemWriteToPLC.Click += new System.EventHandler(this.btnMake_Click);
            // 
            // toolStripMenuItemStartPausePLC
            // 
            this.toolStripMenuItemStartPausePLC.Name = "toolStripMenuItemStartPausePLC";
            resources.ApplyResources(this.toolStripMenuItemStartPausePLC, "toolStripMenuItemStartPausePLC");
            this.toolStripMenuItemStartPausePLC.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // toolStripMenuItemStopPLC
            // 
            this.toolStripMenuItemStopPLC.Name = "toolStripMenuItemStopPLC";
            resources.ApplyResources(this.toolStripMenuItemStopPLC, "toolStripMenuItemStopPLC");
            this.toolStripMenuItemStopPLC.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // toolStripMenuItemReadFromPLC
            // 
            this.toolStripMenuItemReadFromPLC.Name = "toolStripMenuItemReadFromPLC";
            resources.ApplyResources(this.toolStripMenuItemReadFromPLC, "toolStripMenuItemReadFromPLC");
            this.toolStripMenuItemReadFromPLC.Click += new System.EventHandler(this.toolStripMenuItemReadFromPLC_Click);
            // 
            // toolStripMenuItemDateTime
            // 
            this.toolStripMenuItemDateTime.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemSetDateTime,
            this.toolStripMenuItemGetDateTime});
            this.toolStripMenuItemDateTime.Name = "toolStripMenuItemDateTime";
            resources.ApplyResources(this.toolStripMenuItemDateTime, "toolStripMenuItemDateTime");
            // 
            // toolStripMenuItemSetDateTime
            // 
            this.toolStripMenuItemSetDateTime.Name = "toolStripMenuItemSetDateTime";
            resources.ApplyResources(this.toolStripMenuItemSetDateTime, "toolStripMenuItemSetDateTime");
            this.toolStripMenuItemSetDateTime.Click += new System.EventHandler(this.toolStripMenuItemSetDateTime_Click);
            // 
            // toolStripMenuItemGetDateTime
            // 
            this.toolStripMenuItemGetDateTime.Name = "toolStripMenuItemGetDateTime";
            resources.ApplyResources(this.toolStripMenuItemGetDateTime, "toolStripMenuItemGetDateTime");
            this.toolStripMenuItemGetDateTime.Click += new System.EventHandler(this.toolStripMenuItemGetDateTime_Click);
            // 
            // toolStripMenuItemRebootPLC
            // 
            this.toolStripMenuItemRebootPLC.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemRebootPLCLight,
            this.toolStripMenuItemRebootPLCFull});
            this.toolStripMenuItemRebootPLC.Name = "toolStripMenuItemRebootPLC";
            resources.ApplyResources(this.toolStripMenuItemRebootPLC, "toolStripMenuItemRebootPLC");
            // 
            // toolStripMenuItemRebootPLCLight
            // 
            this.toolStripMenuItemRebootPLCLight.Name = "toolStripMenuItemRebootPLCLight";
            resources.ApplyResources(this.toolStripMenuItemRebootPLCLight, "toolStripMenuItemRebootPLCLight");
            this.toolStripMenuItemRebootPLCLight.Click += new System.EventHandler(this.toolStripMenuItemRebootPLCLight_Click);
            // 
            // toolStripMenuItemRebootPLCFull
            // 
            this.toolStripMenuItemRebootPLCFull.Name = "toolStripMenuItemRebootPLCFull";
            resources.ApplyResources(this.toolStripMenuItemRebootPLCFull, "toolStripMenuItemRebootPLCFull");
            this.toolStripMenuItemRebootPLCFull.Click += new System.EventHandler(this.toolStripMenuItemRebootPLCFull_Click);
            // 
            // toolStripMenuItemFirmware
            // 
            this.toolStripMenuItemFirmware.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemFirmwareToPLC,
            this.toolStripMenuItemFirmwareFromPLC});
            this.toolStripMenuItemFirmware.Name = "toolStripMenuItemFirmware";
            resources.ApplyResources(this.toolStripMenuItemFirmware, "toolStripMenuItemFirmware");
            // 
            // toolStripMenuItemFirmwareToPLC
            // 
            this.toolStripMenuItemFirmwareToPLC.Name = "toolStripMenuItemFirmwareToPLC";
            resources.ApplyResources(this.toolStripMenuItemFirmwareToPLC, "toolStripMenuItemFirmwareToPLC");
            this.toolStripMenuItemFirmwareToPLC.Click += new System.EventHandler(this.toolStripMenuItemFirmwareToPLC_Click);
            // 
            // toolStripMenuItemFirmwareFromPLC
            // 
            this.toolStripMenuItemFirmwareFromPLC.Name = "toolStripMenuItemFirmwareFromPLC";
            resources.ApplyResources(this.toolStripMenuItemFirmwareFromPLC, "toolStripMenuItemFirmwareFromPLC");
            this.toolStripMenuItemFirmwareFromPLC.Click += new System.EventHandler(this.toolStripMenuItemFirmwareFromPLC_Click);
            // 
            // toolStripMenuItemScript
            // 
            this.toolStripMenuItemScript.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.новыйСценарийToolStripMenuItem,
            this.toolStripSeparator10,
            this.изменитьИмяToolStripMenuItem2,
            this.ДобавитьToolStripMenuItem});
            this.toolStripMenuItemScript.Name = "toolStripMenuItemScript";
            resources.ApplyResources(this.toolStripMenuItemScript, "toolStripMenuItemScript");
            // 
            // новыйСценарийToolStripMenuItem
            // 
            this.новыйСценарийToolStripMenuItem.Name = "новыйСценарийToolStripMenuItem";
            resources.ApplyResources(this.новыйСценарийToolStripMenuItem, "новыйСценарийToolStripMenuItem");
            this.новыйСценарийToolStripMenuItem.Click += new System.EventHandler(this.btnAddScript_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // изменитьИмяToolStripMenuItem2
            // 
            resources.ApplyResources(this.изменитьИмяToolStripMenuItem2, "изменитьИмяToolStripMenuItem2");
            this.изменитьИмяToolStripMenuItem2.Name = "изменитьИмяToolStripMenuItem2";
            this.изменитьИмяToolStripMenuItem2.Click += new System.EventHandler(this.изменитьИмяToolStripMenuItem_Click);
            // 
            // ДобавитьToolStripMenuItem
            // 
            this.ДобавитьToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.условиеToolStripMenuItem1,
            this.прямоеДействиеToolStripMenuItem,
            this.обратноеДействиеToolStripMenuItem});
            resources.ApplyResources(this.ДобавитьToolStripMenuItem, "ДобавитьToolStripMenuItem");
            this.ДобавитьToolStripMenuItem.Name = "ДобавитьToolStripMenuItem";
            // 
            // условиеToolStripMenuItem1
            // 
            this.условиеToolStripMenuItem1.Name = "условиеToolStripMenuItem1";
            resources.ApplyResources(this.условиеToolStripMenuItem1, "условиеToolStripMenuItem1");
            this.условиеToolStripMenuItem1.Click += new System.EventHandler(this.addIfOperator_Click);
            // 
            // прямоеДействиеToolStripMenuItem
            // 
            this.прямоеДействиеToolStripMenuItem.Name = "прямоеДействиеToolStripMenuItem";
            resources.ApplyResources(this.прямоеДействиеToolStripMenuItem, "прямоеДействиеToolStripMenuItem");
            this.прямоеДействиеToolStripMenuItem.Click += new System.EventHandler(this.addThenOperator_Click);
            // 
            // обратноеДействиеToolStripMenuItem
            // 
            this.обратноеДействиеToolStripMenuItem.Name = "обратноеДействиеToolStripMenuItem";
            resources.ApplyResources(this.обратноеДействиеToolStripMenuItem, "обратноеДействиеToolStripMenuItem");
            this.обратноеДействиеToolStripMenuItem.Click += new System.EventHandler(this.addElseOperator_Click);
            // 
            // toolStripMenuItemHelp
            // 
            this.toolStripMenuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemHelpAbout});
            this.toolStripMenuItemHelp.Name = "toolStripMenuItemHelp";
            resources.ApplyResources(this.toolStripMenuItemHelp, "toolStripMenuItemHelp");
            // 
            // toolStripMenuItemHelpAbout
            // 
            this.toolStripMenuItemHelpAbout.Image = global::CONFIGURATOR.Properties.Resources.help;
            this.toolStripMenuItemHelpAbout.Name = "toolStripMenuItemHelpAbout";
            resources.ApplyResources(this.toolStripMenuItemHelpAbout, "toolStripMenuItemHelpAbout");
            this.toolStripMenuItemHelpAbout.Click += new System.EventHandler(this.toolStripMenuItemHelpAbout_Click);
            // 
            // toolStripMenuItemTest
            // 
            this.toolStripMenuItemTest.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nodeListToolStripMenuItem,
            this.logicToolStripMenuItem,
            this.newTabToolStripMenuItem,
            this.xmlToolStripMenuItem,
            this.readEthConfigToolStripMenuItem,
            this.firmwaretestToolStripMenuItem});
            this.toolStripMenuItemTest.Name = "toolStripMenuItemTest";
            resources.ApplyResources(this.toolStripMenuItemTest, "toolStripMenuItemTest");
            // 
            // nodeListToolStripMenuItem
            // 
            this.nodeListToolStripMenuItem.Name = "nodeListToolStripMenuItem";
            resources.ApplyResources(this.nodeListToolStripMenuItem, "nodeListToolStripMenuItem");
            this.nodeListToolStripMenuItem.Click += new System.EventHandler(this.nodeListToolStripMenuItem_Click);
            // 
            // logicToolStripMenuItem
            // 
            this.logicToolStripMenuItem.Name = "logicToolStripMenuItem";
            resources.ApplyResources(this.logicToolStripMenuItem, "logicToolStripMenuItem");
            this.logicToolStripMenuItem.Click += new System.EventHandler(this.logicToolStripMenuItem_Click);
            // 
            // newTabToolStripMenuItem
            // 
            this.newTabToolStripMenuItem.Name = "newTabToolStripMenuItem";
            resources.ApplyResources(this.newTabToolStripMenuItem, "newTabToolStripMenuItem");
            this.newTabToolStripMenuItem.Click += new System.EventHandler(this.newTabToolStripMenuItem_Click);
            // 
            // xmlToolStripMenuItem
            // 
            this.xmlToolStripMenuItem.Name = "xmlToolStripMenuItem";
            resources.ApplyResources(this.xmlToolStripMenuItem, "xmlToolStripMenuItem");
            this.xmlToolStripMenuItem.Click += new System.EventHandler(this.xmlToolStripMenuItem_Click);
            // 
            // readEthConfigToolStripMenuItem
            // 
            this.readEthConfigToolStripMenuItem.Name = "readEthConfigToolStripMenuItem";
            resources.ApplyResources(this.readEthConfigToolStripMenuItem, "readEthConfigToolStripMenuItem");
            this.readEthConfigToolStripMenuItem.Click += new System.EventHandler(this.readEthConfigToolStripMenuItem_Click);
            // 
            // firmwaretestToolStripMenuItem
            // 
            this.firmwaretestToolStripMenuItem.Name = "firmwaretestToolStripMenuItem";
            resources.ApplyResources(this.firmwaretestToolStripMenuItem, "firmwaretestToolStripMenuItem");
            this.firmwaretestToolStripMenuItem.Click += new System.EventHandler(this.firmwaretestToolStripMenuItem_Click);
            // 
            // UpdateStatusProcess
            // 
            this.UpdateStatusProcess.WorkerReportsProgress = true;
            this.UpdateStatusProcess.DoWork += new System.ComponentModel.DoWorkEventHandler(this.UpdateStatusProcess_DoWork);
            this.UpdateStatusProcess.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.UpdateStatusProcess_ProgressChanged);
            // 
            // btnRemoveScript
            // 
            this.btnRemoveScript.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnRemoveScript, "btnRemoveScript");
            this.btnRemoveScript.Name = "btnRemoveScript";
            // 
            // openFileDialogFirmware
            // 
            resources.ApplyResources(this.openFileDialogFirmware, "openFileDialogFirmware");
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.MainMenu);
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "MainForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.mainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.cmEditDel.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabIfThenElse.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.groupIf.ResumeLayout(false);
            this.cmScriptIF.ResumeLayout(false);
            this.groupThen.ResumeLayout(false);
            this.cmScriptThen.ResumeLayout(false);
            this.groupElse.ResumeLayout(false);
            this.cmScriptElse.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.groupScript.ResumeLayout(false);
            this.cmScripts.ResumeLayout(false);
            this.tabDebug.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.splitContainerCpp.Panel2.ResumeLayout(false);
            this.splitContainerCpp.ResumeLayout(false);
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

namespace mosaiceditor
{
    partial class Form1
    {
        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.timerMain = new System.Windows.Forms.Timer(this.components);
            this.timerButtonLR = new System.Windows.Forms.Timer(this.components);
            this.timerSub = new System.Windows.Forms.Timer(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.buttonXMosaicRemoveAll = new DevComponents.DotNetBar.ButtonX();
            this.panel3 = new System.Windows.Forms.Panel();
            this.labelMosaicSize = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelMosaic = new System.Windows.Forms.Label();
            this.buttonXMosaicRemove = new DevComponents.DotNetBar.ButtonX();
            this.panel2 = new System.Windows.Forms.Panel();
            this.buttonXPreview = new DevComponents.DotNetBar.ButtonX();
            this.sliderMosaicSize = new DevComponents.DotNetBar.Controls.Slider();
            this.buttonXMosaicPlus = new DevComponents.DotNetBar.ButtonX();
            this.buttonXMosaicMinus = new DevComponents.DotNetBar.ButtonX();
            this.buttonXOutput = new DevComponents.DotNetBar.ButtonX();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.picbox_thumb7 = new System.Windows.Forms.PictureBox();
            this.picbox_thumb6 = new System.Windows.Forms.PictureBox();
            this.picbox_thumb5 = new System.Windows.Forms.PictureBox();
            this.picbox_thumb4 = new System.Windows.Forms.PictureBox();
            this.picbox_thumb3 = new System.Windows.Forms.PictureBox();
            this.picbox_thumb2 = new System.Windows.Forms.PictureBox();
            this.picbox_thumb1 = new System.Windows.Forms.PictureBox();
            this.picbox3D = new System.Windows.Forms.PictureBox();
            this.picbox3U = new System.Windows.Forms.PictureBox();
            this.picbox2D = new System.Windows.Forms.PictureBox();
            this.picbox2U = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonXLoopAll = new DevComponents.DotNetBar.ButtonX();
            this.buttonXSmoothAll = new DevComponents.DotNetBar.ButtonX();
            this.buttonXSmooth = new DevComponents.DotNetBar.ButtonX();
            this.buttonXSelectRight = new DevComponents.DotNetBar.ButtonX();
            this.buttonXDetectAll = new DevComponents.DotNetBar.ButtonX();
            this.buttonXLoop = new DevComponents.DotNetBar.ButtonX();
            this.buttonXSelectLeft = new DevComponents.DotNetBar.ButtonX();
            this.buttonXDetect = new DevComponents.DotNetBar.ButtonX();
            this.buttonXPause = new DevComponents.DotNetBar.ButtonX();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.quitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.編集ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyMosaicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteMosaicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteMosaicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mosaicPlusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mosaicMinusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.previewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectLeftToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.selectRightToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.pasteMosaicsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteMosaicsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.dilateMosaicsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.erodeMosaicsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.loopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.detectMosaicsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.smoothMosaicsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.filterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loopAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.detectMosaicsAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.smoothMosaicsAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteMosaicsAllToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_new = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_open = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_save = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
            this.advTree1 = new NotSelectableAdvTree();
            this.columnHeaderTime = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeaderDuration = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeaderSize = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeaderDelete = new DevComponents.AdvTree.ColumnHeader();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.buttonGC = new NotSelectableButton();
            this.button2R = new NotSelectableButton();
            this.button2L = new NotSelectableButton();
            this.button3R = new NotSelectableButton();
            this.button3L = new NotSelectableButton();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbox_thumb7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbox_thumb6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbox_thumb5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbox_thumb4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbox_thumb3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbox_thumb2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbox_thumb1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbox3D)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbox3U)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbox2D)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbox2U)).BeginInit();
            this.panel1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advTree1)).BeginInit();
            this.SuspendLayout();
            // 
            // timerMain
            // 
            this.timerMain.Interval = 333;
            this.timerMain.Tick += new System.EventHandler(this.timerMain_Tick);
            // 
            // timerButtonLR
            // 
            this.timerButtonLR.Interval = 50;
            this.timerButtonLR.Tick += new System.EventHandler(this.timerButtonLR_Tick);
            // 
            // timerSub
            // 
            this.timerSub.Interval = 1000;
            this.timerSub.Tick += new System.EventHandler(this.timerSub_Tick);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Black;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(9, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(133, 18);
            this.label1.TabIndex = 32;
            this.label1.Text = "00:00:00.00 / 00:00:00.00";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.BottomToolStripPanel
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip1);
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.AutoScroll = true;
            this.toolStripContainer1.ContentPanel.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripContainer1.ContentPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.toolStripContainer1.ContentPanel.Controls.Add(this.panel4);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.panel3);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.panel2);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.advTree1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.buttonXOutput);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.pictureBox2);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.buttonGC);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.pictureBox1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.button2R);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.button2L);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.button3R);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.button3L);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.picbox_thumb7);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.picbox_thumb6);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.picbox_thumb5);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.picbox_thumb4);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.picbox_thumb3);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.picbox_thumb2);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.picbox_thumb1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.picbox3D);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.picbox3U);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.picbox2D);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.picbox2U);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.panel1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(969, 572);
            this.toolStripContainer1.ContentPanel.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.toolStripContainer1_ContentPanel_PreviewKeyDown);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.LeftToolStripPanelVisible = false;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.RightToolStripPanelVisible = false;
            this.toolStripContainer1.Size = new System.Drawing.Size(969, 664);
            this.toolStripContainer1.TabIndex = 42;
            this.toolStripContainer1.TabStop = false;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.menuStrip1);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 0);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(969, 27);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 18;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.AutoSize = false;
            this.toolStripStatusLabel1.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusLabel1.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.toolStripStatusLabel1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(967, 22);
            this.toolStripStatusLabel1.Text = "    ";
            this.toolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Black;
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.buttonXMosaicRemoveAll);
            this.panel4.Location = new System.Drawing.Point(369, 325);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(77, 73);
            this.panel4.TabIndex = 57;
            // 
            // buttonXMosaicRemoveAll
            // 
            this.buttonXMosaicRemoveAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXMosaicRemoveAll.BackColor = System.Drawing.Color.Black;
            this.buttonXMosaicRemoveAll.Enabled = false;
            this.buttonXMosaicRemoveAll.FocusCuesEnabled = false;
            this.buttonXMosaicRemoveAll.Image = global::mosaiceditor.Properties.Resources.mosaicRemoveAll;
            this.buttonXMosaicRemoveAll.Location = new System.Drawing.Point(7, 20);
            this.buttonXMosaicRemoveAll.Name = "buttonXMosaicRemoveAll";
            this.buttonXMosaicRemoveAll.Size = new System.Drawing.Size(61, 30);
            this.buttonXMosaicRemoveAll.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXMosaicRemoveAll.TabIndex = 0;
            this.buttonXMosaicRemoveAll.TabStop = false;
            this.toolTip1.SetToolTip(this.buttonXMosaicRemoveAll, "動画全体のモザイクを除去する");
            this.buttonXMosaicRemoveAll.Click += new System.EventHandler(this.buttonXMosaicRemoveAll_Click);
            this.buttonXMosaicRemoveAll.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonXMosaicRemoveAll_PreviewKeyDown);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Black;
            this.panel3.Controls.Add(this.labelMosaicSize);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.labelMosaic);
            this.panel3.Controls.Add(this.buttonXMosaicRemove);
            this.panel3.Location = new System.Drawing.Point(450, 325);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(149, 73);
            this.panel3.TabIndex = 56;
            // 
            // labelMosaicSize
            // 
            this.labelMosaicSize.AutoSize = true;
            this.labelMosaicSize.BackColor = System.Drawing.Color.Black;
            this.labelMosaicSize.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.labelMosaicSize.Location = new System.Drawing.Point(89, 30);
            this.labelMosaicSize.Name = "labelMosaicSize";
            this.labelMosaicSize.Size = new System.Drawing.Size(0, 12);
            this.labelMosaicSize.TabIndex = 54;
            this.labelMosaicSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Black;
            this.label2.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.label2.Location = new System.Drawing.Point(105, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 12);
            this.label2.TabIndex = 53;
            this.label2.Text = "[pixel]";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelMosaic
            // 
            this.labelMosaic.AutoSize = true;
            this.labelMosaic.BackColor = System.Drawing.Color.Black;
            this.labelMosaic.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.labelMosaic.Location = new System.Drawing.Point(7, 30);
            this.labelMosaic.Name = "labelMosaic";
            this.labelMosaic.Size = new System.Drawing.Size(80, 12);
            this.labelMosaic.TabIndex = 52;
            this.labelMosaic.Text = "モザイクの大きさ";
            this.labelMosaic.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonXMosaicRemove
            // 
            this.buttonXMosaicRemove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXMosaicRemove.AutoCheckOnClick = true;
            this.buttonXMosaicRemove.BackColor = System.Drawing.Color.Black;
            this.buttonXMosaicRemove.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonXMosaicRemove.Enabled = false;
            this.buttonXMosaicRemove.FocusCuesEnabled = false;
            this.buttonXMosaicRemove.Image = ((System.Drawing.Image)(resources.GetObject("buttonXMosaicRemove.Image")));
            this.buttonXMosaicRemove.Location = new System.Drawing.Point(132, 57);
            this.buttonXMosaicRemove.Name = "buttonXMosaicRemove";
            this.buttonXMosaicRemove.Size = new System.Drawing.Size(10, 11);
            this.buttonXMosaicRemove.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXMosaicRemove.SubItemsExpandWidth = 30;
            this.buttonXMosaicRemove.TabIndex = 49;
            this.buttonXMosaicRemove.TabStop = false;
            this.toolTip1.SetToolTip(this.buttonXMosaicRemove, "選択範囲のモザイクを除去する");
            this.buttonXMosaicRemove.Visible = false;
            this.buttonXMosaicRemove.Click += new System.EventHandler(this.buttonXMosaicRemove_Click);
            this.buttonXMosaicRemove.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonXMosaicRemove_PreviewKeyDown);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Black;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.buttonXPreview);
            this.panel2.Controls.Add(this.sliderMosaicSize);
            this.panel2.Controls.Add(this.buttonXMosaicPlus);
            this.panel2.Controls.Add(this.buttonXMosaicMinus);
            this.panel2.Location = new System.Drawing.Point(10, 325);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(132, 73);
            this.panel2.TabIndex = 55;
            // 
            // buttonXPreview
            // 
            this.buttonXPreview.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXPreview.Enabled = false;
            this.buttonXPreview.FocusCuesEnabled = false;
            this.buttonXPreview.Image = ((System.Drawing.Image)(resources.GetObject("buttonXPreview.Image")));
            this.buttonXPreview.Location = new System.Drawing.Point(77, 4);
            this.buttonXPreview.Name = "buttonXPreview";
            this.buttonXPreview.Size = new System.Drawing.Size(30, 30);
            this.buttonXPreview.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXPreview.TabIndex = 2;
            this.buttonXPreview.TabStop = false;
            this.toolTip1.SetToolTip(this.buttonXPreview, "モザイク除去のプレビュー\r\nショートカットは Pキー");
            this.buttonXPreview.Visible = false;
            this.buttonXPreview.Click += new System.EventHandler(this.buttonXPreview_Click);
            this.buttonXPreview.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonXPreview_PreviewKeyDown);
            // 
            // sliderMosaicSize
            // 
            this.sliderMosaicSize.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.sliderMosaicSize.Enabled = false;
            this.sliderMosaicSize.FocusCuesEnabled = false;
            this.sliderMosaicSize.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Left;
            this.sliderMosaicSize.LabelWidth = 57;
            this.sliderMosaicSize.Location = new System.Drawing.Point(7, 41);
            this.sliderMosaicSize.Maximum = 6;
            this.sliderMosaicSize.Name = "sliderMosaicSize";
            this.sliderMosaicSize.Size = new System.Drawing.Size(120, 23);
            this.sliderMosaicSize.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.sliderMosaicSize.TabIndex = 1;
            this.sliderMosaicSize.TabStop = false;
            this.sliderMosaicSize.Text = "10 [pixel]";
            this.sliderMosaicSize.TextColor = System.Drawing.Color.CornflowerBlue;
            this.toolTip1.SetToolTip(this.sliderMosaicSize, "モザイクの除去強度（＝想定するモザイクの大きさ）\r\n大きい値ほどモザイク除去効果が高いですが\r\n大きく値ほどぼけて見えます。");
            this.sliderMosaicSize.TrackMarker = false;
            this.sliderMosaicSize.Value = 1;
            this.sliderMosaicSize.ValueChanged += new System.EventHandler(this.sliderMosaicSize_ValueChanged);
            this.sliderMosaicSize.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.sliderMosaicSize_PreviewKeyDown);
            // 
            // buttonXMosaicPlus
            // 
            this.buttonXMosaicPlus.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXMosaicPlus.AutoCheckOnClick = true;
            this.buttonXMosaicPlus.BackColor = System.Drawing.Color.Black;
            this.buttonXMosaicPlus.Enabled = false;
            this.buttonXMosaicPlus.FocusCuesEnabled = false;
            this.buttonXMosaicPlus.Image = ((System.Drawing.Image)(resources.GetObject("buttonXMosaicPlus.Image")));
            this.buttonXMosaicPlus.Location = new System.Drawing.Point(7, 4);
            this.buttonXMosaicPlus.Name = "buttonXMosaicPlus";
            this.buttonXMosaicPlus.Size = new System.Drawing.Size(30, 30);
            this.buttonXMosaicPlus.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXMosaicPlus.TabIndex = 0;
            this.buttonXMosaicPlus.TabStop = false;
            this.toolTip1.SetToolTip(this.buttonXMosaicPlus, "モザイク領域の手動編集（プラスモード）");
            this.buttonXMosaicPlus.CheckedChanged += new System.EventHandler(this.buttonXMosaicPlus_CheckedChanged);
            this.buttonXMosaicPlus.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonXMosaicPlus_PreviewKeyDown);
            // 
            // buttonXMosaicMinus
            // 
            this.buttonXMosaicMinus.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXMosaicMinus.AutoCheckOnClick = true;
            this.buttonXMosaicMinus.BackColor = System.Drawing.Color.Black;
            this.buttonXMosaicMinus.Enabled = false;
            this.buttonXMosaicMinus.FocusCuesEnabled = false;
            this.buttonXMosaicMinus.Image = ((System.Drawing.Image)(resources.GetObject("buttonXMosaicMinus.Image")));
            this.buttonXMosaicMinus.Location = new System.Drawing.Point(40, 4);
            this.buttonXMosaicMinus.Name = "buttonXMosaicMinus";
            this.buttonXMosaicMinus.Size = new System.Drawing.Size(30, 30);
            this.buttonXMosaicMinus.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXMosaicMinus.TabIndex = 0;
            this.buttonXMosaicMinus.TabStop = false;
            this.toolTip1.SetToolTip(this.buttonXMosaicMinus, "モザイク領域の手動編集（マイナスモード）");
            this.buttonXMosaicMinus.CheckedChanged += new System.EventHandler(this.buttonXMosaicMinus_CheckedChanged);
            this.buttonXMosaicMinus.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonXMosaicMinus_PreviewKeyDown);
            // 
            // buttonXOutput
            // 
            this.buttonXOutput.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXOutput.Enabled = false;
            this.buttonXOutput.FocusCuesEnabled = false;
            this.buttonXOutput.Location = new System.Drawing.Point(610, 535);
            this.buttonXOutput.Name = "buttonXOutput";
            this.buttonXOutput.Size = new System.Drawing.Size(354, 30);
            this.buttonXOutput.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXOutput.TabIndex = 1;
            this.buttonXOutput.TabStop = false;
            this.buttonXOutput.Text = "編集結果の出力";
            this.buttonXOutput.Click += new System.EventHandler(this.buttonXOutput_Click);
            this.buttonXOutput.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonXOutput_PreviewKeyDown);
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Black;
            this.pictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox2.Location = new System.Drawing.Point(485, 3);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(480, 320);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 2;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox2_Paint);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Black;
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox1.Location = new System.Drawing.Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(480, 320);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
            // 
            // picbox_thumb7
            // 
            this.picbox_thumb7.BackColor = System.Drawing.Color.Black;
            this.picbox_thumb7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picbox_thumb7.Location = new System.Drawing.Point(502, 449);
            this.picbox_thumb7.Name = "picbox_thumb7";
            this.picbox_thumb7.Size = new System.Drawing.Size(80, 60);
            this.picbox_thumb7.TabIndex = 14;
            this.picbox_thumb7.TabStop = false;
            // 
            // picbox_thumb6
            // 
            this.picbox_thumb6.BackColor = System.Drawing.Color.Black;
            this.picbox_thumb6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picbox_thumb6.Location = new System.Drawing.Point(423, 449);
            this.picbox_thumb6.Name = "picbox_thumb6";
            this.picbox_thumb6.Size = new System.Drawing.Size(80, 60);
            this.picbox_thumb6.TabIndex = 13;
            this.picbox_thumb6.TabStop = false;
            // 
            // picbox_thumb5
            // 
            this.picbox_thumb5.BackColor = System.Drawing.Color.Black;
            this.picbox_thumb5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picbox_thumb5.Location = new System.Drawing.Point(344, 449);
            this.picbox_thumb5.Name = "picbox_thumb5";
            this.picbox_thumb5.Size = new System.Drawing.Size(80, 60);
            this.picbox_thumb5.TabIndex = 12;
            this.picbox_thumb5.TabStop = false;
            // 
            // picbox_thumb4
            // 
            this.picbox_thumb4.BackColor = System.Drawing.Color.Black;
            this.picbox_thumb4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picbox_thumb4.Location = new System.Drawing.Point(265, 449);
            this.picbox_thumb4.Name = "picbox_thumb4";
            this.picbox_thumb4.Size = new System.Drawing.Size(80, 60);
            this.picbox_thumb4.TabIndex = 11;
            this.picbox_thumb4.TabStop = false;
            // 
            // picbox_thumb3
            // 
            this.picbox_thumb3.BackColor = System.Drawing.Color.Black;
            this.picbox_thumb3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picbox_thumb3.Location = new System.Drawing.Point(186, 449);
            this.picbox_thumb3.Name = "picbox_thumb3";
            this.picbox_thumb3.Size = new System.Drawing.Size(80, 60);
            this.picbox_thumb3.TabIndex = 10;
            this.picbox_thumb3.TabStop = false;
            // 
            // picbox_thumb2
            // 
            this.picbox_thumb2.BackColor = System.Drawing.Color.Black;
            this.picbox_thumb2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picbox_thumb2.Location = new System.Drawing.Point(107, 449);
            this.picbox_thumb2.Name = "picbox_thumb2";
            this.picbox_thumb2.Size = new System.Drawing.Size(80, 60);
            this.picbox_thumb2.TabIndex = 9;
            this.picbox_thumb2.TabStop = false;
            // 
            // picbox_thumb1
            // 
            this.picbox_thumb1.BackColor = System.Drawing.Color.Black;
            this.picbox_thumb1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picbox_thumb1.Location = new System.Drawing.Point(28, 449);
            this.picbox_thumb1.Name = "picbox_thumb1";
            this.picbox_thumb1.Size = new System.Drawing.Size(80, 60);
            this.picbox_thumb1.TabIndex = 8;
            this.picbox_thumb1.TabStop = false;
            // 
            // picbox3D
            // 
            this.picbox3D.BackColor = System.Drawing.Color.White;
            this.picbox3D.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picbox3D.Enabled = false;
            this.picbox3D.Location = new System.Drawing.Point(28, 418);
            this.picbox3D.Name = "picbox3D";
            this.picbox3D.Size = new System.Drawing.Size(554, 32);
            this.picbox3D.TabIndex = 6;
            this.picbox3D.TabStop = false;
            this.picbox3D.Click += new System.EventHandler(this.picbox3D_Click);
            // 
            // picbox3U
            // 
            this.picbox3U.Enabled = false;
            this.picbox3U.Location = new System.Drawing.Point(23, 400);
            this.picbox3U.Name = "picbox3U";
            this.picbox3U.Size = new System.Drawing.Size(564, 18);
            this.picbox3U.TabIndex = 5;
            this.picbox3U.TabStop = false;
            this.picbox3U.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picbox3U_MouseDown);
            this.picbox3U.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picbox3U_MouseMove);
            // 
            // picbox2D
            // 
            this.picbox2D.BackColor = System.Drawing.Color.White;
            this.picbox2D.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picbox2D.Enabled = false;
            this.picbox2D.Location = new System.Drawing.Point(28, 533);
            this.picbox2D.Name = "picbox2D";
            this.picbox2D.Size = new System.Drawing.Size(554, 32);
            this.picbox2D.TabIndex = 4;
            this.picbox2D.TabStop = false;
            this.picbox2D.Click += new System.EventHandler(this.picbox2D_Click);
            // 
            // picbox2U
            // 
            this.picbox2U.Enabled = false;
            this.picbox2U.Location = new System.Drawing.Point(23, 515);
            this.picbox2U.Name = "picbox2U";
            this.picbox2U.Size = new System.Drawing.Size(564, 18);
            this.picbox2U.TabIndex = 3;
            this.picbox2U.TabStop = false;
            this.picbox2U.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picbox2U_MouseDown);
            this.picbox2U.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picbox2U_MouseMove);
            this.picbox2U.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picbox2U_MouseUp);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Black;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.buttonXLoopAll);
            this.panel1.Controls.Add(this.buttonXSmoothAll);
            this.panel1.Controls.Add(this.buttonXSmooth);
            this.panel1.Controls.Add(this.buttonXSelectRight);
            this.panel1.Controls.Add(this.buttonXDetectAll);
            this.panel1.Controls.Add(this.buttonXLoop);
            this.panel1.Controls.Add(this.buttonXSelectLeft);
            this.panel1.Controls.Add(this.buttonXDetect);
            this.panel1.Controls.Add(this.buttonXPause);
            this.panel1.Location = new System.Drawing.Point(146, 325);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(219, 73);
            this.panel1.TabIndex = 43;
            // 
            // buttonXLoopAll
            // 
            this.buttonXLoopAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXLoopAll.BackColor = System.Drawing.Color.Black;
            this.buttonXLoopAll.Enabled = false;
            this.buttonXLoopAll.FocusCuesEnabled = false;
            this.buttonXLoopAll.Image = ((System.Drawing.Image)(resources.GetObject("buttonXLoopAll.Image")));
            this.buttonXLoopAll.Location = new System.Drawing.Point(114, 4);
            this.buttonXLoopAll.Name = "buttonXLoopAll";
            this.buttonXLoopAll.Size = new System.Drawing.Size(30, 30);
            this.buttonXLoopAll.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXLoopAll.TabIndex = 0;
            this.buttonXLoopAll.TabStop = false;
            this.toolTip1.SetToolTip(this.buttonXLoopAll, "動画全体をループ再生する");
            this.buttonXLoopAll.Click += new System.EventHandler(this.buttonXLoopAll_Click);
            this.buttonXLoopAll.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonXLoopAll_PreviewKeyDown);
            // 
            // buttonXSmoothAll
            // 
            this.buttonXSmoothAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSmoothAll.BackColor = System.Drawing.Color.Black;
            this.buttonXSmoothAll.Enabled = false;
            this.buttonXSmoothAll.FocusCuesEnabled = false;
            this.buttonXSmoothAll.Image = ((System.Drawing.Image)(resources.GetObject("buttonXSmoothAll.Image")));
            this.buttonXSmoothAll.Location = new System.Drawing.Point(180, 4);
            this.buttonXSmoothAll.Name = "buttonXSmoothAll";
            this.buttonXSmoothAll.Size = new System.Drawing.Size(30, 30);
            this.buttonXSmoothAll.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXSmoothAll.TabIndex = 51;
            this.buttonXSmoothAll.TabStop = false;
            this.toolTip1.SetToolTip(this.buttonXSmoothAll, "動画全体のモザイク領域を平滑化する");
            this.buttonXSmoothAll.Click += new System.EventHandler(this.buttonXSmoothAll_Click);
            this.buttonXSmoothAll.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonXSmoothAll_PreviewKeyDown);
            // 
            // buttonXSmooth
            // 
            this.buttonXSmooth.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSmooth.BackColor = System.Drawing.Color.Black;
            this.buttonXSmooth.Enabled = false;
            this.buttonXSmooth.FocusCuesEnabled = false;
            this.buttonXSmooth.Image = ((System.Drawing.Image)(resources.GetObject("buttonXSmooth.Image")));
            this.buttonXSmooth.Location = new System.Drawing.Point(180, 37);
            this.buttonXSmooth.Name = "buttonXSmooth";
            this.buttonXSmooth.Size = new System.Drawing.Size(30, 30);
            this.buttonXSmooth.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXSmooth.TabIndex = 0;
            this.buttonXSmooth.TabStop = false;
            this.toolTip1.SetToolTip(this.buttonXSmooth, "選択範囲のモザイク領域を平滑化する");
            this.buttonXSmooth.Click += new System.EventHandler(this.buttonXSmooth_Click);
            this.buttonXSmooth.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonXSmooth_PreviewKeyDown);
            // 
            // buttonXSelectRight
            // 
            this.buttonXSelectRight.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSelectRight.BackColor = System.Drawing.Color.Black;
            this.buttonXSelectRight.Enabled = false;
            this.buttonXSelectRight.FocusCuesEnabled = false;
            this.buttonXSelectRight.Image = ((System.Drawing.Image)(resources.GetObject("buttonXSelectRight.Image")));
            this.buttonXSelectRight.Location = new System.Drawing.Point(40, 37);
            this.buttonXSelectRight.Name = "buttonXSelectRight";
            this.buttonXSelectRight.Size = new System.Drawing.Size(30, 30);
            this.buttonXSelectRight.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXSelectRight.TabIndex = 0;
            this.buttonXSelectRight.TabStop = false;
            this.toolTip1.SetToolTip(this.buttonXSelectRight, "右側の境界を選択");
            this.buttonXSelectRight.Click += new System.EventHandler(this.buttonXSelectRight_Click);
            this.buttonXSelectRight.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonXSelectRight_PreviewKeyDown);
            // 
            // buttonXDetectAll
            // 
            this.buttonXDetectAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXDetectAll.BackColor = System.Drawing.Color.Black;
            this.buttonXDetectAll.Enabled = false;
            this.buttonXDetectAll.FocusCuesEnabled = false;
            this.buttonXDetectAll.Image = ((System.Drawing.Image)(resources.GetObject("buttonXDetectAll.Image")));
            this.buttonXDetectAll.Location = new System.Drawing.Point(147, 4);
            this.buttonXDetectAll.Name = "buttonXDetectAll";
            this.buttonXDetectAll.Size = new System.Drawing.Size(30, 30);
            this.buttonXDetectAll.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXDetectAll.TabIndex = 0;
            this.buttonXDetectAll.TabStop = false;
            this.toolTip1.SetToolTip(this.buttonXDetectAll, "動画全体のモザイク自動検出する");
            this.buttonXDetectAll.Click += new System.EventHandler(this.buttonXDetectAll_Click);
            this.buttonXDetectAll.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonXDetectAll_PreviewKeyDown);
            // 
            // buttonXLoop
            // 
            this.buttonXLoop.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXLoop.BackColor = System.Drawing.Color.Black;
            this.buttonXLoop.Enabled = false;
            this.buttonXLoop.FocusCuesEnabled = false;
            this.buttonXLoop.Image = global::mosaiceditor.Properties.Resources.RepeatHS;
            this.buttonXLoop.Location = new System.Drawing.Point(114, 37);
            this.buttonXLoop.Name = "buttonXLoop";
            this.buttonXLoop.Size = new System.Drawing.Size(30, 30);
            this.buttonXLoop.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXLoop.TabIndex = 0;
            this.buttonXLoop.TabStop = false;
            this.toolTip1.SetToolTip(this.buttonXLoop, "選択範囲をループ再生する");
            this.buttonXLoop.Click += new System.EventHandler(this.buttonXLoop_Click);
            this.buttonXLoop.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonXLoop_PreviewKeyDown);
            // 
            // buttonXSelectLeft
            // 
            this.buttonXSelectLeft.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSelectLeft.BackColor = System.Drawing.Color.Black;
            this.buttonXSelectLeft.Enabled = false;
            this.buttonXSelectLeft.FocusCuesEnabled = false;
            this.buttonXSelectLeft.Image = ((System.Drawing.Image)(resources.GetObject("buttonXSelectLeft.Image")));
            this.buttonXSelectLeft.Location = new System.Drawing.Point(7, 37);
            this.buttonXSelectLeft.Name = "buttonXSelectLeft";
            this.buttonXSelectLeft.Size = new System.Drawing.Size(30, 30);
            this.buttonXSelectLeft.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXSelectLeft.TabIndex = 50;
            this.buttonXSelectLeft.TabStop = false;
            this.toolTip1.SetToolTip(this.buttonXSelectLeft, "左側の境界を選択");
            this.buttonXSelectLeft.Click += new System.EventHandler(this.buttonXSelectLeft_Click);
            this.buttonXSelectLeft.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonXSelectLeft_PreviewKeyDown);
            // 
            // buttonXDetect
            // 
            this.buttonXDetect.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXDetect.BackColor = System.Drawing.Color.Black;
            this.buttonXDetect.Enabled = false;
            this.buttonXDetect.FocusCuesEnabled = false;
            this.buttonXDetect.Image = ((System.Drawing.Image)(resources.GetObject("buttonXDetect.Image")));
            this.buttonXDetect.Location = new System.Drawing.Point(147, 37);
            this.buttonXDetect.Name = "buttonXDetect";
            this.buttonXDetect.Size = new System.Drawing.Size(30, 30);
            this.buttonXDetect.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXDetect.TabIndex = 0;
            this.buttonXDetect.TabStop = false;
            this.toolTip1.SetToolTip(this.buttonXDetect, "選択範囲のモザイク自動検出する");
            this.buttonXDetect.Click += new System.EventHandler(this.buttonXDetect_Click);
            this.buttonXDetect.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonXDetect_PreviewKeyDown);
            // 
            // buttonXPause
            // 
            this.buttonXPause.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXPause.BackColor = System.Drawing.Color.Black;
            this.buttonXPause.Enabled = false;
            this.buttonXPause.FocusCuesEnabled = false;
            this.buttonXPause.Image = global::mosaiceditor.Properties.Resources.StopHS;
            this.buttonXPause.Location = new System.Drawing.Point(77, 37);
            this.buttonXPause.Name = "buttonXPause";
            this.buttonXPause.Size = new System.Drawing.Size(30, 30);
            this.buttonXPause.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXPause.TabIndex = 0;
            this.buttonXPause.TabStop = false;
            this.toolTip1.SetToolTip(this.buttonXPause, "停止ボタン");
            this.buttonXPause.Click += new System.EventHandler(this.buttonXPause_Click);
            this.buttonXPause.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonXPause_PreviewKeyDown);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.編集ToolStripMenuItem,
            this.helpToolStripMenuItem,
            this.filterToolStripMenuItem,
            this.helpToolStripMenuItem1});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(969, 26);
            this.menuStrip1.TabIndex = 15;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newProjectToolStripMenuItem,
            this.openProjectToolStripMenuItem,
            this.saveProjectToolStripMenuItem,
            this.closeProjectToolStripMenuItem,
            this.quitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F | System.Windows.Forms.Keys.Alt)));
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(68, 22);
            this.fileToolStripMenuItem.Text = "ファイル";
            // 
            // newProjectToolStripMenuItem
            // 
            this.newProjectToolStripMenuItem.Image = global::mosaiceditor.Properties.Resources.NewDocumentHS;
            this.newProjectToolStripMenuItem.Name = "newProjectToolStripMenuItem";
            this.newProjectToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.newProjectToolStripMenuItem.Text = "新しいプロジェクト...";
            this.newProjectToolStripMenuItem.Click += new System.EventHandler(this.newProjectToolStripMenuItem_Click);
            // 
            // openProjectToolStripMenuItem
            // 
            this.openProjectToolStripMenuItem.Image = global::mosaiceditor.Properties.Resources.openHS;
            this.openProjectToolStripMenuItem.Name = "openProjectToolStripMenuItem";
            this.openProjectToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.openProjectToolStripMenuItem.Text = "プロジェクトを開く...";
            this.openProjectToolStripMenuItem.Click += new System.EventHandler(this.openProjectToolStripMenuItem_Click);
            // 
            // saveProjectToolStripMenuItem
            // 
            this.saveProjectToolStripMenuItem.Enabled = false;
            this.saveProjectToolStripMenuItem.Image = global::mosaiceditor.Properties.Resources.saveHS;
            this.saveProjectToolStripMenuItem.Name = "saveProjectToolStripMenuItem";
            this.saveProjectToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control)));
            this.saveProjectToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.saveProjectToolStripMenuItem.Text = "プロジェクトを保存";
            this.saveProjectToolStripMenuItem.Click += new System.EventHandler(this.saveProjectToolStripMenuItem_Click);
            // 
            // closeProjectToolStripMenuItem
            // 
            this.closeProjectToolStripMenuItem.Enabled = false;
            this.closeProjectToolStripMenuItem.Name = "closeProjectToolStripMenuItem";
            this.closeProjectToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.closeProjectToolStripMenuItem.Text = "プロジェクトを閉じる";
            this.closeProjectToolStripMenuItem.Click += new System.EventHandler(this.closeProjectToolStripMenuItem_Click);
            // 
            // quitToolStripMenuItem
            // 
            this.quitToolStripMenuItem.Name = "quitToolStripMenuItem";
            this.quitToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.quitToolStripMenuItem.Text = "終了";
            this.quitToolStripMenuItem.Click += new System.EventHandler(this.quitToolStripMenuItem_Click);
            // 
            // 編集ToolStripMenuItem
            // 
            this.編集ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyMosaicToolStripMenuItem,
            this.pasteMosaicToolStripMenuItem,
            this.deleteMosaicToolStripMenuItem,
            this.toolStripSeparator1,
            this.mosaicPlusToolStripMenuItem,
            this.mosaicMinusToolStripMenuItem,
            this.toolStripSeparator8,
            this.previewToolStripMenuItem});
            this.編集ToolStripMenuItem.Name = "編集ToolStripMenuItem";
            this.編集ToolStripMenuItem.Size = new System.Drawing.Size(111, 22);
            this.編集ToolStripMenuItem.Text = "1フレームの編集";
            // 
            // copyMosaicToolStripMenuItem
            // 
            this.copyMosaicToolStripMenuItem.Enabled = false;
            this.copyMosaicToolStripMenuItem.Image = global::mosaiceditor.Properties.Resources.CopyHS;
            this.copyMosaicToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.copyMosaicToolStripMenuItem.Name = "copyMosaicToolStripMenuItem";
            this.copyMosaicToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control)));
            this.copyMosaicToolStripMenuItem.Size = new System.Drawing.Size(282, 24);
            this.copyMosaicToolStripMenuItem.Text = "モザイク領域のコピー";
            this.copyMosaicToolStripMenuItem.Click += new System.EventHandler(this.copyMosaicToolStripMenuItem_Click);
            // 
            // pasteMosaicToolStripMenuItem
            // 
            this.pasteMosaicToolStripMenuItem.Enabled = false;
            this.pasteMosaicToolStripMenuItem.Image = global::mosaiceditor.Properties.Resources.PasteHS;
            this.pasteMosaicToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.pasteMosaicToolStripMenuItem.Name = "pasteMosaicToolStripMenuItem";
            this.pasteMosaicToolStripMenuItem.ShortcutKeyDisplayString = "V";
            this.pasteMosaicToolStripMenuItem.Size = new System.Drawing.Size(282, 24);
            this.pasteMosaicToolStripMenuItem.Text = "モザイク領域の貼付け";
            this.pasteMosaicToolStripMenuItem.Click += new System.EventHandler(this.pasteMosaicToolStripMenuItem_Click);
            // 
            // deleteMosaicToolStripMenuItem
            // 
            this.deleteMosaicToolStripMenuItem.Enabled = false;
            this.deleteMosaicToolStripMenuItem.Image = global::mosaiceditor.Properties.Resources.delete18;
            this.deleteMosaicToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.deleteMosaicToolStripMenuItem.Name = "deleteMosaicToolStripMenuItem";
            this.deleteMosaicToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.deleteMosaicToolStripMenuItem.Size = new System.Drawing.Size(282, 24);
            this.deleteMosaicToolStripMenuItem.Text = "モザイク領域の削除";
            this.deleteMosaicToolStripMenuItem.Click += new System.EventHandler(this.deleteMosaicToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(279, 6);
            // 
            // mosaicPlusToolStripMenuItem
            // 
            this.mosaicPlusToolStripMenuItem.CheckOnClick = true;
            this.mosaicPlusToolStripMenuItem.Enabled = false;
            this.mosaicPlusToolStripMenuItem.Image = global::mosaiceditor.Properties.Resources.Plus;
            this.mosaicPlusToolStripMenuItem.Name = "mosaicPlusToolStripMenuItem";
            this.mosaicPlusToolStripMenuItem.Size = new System.Drawing.Size(282, 24);
            this.mosaicPlusToolStripMenuItem.Text = "モザイク領域の手動編集（プラス）";
            this.mosaicPlusToolStripMenuItem.CheckedChanged += new System.EventHandler(this.mosaicPlusToolStripMenuItem_CheckedChanged);
            // 
            // mosaicMinusToolStripMenuItem
            // 
            this.mosaicMinusToolStripMenuItem.CheckOnClick = true;
            this.mosaicMinusToolStripMenuItem.Enabled = false;
            this.mosaicMinusToolStripMenuItem.Image = global::mosaiceditor.Properties.Resources.Minus;
            this.mosaicMinusToolStripMenuItem.Name = "mosaicMinusToolStripMenuItem";
            this.mosaicMinusToolStripMenuItem.Size = new System.Drawing.Size(282, 24);
            this.mosaicMinusToolStripMenuItem.Text = "モザイク領域の手動編集（マイナス）";
            this.mosaicMinusToolStripMenuItem.CheckedChanged += new System.EventHandler(this.mosaicMinusToolStripMenuItem_CheckedChanged);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(279, 6);
            // 
            // previewToolStripMenuItem
            // 
            this.previewToolStripMenuItem.Enabled = false;
            this.previewToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("previewToolStripMenuItem.Image")));
            this.previewToolStripMenuItem.Name = "previewToolStripMenuItem";
            this.previewToolStripMenuItem.ShortcutKeyDisplayString = "P";
            this.previewToolStripMenuItem.Size = new System.Drawing.Size(282, 24);
            this.previewToolStripMenuItem.Text = "モザイク除去のプレビュー";
            this.previewToolStripMenuItem.Click += new System.EventHandler(this.previewToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectLeftToolStripMenuItem1,
            this.selectRightToolStripMenuItem1,
            this.toolStripSeparator7,
            this.pasteMosaicsToolStripMenuItem,
            this.deleteMosaicsToolStripMenuItem,
            this.toolStripSeparator2,
            this.dilateMosaicsToolStripMenuItem1,
            this.erodeMosaicsToolStripMenuItem1,
            this.toolStripSeparator5,
            this.loopToolStripMenuItem,
            this.detectMosaicsToolStripMenuItem1,
            this.smoothMosaicsToolStripMenuItem1});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.Alt)));
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(104, 22);
            this.helpToolStripMenuItem.Text = "選択範囲の編集";
            // 
            // selectLeftToolStripMenuItem1
            // 
            this.selectLeftToolStripMenuItem1.Enabled = false;
            this.selectLeftToolStripMenuItem1.Image = global::mosaiceditor.Properties.Resources.MenuLeft;
            this.selectLeftToolStripMenuItem1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.selectLeftToolStripMenuItem1.Name = "selectLeftToolStripMenuItem1";
            this.selectLeftToolStripMenuItem1.ShortcutKeyDisplayString = "L";
            this.selectLeftToolStripMenuItem1.Size = new System.Drawing.Size(317, 24);
            this.selectLeftToolStripMenuItem1.Text = "選択範囲の左側境界を選択";
            this.selectLeftToolStripMenuItem1.Click += new System.EventHandler(this.selectLeftToolStripMenuItem_Click);
            // 
            // selectRightToolStripMenuItem1
            // 
            this.selectRightToolStripMenuItem1.Enabled = false;
            this.selectRightToolStripMenuItem1.Image = global::mosaiceditor.Properties.Resources.MenuRight;
            this.selectRightToolStripMenuItem1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.selectRightToolStripMenuItem1.Name = "selectRightToolStripMenuItem1";
            this.selectRightToolStripMenuItem1.ShortcutKeyDisplayString = "R";
            this.selectRightToolStripMenuItem1.Size = new System.Drawing.Size(317, 24);
            this.selectRightToolStripMenuItem1.Text = "選択範囲の右側境界を選択";
            this.selectRightToolStripMenuItem1.Click += new System.EventHandler(this.selectRightToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(314, 6);
            // 
            // pasteMosaicsToolStripMenuItem
            // 
            this.pasteMosaicsToolStripMenuItem.Enabled = false;
            this.pasteMosaicsToolStripMenuItem.Image = global::mosaiceditor.Properties.Resources.PasteHS;
            this.pasteMosaicsToolStripMenuItem.Name = "pasteMosaicsToolStripMenuItem";
            this.pasteMosaicsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control)));
            this.pasteMosaicsToolStripMenuItem.Size = new System.Drawing.Size(317, 24);
            this.pasteMosaicsToolStripMenuItem.Text = "選択範囲へモザイク領域を貼り付け";
            this.pasteMosaicsToolStripMenuItem.Click += new System.EventHandler(this.pasteMosaicsToolStripMenuItem_Click);
            // 
            // deleteMosaicsToolStripMenuItem
            // 
            this.deleteMosaicsToolStripMenuItem.Enabled = false;
            this.deleteMosaicsToolStripMenuItem.Image = global::mosaiceditor.Properties.Resources.delete18;
            this.deleteMosaicsToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.deleteMosaicsToolStripMenuItem.Name = "deleteMosaicsToolStripMenuItem";
            this.deleteMosaicsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton)
                        | System.Windows.Forms.Keys.Back)
                        | System.Windows.Forms.Keys.Space)
                        | System.Windows.Forms.Keys.Control)));
            this.deleteMosaicsToolStripMenuItem.Size = new System.Drawing.Size(317, 24);
            this.deleteMosaicsToolStripMenuItem.Text = "選択範囲のモザイク領域を削除";
            this.deleteMosaicsToolStripMenuItem.Click += new System.EventHandler(this.deleteMosaicsToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(314, 6);
            // 
            // dilateMosaicsToolStripMenuItem1
            // 
            this.dilateMosaicsToolStripMenuItem1.Enabled = false;
            this.dilateMosaicsToolStripMenuItem1.Image = global::mosaiceditor.Properties.Resources.Dilate;
            this.dilateMosaicsToolStripMenuItem1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.dilateMosaicsToolStripMenuItem1.Name = "dilateMosaicsToolStripMenuItem1";
            this.dilateMosaicsToolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control)));
            this.dilateMosaicsToolStripMenuItem1.Size = new System.Drawing.Size(317, 24);
            this.dilateMosaicsToolStripMenuItem1.Text = "選択範囲のモザイク領域を拡張";
            this.dilateMosaicsToolStripMenuItem1.Click += new System.EventHandler(this.dilateMosaicsToolStripMenuItem_Click);
            // 
            // erodeMosaicsToolStripMenuItem1
            // 
            this.erodeMosaicsToolStripMenuItem1.Enabled = false;
            this.erodeMosaicsToolStripMenuItem1.Image = global::mosaiceditor.Properties.Resources.Erode;
            this.erodeMosaicsToolStripMenuItem1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.erodeMosaicsToolStripMenuItem1.Name = "erodeMosaicsToolStripMenuItem1";
            this.erodeMosaicsToolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.Control)));
            this.erodeMosaicsToolStripMenuItem1.Size = new System.Drawing.Size(317, 24);
            this.erodeMosaicsToolStripMenuItem1.Text = "選択範囲のモザイク領域を縮小";
            this.erodeMosaicsToolStripMenuItem1.Click += new System.EventHandler(this.erodeMosaicsToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(314, 6);
            // 
            // loopToolStripMenuItem
            // 
            this.loopToolStripMenuItem.Enabled = false;
            this.loopToolStripMenuItem.Image = global::mosaiceditor.Properties.Resources.RepeatHS;
            this.loopToolStripMenuItem.Name = "loopToolStripMenuItem";
            this.loopToolStripMenuItem.Size = new System.Drawing.Size(317, 24);
            this.loopToolStripMenuItem.Text = "選択範囲をループ再生";
            this.loopToolStripMenuItem.Click += new System.EventHandler(this.loopToolStripMenuItem_Click);
            // 
            // detectMosaicsToolStripMenuItem1
            // 
            this.detectMosaicsToolStripMenuItem1.Enabled = false;
            this.detectMosaicsToolStripMenuItem1.Image = global::mosaiceditor.Properties.Resources.Detect;
            this.detectMosaicsToolStripMenuItem1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.detectMosaicsToolStripMenuItem1.Name = "detectMosaicsToolStripMenuItem1";
            this.detectMosaicsToolStripMenuItem1.Size = new System.Drawing.Size(317, 24);
            this.detectMosaicsToolStripMenuItem1.Text = "選択範囲のモザイク領域を自動検出";
            this.detectMosaicsToolStripMenuItem1.Click += new System.EventHandler(this.detectMosaicsToolStripMenuItem1_Click);
            // 
            // smoothMosaicsToolStripMenuItem1
            // 
            this.smoothMosaicsToolStripMenuItem1.Enabled = false;
            this.smoothMosaicsToolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("smoothMosaicsToolStripMenuItem1.Image")));
            this.smoothMosaicsToolStripMenuItem1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.smoothMosaicsToolStripMenuItem1.Name = "smoothMosaicsToolStripMenuItem1";
            this.smoothMosaicsToolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.T | System.Windows.Forms.Keys.Control)));
            this.smoothMosaicsToolStripMenuItem1.Size = new System.Drawing.Size(317, 24);
            this.smoothMosaicsToolStripMenuItem1.Text = "選択範囲のモザイク領域を平滑化";
            this.smoothMosaicsToolStripMenuItem1.Click += new System.EventHandler(this.smoothMosaicsToolStripMenuItem1_Click);
            // 
            // filterToolStripMenuItem
            // 
            this.filterToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loopAllToolStripMenuItem,
            this.detectMosaicsAllToolStripMenuItem,
            this.smoothMosaicsAllToolStripMenuItem,
            this.toolStripSeparator6,
            this.deleteMosaicsAllToolStripMenuItem1});
            this.filterToolStripMenuItem.Name = "filterToolStripMenuItem";
            this.filterToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Alt)));
            this.filterToolStripMenuItem.Size = new System.Drawing.Size(104, 22);
            this.filterToolStripMenuItem.Text = "動画全体の編集";
            // 
            // loopAllToolStripMenuItem
            // 
            this.loopAllToolStripMenuItem.Enabled = false;
            this.loopAllToolStripMenuItem.Image = global::mosaiceditor.Properties.Resources.RepeatAll;
            this.loopAllToolStripMenuItem.Name = "loopAllToolStripMenuItem";
            this.loopAllToolStripMenuItem.Size = new System.Drawing.Size(270, 24);
            this.loopAllToolStripMenuItem.Text = "動画全体をループ再生";
            this.loopAllToolStripMenuItem.Click += new System.EventHandler(this.loopAllToolStripMenuItem_Click);
            // 
            // detectMosaicsAllToolStripMenuItem
            // 
            this.detectMosaicsAllToolStripMenuItem.Enabled = false;
            this.detectMosaicsAllToolStripMenuItem.Image = global::mosaiceditor.Properties.Resources.DetectALL;
            this.detectMosaicsAllToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.detectMosaicsAllToolStripMenuItem.Name = "detectMosaicsAllToolStripMenuItem";
            this.detectMosaicsAllToolStripMenuItem.Size = new System.Drawing.Size(270, 24);
            this.detectMosaicsAllToolStripMenuItem.Text = "動画全体のモザイク領域を自動検出";
            this.detectMosaicsAllToolStripMenuItem.Click += new System.EventHandler(this.detectMosaicsAllToolStripMenuItem_Click);
            // 
            // smoothMosaicsAllToolStripMenuItem
            // 
            this.smoothMosaicsAllToolStripMenuItem.Enabled = false;
            this.smoothMosaicsAllToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("smoothMosaicsAllToolStripMenuItem.Image")));
            this.smoothMosaicsAllToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.smoothMosaicsAllToolStripMenuItem.Name = "smoothMosaicsAllToolStripMenuItem";
            this.smoothMosaicsAllToolStripMenuItem.Size = new System.Drawing.Size(270, 24);
            this.smoothMosaicsAllToolStripMenuItem.Text = "動画全体のモザイク領域を平滑化";
            this.smoothMosaicsAllToolStripMenuItem.Click += new System.EventHandler(this.smoothMosaicsAllToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(267, 6);
            // 
            // deleteMosaicsAllToolStripMenuItem1
            // 
            this.deleteMosaicsAllToolStripMenuItem1.Enabled = false;
            this.deleteMosaicsAllToolStripMenuItem1.Image = global::mosaiceditor.Properties.Resources.deleteAll18;
            this.deleteMosaicsAllToolStripMenuItem1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.deleteMosaicsAllToolStripMenuItem1.Name = "deleteMosaicsAllToolStripMenuItem1";
            this.deleteMosaicsAllToolStripMenuItem1.Size = new System.Drawing.Size(270, 24);
            this.deleteMosaicsAllToolStripMenuItem1.Text = "動画全体のモザイク領域を削除";
            this.deleteMosaicsAllToolStripMenuItem1.Click += new System.EventHandler(this.deleteMosaicsAllToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem1
            // 
            this.helpToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
            this.helpToolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.H | System.Windows.Forms.Keys.Alt)));
            this.helpToolStripMenuItem1.Size = new System.Drawing.Size(56, 22);
            this.helpToolStripMenuItem1.Text = "ヘルプ";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Image = global::mosaiceditor.Properties.Resources.Help;
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.aboutToolStripMenuItem.Text = "モザイク奉行について...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.toolStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_new,
            this.toolStripSeparator10,
            this.toolStripButton_open,
            this.toolStripSeparator3,
            this.toolStripButton_save,
            this.toolStripSeparator4});
            this.toolStrip1.Location = new System.Drawing.Point(0, 26);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(969, 39);
            this.toolStrip1.Stretch = true;
            this.toolStrip1.TabIndex = 17;
            // 
            // toolStripButton_new
            // 
            this.toolStripButton_new.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_new.Image = global::mosaiceditor.Properties.Resources.icon_NewDocument_32x32;
            this.toolStripButton_new.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_new.Name = "toolStripButton_new";
            this.toolStripButton_new.Size = new System.Drawing.Size(36, 36);
            this.toolStripButton_new.Text = "新しいプロジェクト...";
            this.toolStripButton_new.Click += new System.EventHandler(this.toolStripButton_new_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripButton_open
            // 
            this.toolStripButton_open.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_open.Image = global::mosaiceditor.Properties.Resources.icon_openProject_32x32;
            this.toolStripButton_open.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_open.Name = "toolStripButton_open";
            this.toolStripButton_open.Size = new System.Drawing.Size(36, 36);
            this.toolStripButton_open.Text = "プロジェクトを開く...";
            this.toolStripButton_open.Click += new System.EventHandler(this.toolStripButton_open_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripButton_save
            // 
            this.toolStripButton_save.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_save.Enabled = false;
            this.toolStripButton_save.Image = global::mosaiceditor.Properties.Resources.icon_save_32x32;
            this.toolStripButton_save.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_save.Name = "toolStripButton_save";
            this.toolStripButton_save.Size = new System.Drawing.Size(36, 36);
            this.toolStripButton_save.Text = "プロジェクトを保存";
            this.toolStripButton_save.Click += new System.EventHandler(this.toolStripButton_save_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 39);
            // 
            // toolTip1
            // 
            this.toolTip1.ShowAlways = true;
            // 
            // styleManager1
            // 
            this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Office2007Black;
            this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.White, System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(163)))), ((int)(((byte)(26))))));
            // 
            // advTree1
            // 
            this.advTree1.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTree1.AllowDrop = true;
            this.advTree1.AllowUserToResizeColumns = false;
            this.advTree1.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.advTree1.BackgroundStyle.Class = "TreeBorderKey";
            this.advTree1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.advTree1.Columns.Add(this.columnHeaderTime);
            this.advTree1.Columns.Add(this.columnHeaderDuration);
            this.advTree1.Columns.Add(this.columnHeaderSize);
            this.advTree1.Columns.Add(this.columnHeaderDelete);
            this.advTree1.DragDropEnabled = false;
            this.advTree1.DragDropNodeCopyEnabled = false;
            this.advTree1.Enabled = false;
            this.advTree1.ExpandWidth = 1;
            this.advTree1.HotTracking = true;
            this.advTree1.HScrollBarVisible = false;
            this.advTree1.KeyboardSearchEnabled = false;
            this.advTree1.LicenseKey = "YOUR-LICENSE-KEY";
            this.advTree1.Location = new System.Drawing.Point(610, 325);
            this.advTree1.MultiNodeDragCountVisible = false;
            this.advTree1.MultiNodeDragDropAllowed = false;
            this.advTree1.Name = "advTree1";
            this.advTree1.NodesConnector = this.nodeConnector1;
            this.advTree1.NodeStyle = this.elementStyle1;
            this.advTree1.PathSeparator = ";";
            this.advTree1.Size = new System.Drawing.Size(354, 208);
            this.advTree1.Styles.Add(this.elementStyle1);
            this.advTree1.TabIndex = 1;
            this.advTree1.TabStop = false;
            this.advTree1.NodeClick += new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.advTree1_NodeClick);
            this.advTree1.MarkupLinkClick += new DevComponents.AdvTree.MarkupLinkClickEventHandler(this.advTree1_MarkupLinkClick);
            this.advTree1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.advTree1_PreviewKeyDown);
            // 
            // columnHeaderTime
            // 
            this.columnHeaderTime.MaxInputLength = 8;
            this.columnHeaderTime.MinimumWidth = 100;
            this.columnHeaderTime.Name = "columnHeaderTime";
            this.columnHeaderTime.SortDirection = DevComponents.AdvTree.eSortDirection.Descending;
            this.columnHeaderTime.Text = "開始位置";
            this.columnHeaderTime.Width.Absolute = 100;
            // 
            // columnHeaderDuration
            // 
            this.columnHeaderDuration.MinimumWidth = 80;
            this.columnHeaderDuration.Name = "columnHeaderDuration";
            this.columnHeaderDuration.Text = "時間";
            this.columnHeaderDuration.Width.Absolute = 80;
            // 
            // columnHeaderSize
            // 
            this.columnHeaderSize.MinimumWidth = 80;
            this.columnHeaderSize.Name = "columnHeaderSize";
            this.columnHeaderSize.Text = "サイズ";
            this.columnHeaderSize.Width.Absolute = 80;
            // 
            // columnHeaderDelete
            // 
            this.columnHeaderDelete.MinimumWidth = 75;
            this.columnHeaderDelete.Name = "columnHeaderDelete";
            this.columnHeaderDelete.SortingEnabled = false;
            this.columnHeaderDelete.Width.Absolute = 75;
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // buttonGC
            // 
            this.buttonGC.BackColor = System.Drawing.SystemColors.Control;
            this.buttonGC.Enabled = false;
            this.buttonGC.Location = new System.Drawing.Point(589, 456);
            this.buttonGC.Name = "buttonGC";
            this.buttonGC.Size = new System.Drawing.Size(16, 73);
            this.buttonGC.TabIndex = 44;
            this.buttonGC.TabStop = false;
            this.buttonGC.Text = "gc";
            this.buttonGC.UseVisualStyleBackColor = false;
            this.buttonGC.Visible = false;
            this.buttonGC.Click += new System.EventHandler(this.buttonGC_Click);
            // 
            // button2R
            // 
            this.button2R.Enabled = false;
            this.button2R.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2R.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.button2R.Image = ((System.Drawing.Image)(resources.GetObject("button2R.Image")));
            this.button2R.Location = new System.Drawing.Point(581, 533);
            this.button2R.Name = "button2R";
            this.button2R.Size = new System.Drawing.Size(24, 32);
            this.button2R.TabIndex = 24;
            this.button2R.TabStop = false;
            this.toolTip1.SetToolTip(this.button2R, "Forward");
            this.button2R.UseVisualStyleBackColor = true;
            this.button2R.Click += new System.EventHandler(this.button2R_Click);
            this.button2R.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button2R_MouseDown);
            this.button2R.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button2R_MouseUp);
            // 
            // button2L
            // 
            this.button2L.Enabled = false;
            this.button2L.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2L.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.button2L.Image = ((System.Drawing.Image)(resources.GetObject("button2L.Image")));
            this.button2L.Location = new System.Drawing.Point(5, 533);
            this.button2L.Name = "button2L";
            this.button2L.Size = new System.Drawing.Size(24, 32);
            this.button2L.TabIndex = 23;
            this.button2L.TabStop = false;
            this.toolTip1.SetToolTip(this.button2L, "Backward");
            this.button2L.UseVisualStyleBackColor = true;
            this.button2L.Click += new System.EventHandler(this.button2L_Click);
            this.button2L.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button2L_MouseDown);
            this.button2L.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button2L_MouseUp);
            // 
            // button3R
            // 
            this.button3R.Enabled = false;
            this.button3R.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button3R.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.button3R.Image = ((System.Drawing.Image)(resources.GetObject("button3R.Image")));
            this.button3R.Location = new System.Drawing.Point(581, 418);
            this.button3R.Name = "button3R";
            this.button3R.Size = new System.Drawing.Size(24, 32);
            this.button3R.TabIndex = 22;
            this.button3R.TabStop = false;
            this.toolTip1.SetToolTip(this.button3R, "Forward one frame");
            this.button3R.UseVisualStyleBackColor = true;
            this.button3R.Click += new System.EventHandler(this.button3R_Click);
            this.button3R.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button3R_MouseDown);
            this.button3R.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button3R_MouseUp);
            // 
            // button3L
            // 
            this.button3L.Enabled = false;
            this.button3L.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button3L.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.button3L.Image = ((System.Drawing.Image)(resources.GetObject("button3L.Image")));
            this.button3L.Location = new System.Drawing.Point(5, 418);
            this.button3L.Name = "button3L";
            this.button3L.Size = new System.Drawing.Size(24, 32);
            this.button3L.TabIndex = 19;
            this.button3L.TabStop = false;
            this.toolTip1.SetToolTip(this.button3L, "Backward one frame");
            this.button3L.UseVisualStyleBackColor = true;
            this.button3L.Click += new System.EventHandler(this.button3L_Click);
            this.button3L.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button3L_MouseDown);
            this.button3L.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button3L_MouseUp);
            // 
            // Form1
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(125)))), ((int)(((byte)(125)))));
            this.ClientSize = new System.Drawing.Size(969, 664);
            this.Controls.Add(this.toolStripContainer1);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "モザイク奉行";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.Form1_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.Form1_DragEnter);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyUp);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Form1_PreviewKeyDown);
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbox_thumb7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbox_thumb6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbox_thumb5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbox_thumb4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbox_thumb3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbox_thumb2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbox_thumb1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbox3D)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbox3U)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbox2D)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbox2U)).EndInit();
            this.panel1.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advTree1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}

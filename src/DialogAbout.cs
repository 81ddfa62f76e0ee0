/*
 * Shows the about box with title, icon, library notice and two links that open web pages. The
 * constructor changes the designer's title text after InitializeComponent, and each link handler
 * marks its link visited before launching the page.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace mosaiceditor
{
	public class DialogAbout : Form
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Its DialogResult is Cancel and it is also the CancelButton, so both clicking it and
		/// pressing Esc close the dialog; ControlBox is off, so there is no title-bar close.
		/// </summary>
		private Button buttonOK;
		private LinkLabel linkLabelFFmpeg;
		private Label labelTitle;
		private PictureBox pictureBox1;
		private Label labelFFmpeg;
		private LinkLabel linkLabelNorvaTra;
		private Label labelVersion;
		/// <summary>
		/// 使用されているリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonOK = new System.Windows.Forms.Button();
			this.linkLabelFFmpeg = new System.Windows.Forms.LinkLabel();
			this.labelTitle = new System.Windows.Forms.Label();
			this.labelFFmpeg = new System.Windows.Forms.Label();
			this.linkLabelNorvaTra = new System.Windows.Forms.LinkLabel();
			this.labelVersion = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonOK.Location = new System.Drawing.Point(154, 134);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(100, 25);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			// 
			// linkLabelFFmpeg
			// 
			this.linkLabelFFmpeg.AutoSize = true;
			this.linkLabelFFmpeg.Location = new System.Drawing.Point(206, 103);
			this.linkLabelFFmpeg.Name = "linkLabelFFmpeg";
			this.linkLabelFFmpeg.Size = new System.Drawing.Size(46, 12);
			this.linkLabelFFmpeg.TabIndex = 2;
			this.linkLabelFFmpeg.TabStop = true;
			this.linkLabelFFmpeg.Text = "FFmpeg";
			this.linkLabelFFmpeg.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelFFmpeg_LinkClicked);
			// 
			// labelTitle
			// 
			this.labelTitle.AutoSize = true;
			this.labelTitle.Location = new System.Drawing.Point(177, 21);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(65, 12);
			this.labelTitle.TabIndex = 3;
			this.labelTitle.Text = "モザイク奉行";
			// 
			// labelFFmpeg
			// 
			this.labelFFmpeg.AutoSize = true;
			this.labelFFmpeg.Location = new System.Drawing.Point(12, 103);
			this.labelFFmpeg.Name = "labelFFmpeg";
			this.labelFFmpeg.Size = new System.Drawing.Size(382, 12);
			this.labelFFmpeg.TabIndex = 0;
			this.labelFFmpeg.Text = "This software uses libraries from the FFmpeg project under the LGPLv2.1";
			// 
			// linkLabelNorvaTra
			// 
			this.linkLabelNorvaTra.AutoSize = true;
			this.linkLabelNorvaTra.Location = new System.Drawing.Point(133, 74);
			this.linkLabelNorvaTra.Name = "linkLabelNorvaTra";
			this.linkLabelNorvaTra.Size = new System.Drawing.Size(142, 12);
			this.linkLabelNorvaTra.TabIndex = 7;
			this.linkLabelNorvaTra.TabStop = true;
			this.linkLabelNorvaTra.Text = "http://www.norvatra.net/";
			this.linkLabelNorvaTra.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelNorvaTra_LinkClicked);
			// 
			// labelVersion
			// 
			this.labelVersion.AutoSize = true;
			this.labelVersion.Location = new System.Drawing.Point(177, 44);
			this.labelVersion.Name = "labelVersion";
			this.labelVersion.Size = new System.Drawing.Size(69, 12);
			this.labelVersion.TabIndex = 8;
			this.labelVersion.Text = "Ver. 12.11.02";
			// 
			// pictureBox1
			// 
			this.pictureBox1.ErrorImage = global::mosaiceditor.Properties.Resources.bugyo48;
			this.pictureBox1.Image = global::mosaiceditor.Properties.Resources.bugyo48;
			this.pictureBox1.InitialImage = global::mosaiceditor.Properties.Resources.bugyo48;
			this.pictureBox1.Location = new System.Drawing.Point(117, 13);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(48, 48);
			this.pictureBox1.TabIndex = 6;
			this.pictureBox1.TabStop = false;
			// 
			// DialogAbout
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size(408, 174);
			this.ControlBox = false;
			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.linkLabelNorvaTra);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.linkLabelFFmpeg);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.labelFFmpeg);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "DialogAbout";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "モザイク奉行 について";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public DialogAbout() {
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
            // Must come after InitializeComponent, which sets these texts first and would
            // otherwise overwrite them.
            this.Text = "モザイク奉行 について";
            labelTitle.Text += "（体験版）";
		}


		/// <summary>
		/// Process.Start with a web address opens it with the system's default handler for that
		/// scheme.
		/// </summary>
		private void linkLabelFFmpeg_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			linkLabelFFmpeg.LinkVisited = true;
			Process.Start("http://www.ffmpeg.org");
		}

		private void linkLabelNorvaTra_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			linkLabelNorvaTra.LinkVisited = true;
			Process.Start("http://www.norvatra.net/");
		}

	}
}

/*
 * Collects the project name for a new mosaic project, starting from the owner form's original
 * video, and shows the folder and .mosa file that name implies. On load it reads the video path
 * from the owner's Ps, remembers the video's directory and the default name, and fills all three
 * boxes. Edits to the name keep the folder and file boxes in sync, and an empty name is put back
 * to the default on leaving the box. Clicking OK writes the folder, project file name and
 * thumbnail file name back into the owner's Ps.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace mosaiceditor
{
	public class Dialog1 : Form
	{
		/// <summary>
		/// Disposed in Dispose when disposing is true; InitializeComponent never assigns it, so it
		/// can stay null, which Dispose checks.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private TextBox textBoxOriginalVideo;
		private TextBox textBoxProjectName;
		private Label labelOriginal;
		private Label labelProjectName;
		private TextBox textBoxProjectFolder;
		private Label labelProjectFolder;
		private GroupBox groupBox1;
		private Button buttonCancel;
		private Button buttonOK;

        private Label labelProjectFile;
        private TextBox textBoxProjectFile;

		/// <summary>
		/// Directory of the original video; the project folder is always created as a subfolder of
		/// it.
		/// </summary>
		private String projectPath;
		/// <summary>
		/// Name taken from the video file on load, restored by the Leave handler when the name box
		/// is left empty.
		/// </summary>
		private String projectNameDefault;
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
			this.textBoxOriginalVideo = new System.Windows.Forms.TextBox();
			this.textBoxProjectName = new System.Windows.Forms.TextBox();
			this.labelOriginal = new System.Windows.Forms.Label();
			this.labelProjectName = new System.Windows.Forms.Label();
			this.textBoxProjectFolder = new System.Windows.Forms.TextBox();
			this.labelProjectFolder = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.labelProjectFile = new System.Windows.Forms.Label();
			this.textBoxProjectFile = new System.Windows.Forms.TextBox();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// textBoxOriginalVideo
			// 
			this.textBoxOriginalVideo.Location = new System.Drawing.Point(8, 32);
			this.textBoxOriginalVideo.Name = "textBoxOriginalVideo";
			this.textBoxOriginalVideo.ReadOnly = true;
			this.textBoxOriginalVideo.Size = new System.Drawing.Size(506, 19);
			this.textBoxOriginalVideo.TabIndex = 1;
			// 
			// textBoxProjectName
			// 
			this.textBoxProjectName.Location = new System.Drawing.Point(6, 77);
			this.textBoxProjectName.Name = "textBoxProjectName";
			this.textBoxProjectName.Size = new System.Drawing.Size(161, 19);
			this.textBoxProjectName.TabIndex = 8;
			this.textBoxProjectName.TextChanged += new System.EventHandler(this.textBox_project_name_TextChanged);
			this.textBoxProjectName.Leave += new System.EventHandler(this.textBox_project_name_Leave);
			// 
			// labelOriginal
			// 
			this.labelOriginal.AutoSize = true;
			this.labelOriginal.Location = new System.Drawing.Point(6, 17);
			this.labelOriginal.Name = "labelOriginal";
			this.labelOriginal.Size = new System.Drawing.Size(142, 12);
			this.labelOriginal.TabIndex = 9;
			this.labelOriginal.Text = "モザイク編集する動画ファイル";
			// 
			// labelProjectName
			// 
			this.labelProjectName.AutoSize = true;
			this.labelProjectName.Location = new System.Drawing.Point(6, 62);
			this.labelProjectName.Name = "labelProjectName";
			this.labelProjectName.Size = new System.Drawing.Size(68, 12);
			this.labelProjectName.TabIndex = 10;
			this.labelProjectName.Text = "プロジェクト名";
			// 
			// textBoxProjectFolder
			// 
			this.textBoxProjectFolder.Location = new System.Drawing.Point(8, 118);
			this.textBoxProjectFolder.Name = "textBoxProjectFolder";
			this.textBoxProjectFolder.ReadOnly = true;
			this.textBoxProjectFolder.Size = new System.Drawing.Size(506, 19);
			this.textBoxProjectFolder.TabIndex = 11;
			// 
			// labelProjectFolder
			// 
			this.labelProjectFolder.AutoSize = true;
			this.labelProjectFolder.Location = new System.Drawing.Point(6, 103);
			this.labelProjectFolder.Name = "labelProjectFolder";
			this.labelProjectFolder.Size = new System.Drawing.Size(143, 12);
			this.labelProjectFolder.TabIndex = 12;
			this.labelProjectFolder.Text = "プロジェクトを保存するフォルダ";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.labelProjectFile);
			this.groupBox1.Controls.Add(this.textBoxProjectFile);
			this.groupBox1.Controls.Add(this.labelOriginal);
			this.groupBox1.Controls.Add(this.textBoxOriginalVideo);
			this.groupBox1.Controls.Add(this.labelProjectFolder);
			this.groupBox1.Controls.Add(this.textBoxProjectName);
			this.groupBox1.Controls.Add(this.textBoxProjectFolder);
			this.groupBox1.Controls.Add(this.labelProjectName);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(523, 191);
			this.groupBox1.TabIndex = 14;
			this.groupBox1.TabStop = false;
			// 
			// labelProjectFile
			// 
			this.labelProjectFile.AutoSize = true;
			this.labelProjectFile.Location = new System.Drawing.Point(6, 144);
			this.labelProjectFile.Name = "labelProjectFile";
			this.labelProjectFile.Size = new System.Drawing.Size(145, 12);
			this.labelProjectFile.TabIndex = 17;
			this.labelProjectFile.Text = "プロジェクトファイル (.mosa file)";
			// 
			// textBoxProjectFile
			// 
			this.textBoxProjectFile.Location = new System.Drawing.Point(8, 159);
			this.textBoxProjectFile.Name = "textBoxProjectFile";
			this.textBoxProjectFile.ReadOnly = true;
			this.textBoxProjectFile.Size = new System.Drawing.Size(506, 19);
			this.textBoxProjectFile.TabIndex = 15;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(331, 218);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(94, 23);
			this.buttonCancel.TabIndex = 15;
			this.buttonCancel.Text = "キャンセル";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(432, 218);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(94, 23);
			this.buttonOK.TabIndex = 16;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.button_ok_Click);
			// 
			// Dialog1
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(547, 255);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Dialog1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "プロジェクトの設定";
			this.Load += new System.EventHandler(this.NewProjectForm_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		public Dialog1() {
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// Owner must be a Form1 or the cast throws, so the dialog has to be shown with that form
		/// as owner. Example: a video at dir\clip.mp4 gives the name clip, folder dir\clip and file
		/// dir\clip\clip.mosa.
		/// </summary>
		private void NewProjectForm_Load(object sender, System.EventArgs e) {
            textBoxOriginalVideo.Text = ((Form1)Owner).Ps.OriginalVideo;
            textBoxProjectName.Text = Path.GetFileNameWithoutExtension(((Form1)Owner).Ps.OriginalVideo);
			projectNameDefault = textBoxProjectName.Text;
            projectPath = Path.GetDirectoryName(((Form1)Owner).Ps.OriginalVideo);
            
			textBoxProjectFolder.Text = projectPath + "\\" + textBoxProjectName.Text;
			textBoxProjectFile.Text = projectPath + "\\"+ textBoxProjectName.Text + "\\" +textBoxProjectName.Text + ".mosa";

		}

		/// <summary>
		/// Runs on every keystroke, so the read-only folder and file boxes always mirror the
		/// current name, even when it is empty.
		/// </summary>
		private void textBox_project_name_TextChanged(object sender, System.EventArgs e) {
			textBoxProjectFolder.Text = projectPath + "\\" + textBoxProjectName.Text;
			textBoxProjectFile.Text = projectPath + "\\" + textBoxProjectName.Text + "\\" + textBoxProjectName.Text + ".mosa";			
		}

		private void textBox_project_name_Leave(object sender, System.EventArgs e) {
			// Only an empty name is rebuilt; a name of spaces is kept as typed.
			if (textBoxProjectName.Text == "") {
				textBoxProjectName.Text = projectNameDefault;
				textBoxProjectFolder.Text = projectPath + "\\" + textBoxProjectName.Text;
				textBoxProjectFile.Text = projectPath + "\\" + textBoxProjectName.Text + "\\" + textBoxProjectName.Text + ".mosa";				
			}
		}

		/// <summary>
		/// buttonOK carries DialogResult.OK, so the form closes after this handler. ProjectFolder
		/// is a full path, while ProjectFile and ThumbnailFile are bare names with no folder part.
		/// </summary>
		private void button_ok_Click(object sender, System.EventArgs e) {
            ((Form1)Owner).Ps.ProjectFolder = projectPath + "\\" + textBoxProjectName.Text;
            ((Form1)Owner).Ps.ProjectFile = textBoxProjectName.Text + ".mosa";
            ((Form1)Owner).Ps.ThumbnailFile = textBoxProjectName.Text + ".thm";               
		}
	}
}

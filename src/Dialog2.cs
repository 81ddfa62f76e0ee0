/*
 * Shows the progress of one of two background jobs: thumbnail generation or writing the final
 * video to FinalOutputFileName. State, set before the form loads, picks the job. Load resets the
 * progress fields, starts timer1 and a worker thread, and that worker drives the owning Form1.
 * Progress comes in through SetPtsAndBitmap, and every control update goes through a helper that
 * re-invokes itself on the UI thread when InvokeRequired is true. A pts of -1 marks completion:
 * the bar goes to 100, the label shows the total duration and OK is enabled.
 */
using System;
using System.IO;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace mosaiceditor
{
    /// <summary>
    /// Dialog2クラス - サムネイル生成進捗表示Dialog
    /// </summary>
    public partial class Dialog2 : Form
    {
        /// <summary>
        /// Ticks of DateTime.Now at the last progress report, or -1 before the first report and
        /// after completion.
        /// </summary>
        private long timeOfGet;
        /// <summary>
        /// Duration from the most recent progress report, in the same units as the pts values it
        /// divides.
        /// </summary>
        private long duration;

        /// <summary>
        /// Chooses the worker in Load, so it must be set before the dialog is shown.
        /// GENERATE_THUMBNAILS runs thumbnail generation, and any other value runs the final
        /// output.
        /// </summary>
        public Dialog2State State;
        /// <summary>
        /// Destination path passed to the output call; only the final-output worker reads it.
        /// </summary>
        public String FinalOutputFileName;

        /// <summary>
        /// Last pts reported by SetPtsAndBitmap; the timer compares it against ptsForOutput_prev.
        /// </summary>
        private long ptsForOutput;
        private long ptsForOutput_prev;

        /// <summary>
        /// Owner cast to Form1 in Load; stays null when the dialog has no owner, and then neither
        /// worker does anything.
        /// </summary>
        public Form1 form1;

        /// <summary>
        /// Delegate types let each UI helper pass itself to Control.Invoke with its own argument.
        /// </summary>
        private delegate void CallbackDispPts(string strPts);
        private delegate void CallbackDispThumbnail(Bitmap thumbnail);
        private delegate void CallbackUpdateButtonOK(bool b);
        private delegate void CallbackUpdateProgressbar2(int percent);


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Dialog2()
        {
            InitializeComponent();
            timeOfGet = -1L;
            ptsForOutput = -1L;
            ptsForOutput_prev = -1L;
            State = Dialog2State.GENERATE_THUMBNAILS;
            FinalOutputFileName = null;
            form1 = null;
        }

        /// <summary>
        /// Load - 初期化処理（Timer開始、ffmpeg解析開始）
        /// </summary>
        private void NewProjectForm2_Load(object sender, EventArgs e)
        {
            // The cast throws InvalidCastException if the owner is a form of another type, so
            // callers must pass a Form1 as owner.
            if (Owner != null) form1 = (Form1)Owner;
            updateProgressbar2 (0);
            buttonOK.Enabled = false;
            // Blank 80x60 image, the same size as pictureBox1, so the box shows no stale thumbnail
            // before the first report.
            pictureBox1.Image = new Bitmap (80, 60);
            using (Graphics g = Graphics.FromImage(pictureBox1.Image)) g.FillRectangle(SystemBrushes.Control, 0, 0, pictureBox1.Width, pictureBox1.Height);
            // Resetting here as well as in the constructor makes a dialog that is shown again
            // start from a clean state.
            timeOfGet = -1L;
            ptsForOutput = -1L;
            ptsForOutput_prev = -1L;
            Thread th = null;
            // GENERATE_THUMBNAILS hides Cancel, so that stage cannot be stopped by the user;
            // GENERATE_FINALOUTPUTVIDEO shows it.
            switch (State) {
                case Dialog2State.GENERATE_THUMBNAILS:
                    buttonCancel.Visible = false;
                    timer1.Interval = 100;  // 0.1sec interval
                    th = new Thread (ffmpegForGenerateThumbnails);
                    break;
                default:
                    buttonCancel.Visible = true;
                    timer1.Interval = 100;
                    th = new Thread (ffmpegForFinalOutput);
                    break;
            }
            // The timer starts before the worker, so ticks run from the first progress report
            // onward.
            timer1.Start ();
            th.Start ();
        }

        /// <summary>
        /// ffmpegを呼び出しサムネイル生成を行うスレッドメソッド
        /// </summary>
        private void ffmpegForGenerateThumbnails()
        {
            if (form1 != null) {
                // AVI拡張子ならプロジェクトフォルダにVideoFragmentsフォルダを作っておく
                var ext = Path.GetExtension(form1.Ps.OriginalVideo).ToLowerInvariant();
                if (ext == ".avi") {
                    // CreateDirectory does nothing when the folder already exists, so reopening a
                    // project does not fail here.
                    Directory.CreateDirectory(form1.Ps.ProjectFolder);
                    Directory.CreateDirectory(form1.Ps.ProjectFolder + @"\VideoFragments");
                }
                form1.OpenMain();

                // Polls every 10 ms, with no time limit, until other code fills Ps2.Thumbnails.
                // The scan request below is sent only after that.
                while (form1.Ps2.Thumbnails==null) { Thread.Sleep (10); }
                form1.DllMainScanRequest.Invoke();
            }
        }

        /// <summary>
        /// ffmpegを呼び出し編集結果を出力するスレッドメソッド
        /// </summary>
        private void ffmpegForFinalOutput()
        {
            if (form1 != null) {
                // Runs on the worker thread, so the dialog stays responsive while the owner writes
                // the output.
                form1.DllFFmpegOutput.Invoke(form1.Ps.OriginalVideo, FinalOutputFileName);
            }
        }

        /// <summary>
        /// Tick - タイマ
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // ptsがストール判定
            if (ptsForOutput-ptsForOutput_prev>10000000L) {
                // Once pts has moved more than 10000000 past the recorded value, the record
                // catches up. For example, prev -1 and pts 15000000 differ by 15000001, so prev
                // becomes 15000000.
                ptsForOutput_prev = ptsForOutput;
            }
        }

        /// <summary>
        /// pts、サムネイル画像の表示を行う
        /// </summary>
        public void SetPtsAndBitmap(long pts, String strPts, long duration, Bitmap thumbnail)
        {
            // A pts of -1 is the completion signal; any other value is a progress report.
            if (pts != -1L) {
                timeOfGet = DateTime.Now.Ticks;
                this.duration = duration;
                // The division is done in double before truncation. For example, pts 30000000 with
                // duration 120000000 gives 25. progressBar2 uses the default 0..100 range, so
                // percent is expected to stay inside it.
                int percent = (int)(100.0 * pts / duration);
                updateProgressbar2(percent);
                dispThumbnail(thumbnail);
                dispPts(strPts);
                ptsForOutput = pts;
            } else {
                // 完了
                if (form1 != null) {
                    updateProgressbar2(100);
                    // Uses the duration argument of this call, not the stored field, to build the
                    // final label text.
                    String strDuration = form1.DispData.GetStrPts(duration);
                    dispPts (strDuration);
                    updateButtonOK(true);
                    // Completion updates the UI only when form1 is set, because the duration text
                    // comes from form1.DispData.
                    timeOfGet = -1L;
                }
            }
        }

        /// <summary>
        /// サムネイル画像をセットする
        /// </summary>
        private void dispThumbnail(Bitmap thumbnail)
        {
            // Invoke blocks the calling thread until the UI thread has run the same method, which
            // then takes the else branch.
            if (pictureBox1.InvokeRequired) {
                var callback = new CallbackDispThumbnail(dispThumbnail);
                this.pictureBox1.Invoke(callback, new object[] { thumbnail });
            } else {
                // Keeps a reference to the caller's bitmap rather than a copy. Refresh repaints at
                // once instead of waiting for the message loop.
                pictureBox1.Image = thumbnail;
                pictureBox1.Refresh();
            }
        }

        /// <summary>
        /// label4にptsを表示する
        /// </summary>
        private void dispPts(String strPts)
        {
            if (label4.InvokeRequired) {
                var callback = new CallbackDispPts(dispPts);
                this.label4.Invoke (callback, new object[] { strPts });
            } else {
                label4.Text = strPts;
                label4.Refresh();
            }
        }

        /// <summary>
        /// プログレスバーの表示を更新する
        /// </summary>
        private void updateProgressbar2(int percent)
        {
            if (progressBar2.InvokeRequired) {
                var callback = new CallbackUpdateProgressbar2(updateProgressbar2);
                this.progressBar2.Invoke (callback, new object[] { percent });
            } else {
                progressBar2.Value = percent;
                progressBar2.Refresh();
            }
        }

        /// <summary>
        /// buttonOK の Enabled 変更
        /// </summary>
        private void updateButtonOK(bool b)
        {
            if (buttonOK.InvokeRequired) {
                var callback = new CallbackUpdateButtonOK(updateButtonOK);
                this.buttonOK.Invoke (callback, new object[] { b });
            } else {
                buttonOK.Enabled = b;
                buttonOK.Refresh();
            }
        }

        /// <summary>
        /// Click (キャンセル) - キャンセルボタン押下
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Only the output job gets a close request; the thumbnail job hides this button in
            // Load. The button's DialogResult closes the dialog in either case.
            if (State != Dialog2State.GENERATE_THUMBNAILS && form1 != null) {
                form1.DllOutputCloseRequest.Invoke();
            }
            // Returns the owner to the paused-open state after any cancel.
            form1.appState = Form1.AppState.OPEN_PAUSE;
        }

        private void button1_Click(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose (disposing);
        }
    }
}

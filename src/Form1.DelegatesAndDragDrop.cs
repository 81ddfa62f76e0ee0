/*
 * Declares the editor's state enums and the delegate signatures used to call and be called back by
 * a native DLL, and handles dropping files onto the form. A drag is accepted only for a single
 * .avi, .mos or .mosa file. On drop, an .avi starts a new project through dialog1 and then
 * thumbnail generation in dialog2, and a project file goes to openMosFile. Both drop paths first
 * offer to close any open project and continue only if appState has become CLOSE. They also store
 * the dropped path in the recent-path settings.
 */
using System;
using System.Windows.Forms;
using System.IO;
using DevComponents.DotNetBar;
using System.Security.Permissions;
using mosaiceditor.Properties;

namespace mosaiceditor
{
    public partial class Form1 : Office2007Form
    {
        /// <summary>
        /// The drop handlers treat CLOSE as "no project open" and do nothing else unless the state
        /// is CLOSE after the optional close prompt.
        /// </summary>
        public enum AppState
        {
            CLOSE,
            OPEN_PAUSE,
            OPEN_LOOP,
            OPEN_DETECT,
            OPEN_COMPRESS
        }

        private enum MosaicTarget
        {
            NOTHING,
            ALL,
            SCAN,
            FINALOUTPUT
        }

        private enum SeekMode
        {
            SEEKMODE_2L,
            SEEKMODE_2R,
            SEEKMODE_3L,
            SEEKMODE_3R
        }

        // from DLL

        public delegate void Callback1(int target, long pts, ref STMosaicInfo mi, IntPtr minlines, IntPtr maxlines, IntPtr image, int imageSize);
        delegate void DllInitDele();
        delegate void DllFinalizeDele();
        delegate void DllMainSetCallback1Dele(Callback1 callback1);

        /// <summary>
        /// The ref int lets the handler write a flag back to its caller for the given pts.
        /// </summary>
        public delegate void Callback2(long pts, ref int isThereMosaicInfo);
        delegate void DllMainSetCallback2Dele(Callback2 callback2);

        /// <summary>
        /// Besides the mask buffer and its size, every result (got-mask flag, bounding box, mosaic
        /// size) goes back through ref parameters the handler assigns.
        /// </summary>
        public delegate void Callback4(long pts, IntPtr imMask, int imMaskSize, ref int gotMask, ref int minX, ref int minY, ref int maxX, ref int maxY, ref int mosaicSize);
        delegate void DllMainSetCallback4Dele(Callback4 callback4);

        delegate void DllMainOpenDele(string filename);
        delegate void DllMainGetVideoInfoDele(ref STVideoInfo info);
        /// <summary>
        /// pts is passed by ref so the callee can report the frame's timestamp, and the two byte
        /// arrays are supplied by the caller with imageSize giving their length.
        /// </summary>
        delegate void DllMainGetDispData2Dele(ref long pts, byte[] image1, byte[] image2, int imageSize, int kyosei);
        delegate void DllMainNextFrameRequestDele();
        delegate void DllMainPauseRequestDele();
        delegate void DllMainLoopRequestDele(long startUtime, long endUtime);
        delegate void DllMainDetectRequestDele(long startUtime, long endUtime);
        public delegate void DllMainScanRequestDele();
        delegate void DllMainCloseRequestDele();

        // for use while editing

        delegate void DllMainOneFrameRequestDele(long startUtime);
        /// <summary>
        /// Takes one caller-supplied image buffer with its size and pixel dimensions for the given
        /// pts.
        /// </summary>
        delegate void DllMainPreviewDele(long pts, byte[] image1, int imageSize, int width, int height);

        // for use while compressing

        delegate void DllMainCompRequest2Dele(string fileName, long startUtime, long endUtime, int minX, int minY, int maxX, int maxY);
        public delegate void DllFFmpegOutputDele(string inputVideo, string outputVideo);
        public delegate void DllOutputCloseRequestDele();

        // カットプレビュー用（直接 FFmpeg に渡す方法の場合）
        public delegate void Callback3(long startTime, long endTime, long startPts, long endPts, string compFileName, int minX, int minY, int maxX, int maxY);
        /// <summary>
        /// Registers a Callback3 handler; Callback3 receives a time range, a pts range, a
        /// compressed-file name and a bounding box.
        /// </summary>
        delegate void DllMainSetCallback3Dele(Callback3 callback3);

        // カットプレビュー用（キャッシュを使う方法の場合）
        delegate void DllGetFragInfoDele(ref int numberOfFrag);
        /// <summary>
        /// The fragment operations are keyed by fragmentID, so open, close and the already-opened
        /// check must use the same ID for one fragment.
        /// </summary>
        delegate void DllFragOpenDele(string fileName, long fragmentID, long startPts, long endPts, int minX, int minY, int maxX, int maxY);
        delegate void DllFragCloseRequestDele(long fragmentID);
        /// <summary>
        /// The answer comes back through the ref int rather than a return value.
        /// </summary>
        delegate void DllFragCheckAlreadyOpenedDele(long fragmentID, ref int isAlreadyOpened);

        private void Form1_DragEnter(object sender, DragEventArgs e)
        {
            this.Activate();    // set *form* into Activate status

            // Starting from None means every rejected case (no file list, several files, other
            // extension) shows the no-drop cursor.
            e.Effect = DragDropEffects.None;

            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] dropFiles = (string[])e.Data.GetData(DataFormats.FileDrop, false);
                if (dropFiles.Length == 1)
                {
                    // Lower-casing makes the check case-insensitive, for example "Clip.AVI" yields
                    // ".avi" and is accepted.
                    string extension = Path.GetExtension(dropFiles[0]).ToLowerInvariant();
                    if (extension == ".avi" || extension == ".mos" || extension == ".mosa")
                    {
                        e.Effect = DragDropEffects.All;
                    }
                }
            }
        }

        /// <summary>
        /// Repeats the single-file and extension checks to pick the branch, because DragEnter only
        /// decided whether dropping was allowed.
        /// </summary>
        private void Form1_DragDrop(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
            string[] dropFiles = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            if (dropFiles.Length == 1)
            {
                string extension = Path.GetExtension(dropFiles[0]).ToLowerInvariant();
                if (extension == ".avi")
                {
                    string newOpenFile = dropFiles[0];
                    // The prompt defaults to No (Button2). Declining leaves appState unchanged, so
                    // the CLOSE check below fails and the drop is silently ignored.
                    if (appState != AppState.CLOSE)
                    {
                        DialogResult result = MessageBox.Show("現在編集中のプロジェクトを閉じますか ?", "新しいプロジェクト",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                        if (result == DialogResult.Yes)
                        {
                            closeProjectToolStripMenuItem_Click(sender, e);
                        }
                    }

                    // Re-checked rather than assumed, since the close may have been declined or
                    // may not have reached CLOSE.
                    if (appState == AppState.CLOSE)
                    {
                        // Fresh settings and thumbnail objects are created before dialog1, so
                        // nothing from a previous project carries over.
                        Ps = new ProjectSettings();
                        Ps2 = new ProjectThumbnails();

                        // The dialog's start folder comes from the previously stored path, falling
                        // back to the user's Personal folder when none is stored. It is read
                        // before the new path overwrites the setting.
                        if (Settings.Default.RecentProjectNewPath == "")
                        {
                            openFileDialog1.InitialDirectory =
                                Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                        }
                        else
                        {
                            openFileDialog1.InitialDirectory = Path.GetDirectoryName(Settings.Default.RecentProjectNewPath);
                        }

                        Ps.OriginalVideo = newOpenFile;
                        // The dropped path is saved immediately, so it is remembered even if
                        // dialog1 is cancelled.
                        Settings.Default.RecentProjectNewPath = newOpenFile;
                        Settings.Default.Save();
                        if (dialog1.ShowDialog(this) == DialogResult.OK)
                        {
                            // サムネイル画像作成
                            dialog2.Text = "サムネイル画像を作成中...";
                            dialog2.toolTip1.SetToolTip(dialog2, "");
                            dialog2.State = Dialog2State.GENERATE_THUMBNAILS;
                            dialog2.FinalOutputFileName = null;
                            DialogResult result3 = dialog2.ShowDialog(this);

                            // Both OK and Cancel from the thumbnail run lead to saving the project
                            // and its thumbnails, so a cancelled generation still produces a
                            // project. Any other result skips saving.
                            if (result3 == DialogResult.OK || result3 == DialogResult.Cancel)
                            {
                                saveProject();
                                saveProjectThumbnail();
                                // Resets the status-bar rate to 0, unlike the -5 used in the
                                // project-file branch.
                                statusBarRate = 0;
                                toolStripStatusLabel1.Text = "新しいプロジェクト " + Ps.ProjectFile + " が作成されました";
                                toolTip1.SetToolTip(statusStrip1, "新しいプロジェクト " + Ps.ProjectFile + " が作成されました (" + Ps.ProjectFolder + @"\" + Ps.ProjectFile + ")");
                            }
                            // Stops dialog2's timer after the dialog closes, whatever its result
                            // was.
                            dialog2.timer1.Stop();
                        }
                        else
                        {
                            // Cancelling dialog1 clears the video and folder so no half-configured
                            // project remains.
                            Ps.OriginalVideo = "";
                            Ps.ProjectFolder = "";
                        }
                        advTree1.Select();
                    }
                }
                else if (extension == ".mos" || extension == ".mosa")
                {
                    string openFile = dropFiles[0];
                    if (appState != AppState.CLOSE)
                    {
                        DialogResult result = MessageBox.Show("現在編集中のプロジェクトを閉じますか ?", "プロジェクトを開く",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                        if (result == DialogResult.Yes)
                        {
                            closeProjectToolStripMenuItem_Click(sender, e);
                        }
                    }

                    if (appState == AppState.CLOSE)
                    {
                        if (Settings.Default.RecentProjectOpenPath == "")
                        {
                            openFileDialog1.InitialDirectory =
                                Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                        }
                        else
                        {
                            openFileDialog1.InitialDirectory = Path.GetDirectoryName(Settings.Default.RecentProjectOpenPath);
                        }
                        Settings.Default.RecentProjectOpenPath = openFile;
                        Settings.Default.Save();

                        // Locking the status bar keeps the message below from being overwritten
                        // while the project opens.
                        statusBarRate = -5;    // ステータスバーのメッセージをロックする

                        toolStripStatusLabel1.Text = "プロジェクトファイルを開いています...";
                        // Forces an immediate repaint, because openMosFile runs on the UI thread
                        // and queued paints would otherwise wait until it returns.
                        statusStrip1.Refresh();
                        openMosFile(openFile);

                        advTree1.Select();
                        advTree1.Focus();
                    }
                }
            }
        }

        static object lockObject = new Object();

        /// <summary>
        /// Each of these delegate types matches a form update (progress bar, tooltip, tree focus,
        /// picture-box and thumbnail redraws) taking at most one argument.
        /// </summary>
        private delegate void CallbackSetSmoothProgressbar(int val);
        private delegate void CallbackToolTip1Set(string s);
        private delegate void CallbackAdvTree1Focus();
        private delegate void CallbackDrawPixbox2();
        private delegate void CallbackDrawPixbox3();
        private delegate void CallbackDrawPointer2(int pointerPos);
        private delegate void CallbackDrawPointer3(int pointerPos);
        private delegate void CallbackPicboxThumb1Refresh();
        private delegate void CallbackPicboxThumb2Refresh();
        private delegate void CallbackPicboxThumb3Refresh();
        private delegate void CallbackPicboxThumb4Refresh();
        private delegate void CallbackPicboxThumb5Refresh();
        private delegate void CallbackPicboxThumb6Refresh();
        private delegate void CallbackPicboxThumb7Refresh();
    }
}

/*
 * Main editor window that drives a native video engine loaded at run time: it binds the engine's
 * exports to delegate fields, opens a project's video, shows the current frame and two timelines,
 * and lets the user mark, detect, smooth and hand-edit per-frame mosaic regions kept in
 * Ps.Mosaics. The engine calls back into the form to report detected regions, thumbnails, finished
 * fragments and output progress, and to ask for each frame's mask. Removal runs on a thread-pool
 * worker that asks the engine to write video fragments; these are listed in advTree1 and opened or
 * closed in the engine as the play position moves. appState decides which controls are enabled and
 * whether timer ticks redraw, and timerSub folds in the flags that workers and callbacks set.
 * Saving writes the settings and the thumbnails to two binary files in the project folder.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Media;
using System.Threading;
using System.Runtime.InteropServices;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using mosaiceditor.Properties;

namespace mosaiceditor
{
    public partial class Form1 : Office2007Form
    {
        const float stepConf = 1.3f;
        /// <summary>
        /// Time is in microseconds, like every pts in this form, so 300000 is 0.3 s. removeMosaics
        /// gives each region frame without a fragment the span [pts - EXTRA_TIME, pts +
        /// EXTRA_TIME], clamped to [0, Duration].
        /// </summary>
        const int EXTRA_TIME = 300000;//モザイク修正をしていない場所判定のためのモザイクの始終点延長時間

        private IContainer components;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private PictureBox picbox2U;
        private PictureBox picbox2D;
        private PictureBox picbox3U;
        private PictureBox picbox3D;
        private PictureBox picbox_thumb1;
        private PictureBox picbox_thumb2;
        private PictureBox picbox_thumb3;
        private PictureBox picbox_thumb4;
        private PictureBox picbox_thumb5;
        private PictureBox picbox_thumb6;
        private PictureBox picbox_thumb7;
        private System.Windows.Forms.Timer timerButtonLR;
        private System.Windows.Forms.Timer timerSub;
        private NotSelectableButton button3L;
        private NotSelectableButton button3R;
        private NotSelectableButton button2L;
        private NotSelectableButton button2R;
        private Label label1;
        private OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Timer timerMain;
        private ToolStripContainer toolStripContainer1;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton_new;
        private ToolStripButton toolStripButton_open;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolStripButton_save;
        private ToolStripSeparator toolStripSeparator4;
        private StatusStrip statusStrip1;
        private ToolStripMenuItem newProjectToolStripMenuItem;
        private ToolStripMenuItem openProjectToolStripMenuItem;
        private ToolStripMenuItem saveProjectToolStripMenuItem;
        private ToolStripMenuItem closeProjectToolStripMenuItem;
        private ToolStripMenuItem quitToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem1;
        private ToolStripMenuItem pasteMosaicsToolStripMenuItem;
        private ToolStripMenuItem deleteMosaicsToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem filterToolStripMenuItem;
        private ToolTip toolTip1;
        private NotSelectableAdvTree advTree1;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private ElementStyle elementStyle1;
        private DevComponents.AdvTree.ColumnHeader columnHeaderTime;
        private DevComponents.AdvTree.ColumnHeader columnHeaderDuration;
        private DevComponents.AdvTree.ColumnHeader columnHeaderSize;
        private DevComponents.AdvTree.ColumnHeader columnHeaderDelete;
        private NotSelectableButton buttonGC;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ButtonX buttonXMosaicRemove;
        private StyleManager styleManager1;
        private ButtonX buttonXMosaicMinus;
        private ButtonX buttonXMosaicPlus;
        private ButtonX buttonXLoop;
        private ButtonX buttonXDetect;
        private ButtonX buttonXPause;
        private ButtonX buttonXSelectRight;
        private ButtonX buttonXSelectLeft;
        private ButtonX buttonXOutput;
        private ToolStripSeparator toolStripSeparator10;
        private ButtonX buttonXDetectAll;
        private ButtonX buttonXSmoothAll;
        private ButtonX buttonXSmooth;
        private ToolStripMenuItem smoothMosaicsAllToolStripMenuItem;
        private ButtonX buttonXMosaicRemoveAll;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem detectMosaicsAllToolStripMenuItem;
        private ButtonX buttonXLoopAll;
        private Panel panel1;
        private Label labelMosaic;
        private Label label2;
        private Label labelMosaicSize;
        private ToolStripMenuItem dilateMosaicsToolStripMenuItem1;
        private ToolStripMenuItem erodeMosaicsToolStripMenuItem1;
        private ToolStripMenuItem 編集ToolStripMenuItem;
        private ToolStripMenuItem copyMosaicToolStripMenuItem;
        private ToolStripMenuItem pasteMosaicToolStripMenuItem;
        private ToolStripMenuItem deleteMosaicToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem deleteMosaicsAllToolStripMenuItem1;
        private ToolStripMenuItem selectLeftToolStripMenuItem1;
        private ToolStripMenuItem selectRightToolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem detectMosaicsToolStripMenuItem1;
        private ToolStripMenuItem smoothMosaicsToolStripMenuItem1;
        private ToolStripMenuItem loopToolStripMenuItem;
        private ToolStripMenuItem loopAllToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem mosaicPlusToolStripMenuItem;
        private ToolStripMenuItem mosaicMinusToolStripMenuItem;
        private Panel panel3;
        private Panel panel2;
        private DevComponents.DotNetBar.Controls.Slider sliderMosaicSize;
        private ButtonX buttonXPreview;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem previewToolStripMenuItem;
        private Panel panel4;

        #region "dll class"
        /// <summary>
        /// loadDll fills every instance field whose type name ends in "Dele", public ones included,
        /// by looking up the export named by the type name minus that suffix. Renaming a delegate
        /// type therefore changes which export it binds to.
        /// </summary>
        private DllInitDele DllInit;
        private DllFinalizeDele DllFinalize;
        private DllMainOpenDele DllMainOpen;
        private DllMainLoopRequestDele DllMainLoopRequest;
        private DllMainDetectRequestDele DllMainDetectRequest;
        private DllMainCompRequest2Dele DllMainCompRequest2;
        private DllMainOneFrameRequestDele DllMainOneFrameRequest;
        private DllMainNextFrameRequestDele DllMainNextFrameRequest;
        private DllMainPauseRequestDele DllMainPauseRequest;
        private DllMainCloseRequestDele DllMainCloseRequest;
        private DllMainGetVideoInfoDele DllMainGetVideoInfo;
        private DllMainGetDispData2Dele DllMainGetDispData2;
        private DllMainPreviewDele DllMainPreview;
        private DllMainSetCallback1Dele DllMainSetCallback1;
        private DllMainSetCallback2Dele DllMainSetCallback2;
        private DllMainSetCallback3Dele DllMainSetCallback3;
        private DllMainSetCallback4Dele DllMainSetCallback4;
        private DllFragOpenDele DllFragOpen;
        private DllFragCloseRequestDele DllFragCloseRequest;
        private DllFragCheckAlreadyOpenedDele DllFragCheckAlreadyOpened;
        private DllGetFragInfoDele DllGetFragInfo;
        public DllFFmpegOutputDele DllFFmpegOutput;
        public DllMainScanRequestDele DllMainScanRequest;
        public DllOutputCloseRequestDele DllOutputCloseRequest;

        #endregion

        /// <summary>
        /// The delegates handed to the engine are kept in fields so they stay referenced, and are
        /// not collected, for as long as the form lives.
        /// </summary>
        private Callback1 callback1;
        private Callback2 callback2;
        private Callback3 callback3;
        private Callback4 callback4;

        /// <summary>
        /// Used to re-sort Ps.Fragments after each fragment is added, so the list and its tree stay
        /// in order.
        /// </summary>
        private VideoFragmentComparer comparer;

        /// <summary>
        /// Ps holds the settings, the per-frame mosaics and the fragment list, and Ps2 holds the
        /// thumbnails. Both objects are replaced on open, on a failed open and on close, so
        /// references to them must not be kept across those calls.
        /// </summary>
        public ProjectSettings Ps;
        public ProjectThumbnails Ps2;

        private WaitCallback waitCallback;

        /// <summary>
        /// Created by OpenMain and null until a video has been opened. It holds the frame buffers,
        /// the position (Pts2 for the window start, Pts3 for the offset inside it) and the
        /// selection.
        /// </summary>
        public DispData DispData;
        private Bitmap bmpPointer2;
        private Bitmap bmpPointer3;
        /// <summary>
        /// Video-sized frame bitmaps and their Graphics, created in openedState and disposed in
        /// closeProject. The paint handlers skip drawing while they are null.
        /// </summary>
        private Bitmap bmpPicbox1;
        private Graphics graPicbox1;
        private Bitmap bmpPicbox2;
        private Graphics graPicbox2;
        /// <summary>
        /// Timeline and pointer surfaces, created once in the constructor over fixed-size bitmaps
        /// and reused for every redraw.
        /// </summary>
        private Graphics graPicbox2U;
        private Graphics graPicbox2D;
        private Graphics graPicbox3U;
        private Graphics graPicbox3D;
        private Dialog1 dialog1;
        private Dialog2 dialog2;
        /// <summary>
        /// Main mode switch. CLOSE means no project, OPEN_PAUSE and OPEN_LOOP allow editing, and
        /// OPEN_DETECT and OPEN_COMPRESS mean a background job owns the engine. updateControls and
        /// timerMain both read it.
        /// </summary>
        public AppState appState;
        private AppState appStatePrev;
        private SeekMode seekMode;
        private PtsMode ptsMode;
        private MosaicOperator mosaicOperator;
        private BoxWindow boxWindow;
        private long amari;
        /// <summary>
        /// ID of the fragment highlighted in the list and timeline; -1 means none.
        /// </summary>
        private long selectedID;

        /// <summary>
        /// Filled by the copy command. Pasting goes through setMosaic, which copies again, so one
        /// clipboard value can be pasted any number of times.
        /// </summary>
        private Mosaic mosaicClipboard;

        /// <summary>
        /// Set from the plus and minus buttons. Their handlers keep at most one of the two true.
        /// </summary>
        private bool overwriteMode;
        private bool pasteMode;
        private bool deleteMode;

        private EditType editType;

        public IntPtr hDll;
        /// <summary>
        /// 0 after a full load, 1 when the library file could not be loaded, 2 when an export was
        /// missing. Any nonzero value keeps New and Open disabled and skips DllFinalize on exit.
        /// </summary>
        private int dllLoadError;

        /// <summary>
        /// Counts timerSub ticks since the last status message. Setting it to 0 shows a message
        /// that timerSub later clears, and a negative value keeps the message until some later code
        /// sets it back to 0.
        /// </summary>
        private long statusBarRate;
        private DialogSmoothProgress dialogSmoothProgress;

        /// <summary>
        /// Raised off the UI thread (compAllEndFlag by the removal worker) or inside posted
        /// callbacks, and consumed only in timerSub_Tick.
        /// </summary>
        private bool compEndFlag;
        private bool compAllEndFlag;

        /// <summary>
        /// 動画エンジンのファイル名（プログラムと同じフォルダに置く）
        /// </summary>
        const string ENGINE_FILE = "mosaicengine.dll";
        /// <summary>
        /// 選択範囲のモザイク領域を拡張・縮小する幅(pixel)
        /// </summary>
        const int DILATE_ERODE_PIXELS = 2;

        /// <summary>
        /// The range is kept in fields because smoothMosaics takes no arguments and is started from
        /// the progress dialog.
        /// </summary>
        private long smoothStartPts;
        private long smoothEndPts;
        /// <summary>
        /// Counts timerButtonLR ticks during one press of a seek button.
        /// </summary>
        private int buttonLRCount;

        public Form1()
        {
            // Controls come first because the overlay bitmaps below take their picture-box sizes.
            // loadDll runs before updateControls so that a load failure already disables New and
            // Open.
            InitializeComponent();
            dialog1 = new Dialog1();
            dialog2 = new Dialog2();
            dialogSmoothProgress = new DialogSmoothProgress();
            boxWindow = new BoxWindow();
            mosaicOperator = new MosaicOperator();
            comparer = new VideoFragmentComparer();
            Ps = new ProjectSettings();
            Ps2 = new ProjectThumbnails();
            appState = AppState.CLOSE;
            appStatePrev = AppState.CLOSE;
            editType = EditType.NONE;
            selectedID = -1;
            bmpPointer2 = Resources.pointer2;
            bmpPointer3 = Resources.pointer3;
            picbox2U.Image = new Bitmap(picbox2U.Width, picbox2U.Height);
            picbox2D.Image = new Bitmap(picbox2D.Width, picbox2D.Height);
            picbox3U.Image = new Bitmap(picbox3U.Width, picbox3U.Height);
            picbox3D.Image = new Bitmap(picbox3D.Width, picbox3D.Height);
            graPicbox2U = Graphics.FromImage(picbox2U.Image);
            graPicbox2D = Graphics.FromImage(picbox2D.Image);
            graPicbox3U = Graphics.FromImage(picbox3U.Image);
            graPicbox3D = Graphics.FromImage(picbox3D.Image);
            loadDll();
            updateControls();
        }

        #region 動画エンジン

        /// <summary>
        /// 動画エンジンを読み込み、各関数とコールバックを結び付ける
        /// </summary>
        private void loadDll()
        {
            // The engine is looked up in the program's base folder, not the current directory.
            hDll = Win32Api.LoadLibrary(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ENGINE_FILE));
            if (hDll == IntPtr.Zero) {
                dllLoadError = 1;
            } else {
                // デリゲート型の名前から Dele を除いたものが関数名
                foreach (FieldInfo f in typeof(Form1).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
                    // Skips every field whose type is not a delegate type named with the "Dele"
                    // suffix.
                    if (!f.FieldType.Name.EndsWith("Dele")) continue;
                    // Strips the four-letter suffix to get the export name, for example
                    // DllInitDele gives DllInit.
                    IntPtr proc = Win32Api.GetProcAddress(hDll, f.FieldType.Name.Substring(0, f.FieldType.Name.Length - 4));
                    // The first missing export stops the binding, which leaves the remaining
                    // delegate fields null. The code below then shows an error and returns before
                    // any callback is registered or DllInit is called.
                    if (proc == IntPtr.Zero) {
                        dllLoadError = 2;
                        break;
                    }
                    f.SetValue(this, Marshal.GetDelegateForFunctionPointer(proc, f.FieldType));
                }
            }
            if (dllLoadError != 0) {
                MessageBox.Show("動画エンジン (" + ENGINE_FILE + ") を読み込めませんでした。", "モザイク奉行",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // All four callbacks are registered before DllInit.
            callback1 = new Callback1(mosaicInfoCallback);
            callback2 = new Callback2(isThereMosaicCallback);
            callback3 = new Callback3(fragmentCallback);
            callback4 = new Callback4(maskCallback);
            DllMainSetCallback1(callback1);
            DllMainSetCallback2(callback2);
            DllMainSetCallback3(callback3);
            DllMainSetCallback4(callback4);
            DllInit();
        }

        /// <summary>
        /// Callback1: 検出結果、サムネイル、最終出力の進捗
        /// </summary>
        private void mosaicInfoCallback(int target, long pts, ref STMosaicInfo mi, IntPtr minlines, IntPtr maxlines, IntPtr image, int imageSize)
        {
            // target selects one of three kinds of report: detection results, scan thumbnails or
            // final-output progress.
            switch ((MosaicTarget)target) {
                case MosaicTarget.ALL:
                    // Detection result. Reports with pts -1 or a frame number outside Ps.Mosaics
                    // are ignored.
                    if (pts == -1L || mi.MosaicNum < 0 || mi.MosaicNum >= Ps.Mosaics.Length) break;
                    Mosaic m = new Mosaic();
                    m.Pts = pts;
                    m.MosaicNum = mi.MosaicNum;
                    m.State = MosaicState.NEGATIVE;
                    // A nonzero line count means a region was found. The min and max line arrays
                    // are copied into managed memory and turned into a polygon that starts at
                    // MinY. Otherwise the frame is stored as NEGATIVE with no points.
                    if (mi.MinlinesSize > 0) {
                        int[] mins = new int[mi.MinlinesSize];
                        int[] maxs = new int[mi.MaxlinesSize];
                        Marshal.Copy(minlines, mins, 0, mins.Length);
                        Marshal.Copy(maxlines, maxs, 0, maxs.Length);
                        m.Points = mosaicOperator.LinesToPoints(mi.MinY, mins, maxs);
                        m.State = MosaicState.POSITIVE;
                    }
                    // The slot is replaced by the new object, not updated in place.
                    Ps.Mosaics[mi.MosaicNum] = m;
                    break;
                case MosaicTarget.SCAN:
                    Bitmap thumbnail = null;
                    // Scan thumbnails are kept one per 4 s slot, so pts 9,500,000 lands in index
                    // 2. A pts of -1 carries no image, but the dialog is still told with a null
                    // bitmap.
                    if (pts != -1L) {
                        thumbnail = makeThumbnail(image, imageSize);
                        int i = (int)(pts / 4000000);
                        if (i < Ps2.Thumbnails.Length) Ps2.Thumbnails[i] = new Thumbnail(pts, thumbnail);
                    }
                    dialog2.SetPtsAndBitmap(pts, DispData.GetStrPts(pts), DispData.Duration, thumbnail);
                    break;
                case MosaicTarget.FINALOUTPUT:
                    // 出力スレッドを待たせない。キャンセル (Dialog2 が OPEN_PAUSE に戻す) の後に届いた進捗は表示しない
                    Bitmap frame = (pts == -1L) ? null : makeThumbnail(image, imageSize);
                    BeginInvoke((MethodInvoker)delegate {
                        if (appState == AppState.OPEN_COMPRESS) dialog2.SetPtsAndBitmap(pts, DispData.GetStrPts(pts), DispData.Duration, frame);
                    });
                    break;
            }
        }

        /// <summary>
        /// Callback2: そのフレームにモザイク領域があるか
        /// </summary>
        private void isThereMosaicCallback(long pts, ref int isThereMosaicInfo)
        {
            // The engine reads the flag through the ref parameter: 1 when the frame's slot is
            // POSITIVE, otherwise 0.
            Mosaic m = Ps.Mosaics[DispData.Pts2IndexForMosaics(pts)];
            isThereMosaicInfo = (m.State == MosaicState.POSITIVE) ? 1 : 0;
        }

        /// <summary>
        /// Callback3: モザイク除去済みの動画のフラグメントができた
        /// </summary>
        private void fragmentCallback(long startTime, long endTime, long startPts, long endPts, string compFileName, int minX, int minY, int maxX, int maxY)
        {
            BeginInvoke((MethodInvoker)delegate {
                VideoFragment vf = new VideoFragment(startTime, endTime, startPts, endPts, compFileName, DispData.Pts2, Ps.Fragments,
                    minX, minY, maxX, maxY, EditType.COMP_REMOVE);
                Ps.Fragments.Add(vf);
                Ps.Fragments.Sort(comparer);
                compEndFlag = true;
            });
        }

        /// <summary>
        /// Callback4: そのフレームのモザイク領域のマスクとモザイクの大きさ
        /// </summary>
        private void maskCallback(long pts, IntPtr imMask, int imMaskSize, ref int gotMask, ref int minX, ref int minY, ref int maxX, ref int maxY, ref int mosaicSize)
        {
            // One byte per video pixel. mosaicSize is the slider value times ten, so slider 3
            // reports 30 pixels.
            byte[] mask = new byte[DispData.Width * DispData.Height];
            mosaicSize = sliderMosaicSize.Value * 10;
            gotMask = mosaicOperator.GetMask(Ps.Mosaics[DispData.Pts2IndexForMosaics(pts)], mask, DispData.Width, DispData.Height,
                out minX, out minY, out maxX, out maxY) ? 1 : 0;
            // The copy is limited to the smaller of the engine's buffer size and the mask length.
            // When no mask was produced, the engine's buffer is left untouched.
            if (gotMask == 1) Marshal.Copy(mask, 0, imMask, Math.Min(imMaskSize, mask.Length));
        }

        /// <summary>
        /// BMP 形式の画像からサムネイル (80x60) を作る
        /// </summary>
        private Bitmap makeThumbnail(IntPtr image, int imageSize)
        {
            // The buffer holds a whole BMP file, so Bitmap can parse it from a stream. The result
            // is always stretched to 80x60 whatever the source aspect, and the decoded frame is
            // disposed once it has been drawn onto the thumbnail.
            byte[] bytes = new byte[imageSize];
            Marshal.Copy(image, bytes, 0, imageSize);
            using (Bitmap frame = new Bitmap(new MemoryStream(bytes))) {
                Bitmap thumbnail = new Bitmap(80, 60);
                using (Graphics g = Graphics.FromImage(thumbnail)) {
                    g.DrawImage(frame, 0, 0, 80, 60);
                }
                return thumbnail;
            }
        }

        /// <summary>
        /// 動画をエンジンで開き、描画データを用意する（サムネイル作成のスレッドからも呼ばれる）
        /// </summary>
        public void OpenMain()
        {
            // Video info must be read before DispData is built from it. The mosaic and thumbnail
            // arrays are only created when null, as for a new project, so a loaded project keeps
            // its regions and thumbnails; each slot gets an empty object rather than null.
            DllMainOpen(Ps.OriginalVideo);
            DllMainGetVideoInfo(ref Ps.VideoInfo);
            DispData = new DispData(Ps.VideoInfo, picbox2D.Width, picbox3D.Width);
            DispData.FragmentsDrawList = Ps.Fragments;
            if (Ps.Mosaics == null) {
                Ps.Mosaics = new Mosaic[DispData.LengthOfMosaics];
                for (int i = 0; i < Ps.Mosaics.Length; i++) Ps.Mosaics[i] = new Mosaic();
            }
            if (Ps2.Thumbnails == null) {
                Thumbnail[] thumbnails = new Thumbnail[DispData.LengthOfThumbnails];
                for (int i = 0; i < thumbnails.Length; i++) thumbnails[i] = new Thumbnail();
                Ps2.Thumbnails = thumbnails;
            }
            // When called from the thumbnail thread, Invoke runs openedState on the UI thread and
            // waits for it before returning.
            if (InvokeRequired) {
                Invoke((MethodInvoker)openedState);
            } else {
                openedState();
            }
        }

        #endregion

        #region プロジェクト

        /// <summary>
        /// 開いたプロジェクトを編集できる状態にする
        /// </summary>
        private void openedState()
        {
            // Frame bitmaps are sized to the video, not to the picture boxes. Running the slider
            // handler refreshes the size label and the display. Fragments_nb_prev is set to -1 so
            // that timerSub's first tick sees a different count and builds the fragment list.
            // Frame 0 is requested before the timers start.
            appState = AppState.OPEN_PAUSE;
            bmpPicbox1 = new Bitmap(DispData.Width, DispData.Height);
            graPicbox1 = Graphics.FromImage(bmpPicbox1);
            bmpPicbox2 = new Bitmap(DispData.Width, DispData.Height);
            graPicbox2 = Graphics.FromImage(bmpPicbox2);
            sliderMosaicSize_ValueChanged(this, EventArgs.Empty);
            Ps.Fragments_nb_prev = -1;
            DllMainOneFrameRequest(0);
            updateControls();
            updateDisplay();
            timerMain.Start();
            timerSub.Start();
        }

        /// <summary>
        /// プロジェクトファイル (.mosa) を保存する
        /// </summary>
        private void saveProject()
        {
            // FileMode.Create replaces an existing file. The serializable wrapper is built from Ps
            // at the time of the call.
            using (FileStream fs = new FileStream(Ps.ProjectFolder + @"\" + Ps.ProjectFile, FileMode.Create)) {
                new BinaryFormatter().Serialize(fs, new ProjectSettingsVer01_Serial(Ps));
            }
        }

        /// <summary>
        /// サムネイルファイル (.thm) を保存する
        /// </summary>
        private void saveProjectThumbnail()
        {
            using (FileStream fs = new FileStream(Ps.ProjectFolder + @"\" + Ps.ThumbnailFile, FileMode.Create)) {
                new BinaryFormatter().Serialize(fs, new ProjectThumbnails_Serial(Ps2));
            }
        }

        /// <summary>
        /// プロジェクトファイル (.mosa, .mos) とサムネイルファイルを読み込んで開く
        /// </summary>
        private void openMosFile(string fileName)
        {
            // Settings are read first because the thumbnail file's folder and name come from them.
            // Each step uses its own binder for its serial type.
            try {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Binder = new ProjectSettingsBinder();
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read)) {
                    Ps = new ProjectSettings((ProjectSettingsVer01_Serial)bf.Deserialize(fs));
                }
                bf.Binder = new ProjectSettings2Binder();
                using (FileStream fs = new FileStream(Ps.ProjectFolder + @"\" + Ps.ThumbnailFile, FileMode.Open, FileAccess.Read)) {
                    Ps2 = new ProjectThumbnails((ProjectThumbnails_Serial)bf.Deserialize(fs));
                }
            } catch (Exception ex) {
                // Any failure in either file resets both objects and returns before OpenMain, so
                // the engine is not asked to open anything and appState stays CLOSE.
                Ps = new ProjectSettings();
                Ps2 = new ProjectThumbnails();
                statusBarRate = 0;
                toolStripStatusLabel1.Text = "プロジェクトファイルを開けませんでした";
                MessageBox.Show("プロジェクトファイル " + fileName + " を開けませんでした。\r\n" + ex.Message, "プロジェクトを開く",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Only reached when both files were read.
            OpenMain();
            statusBarRate = 0;
            toolStripStatusLabel1.Text = "プロジェクト " + Ps.ProjectFile + " を開きました";
            toolTip1.SetToolTip(statusStrip1, "プロジェクト " + Ps.ProjectFile + " を開きました (" + Ps.ProjectFolder + @"\" + Ps.ProjectFile + ")");
        }

        /// <summary>
        /// 保存するかを尋ねる。キャンセルなら false
        /// </summary>
        private bool askSave(string caption)
        {
            // Yes saves both files, No continues without saving, and only Cancel returns false.
            DialogResult result = MessageBox.Show("プロジェクトへの変更を保存しますか ?", caption,
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (result == DialogResult.Yes) {
                saveProject();
                saveProjectThumbnail();
            }
            return result != DialogResult.Cancel;
        }

        /// <summary>
        /// プロジェクトを閉じて、画面を閉じた状態に戻す
        /// </summary>
        private void closeProject()
        {
            // Timers stop first so that no tick calls the engine during teardown. Open fragments
            // are closed in the engine before the main video.
            timerMain.Stop();
            timerSub.Stop();
            timerButtonLR.Stop();
            DllMainPauseRequest();
            foreach (VideoFragment vf in Ps.Fragments) {
                if (vf.opened) DllFragCloseRequest(vf.ID);
            }
            DllMainCloseRequest();
            appState = AppState.CLOSE;
            buttonXMosaicPlus.Checked = false;
            buttonXMosaicMinus.Checked = false;
            editType = EditType.NONE;
            selectedID = -1;
            Ps = new ProjectSettings();
            Ps2 = new ProjectThumbnails();
            advTree1.Nodes.Clear();
            pictureBox1.Invalidate();
            pictureBox2.Invalidate();
            // The four objects are created together in openedState, so checking one of them covers
            // all four.
            if (graPicbox1 != null) { graPicbox1.Dispose(); graPicbox2.Dispose(); bmpPicbox1.Dispose(); bmpPicbox2.Dispose(); }
            graPicbox1 = null; graPicbox2 = null; bmpPicbox1 = null; bmpPicbox2 = null;
            foreach (PictureBox p in new PictureBox[] { picbox_thumb1, picbox_thumb2, picbox_thumb3, picbox_thumb4, picbox_thumb5, picbox_thumb6, picbox_thumb7 }) {
                p.Image = null;
            }
            foreach (Graphics g in new Graphics[] { graPicbox2U, graPicbox2D, graPicbox3U, graPicbox3D }) {
                g.Clear(Color.Transparent);
            }
            picbox2U.Invalidate(); picbox2D.Invalidate(); picbox3U.Invalidate(); picbox3D.Invalidate();
            label1.Text = "00:00:00.00 / 00:00:00.00";
            statusBarRate = 0;
            toolStripStatusLabel1.Text = "プロジェクトを閉じました";
            updateControls();
        }

        /// <summary>
        /// appState と選択範囲に合わせてコントロールを有効・無効にする
        /// </summary>
        private void updateControls()
        {
            // Every feature control is disabled in CLOSE, OPEN_DETECT and OPEN_COMPRESS. Controls
            // that act on the selection also need DispData and a current selection. New and Open
            // depend on a loaded engine and on no background job, not on whether a project is
            // open.
            bool open = appState == AppState.OPEN_PAUSE || appState == AppState.OPEN_LOOP;
            bool selected = open && DispData != null && DispData.SelectinfoIsSelected();
            bool idle = dllLoadError == 0 && appState != AppState.OPEN_DETECT && appState != AppState.OPEN_COMPRESS;
            foreach (Control c in new Control[] { buttonXPause, buttonXLoopAll, buttonXSelectLeft, buttonXSelectRight, buttonXDetectAll,
                buttonXSmoothAll, buttonXMosaicPlus, buttonXMosaicMinus, buttonXPreview, sliderMosaicSize, buttonXMosaicRemoveAll, buttonXOutput,
                advTree1, picbox2U, picbox2D, picbox3U, picbox3D, button2L, button2R, button3L, button3R, buttonGC }) {
                c.Enabled = open;
            }
            foreach (Control c in new Control[] { buttonXLoop, buttonXDetect, buttonXSmooth, buttonXMosaicRemove }) {
                c.Enabled = selected;
            }
            foreach (ToolStripItem t in new ToolStripItem[] { saveProjectToolStripMenuItem, closeProjectToolStripMenuItem, toolStripButton_save,
                copyMosaicToolStripMenuItem, pasteMosaicToolStripMenuItem, deleteMosaicToolStripMenuItem, mosaicPlusToolStripMenuItem,
                mosaicMinusToolStripMenuItem, previewToolStripMenuItem, selectLeftToolStripMenuItem1, selectRightToolStripMenuItem1,
                loopAllToolStripMenuItem, detectMosaicsAllToolStripMenuItem, smoothMosaicsAllToolStripMenuItem, deleteMosaicsAllToolStripMenuItem1 }) {
                t.Enabled = open;
            }
            foreach (ToolStripItem t in new ToolStripItem[] { pasteMosaicsToolStripMenuItem, deleteMosaicsToolStripMenuItem, dilateMosaicsToolStripMenuItem1,
                erodeMosaicsToolStripMenuItem1, loopToolStripMenuItem, detectMosaicsToolStripMenuItem1, smoothMosaicsToolStripMenuItem1 }) {
                t.Enabled = selected;
            }
            foreach (ToolStripItem t in new ToolStripItem[] { newProjectToolStripMenuItem, openProjectToolStripMenuItem, toolStripButton_new, toolStripButton_open }) {
                t.Enabled = idle;
            }
        }

        private void newProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Filter and last-used folder for a new project; the chosen file is opened by the same
            // route as a dropped file.
            pickFile(sender, e, "新しいプロジェクト", Settings.Default.RecentProjectNewPath, "AVI ファイル (*.avi)|*.avi");
        }

        private void openProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pickFile(sender, e, "プロジェクトを開く", Settings.Default.RecentProjectOpenPath, "プロジェクトファイル (*.mosa;*.mos)|*.mosa;*.mos");
        }

        /// <summary>
        /// 編集中なら閉じるかを尋ね、ファイルを選ばせて、ドロップされたときと同じ手順で開く
        /// </summary>
        private void pickFile(object sender, EventArgs e, string caption, string recentPath, string filter)
        {
            // If a project is open, asks whether to close it.
            if (appState != AppState.CLOSE) {
                DialogResult result = MessageBox.Show("現在編集中のプロジェクトを閉じますか ?", caption,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (result == DialogResult.Yes) {
                    closeProjectToolStripMenuItem_Click(sender, e);
                }
            }
            // Checked again because the user may have answered No, or cancelled the save prompt
            // inside closing.
            if (appState != AppState.CLOSE) return;
            // An empty recent path falls back to the Personal folder. Otherwise the dialog starts
            // in the folder of the last file.
            openFileDialog1.InitialDirectory = (recentPath == "")
                ? Environment.GetFolderPath(Environment.SpecialFolder.Personal)
                : Path.GetDirectoryName(recentPath);
            openFileDialog1.Filter = filter;
            openFileDialog1.FileName = "";
            if (openFileDialog1.ShowDialog(this) != DialogResult.OK) return;
            // The chosen path is wrapped as a FileDrop data object and passed to Form1_DragDrop,
            // so picked and dropped files take one opening path.
            DataObject data = new DataObject(DataFormats.FileDrop, new string[] { openFileDialog1.FileName });
            Form1_DragDrop(sender, new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.None));
        }

        private void toolStripButton_new_Click(object sender, EventArgs e)
        {
            newProjectToolStripMenuItem_Click(sender, e);
        }

        private void toolStripButton_open_Click(object sender, EventArgs e)
        {
            openProjectToolStripMenuItem_Click(sender, e);
        }

        private void saveProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Does nothing while no project is open.
            if (appState == AppState.CLOSE) return;
            saveProject();
            saveProjectThumbnail();
            statusBarRate = 0;
            toolStripStatusLabel1.Text = "プロジェクト " + Ps.ProjectFile + " を保存しました";
        }

        private void toolStripButton_save_Click(object sender, EventArgs e)
        {
            saveProjectToolStripMenuItem_Click(sender, e);
        }

        private void closeProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The save prompt is only shown when a project is open. Cancel leaves the project
            // open.
            if (appState == AppState.CLOSE || !askSave("プロジェクトを閉じる")) return;
            closeProject();
        }

        private void quitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the save prompt keeps the form open. The engine is finalized only when it
            // fully loaded, while the library handle is freed whenever it is non-zero, including
            // after a missing export.
            if (appState != AppState.CLOSE) {
                if (!askSave("終了")) {
                    e.Cancel = true;
                    return;
                }
                closeProject();
            }
            if (dllLoadError == 0) DllFinalize();
            if (hDll != IntPtr.Zero) Win32Api.FreeLibrary(hDll);
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (DialogAbout dialogAbout = new DialogAbout()) {
                dialogAbout.ShowDialog(this);
            }
        }

        #endregion

        #region 再生と表示

        /// <summary>
        /// 表示位置を決める。28秒の窓 (Pts2 から) を外れたら、位置を含む4秒単位の時刻から窓を始める
        /// </summary>
        private void setPosition(long pts)
        {
            // The window covers [Pts2 - one frame, Pts2 + picbox3Span seconds). A position outside
            // it restarts the window at the 4 s boundary at or below it. With a 28 s span and Pts2
            // = 8,000,000, pts 37,000,000 is past 36,000,000, so Pts2 becomes 36,000,000 and Pts3
            // becomes 1,000,000.
            if (pts < DispData.Pts2 - (long)DispData.UsecPerFrame || pts >= DispData.Pts2 + DispData.picbox3Span * 1000000L) {
                DispData.Pts2 = pts - pts % 4000000;
            }
            DispData.Pts3 = pts - DispData.Pts2;
        }

        /// <summary>
        /// エンジンから今のフレームを受け取り、画面を描き直す
        /// </summary>
        private void updateDisplay()
        {
            // The engine fills both frame buffers and reports the pts they belong to. The position
            // is set first because fragment handling, the time label and the timelines all read
            // Pts2 and Pts3.
            if (appState == AppState.CLOSE || DispData == null) return;
            long pts = 0;
            DllMainGetDispData2(ref pts, DispData.ImageData1, DispData.ImageData2, DispData.ImageSize, 1);
            setPosition(pts);
            openCloseFragments(pts);
            drawFrame(graPicbox1, DispData.ImageData1);
            drawFrame(graPicbox2, DispData.ImageData2);
            pictureBox1.Invalidate();
            pictureBox2.Invalidate();
            label1.Text = DispData.strPts;
            drawTimelines();
            PictureBox[] thumbs = { picbox_thumb1, picbox_thumb2, picbox_thumb3, picbox_thumb4, picbox_thumb5, picbox_thumb6, picbox_thumb7 };
            int[] indexes = DispData.IndexesForThumbnail;
            // Thumbnail slots past the end of the array show nothing. An image is only reassigned
            // when it changed, which avoids repainting every tick.
            for (int i = 0; i < thumbs.Length; i++) {
                Image image = (indexes[i] < Ps2.Thumbnails.Length) ? Ps2.Thumbnails[indexes[i]].Image : null;
                if (thumbs[i].Image != image) thumbs[i].Image = image;
            }
        }

        /// <summary>
        /// 位置の近くのフラグメントをエンジンで開き、遠くなったものを閉じる
        /// </summary>
        private void openCloseFragments(long pts)
        {
            // VideoFragment.opened mirrors whether the engine has the fragment open; this loop
            // keeps it in step with the play position.
            foreach (VideoFragment vf in Ps.Fragments) {
                if (!vf.opened && vf.ShouldBeOpened(pts)) {
                    openFragment(vf);
                } else if (vf.opened && vf.ShouldBeClosed(pts)) {
                    DllFragCloseRequest(vf.ID);
                    vf.opened = false;
                }
            }
        }

        private void openFragment(VideoFragment vf)
        {
            // The engine is asked first, and the open call is skipped when it already has this ID.
            // The flag is set in both cases.
            int isAlreadyOpened = 0;
            DllFragCheckAlreadyOpened(vf.ID, ref isAlreadyOpened);
            if (isAlreadyOpened == 0) {
                DllFragOpen(Ps.ProjectFolder + @"\VideoFragments\" + vf.FileName, vf.ID, vf.StartPts, vf.EndPts, vf.minX, vf.minY, vf.maxX, vf.maxY);
            }
            vf.opened = true;
        }

        /// <summary>
        /// BMP 形式のフレームを描画用ビットマップに写す
        /// </summary>
        private void drawFrame(Graphics g, byte[] image)
        {
            // image holds a whole BMP file. It is drawn at native size from the origin without
            // clearing, so it overwrites the video-sized target.
            using (Bitmap frame = new Bitmap(new MemoryStream(image))) {
                g.DrawImage(frame, 0, 0, frame.Width, frame.Height);
            }
        }

        /// <summary>
        /// 動画全体 (picbox2) と28秒の窓 (picbox3) のタイムラインと位置ポインタを描く
        /// </summary>
        private void drawTimelines()
        {
            // Two passes: first the whole video on picbox2D, then the picbox3Span-second window on
            // picbox3D.
            foreach (bool for3 in new bool[] { false, true }) {
                Graphics g = for3 ? graPicbox3D : graPicbox2D;
                int height = for3 ? picbox3D.Height : picbox2D.Height;
                g.Clear(Color.White);
                long start = for3 ? DispData.Pts2 : 0;
                long end = for3 ? DispData.Pts2 + DispData.picbox3Span * 1000000L : DispData.Duration;
                // モザイク領域のあるフレーム
                for (int i = DispData.Pts2IndexForMosaics(start); i <= DispData.Pts2IndexForMosaics(end); i++) {
                    // Each POSITIVE frame i covers [i * UsecPerFrame, (i+1) * UsecPerFrame) and is
                    // drawn at least 1 px wide, so single frames still show on the whole-video
                    // bar.
                    if (Ps.Mosaics[i].State != MosaicState.POSITIVE) continue;
                    long pts = (long)(i * DispData.UsecPerFrame);
                    long next = pts + (long)DispData.UsecPerFrame;
                    int x1 = for3 ? DispData.Pts2XposFor3(pts) : DispData.Pts2XposFor2(pts);
                    int x2 = for3 ? DispData.Pts2XposFor3(next) : DispData.Pts2XposFor2(next);
                    g.FillRectangle(Brushes.LightPink, x1, 0, Math.Max(1, x2 - x1), height);
                }
                // Selection is drawn over the region marks. Fragments appear only on the window
                // timeline, with selectedID highlighted.
                DispData.SelectinfoDraw(g, height, for3);
                if (for3) DispData.FragmentsDraw3(g, selectedID);
            }
            graPicbox2U.Clear(Color.Transparent);
            // The pointer is drawn on the transparent overlay box. The x position is converted
            // from the lower box's coordinates to the overlay's and moved left by half the pointer
            // width to centre it.
            graPicbox2U.DrawImage(bmpPointer2, DispData.XposFor2 + picbox2D.Left - picbox2U.Left - bmpPointer2.Width / 2, 0);
            graPicbox3U.Clear(Color.Transparent);
            graPicbox3U.DrawImage(bmpPointer3, DispData.XposFor3 + picbox3D.Left - picbox3U.Left - bmpPointer3.Width / 2, 0);
            picbox2U.Invalidate(); picbox2D.Invalidate(); picbox3U.Invalidate(); picbox3D.Invalidate();
        }

        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            // The frame is stretched to the client area, then the transform is scaled so the
            // polygon and edit box can be drawn in video pixels. A 640-pixel video in a 320-pixel
            // box gives a factor of 0.5.
            if (bmpPicbox1 == null) return;
            Size size = pictureBox1.ClientSize;
            e.Graphics.DrawImage(bmpPicbox1, 0, 0, size.Width, size.Height);
            // モザイク領域と編集用の枠は動画の座標で描く
            e.Graphics.ScaleTransform((float)size.Width / bmpPicbox1.Width, (float)size.Height / bmpPicbox1.Height);
            Mosaic m = Ps.Mosaics[DispData.IndexForMosaics];
            // At least two points are needed to draw a polygon.
            if (m.State == MosaicState.POSITIVE && m.Points.Length > 1) {
                e.Graphics.DrawPolygon(Pens.Lime, m.Points);
            }
            if (overwriteMode || deleteMode) boxWindow.Draw(e.Graphics);
        }

        private void pictureBox2_Paint(object sender, PaintEventArgs e)
        {
            // Shows the second buffer, either the engine's processed frame or a preview, stretched
            // to the box.
            if (bmpPicbox2 == null) return;
            e.Graphics.DrawImage(bmpPicbox2, 0, 0, pictureBox2.ClientSize.Width, pictureBox2.ClientSize.Height);
        }

        private void timerMain_Tick(object sender, EventArgs e)
        {
            // Redraws while paused, looping or detecting, but not while compressing or closed.
            if (appState == AppState.OPEN_PAUSE || appState == AppState.OPEN_LOOP || appState == AppState.OPEN_DETECT) {
                updateDisplay();
            }
        }

        /// <summary>
        /// Starting from 0, the count passes 10 on the eleventh tick and clears the message. A
        /// changed fragment count, including fragments added by fragmentCallback, rebuilds the
        /// list. compAllEndFlag, set by the removal worker, returns the form to OPEN_PAUSE here on
        /// the UI thread.
        /// </summary>
        private void timerSub_Tick(object sender, EventArgs e)
        {
            // ステータスバーのメッセージは10秒で消す（負ならロック中）
            if (statusBarRate >= 0 && ++statusBarRate > 10) {
                toolStripStatusLabel1.Text = "";
            }
            if (Ps.Fragments.Count != Ps.Fragments_nb_prev) {
                refreshFragmentList();
                Ps.Fragments_nb_prev = Ps.Fragments.Count;
            }
            if (compEndFlag) {
                compEndFlag = false;
                toolStripStatusLabel1.Text = "モザイクを除去中... (" + Ps.Fragments.Count + ")";
            }
            if (compAllEndFlag) {
                compAllEndFlag = false;
                appState = AppState.OPEN_PAUSE;
                updateControls();
                statusBarRate = 0;
                toolStripStatusLabel1.Text = "モザイクの除去が終わりました";
                updateDisplay();
            }
        }

        /// <summary>
        /// 指定位置へ移動して一時停止する
        /// </summary>
        private void seek(long pts)
        {
            // The target is clamped to [0, Duration], and any seek leaves the form paused.
            DllMainOneFrameRequest(Math.Max(0, Math.Min(pts, DispData.Duration)));
            appState = AppState.OPEN_PAUSE;
            updateDisplay();
        }

        private void seekStep(SeekMode mode)
        {
            // 2L and 2R move the window by one span and keep the offset inside it. The window
            // start is clamped between 0 and the last 4 s boundary at or below Duration, so with
            // Duration 61,500,000 it never passes 60,000,000.
            long window = DispData.picbox3Span * 1000000L;
            switch (mode) {
                case SeekMode.SEEKMODE_2L:
                case SeekMode.SEEKMODE_2R:
                    long pts2 = DispData.Pts2 + (mode == SeekMode.SEEKMODE_2L ? -window : window);
                    DispData.Pts2 = Math.Max(0, Math.Min(pts2, DispData.Duration - DispData.Duration % 4000000));
                    seek(DispData.Pts2 + DispData.Pts3);
                    break;
                case SeekMode.SEEKMODE_3L:
                    // One frame back goes through seek with the frame length rounded. One frame
                    // forward uses the engine's own next-frame request.
                    seek(DispData.Pts2 + DispData.Pts3 - (long)Math.Round(DispData.UsecPerFrame));
                    break;
                case SeekMode.SEEKMODE_3R:
                    DllMainNextFrameRequest();
                    appState = AppState.OPEN_PAUSE;
                    updateDisplay();
                    break;
            }
        }

        private void button2L_Click(object sender, EventArgs e) { seekStep(SeekMode.SEEKMODE_2L); }
        private void button2R_Click(object sender, EventArgs e) { seekStep(SeekMode.SEEKMODE_2R); }
        private void button3L_Click(object sender, EventArgs e) { seekStep(SeekMode.SEEKMODE_3L); }
        private void button3R_Click(object sender, EventArgs e) { seekStep(SeekMode.SEEKMODE_3R); }

        /// <summary>
        /// 押し続けると timerButtonLR で繰り返す
        /// </summary>
        private void startButtonLR(SeekMode mode)
        {
            // Pressing a seek button starts repeat stepping, and releasing it stops the timer. The
            // count is reset on each press, so every press waits again before repeating.
            seekMode = mode;
            buttonLRCount = 0;
            timerButtonLR.Start();
        }

        private void button2L_MouseDown(object sender, MouseEventArgs e) { startButtonLR(SeekMode.SEEKMODE_2L); }
        private void button2R_MouseDown(object sender, MouseEventArgs e) { startButtonLR(SeekMode.SEEKMODE_2R); }
        private void button3L_MouseDown(object sender, MouseEventArgs e) { startButtonLR(SeekMode.SEEKMODE_3L); }
        private void button3R_MouseDown(object sender, MouseEventArgs e) { startButtonLR(SeekMode.SEEKMODE_3R); }
        private void button2L_MouseUp(object sender, MouseEventArgs e) { timerButtonLR.Stop(); }
        private void button2R_MouseUp(object sender, MouseEventArgs e) { timerButtonLR.Stop(); }
        private void button3L_MouseUp(object sender, MouseEventArgs e) { timerButtonLR.Stop(); }
        private void button3R_MouseUp(object sender, MouseEventArgs e) { timerButtonLR.Stop(); }

        /// <summary>
        /// The first eight ticks do nothing; stepping repeats from the ninth on while the button
        /// stays pressed.
        /// </summary>
        private void timerButtonLR_Tick(object sender, EventArgs e)
        {
            // 最初の 0.4 秒はクリックとみなして繰り返さない
            if (++buttonLRCount > 8) seekStep(seekMode);
        }

        private void picbox2U_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || appState == AppState.CLOSE) return;
            // The click x is converted from overlay to lower-box coordinates and clamped to [0,
            // Duration]. The window then starts at the 4 s boundary at or below that point, so the
            // position falls inside it.
            long pts = Math.Max(0, Math.Min(DispData.Xpos2PtsFor2(e.X - (picbox2D.Left - picbox2U.Left)), DispData.Duration));
            DispData.Pts2 = pts - pts % 4000000;
            seek(pts);
        }

        /// <summary>
        /// Moving or releasing with the left button held repeats the seek, so dragging scrubs
        /// through the video.
        /// </summary>
        private void picbox2U_MouseMove(object sender, MouseEventArgs e) { picbox2U_MouseDown(sender, e); }
        private void picbox2U_MouseUp(object sender, MouseEventArgs e) { picbox2U_MouseDown(sender, e); }

        private void picbox3U_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || appState == AppState.CLOSE) return;
            // The target is clamped into [Pts2, Pts2 + span - 1], so dragging on the window never
            // moves the window itself.
            long pts = DispData.Xpos2PtsFor3(e.X - (picbox3D.Left - picbox3U.Left));
            seek(Math.Max(DispData.Pts2, Math.Min(pts, DispData.Pts2 + DispData.picbox3Span * 1000000L - 1)));
        }

        private void picbox3U_MouseMove(object sender, MouseEventArgs e) { picbox3U_MouseDown(sender, e); }

        private void picbox2D_Click(object sender, EventArgs e)
        {
            MouseEventArgs me = e as MouseEventArgs;
            // The lower box's x is shifted into overlay coordinates, because the overlay handler
            // subtracts that same offset.
            if (me != null) picbox2U_MouseDown(sender, new MouseEventArgs(me.Button, 1, me.X + picbox2D.Left - picbox2U.Left, 0, 0));
        }

        private void picbox3D_Click(object sender, EventArgs e)
        {
            MouseEventArgs me = e as MouseEventArgs;
            if (me != null) picbox3U_MouseDown(sender, new MouseEventArgs(me.Button, 1, me.X + picbox3D.Left - picbox3U.Left, 0, 0));
        }

        private void buttonXPause_Click(object sender, EventArgs e)
        {
            // Stops the engine and redraws the frame where it stopped.
            DllMainPauseRequest();
            appState = AppState.OPEN_PAUSE;
            updateDisplay();
        }

        private void buttonXLoop_Click(object sender, EventArgs e)
        {
            // Loops only over the current selection.
            if (!DispData.SelectinfoIsSelected()) return;
            DllMainLoopRequest(DispData.PtsLeft, DispData.PtsRight);
            appState = AppState.OPEN_LOOP;
        }

        private void buttonXLoopAll_Click(object sender, EventArgs e)
        {
            DllMainLoopRequest(0, DispData.Duration);
            appState = AppState.OPEN_LOOP;
        }

        private void loopToolStripMenuItem_Click(object sender, EventArgs e) { buttonXLoop_Click(sender, e); }
        private void loopAllToolStripMenuItem_Click(object sender, EventArgs e) { buttonXLoopAll_Click(sender, e); }

        private void buttonGC_Click(object sender, EventArgs e)
        {
            // Forces a garbage collection when the button is clicked.
            GC.Collect();
        }

        /// <summary>
        /// Marking the arrows as input keys stops the focused control from using them for
        /// navigation.
        /// </summary>
        private void Form1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // 矢印キーも入力キーとして受け取り、Form1_KeyUp でフレーム送りにする
            if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right) e.IsInputKey = true;
        }

        private void Form1_KeyUp(object sender, KeyEventArgs e)
        {
            // Keys work only while paused or looping, and never with Ctrl or Alt held.
            if ((appState != AppState.OPEN_PAUSE && appState != AppState.OPEN_LOOP) || e.Control || e.Alt) return;
            switch (e.KeyCode) {
                case Keys.Left: seekStep(SeekMode.SEEKMODE_3L); break;
                case Keys.Right: seekStep(SeekMode.SEEKMODE_3R); break;
                case Keys.L: selectLeftToolStripMenuItem_Click(sender, e); break;
                case Keys.R: selectRightToolStripMenuItem_Click(sender, e); break;
                case Keys.V: pasteMosaicToolStripMenuItem_Click(sender, e); break;
                case Keys.P: buttonXPreview_Click(sender, e); break;
            }
        }

        /// <summary>
        /// Each focusable control forwards PreviewKeyDown so that arrow keys reach Form1_KeyUp
        /// whatever has the focus.
        /// </summary>
        private void toolStripContainer1_ContentPanel_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) { Form1_PreviewKeyDown(sender, e); }
        private void advTree1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) { Form1_PreviewKeyDown(sender, e); }
        private void sliderMosaicSize_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) { Form1_PreviewKeyDown(sender, e); }
        private void buttonXDetect_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) { Form1_PreviewKeyDown(sender, e); }
        private void buttonXDetectAll_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) { Form1_PreviewKeyDown(sender, e); }
        private void buttonXLoop_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) { Form1_PreviewKeyDown(sender, e); }
        private void buttonXLoopAll_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) { Form1_PreviewKeyDown(sender, e); }
        private void buttonXMosaicMinus_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) { Form1_PreviewKeyDown(sender, e); }
        private void buttonXMosaicPlus_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) { Form1_PreviewKeyDown(sender, e); }
        private void buttonXMosaicRemove_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) { Form1_PreviewKeyDown(sender, e); }
        private void buttonXMosaicRemoveAll_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) { Form1_PreviewKeyDown(sender, e); }
        private void buttonXOutput_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) { Form1_PreviewKeyDown(sender, e); }
        private void buttonXPause_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) { Form1_PreviewKeyDown(sender, e); }
        private void buttonXPreview_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) { Form1_PreviewKeyDown(sender, e); }
        private void buttonXSelectLeft_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) { Form1_PreviewKeyDown(sender, e); }
        private void buttonXSelectRight_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) { Form1_PreviewKeyDown(sender, e); }
        private void buttonXSmooth_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) { Form1_PreviewKeyDown(sender, e); }
        private void buttonXSmoothAll_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) { Form1_PreviewKeyDown(sender, e); }

        #endregion

        #region モザイク領域

        private void selectLeftToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The selection's left edge becomes the current position, and SelectinfoCheckRight is
            // then called on DispData before the redraw.
            DispData.PtsLeft = DispData.Pts2 + DispData.Pts3;
            DispData.SelectinfoCheckRight();
            selectionChanged();
        }

        private void selectRightToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The selection's right edge becomes the current position, and SelectinfoCheckLeft is
            // then called on DispData before the redraw.
            DispData.PtsRight = DispData.Pts2 + DispData.Pts3;
            DispData.SelectinfoCheckLeft();
            selectionChanged();
        }

        private void buttonXSelectLeft_Click(object sender, EventArgs e) { selectLeftToolStripMenuItem_Click(sender, e); }
        private void buttonXSelectRight_Click(object sender, EventArgs e) { selectRightToolStripMenuItem_Click(sender, e); }

        private void selectionChanged()
        {
            // Controls are only refreshed when the selection state changed. The timelines are
            // always redrawn.
            if (DispData.SelectinfoIsChanged()) updateControls();
            drawTimelines();
        }

        /// <summary>
        /// 選択範囲のフレームごとに処理する
        /// </summary>
        private void forEachSelected(Action<int> action)
        {
            // Without a selection nothing runs and nothing is redrawn. Otherwise action receives
            // each slot index from the left edge's to the right edge's, both inclusive, followed
            // by one redraw.
            if (!DispData.SelectinfoIsSelected()) return;
            for (int i = DispData.Pts2IndexForMosaics(DispData.PtsLeft); i <= DispData.Pts2IndexForMosaics(DispData.PtsRight); i++) {
                action(i);
            }
            updateDisplay();
        }

        /// <summary>
        /// フレーム i のモザイク領域を source の写しにする（null なら領域なし）
        /// </summary>
        private void setMosaic(int i, Mosaic source)
        {
            // The stored object is a copy, so the source, such as the clipboard, stays untouched.
            // A null source stores an empty NEGATIVE slot.
            Mosaic m = (source == null) ? new Mosaic() : new Mosaic(source);
            if (source == null) m.State = MosaicState.NEGATIVE;
            // Pts and the frame number come from the target slot, not the source. With
            // UsecPerFrame 33366.67, slot 30 gets pts 1,001,000.
            m.Pts = (long)Math.Round(i * DispData.UsecPerFrame);
            m.MosaicNum = i;
            Ps.Mosaics[i] = m;
        }

        private void detectMosaics(long startPts, long endPts)
        {
            DllMainPauseRequest();
            // OPEN_DETECT disables controls while timerMain keeps redrawing. Setting -5 keeps the
            // status message shown until the completion code sets the counter back to 0.
            appState = AppState.OPEN_DETECT;
            updateControls();
            statusBarRate = -5;
            toolStripStatusLabel1.Text = "モザイク領域を自動検出中...";
            ThreadPool.QueueUserWorkItem(delegate {
                // Runs on a pool thread. The results arrive through mosaicInfoCallback, and the
                // return of this call is treated as the end of detection.
                DllMainDetectRequest(startPts, endPts);
                // Completion is posted back to the UI thread, which restores OPEN_PAUSE and the
                // controls.
                BeginInvoke((MethodInvoker)delegate {
                    appState = AppState.OPEN_PAUSE;
                    updateControls();
                    statusBarRate = 0;
                    toolStripStatusLabel1.Text = "モザイク領域の自動検出が終わりました";
                    updateDisplay();
                });
            });
        }

        private void buttonXDetect_Click(object sender, EventArgs e)
        {
            if (DispData.SelectinfoIsSelected()) detectMosaics(DispData.PtsLeft, DispData.PtsRight);
        }

        private void buttonXDetectAll_Click(object sender, EventArgs e) { detectMosaics(0, DispData.Duration); }
        private void detectMosaicsToolStripMenuItem1_Click(object sender, EventArgs e) { buttonXDetect_Click(sender, e); }
        private void detectMosaicsAllToolStripMenuItem_Click(object sender, EventArgs e) { buttonXDetectAll_Click(sender, e); }

        private void smooth(long startPts, long endPts)
        {
            DllMainPauseRequest();
            appState = AppState.OPEN_PAUSE;
            smoothStartPts = startPts;
            smoothEndPts = endPts;
            // The progress dialog is modal. Its result, OK or not, chooses the status message.
            dialogSmoothProgress.progressBar1.Value = 0;
            DialogResult result = dialogSmoothProgress.ShowDialog(this);
            statusBarRate = 0;
            toolStripStatusLabel1.Text = (result == DialogResult.OK) ? "モザイク領域を平滑化しました" : "モザイク領域の平滑化を中止しました";
            updateDisplay();
        }

        /// <summary>
        /// 平滑化（DialogSmoothProgress のスレッドから呼ばれる）
        /// </summary>
        public void smoothMosaics()
        {
            int start = DispData.Pts2IndexForMosaics(smoothStartPts);
            int end = DispData.Pts2IndexForMosaics(smoothEndPts);
            // Each frame is smoothed from the unsmoothed neighbours in this copy of the array.
            // setMosaic replaces slots in Ps.Mosaics, not in before. The first and last slots get
            // a null neighbour.
            Mosaic[] before = (Mosaic[])Ps.Mosaics.Clone();
            int percent = -1;
            for (int i = start; i <= end; i++) {
                Point[] points = mosaicOperator.Smooth(i > 0 ? before[i - 1] : null, before[i], i + 1 < before.Length ? before[i + 1] : null);
                // A slot is replaced only when Smooth returns a different array reference. null
                // points store a NEGATIVE slot.
                if (points != before[i].Points) {
                    Mosaic m = new Mosaic();
                    m.State = (points == null) ? MosaicState.NEGATIVE : MosaicState.POSITIVE;
                    m.Points = points;
                    setMosaic(i, m);
                }
                // The bar is updated only when the integer percent changes. With 250 frames, the
                // third frame gives 300 / 250 = 1.
                if ((i - start + 1) * 100 / (end - start + 1) != percent) {
                    percent = (i - start + 1) * 100 / (end - start + 1);
                    setSmoothProgressbar(percent);
                }
            }
        }

        private void setSmoothProgressbar(int val)
        {
            // Called from the smoothing thread, it re-invokes itself on the bar's thread and waits
            // for the value to be set.
            if (dialogSmoothProgress.progressBar1.InvokeRequired) {
                dialogSmoothProgress.progressBar1.Invoke(new CallbackSetSmoothProgressbar(setSmoothProgressbar), new object[] { val });
            } else {
                dialogSmoothProgress.progressBar1.Value = val;
            }
        }

        private void buttonXSmooth_Click(object sender, EventArgs e)
        {
            if (DispData.SelectinfoIsSelected()) smooth(DispData.PtsLeft, DispData.PtsRight);
        }

        private void buttonXSmoothAll_Click(object sender, EventArgs e) { smooth(0, DispData.Duration); }
        private void smoothMosaicsToolStripMenuItem1_Click(object sender, EventArgs e) { buttonXSmooth_Click(sender, e); }
        private void smoothMosaicsAllToolStripMenuItem_Click(object sender, EventArgs e) { buttonXSmoothAll_Click(sender, e); }

        private void buttonXMosaicPlus_CheckedChanged(object sender, EventArgs e)
        {
            // The menu item mirrors the button. Checking plus unchecks minus, whose own handler
            // then clears deleteMode, so at most one mode stays on.
            mosaicPlusToolStripMenuItem.Checked = buttonXMosaicPlus.Checked;
            if (buttonXMosaicPlus.Checked) buttonXMosaicMinus.Checked = false;
            overwriteMode = buttonXMosaicPlus.Checked;
            editModeChanged();
        }

        private void buttonXMosaicMinus_CheckedChanged(object sender, EventArgs e)
        {
            // Same as the plus handler with the roles swapped.
            mosaicMinusToolStripMenuItem.Checked = buttonXMosaicMinus.Checked;
            if (buttonXMosaicMinus.Checked) buttonXMosaicPlus.Checked = false;
            deleteMode = buttonXMosaicMinus.Checked;
            editModeChanged();
        }

        private void mosaicPlusToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            // The menu item drives the button. The button's handler writes back the same value,
            // which is already set.
            buttonXMosaicPlus.Checked = mosaicPlusToolStripMenuItem.Checked;
        }

        private void mosaicMinusToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            buttonXMosaicMinus.Checked = mosaicMinusToolStripMenuItem.Checked;
        }

        /// <summary>
        /// 手動編集のモードに入ったら再生を止める
        /// </summary>
        private void editModeChanged()
        {
            // Turning on an edit mode while looping pauses playback. The edit box on the frame is
            // then shown or hidden.
            if ((overwriteMode || deleteMode) && appState == AppState.OPEN_LOOP) buttonXPause_Click(this, EventArgs.Empty);
            pictureBox1.Invalidate();
        }

        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            // Edits only while paused and in plus or minus mode.
            if (!(overwriteMode || deleteMode) || appState != AppState.OPEN_PAUSE) return;
            Size size = pictureBox1.ClientSize;
            // Client coordinates are mapped to video pixels, so X 100 in a 320-wide box over a
            // 640-wide video becomes 200.
            boxWindow.Init(new Point(e.X * DispData.Width / size.Width, e.Y * DispData.Height / size.Height));
            int minX, maxX, minY, maxY;
            // The region is applied only with the left button held and when the box gives a
            // region. A copy of the current slot is edited and stored back through setMosaic.
            if (e.Button == MouseButtons.Left && boxWindow.GetRegion(out minX, out maxX, out minY, out maxY)) {
                int i = DispData.IndexForMosaics;
                Mosaic m = new Mosaic(Ps.Mosaics[i]);
                if (overwriteMode) {
                    mosaicOperator.AddBox(m, minX, minY, maxX, maxY, DispData.Width, DispData.Height);
                } else {
                    mosaicOperator.CutBox(m, minX, minY, maxX, maxY);
                }
                setMosaic(i, m);
            }
            pictureBox1.Invalidate();
        }

        /// <summary>
        /// Moving repeats the same handling, so dragging paints or erases continuously.
        /// </summary>
        private void pictureBox1_MouseMove(object sender, MouseEventArgs e) { pictureBox1_MouseDown(sender, e); }

        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            // Pulls a fresh frame from the engine once a stroke ends.
            if (overwriteMode || deleteMode) updateDisplay();
        }

        private void sliderMosaicSize_ValueChanged(object sender, EventArgs e)
        {
            // Slider steps are tens of pixels; maskCallback reads the same value for the engine.
            int size = sliderMosaicSize.Value * 10;
            labelMosaicSize.Text = size.ToString();
            sliderMosaicSize.Text = size + " [pixel]";
            updateDisplay();
        }

        private void copyMosaicToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Stores a copy of the current slot.
            mosaicClipboard = new Mosaic(Ps.Mosaics[DispData.IndexForMosaics]);
            statusBarRate = 0;
            toolStripStatusLabel1.Text = "モザイク領域をコピーしました";
        }

        private void pasteMosaicToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Nothing happens while the clipboard is empty.
            if (mosaicClipboard == null) return;
            setMosaic(DispData.IndexForMosaics, mosaicClipboard);
            updateDisplay();
        }

        private void deleteMosaicToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setMosaic(DispData.IndexForMosaics, null);
            updateDisplay();
        }

        private void pasteMosaicsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each selected slot gets its own copy of the clipboard region.
            if (mosaicClipboard != null) forEachSelected(i => setMosaic(i, mosaicClipboard));
        }

        private void deleteMosaicsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            forEachSelected(i => setMosaic(i, null));
        }

        private void deleteMosaicsAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // No is the default button.
            DialogResult result = MessageBox.Show("動画全体のモザイク領域を削除しますか ?", "モザイク領域の削除",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (result != DialogResult.Yes) return;
            for (int i = 0; i < Ps.Mosaics.Length; i++) setMosaic(i, null);
            updateDisplay();
        }

        private void dilateMosaicsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The stored Mosaic object is passed to the operator directly, not a copy.
            forEachSelected(i => mosaicOperator.Dilate(Ps.Mosaics[i], DILATE_ERODE_PIXELS, DispData.Width, DispData.Height));
        }

        private void erodeMosaicsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            forEachSelected(i => mosaicOperator.Erode(Ps.Mosaics[i], DILATE_ERODE_PIXELS));
        }

        #endregion

        #region モザイク除去と出力

        private void buttonXPreview_Click(object sender, EventArgs e)
        {
            // The engine renders a removal preview of the current position into the second buffer.
            // It stays visible only until the next updateDisplay overwrites that buffer.
            DllMainPauseRequest();
            appState = AppState.OPEN_PAUSE;
            editType = EditType.PREVIEW_REMOVE;
            DllMainPreview(DispData.Pts2 + DispData.Pts3, DispData.ImageData2, DispData.ImageSize, DispData.Width, DispData.Height);
            drawFrame(graPicbox2, DispData.ImageData2);
            pictureBox2.Invalidate();
        }

        private void previewToolStripMenuItem_Click(object sender, EventArgs e) { buttonXPreview_Click(sender, e); }

        /// <summary>
        /// 領域があってフラグメントの無いフレームの続く区間を、前後に EXTRA_TIME 広げてエンジンで除去する
        /// </summary>
        private void removeMosaics(long startPts, long endPts)
        {
            // Builds the list of time spans to send to the engine. A slot counts only when it is
            // POSITIVE and no existing fragment covers its pts.
            System.Collections.Generic.List<long[]> spans = new System.Collections.Generic.List<long[]>();
            for (int i = DispData.Pts2IndexForMosaics(startPts); i <= DispData.Pts2IndexForMosaics(endPts); i++) {
                long pts = (long)Math.Round(i * DispData.UsecPerFrame);
                if (Ps.Mosaics[i].State != MosaicState.POSITIVE || Ps.Fragments.Exists(f => f.StartPts <= pts && pts <= f.EndPts)) continue;
                long start = Math.Max(0, pts - EXTRA_TIME), end = Math.Min(DispData.Duration, pts + EXTRA_TIME);
                // Slots are visited in order, so a span that overlaps the last one extends it. At
                // 25 fps, slot 10 (pts 400,000) gives [100,000, 700,000], and slot 11 (pts
                // 440,000) starts at 140,000, which stretches the end to 740,000.
                if (spans.Count > 0 && spans[spans.Count - 1][1] >= start) {
                    spans[spans.Count - 1][1] = end;
                } else {
                    spans.Add(new long[] { start, end });
                }
            }
            statusBarRate = 0;
            // With nothing to remove the state is left unchanged and only a message is shown.
            if (spans.Count == 0) {
                toolStripStatusLabel1.Text = "除去するモザイク領域はありません";
                return;
            }
            DllMainPauseRequest();
            appState = AppState.OPEN_COMPRESS;
            editType = EditType.COMP_REMOVE;
            updateControls();
            toolStripStatusLabel1.Text = "モザイクを除去中...";
            // The fragment folder is made before the worker starts writing into it.
            Directory.CreateDirectory(Ps.ProjectFolder + @"\VideoFragments");
            ThreadPool.QueueUserWorkItem(delegate {
                foreach (long[] span in spans) {
                    // The engine gets one rectangle per span: the union of the mask bounds of
                    // every slot in the span, including the EXTRA_TIME margins. Slots without a
                    // mask are skipped.
                    int minX = int.MaxValue, minY = int.MaxValue, maxX = int.MinValue, maxY = int.MinValue;
                    for (int i = DispData.Pts2IndexForMosaics(span[0]); i <= DispData.Pts2IndexForMosaics(span[1]); i++) {
                        int x0, y0, x1, y1;
                        if (!mosaicOperator.GetMask(Ps.Mosaics[i], null, DispData.Width, DispData.Height, out x0, out y0, out x1, out y1)) continue;
                        minX = Math.Min(minX, x0); minY = Math.Min(minY, y0); maxX = Math.Max(maxX, x1); maxY = Math.Max(maxY, y1);
                    }
                    // Each output file is named from the current tick count. Finished fragments
                    // come back through fragmentCallback.
                    DllMainCompRequest2(Ps.ProjectFolder + @"\VideoFragments\" + DateTime.Now.Ticks + ".avi", span[0], span[1], minX, minY, maxX, maxY);
                }
                // timerSub sees this flag once every span has been requested and returns the form
                // to OPEN_PAUSE.
                compAllEndFlag = true;
            });
        }

        private void buttonXMosaicRemove_Click(object sender, EventArgs e)
        {
            if (DispData.SelectinfoIsSelected()) removeMosaics(DispData.PtsLeft, DispData.PtsRight);
        }

        private void buttonXMosaicRemoveAll_Click(object sender, EventArgs e) { removeMosaics(0, DispData.Duration); }

        /// <summary>
        /// フラグメントの一覧を Ps.Fragments に合わせて作り直す
        /// </summary>
        private void refreshFragmentList()
        {
            // The list is rebuilt from scratch. Each node keeps its fragment in Tag, its fourth
            // cell holds a delete link handled by advTree1_MarkupLinkClick, and the node matching
            // selectedID is selected again.
            advTree1.Nodes.Clear();
            foreach (VideoFragment vf in Ps.Fragments) {
                DevComponents.AdvTree.Node node = new DevComponents.AdvTree.Node(vf.StartTimeStr);
                node.Cells.Add(new DevComponents.AdvTree.Cell(vf.DurationStr));
                node.Cells.Add(new DevComponents.AdvTree.Cell(vf.SizeStr));
                node.Cells.Add(new DevComponents.AdvTree.Cell("<a href=\"delete\">削除</a>"));
                node.Tag = vf;
                advTree1.Nodes.Add(node);
                if (vf.ID == selectedID) advTree1.SelectedNode = node;
            }
        }

        private void advTree1_NodeClick(object sender, DevComponents.AdvTree.TreeNodeMouseEventArgs e)
        {
            // Selects the clicked fragment and jumps to its start, with the window starting at the
            // 4 s boundary at or below it.
            VideoFragment vf = (VideoFragment)e.Node.Tag;
            selectedID = vf.ID;
            DispData.Pts2 = vf.StartPts - vf.StartPts % 4000000;
            seek(vf.StartPts);
        }

        private void advTree1_MarkupLinkClick(object sender, DevComponents.AdvTree.MarkupLinkClickEventArgs e)
        {
            // The fragment is closed in the engine before its file is deleted. Fragments_nb_prev
            // is updated so that timerSub does not rebuild the list a second time.
            VideoFragment vf = (VideoFragment)((DevComponents.AdvTree.Cell)sender).Parent.Tag;
            if (vf.opened) DllFragCloseRequest(vf.ID);
            File.Delete(Ps.ProjectFolder + @"\VideoFragments\" + vf.FileName);
            Ps.Fragments.Remove(vf);
            if (selectedID == vf.ID) selectedID = -1;
            refreshFragmentList();
            Ps.Fragments_nb_prev = Ps.Fragments.Count;
            updateDisplay();
        }

        private void buttonXOutput_Click(object sender, EventArgs e)
        {
            // The suggested name is the project file name with "_edit.avi" added.
            using (SaveFileDialog saveFileDialog = new SaveFileDialog()) {
                saveFileDialog.Filter = "AVI ファイル (*.avi)|*.avi";
                saveFileDialog.FileName = Path.GetFileNameWithoutExtension(Ps.ProjectFile) + "_edit.avi";
                if (saveFileDialog.ShowDialog(this) == DialogResult.OK) outputVideo(saveFileDialog.FileName);
            }
        }

        /// <summary>
        /// 編集結果を出力する（フラグメントはすべて開いておき、エンジンがそれを使う）
        /// </summary>
        private void outputVideo(string fileName)
        {
            // Every fragment is opened in the engine before output starts. dialog2 runs the final
            // output in the state set here and stays modal until it ends. The form then returns to
            // OPEN_PAUSE, and the dialog's result picks the status message.
            DllMainPauseRequest();
            appState = AppState.OPEN_COMPRESS;
            updateControls();
            foreach (VideoFragment vf in Ps.Fragments) {
                if (!vf.opened) openFragment(vf);
            }
            dialog2.Text = "編集結果を出力中...";
            dialog2.toolTip1.SetToolTip(dialog2, fileName);
            dialog2.State = Dialog2State.GENERATE_FINALOUTPUTVIDEO;
            dialog2.FinalOutputFileName = fileName;
            DialogResult result = dialog2.ShowDialog(this);
            dialog2.timer1.Stop();
            appState = AppState.OPEN_PAUSE;
            updateControls();
            statusBarRate = 0;
            toolStripStatusLabel1.Text = (result == DialogResult.OK) ? "編集結果を " + fileName + " に出力しました" : "編集結果の出力を中止しました";
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Designer pattern: the components container owns the timers and other non-control
            // components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

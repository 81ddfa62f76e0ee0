using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Media;
using System.Threading;
using System.Runtime.InteropServices;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;

namespace mosaiceditor
{
    public partial class Form1 : Office2007Form
    {
        /// <summary>
        /// Single-precision factor, kept as a constant so every step that uses it scales by the
        /// same amount.
        /// </summary>
        const float stepConf = 1.3f;
        /// <summary>
        /// Added to both the start and the end of a mosaic when searching for stretches that have
        /// not been corrected yet. For example, a mosaic covering 1,000,000 to 2,000,000 is treated
        /// as covering 700,000 to 2,300,000.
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
        /// Every native signature is declared Cdecl; a mismatch with the native calling convention
        /// corrupts the stack on return. Ansi marshaling converts paths to the system code page, so
        /// characters outside it do not reach the native side intact.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public delegate int DllInitDele(string dataBinDir);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void DllFinalizeDele();

        /// <summary>
        /// A decimal parameter is marshaled by default as a 16-byte DECIMAL, so the native function
        /// must accept that layout rather than a double.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public delegate int DllMainOpenDele(string filename, decimal fps);

        /// <summary>
        /// Start and end positions are presentation timestamps in the units the native side uses;
        /// they are 64-bit, so they must not be narrowed to int.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void DllMainDetectRequestDele(long startpts, long endpts);

        /// <summary>
        /// Mosaic is passed by value across the boundary, so its managed layout must match the
        /// native struct field for field.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void DllMainCompRequest2Dele(Mosaic mosaic, long limitpts);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void DllMainLoopRequestDele(long startpts, long endpts, int loop);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void DllMainOneFrameRequestDele(long nextPTS);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void DllMainNextFrameRequestDele(bool plus);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void DllMainPauseRequestDele();

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void DllMainCloseRequestDele();

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void DllMainScanRequestDele();

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void DllOutputCloseRequestDele();

        /// <summary>
        /// The native side fills these structures; their field order and packing must match the
        /// native definitions exactly or every later field is read from the wrong offset.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void DllMainGetVideoInfoDele([Out] out VideoInfo vinfo);
        
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void DllMainGetDispData2Dele([Out] out DispData dp);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void DllMainPreviewDele(bool prev, long pts);

        //IntPtrでやる場合
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void DllMainSetCallback1Dele(IntPtr del);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void DllMainSetCallback2Dele(IntPtr del);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void DllMainSetCallback3Dele(IntPtr del);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void DllMainSetCallback4Dele(IntPtr del);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public delegate int DllFragOpenDele(string filename, decimal startime, decimal duration);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void DllFragCloseRequestDele();

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int DllFragCheckAlreadyOpenedDele();

        /// <summary>
        /// Passed by ref so the native side can both read and write the caller's FragInfo.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void DllGetFragInfoDele(ref FragInfo dinfo);

        /// <summary>
        /// These delegate fields are bound to native entry points at run time; each stays null
        /// until bound, so a call before binding throws NullReferenceException.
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
        public DllMainScanRequestDele DllMainScanRequest;
        public DllOutputCloseRequestDele DllOutputCloseRequest;

        #endregion

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void Callback1();

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void Callback2();

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void Callback3();

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void Callback4();

        /// <summary>
        /// Delegates handed to native code as function pointers must stay referenced for as long as
        /// the native side may call them, otherwise the garbage collector can collect them and a
        /// later callback runs into freed memory. Keeping them in fields ties their lifetime to the
        /// form.
        /// </summary>
        private Callback1 callback1;
        private Callback2 callback2;
        private Callback3 callback3;
        private Callback4 callback4;

        private VideoFragmentComparer comparer;

        public ProjectSettings Ps;
        public ProjectThumbnails Ps2;

        private WaitCallback waitCallback;

        public DispData DispData;
        private Bitmap bmpPointer2;
        private Bitmap bmpPointer3;
        private Bitmap bmpPicbox1;
        /// <summary>
        /// Each Graphics here draws onto a bitmap or control that must outlive it; dispose the
        /// Graphics before replacing or disposing what it draws on.
        /// </summary>
        private Graphics graPicbox1;
        private Bitmap bmpPicbox2;
        private Graphics graPicbox2;
        private Graphics graPicbox2U;
        private Graphics graPicbox2D;
        private Graphics graPicbox3U;
        private Graphics graPicbox3D;
        private Dialog1 dialog1;
        private Dialog2 dialog2;
        public AppState appState;
        /// <summary>
        /// Holds the state to go back to once a temporary state ends, so it must be saved before
        /// appState changes.
        /// </summary>
        private AppState appStatePrev;
        private SeekMode seekMode;
        private PtsMode ptsMode;
        private MosaicOperator mosaicOperator;
        private BoxWindow boxWindows;
        private long amari;
        private long selectedID;

        /// <summary>
        /// Holds a single copied mosaic; a new copy overwrites it, and while it is null there is
        /// nothing to paste.
        /// </summary>
        private Mosaic mosaicClipboard;

        /// <summary>
        /// Editing mode flags that decide what a click or paste does next.
        /// </summary>
        private bool overwriteMode;
        private bool pasteMode;
        private bool deleteMode;

        private EditType editType;

        /// <summary>
        /// Handle of the loaded native library; it must stay loaded while any of the delegates
        /// above can still be called.
        /// </summary>
        public IntPtr hDll;
        private int dllLoadError;

        private long statusBarRate;
        private DialogSmoothProgress dialogSmoothProgress;

        /// <summary>
        /// Completion flags; they are presumably set from native callbacks on a worker thread, so
        /// reads on the UI thread may observe them late.
        /// </summary>
        private bool compEndFlag;
        private bool compAllEndFlag;

        /// <summary>
        /// Only the designer container is released here; the bitmaps, Graphics objects and native
        /// library are not freed by this method.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

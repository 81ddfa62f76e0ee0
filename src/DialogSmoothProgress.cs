/*
 * Runs Form1.smoothMosaics on a worker thread that Load starts. When that call returns, the thread
 * sets DialogResult to OK, which closes the form. Cancel aborts the worker and closes with Cancel.
 * With no owner the worker returns at once and the dialog stays open until Cancel.
 */
using System;
using System.Windows.Forms;

namespace mosaiceditor
{
    /// <summary>
    /// プログレスバー付きのモザイク平滑化コンソール
    /// </summary>
    public partial class DialogSmoothProgress : Form
    {
        private System.Threading.Thread thread1;
        /// <summary>
        /// Public counter, reset to 0 in the constructor and again on every Load.
        /// </summary>
        public int smoothCount;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DialogSmoothProgress()
        {
            InitializeComponent();
            thread1 = null;
            smoothCount = 0;
        }

        /// <summary>
        /// Load - スレッド起動
        /// </summary>
        private void DialogSmoothProgress_Load(object sender, EventArgs e)
        {
            smoothCount = 0;
            thread1 = new System.Threading.Thread(new System.Threading.ThreadStart(smoothMosaics));
            thread1.Start();
        }

        /// <summary>
        /// 平滑化スレッド
        /// </summary>
        private void smoothMosaics()
        {
            // The owner is cast on the worker thread; a non-Form1 owner throws
            // InvalidCastException there.
            if (Owner != null) {
                ((Form1)Owner).smoothMosaics();
                // Set only after smoothing returns, so OK means the whole pass finished.
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// キャンセルボタン押下
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            if (thread1 != null) {
                // Thread.Abort raises ThreadAbortException inside smoothMosaics, which ends it
                // wherever it is.
                thread1.Abort();
                // Clearing the field makes a second click skip the abort. The button's
                // DialogResult still closes the form.
                thread1 = null;
                DialogResult = DialogResult.Cancel;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

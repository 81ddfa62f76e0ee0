/*
 * Writes and reads uncompressed 24-bit AVI files, and uses reflection to reach Form1's private
 * fields, methods and handlers. A dialog that blocks the calling code is answered by an Answer
 * timer. That timer must be registered before the call that shows the dialog, and it only ticks
 * while messages are pumped, either by the dialog's modal loop or by Pump. NewProject and Quit
 * combine these to open a project from a dropped file and to close the window again.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using mosaiceditor;
using Xunit;

namespace mosaiceditor.Tests
{
    /// <summary>
    /// Writes and reads uncompressed 24-bit AVI files, and drives Form1 the way a user would:
    /// its handlers are called as the designer wires them, and modal dialogs are answered by a timer.
    /// </summary>
    public static class TestKit
    {
        /// <summary>Noise that never forms flat blocks; a block mosaic of side `block` covers `rect` in frames first..last.</summary>
        public static string WriteAvi(string path, int width, int height, int frames, int rate,
            System.Drawing.Rectangle rect = default(System.Drawing.Rectangle), int first = -1, int last = -1, int block = 8)
        {
            // Rows are padded to a multiple of 4 bytes: width 160 gives 480 bytes, and width 95
            // gives 285, rounded up to 288.
            int stride = (width * 3 + 3) & ~3, size = stride * height;
            using (var w = new BinaryWriter(File.Create(path))) {
                Action<string> fourcc = s => w.Write(Encoding.ASCII.GetBytes(s));
                // The RIFF size counts everything after it: the form type, the hdrl list with avih
                // (56), strh (56) and strf (40), the movi list with chunks of 8 + size each, and
                // idx1 at 16 bytes per frame.
                fourcc("RIFF"); w.Write(4 + 8 + 4 + 8 + 56 + 8 + 4 + 8 + 56 + 8 + 40 + 12 + frames * (8 + size) + 8 + frames * 16);
                fourcc("AVI "); fourcc("LIST"); w.Write(4 + 8 + 56 + 8 + 4 + 8 + 56 + 8 + 40); fourcc("hdrl");
                // avih: microseconds per frame, flag 0x10 (has index), total frames, one stream, a
                // one-frame buffer size, the dimensions and 16 reserved bytes.
                fourcc("avih"); w.Write(56); w.Write(1000000 / rate); w.Write(0); w.Write(0); w.Write(0x10); w.Write(frames);
                w.Write(0); w.Write(1); w.Write(size); w.Write(width); w.Write(height); w.Write(new byte[16]);
                fourcc("LIST"); w.Write(4 + 8 + 56 + 8 + 40); fourcc("strl");
                fourcc("strh"); w.Write(56); fourcc("vids"); w.Write(0); w.Write(0); w.Write(0); w.Write(0);
                w.Write(1); w.Write(rate); w.Write(0); w.Write(frames); w.Write(size); w.Write(-1); w.Write(0); w.Write(0L);
                // strf is a BITMAPINFOHEADER: positive height means rows are stored bottom-up, and
                // compression 0 means uncompressed RGB.
                fourcc("strf"); w.Write(40); w.Write(40); w.Write(width); w.Write(height); w.Write((short)1); w.Write((short)24);
                w.Write(0); w.Write(size); w.Write(0); w.Write(0); w.Write(0); w.Write(0);
                fourcc("LIST"); w.Write(4 + frames * (8 + size)); fourcc("movi");
                // One buffer is reused for every frame. Its row padding is never written, so it
                // stays zero.
                byte[] pixels = new byte[size];
                for (int f = 0; f < frames; f++) {
                    // With the defaults first = last = -1, no frame matches and the empty rect
                    // contains no pixel, so the clip is plain noise.
                    bool mosaic = f >= first && f <= last;
                    for (int y = 0; y < height; y++) {
                        for (int x = 0; x < width; x++) {
                            int sx = x, sy = y;
                            // Each pixel in the rect takes the noise of its block's top-left
                            // corner, aligned to rect.X and rect.Y: with block 8 and rect.X 16, x
                            // = 21 maps to 16.
                            if (mosaic && rect.Contains(x, y)) { sx = x - (x - rect.X) % block; sy = y - (y - rect.Y) % block; }
                            int o = (height - 1 - y) * stride + x * 3;
                            for (int c = 0; c < 3; c++) pixels[o + c] = Noise(sx, sy, f, c);
                        }
                    }
                    fourcc("00db"); w.Write(size); w.Write(pixels);
                }
                fourcc("idx1"); w.Write(frames * 16);
                // Index entries carry key-frame flag 0x10 and an offset from the movi fourcc: 4
                // for the first frame, plus 8 + size for each later one.
                for (int f = 0; f < frames; f++) { fourcc("00db"); w.Write(0x10); w.Write(4 + f * (8 + size)); w.Write(size); }
            }
            return path;
        }

        public static byte Noise(int x, int y, int frame, int channel)
        {
            // Coordinates, frame and channel are mixed by multiply and xor. Shift-and-multiply
            // steps then push the high bits down into the returned low byte.
            uint h = (uint)(x * 73856093) ^ (uint)(y * 19349663) ^ (uint)(frame * 83492791) ^ (uint)(channel * 2654435761);
            h ^= h >> 13; h *= 0x5bd1e995; h ^= h >> 15;
            return (byte)(h & 0xff);
        }

        /// <summary>The frames of an AVI file, each as bottom-up BGR rows.</summary>
        public static System.Collections.Generic.List<byte[]> ReadAviFrames(string path)
        {
            var frames = new System.Collections.Generic.List<byte[]>();
            byte[] d = File.ReadAllBytes(path);
            int movi = IndexOf(d, "movi") + 4;
            // The walk starts right after the first movi fourcc. It ends at idx1 or when less than
            // a chunk header remains.
            for (int p = movi; p + 8 <= d.Length; ) {
                string id = Encoding.ASCII.GetString(d, p, 4);
                int len = BitConverter.ToInt32(d, p + 4);
                if (id == "idx1") break;
                // A LIST is stepped into, not over: only its 12-byte header is skipped, and the
                // chunks inside are read.
                if (id == "LIST") { p += 12; continue; }
                if (id.EndsWith("db") || id.EndsWith("dc")) { var f = new byte[len]; Array.Copy(d, p + 8, f, 0, len); frames.Add(f); }
                // Chunk data is padded to an even length, so an odd len skips one extra byte.
                p += 8 + len + (len & 1);
            }
            return frames;
        }

        static int IndexOf(byte[] d, string s)
        {
            byte[] b = Encoding.ASCII.GetBytes(s);
            for (int i = 0; i + b.Length <= d.Length; i++) {
                int k = 0;
                while (k < b.Length && d[i + k] == b[k]) k++;
                // Returns the first full match, or -1 if none.
                if (k == b.Length) return i;
            }
            return -1;
        }

        public static string NewFolder()
        {
            // A new GUID-named folder under the temp path keeps each test's files apart.
            string dir = Path.Combine(Path.GetTempPath(), "mosaiceditor-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static object Get(object o, string name)
        {
            // An unknown name makes GetField return null, so the call fails with
            // NullReferenceException.
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        public static T Get<T>(object o, string name) { return (T)Get(o, name); }

        public static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }

        /// <summary>Calls a designer-wired handler as its event would.</summary>
        public static void Handle(object o, string handler, EventArgs e = null)
        {
            // The object itself is the sender, and EventArgs.Empty is used when no args are given.
            Call(o, handler, o, e ?? EventArgs.Empty);
        }

        public static void Pump(Func<bool> done, int seconds = 30)
        {
            var sw = Stopwatch.StartNew();
            // done is checked before each round, so a condition already met returns without
            // pumping. Otherwise the test fails after the given seconds.
            while (!done()) {
                Assert.True(sw.Elapsed.TotalSeconds < seconds, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static void Wait(int milliseconds)
        {
            var sw = Stopwatch.StartNew();
            // Waiting by pumping keeps timers and the form running during the wait.
            Pump(() => sw.ElapsedMilliseconds >= milliseconds);
        }

        /// <summary>Answers the next modal form that `match` accepts (a dialog or a message box), once.</summary>
        public static void Answer(Func<Form, bool> match, Action<Form> act)
        {
            var t = new System.Windows.Forms.Timer { Interval = 50 };
            // A Windows Forms timer ticks on the UI thread, even inside a modal dialog's loop, so
            // it can reach a dialog that blocks the caller.
            t.Tick += (s, e) => {
                foreach (Form f in Application.OpenForms) {
                    // The timer stops and disposes itself before acting, so it answers only once.
                    if (f.Visible && match(f)) { t.Stop(); t.Dispose(); act(f); return; }
                }
            };
            t.Start();
        }

        public static void AnswerMessageBox(DialogResult result)
        {
            // Setting DialogResult closes a modal form with that result.
            Answer(f => f.GetType().Name == "MessageBoxForm", f => f.DialogResult = result);
        }

        /// <summary>Clicks a dialog's OK once it is enabled (Dialog2 enables it when its work is done).</summary>
        public static void ClickOkWhenEnabled<T>() where T : Form
        {
            Answer(f => f is T && ((Control)f.AcceptButton).Enabled, f => f.AcceptButton.PerformClick());
        }

        public static Form1 StartForm()
        {
            var form = new Form1();
            form.Show();
            // DoEvents runs the messages queued by Show before the form is used.
            Application.DoEvents();
            return form;
        }

        /// <summary>A new project made from `video` as a dropped file, through Dialog1 and Dialog2.</summary>
        public static Form1 NewProject(string video)
        {
            Form1 form = StartForm();
            // Both answers are queued before Drop, which shows Dialog1 and then Dialog2.
            Answer(f => f is Dialog1, f => f.AcceptButton.PerformClick());
            ClickOkWhenEnabled<Dialog2>();
            Drop(form, video);
            Assert.Equal(Form1.AppState.OPEN_PAUSE, form.appState);
            return form;
        }

        public static void Drop(Form1 form, string file)
        {
            var data = new DataObject(DataFormats.FileDrop, new[] { file });
            Handle(form, "Form1_DragDrop", new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
        }

        /// <summary>Closes the window, answering No to saving, so the engine is released.</summary>
        public static void Quit(Form1 form)
        {
            // The save prompt is answered only when a project is open.
            if (form.appState != Form1.AppState.CLOSE) AnswerMessageBox(DialogResult.No);
            form.Close();
            // Closing completes through the message loop, so the test pumps until the form is
            // disposed.
            Pump(() => form.IsDisposed);
        }

        public static long Position(Form1 form)
        {
            // After a fragment row is clicked, this sum equals the fragment's StartPts.
            return form.DispData.Pts2 + form.DispData.Pts3;
        }

        public static void Seek(Form1 form, long pts)
        {
            Call(form, "seek", pts);
        }
    }
}

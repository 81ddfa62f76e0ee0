/*
 * Drives mosaic removal end to end through TestKit: a project with a block mosaic is detected,
 * removed into a video fragment, previewed, saved, reopened, deleted and written out.
 * RemovedProject builds the starting state shared by two tests, and Difference measures how far a
 * frame's mosaic region has changed. Each test calls Quit in finally, so the window closes even
 * when an assertion fails.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using mosaiceditor;
using Xunit;
using static mosaiceditor.Tests.TestKit;

namespace mosaiceditor.Tests
{
    public class RemovalTests
    {
        /// <summary>Detects the mosaic of frames 10..19 and removes it over the whole video.</summary>
        static Form1 RemovedProject(out string fragmentFile)
        {
            Form1 form = RegionTests.MosaicProject();
            RegionTests.Detect(form, "buttonXDetectAll_Click");
            Handle(form, "buttonXMosaicRemoveAll_Click");
            // The remove handler returns while the work still runs, so OPEN_COMPRESS is checked at
            // once, and the pump then waits for OPEN_PAUSE with the single fragment row.
            Assert.Equal(Form1.AppState.OPEN_COMPRESS, form.appState);
            var tree = Get<AdvTree>(form, "advTree1");
            Pump(() => form.appState == Form1.AppState.OPEN_PAUSE && tree.Nodes.Count == 1);
            fragmentFile = form.Ps.ProjectFolder + @"\VideoFragments\" + form.Ps.Fragments[0].FileName;
            return form;
        }

        /// <summary>The mean absolute difference of two BGR frames over the rows and columns of MosaicRect.</summary>
        static double Difference(byte[] a, byte[] b)
        {
            // Frames are 96 pixels of 3 bytes wide; 288 is a multiple of 4, so rows have no
            // padding. Rows are stored bottom-up in a 64-row frame, so row y = 16 sits at stored
            // row 47, offset 47 * 288 + x.
            int stride = 96 * 3, sum = 0, count = 0;
            for (int y = 16; y < 48; y++) {
                for (int x = 16 * 3; x < 64 * 3; x++) {
                    int o = (63 - y) * stride + x;
                    sum += Math.Abs(a[o] - b[o]);
                    count++;
                }
            }
            // 32 rows of 48 pixels of 3 channels give count 4608, so the result is the mean change
            // per channel byte, from 0 to 255.
            return (double)sum / count;
        }

        [Fact]
        public void RemovalMakesAFragmentAndItsRowAndDeletingRemovesBoth()
        {
            string fragmentFile;
            Form1 form = RemovedProject(out fragmentFile);
            try {
                VideoFragment vf = form.Ps.Fragments.Single();
                // frames 10..19 widened by EXTRA_TIME (0.3 s) on both sides
                Assert.Equal(700000, vf.StartPts);
                Assert.Equal(2200000, vf.EndPts);
                Assert.True(File.Exists(fragmentFile));
                // The widened span from 700000 to 2200000 holds 16 frames, with both ends
                // included.
                Assert.Equal(16, ReadAviFrames(fragmentFile).Count);
                Assert.Equal("01[sec]", vf.DurationStr);
                // a fragment of 90 s shows all its seconds, not the 30 past the minute
                var longFragment = new VideoFragment(0, 0, 0, 90000000, fragmentFile, 0, new System.Collections.Generic.List<VideoFragment>(), 0, 0, 0, 0, EditType.COMP_REMOVE);
                Assert.Equal("90[sec]", longFragment.DurationStr);

                var tree = Get<AdvTree>(form, "advTree1");
                Node row = tree.Nodes[0];
                // The row shows the fragment's start time. Clicking it selects the fragment by ID
                // and moves the position to StartPts.
                Assert.Equal(vf.StartTimeStr, row.Text);
                tree.PerformNodeClick(row);
                Assert.Equal(vf.ID, Get<long>(form, "selectedID"));
                Assert.Equal(700000, Position(form));

                // the fragment is saved with the project and comes back with it
                string project = form.Ps.ProjectFolder + @"\" + form.Ps.ProjectFile;
                Handle(form, "toolStripButton_save_Click");
                // The timer that answers No must be set up before the blocking close raises its
                // prompt.
                AnswerMessageBox(DialogResult.No);
                Handle(form, "closeProjectToolStripMenuItem_Click");
                Assert.Equal(0, tree.Nodes.Count);
                // Dropping the project file reopens it. Its rows appear later, so the test pumps
                // until they do.
                Drop(form, project);
                Pump(() => tree.Nodes.Count == 1);
                Assert.Equal(vf.ID, form.Ps.Fragments.Single().ID);
                // Frame 15 lies in the mosaic frames 10..19, so its POSITIVE state shows the
                // detection was saved too.
                Assert.Equal(MosaicState.POSITIVE, form.Ps.Mosaics[15].State);
                row = tree.Nodes[0];

                // The link in the fourth cell deletes the fragment's file, its entry in Fragments
                // and its row.
                tree.PerformMarkupLinkClick(row.Cells[3]);
                Assert.False(File.Exists(fragmentFile));
                Assert.Empty(form.Ps.Fragments);
                Assert.Equal(0, tree.Nodes.Count);
            } finally {
                Quit(form);
            }
        }

        [Fact]
        public void PreviewShowsTheFrameWithItsRegionRemoved()
        {
            Form1 form = RegionTests.MosaicProject();
            try {
                RegionTests.Detect(form, "buttonXDetectAll_Click");
                Seek(form, 1500000);
                // The buffer is zeroed so an untouched buffer can't pass: zeros would fail the row
                // comparison below.
                Array.Clear(form.DispData.ImageData2, 0, form.DispData.ImageData2.Length);
                Handle(form, "Form1_KeyUp", new KeyEventArgs(Keys.P));
                // Skipping the first 54 bytes lines both arrays up with the pixel offsets
                // Difference uses.
                byte[] shown = form.DispData.ImageData1.Skip(54).ToArray(), removed = form.DispData.ImageData2.Skip(54).ToArray();
                Assert.True(Difference(shown, removed) > 10);
                // The first 8 stored rows are the frame's bottom rows 56..63, below the region's
                // rows 16..47, so the preview must leave them unchanged.
                Assert.Equal(shown.Take(96 * 3 * 8), removed.Take(96 * 3 * 8));

                // a larger mosaic size blurs more: the slider's value 1 is 10 pixels
                Get<DevComponents.DotNetBar.Controls.Slider>(form, "sliderMosaicSize").Value = 3;
                Assert.Equal("30", Get<Label>(form, "labelMosaicSize").Text);
                Handle(form, "previewToolStripMenuItem_Click");
                // The menu item reruns the preview at size 30, whose larger blocks change the
                // region more than the first preview did.
                Assert.True(Difference(shown, form.DispData.ImageData2.Skip(54).ToArray()) > Difference(shown, removed));
            } finally {
                Quit(form);
            }
        }

        [Fact]
        public void OutputHasEveryFrameWithTheRemovedSpanFromTheFragment()
        {
            string fragmentFile;
            Form1 form = RemovedProject(out fragmentFile);
            try {
                string output = Path.Combine(NewFolder(), "out.avi");
                // Dialog2 is answered by the timer once outputVideo shows it, so the answer is
                // queued first.
                ClickOkWhenEnabled<Dialog2>();
                Call(form, "outputVideo", output);
                Assert.Equal(Form1.AppState.OPEN_PAUSE, form.appState);

                var original = ReadAviFrames(form.Ps.OriginalVideo);
                var written = ReadAviFrames(output);
                var fragment = ReadAviFrames(fragmentFile);
                Assert.Equal(40, written.Count);
                // Frame 15 is in the removed span and comes from the fragment. The fragment starts
                // at frame 7 (pts 700000), so output frame 15 is fragment index 15 - 7 = 8.
                Assert.Equal(fragment[15 - 7], written[15]);
                Assert.True(Difference(original[15], written[15]) > 10);
                // Frames 3 and 30 lie outside the span and are copied unchanged from the original.
                Assert.Equal(original[30], written[30]);
                Assert.Equal(original[3], written[3]);

            } finally {
                Quit(form);
            }
        }

        [Fact]
        public void CancelStopsTheOutputAndGoesBackToPause()
        {
            Form1 form = NewProject(WriteAvi(Path.Combine(NewFolder(), "clip.avi"), 160, 120, 300, 10));
            try {
                string output = Path.Combine(NewFolder(), "out.avi");
                // The dialog is cancelled as soon as its progress bar moves, so the output stops
                // part way through the 300 frames.
                Answer(f => f is Dialog2 && Get<ProgressBar>(f, "progressBar2").Value > 0, f => f.CancelButton.PerformClick());
                Call(form, "outputVideo", output);
                Assert.Equal(Form1.AppState.OPEN_PAUSE, form.appState);
                // Messages are pumped for a second before the partial file is read.
                Wait(1000);
                Assert.InRange(ReadAviFrames(output).Count, 1, 300);
            } finally {
                Quit(form);
            }
        }
    }
}

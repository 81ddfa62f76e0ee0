/*
 * Checks how mosaic regions are made and edited. Window tests use a 96×64, 40-frame clip whose
 * frames 10 to 19 carry a block mosaic over MosaicRect. Other tests call MosaicOperator directly
 * in a 100×100 frame. The window tests select frame ranges, run detection and editing handlers,
 * and judge each frame by its state or its region's bounding box. Bounds turns GetMask's inclusive
 * maxima into exclusive right and bottom edges, so a region over x 16..63 equals a Rectangle whose
 * Right is 64.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using mosaiceditor;
using Xunit;
using static mosaiceditor.Tests.TestKit;

namespace mosaiceditor.Tests
{
    public class RegionTests
    {
        /// <summary>
        /// Covers x 16..63 and y 16..47 inclusive, inside the 96×64 frame.
        /// </summary>
        static readonly Rectangle MosaicRect = new Rectangle(16, 16, 48, 32);

        /// <summary>A project on a 96x64 video whose frames 10..19 hold a block mosaic over MosaicRect.</summary>
        public static Form1 MosaicProject()
        {
            return NewProject(WriteAvi(Path.Combine(NewFolder(), "clip.avi"), 96, 64, 40, 10, MosaicRect, 10, 19));
        }

        public static Rectangle Bounds(Form1 form, int frame)
        {
            int minX, minY, maxX, maxY;
            // A null mask asks only for the bounds. GetMask must return true, so a frame with no
            // region fails here instead of yielding empty bounds.
            Assert.True(new MosaicOperator().GetMask(form.Ps.Mosaics[frame], null, 96, 64, out minX, out minY, out maxX, out maxY));
            return Rectangle.FromLTRB(minX, minY, maxX + 1, maxY + 1);
        }

        public static void Select(Form1 form, int firstFrame, int lastFrame)
        {
            // Frame n starts at n × 100000 µs. The L key is pressed at the first frame and the
            // select-right button at the last, which gives a range that includes both ends.
            Seek(form, firstFrame * 100000);
            Handle(form, "Form1_KeyUp", new KeyEventArgs(Keys.L));
            Seek(form, lastFrame * 100000);
            Handle(form, "buttonXSelectRight_Click");
        }

        public static void Detect(Form1 form, string handler)
        {
            Handle(form, handler);
            // The state is still OPEN_DETECT when the handler returns, so detection runs on
            // afterwards. Pump keeps messages flowing until the state returns to OPEN_PAUSE.
            Assert.Equal(Form1.AppState.OPEN_DETECT, form.appState);
            Pump(() => form.appState == Form1.AppState.OPEN_PAUSE);
        }

        [Fact]
        public void DetectionFindsTheMosaicInTheSelectionThenTheWholeVideo()
        {
            Form1 form = MosaicProject();
            try {
                // Detection stays disabled until a range is selected.
                Assert.False(Get<ButtonX>(form, "buttonXDetect").Enabled);
                Select(form, 8, 12);
                Assert.True(Get<ButtonX>(form, "buttonXDetect").Enabled);
                Detect(form, "detectMosaicsToolStripMenuItem1_Click");
                // Within the selection 8..12, frame 9 has no mosaic and is marked NEGATIVE and
                // frame 12 gets the exact rectangle. Frame 13, outside the selection, stays
                // UNDEFINED.
                Assert.Equal(MosaicState.NEGATIVE, form.Ps.Mosaics[9].State);
                Assert.Equal(MosaicRect, Bounds(form, 12));
                Assert.Equal(MosaicState.UNDEFINED, form.Ps.Mosaics[13].State);

                Detect(form, "buttonXDetectAll_Click");
                // After whole-video detection every frame has a definite answer: the rectangle on
                // frames 10..19 and NEGATIVE on all others.
                for (int i = 0; i < 40; i++) {
                    if (i >= 10 && i <= 19) Assert.Equal(MosaicRect, Bounds(form, i));
                    else Assert.Equal(MosaicState.NEGATIVE, form.Ps.Mosaics[i].State);
                }
            } finally {
                Quit(form);
            }
        }

        [Fact]
        public void PlusAddsTheBoxAndMinusCutsItOut()
        {
            Form1 form = MosaicProject();
            try {
                Get<ButtonX>(form, "buttonXMosaicPlus").PerformClick();
                Assert.True(Get<ToolStripMenuItem>(form, "mosaicPlusToolStripMenuItem").Checked);
                var pictureBox1 = Get<PictureBox>(form, "pictureBox1");
                // the pane's centre is the video's (48, 32); the box is 32 pixels wide
                var centre = new MouseEventArgs(MouseButtons.Left, 1, pictureBox1.ClientSize.Width / 2, pictureBox1.ClientSize.Height / 2, 0);
                Handle(form, "pictureBox1_MouseDown", centre);
                Rectangle box = Bounds(form, 0);
                // A 32-pixel box around x 48 spans 32..64 inclusive, 33 pixels. X and Y each allow
                // one pixel of rounding in the pane-to-video mapping, as y 32 − 16 = 16.
                Assert.Equal(new Size(33, 33), box.Size);
                Assert.InRange(box.X, 31, 32);
                Assert.InRange(box.Y, 15, 16);

                // Checking the minus menu item moves the button check from plus to minus.
                Get<ToolStripMenuItem>(form, "mosaicMinusToolStripMenuItem").PerformClick();
                Assert.False(Get<ButtonX>(form, "buttonXMosaicPlus").Checked);
                Assert.True(Get<ButtonX>(form, "buttonXMosaicMinus").Checked);
                Handle(form, "pictureBox1_MouseDown", centre);
                // The minus box at the same point covers the whole plus box, so nothing remains
                // and frame 0 turns NEGATIVE.
                Assert.Equal(MosaicState.NEGATIVE, form.Ps.Mosaics[0].State);
            } finally {
                Quit(form);
            }
        }

        [Fact]
        public void CopyPasteDeleteDilateAndErode()
        {
            Form1 form = MosaicProject();
            try {
                Detect(form, "buttonXDetectAll_Click");
                // 1200000 µs is frame 12, inside the detected range, and 300000 is frame 3, which
                // has no mosaic.
                Seek(form, 1200000);
                Handle(form, "copyMosaicToolStripMenuItem_Click");
                Seek(form, 300000);
                Handle(form, "Form1_KeyUp", new KeyEventArgs(Keys.V));
                // V pastes the copied region point for point.
                Assert.Equal(form.Ps.Mosaics[12].Points, form.Ps.Mosaics[3].Points);
                Handle(form, "deleteMosaicToolStripMenuItem_Click");
                // Deleting on the current frame leaves it NEGATIVE rather than UNDEFINED.
                Assert.Equal(MosaicState.NEGATIVE, form.Ps.Mosaics[3].State);

                Select(form, 25, 27);
                Handle(form, "pasteMosaicsToolStripMenuItem_Click");
                // Pasting over the selected range 25..27 repeats the region copied from frame 12.
                Assert.Equal(MosaicRect, Bounds(form, 26));
                Handle(form, "dilateMosaicsToolStripMenuItem_Click");
                // Dilating grows each side by 2: 16 − 2 = 14, 64 + 2 = 66 and 48 + 2 = 50.
                Assert.Equal(Rectangle.FromLTRB(14, 14, 66, 50), Bounds(form, 27));
                Handle(form, "erodeMosaicsToolStripMenuItem_Click");
                Handle(form, "erodeMosaicsToolStripMenuItem_Click");
                // Two erosions shrink each side by 4, a net 2 inside the original: 14 + 4 = 18, 66
                // − 4 = 62 and 50 − 4 = 46.
                Assert.Equal(Rectangle.FromLTRB(18, 18, 62, 46), Bounds(form, 25));
                Handle(form, "deleteMosaicsToolStripMenuItem_Click");
                Assert.Equal(MosaicState.NEGATIVE, form.Ps.Mosaics[26].State);
                // Frame 12, outside the selection, keeps its region through the range edits.
                Assert.Equal(MosaicRect, Bounds(form, 12));
            } finally {
                Quit(form);
            }
        }

        [Fact]
        public void SmoothingFillsAGapBetweenTwoRegions()
        {
            Form1 form = MosaicProject();
            try {
                Detect(form, "buttonXDetectAll_Click");
                // Clearing frame 15 opens a one-frame gap between the detected frames 14 and 16.
                Call(form, "setMosaic", 15, null);
                Select(form, 12, 18);
                Handle(form, "buttonXSmooth_Click");
                // Smoothing the selection refills the gap with the neighbours' rectangle, while
                // frame 5, outside the selection, stays NEGATIVE.
                Assert.Equal(MosaicRect, Bounds(form, 15));
                Assert.Equal(MosaicState.NEGATIVE, form.Ps.Mosaics[5].State);
            } finally {
                Quit(form);
            }
        }
    }

    public class MosaicOperatorTests
    {
        static Mosaic Box(int minX, int minY, int maxX, int maxY)
        {
            var m = new Mosaic();
            // AddBox takes inclusive corners followed by the 100×100 frame size.
            new MosaicOperator().AddBox(m, minX, minY, maxX, maxY, 100, 100);
            return m;
        }

        static Rectangle Bounds(Mosaic m)
        {
            int minX, minY, maxX, maxY;
            Assert.True(new MosaicOperator().GetMask(m, null, 100, 100, out minX, out minY, out maxX, out maxY));
            return Rectangle.FromLTRB(minX, minY, maxX + 1, maxY + 1);
        }

        [Fact]
        public void AddingABoxBelowFillsTheRowsBetween()
        {
            Mosaic m = Box(10, 10, 19, 19);
            new MosaicOperator().AddBox(m, 40, 30, 49, 39, 100, 100);
            var mask = new byte[100 * 100];
            int a, b, c, d;
            new MosaicOperator().GetMask(m, mask, 100, 100, out a, out b, out c, out d);
            // Row 25 lies between the boxes' rows 10..19 and 30..39. The mask, indexed y × width +
            // x, is set at x 30 but not at x 50, which is right of both boxes (x 10..19 and
            // 40..49).
            Assert.Equal(1, mask[25 * 100 + 30]);
            Assert.Equal(0, mask[25 * 100 + 50]);
            Assert.Equal(Rectangle.FromLTRB(10, 10, 50, 40), Bounds(m));
        }

        [Fact]
        public void CuttingKeepsTheLargerPart()
        {
            Mosaic m = Box(0, 0, 59, 59);
            // Cutting columns 20..29 leaves 20 columns on the left and 30 on the right, and the
            // right part is kept.
            new MosaicOperator().CutBox(m, 20, 0, 29, 59);
            Assert.Equal(Rectangle.FromLTRB(30, 0, 60, 60), Bounds(m));
            // Cutting rows 10..19 leaves 10 rows above and 40 below, and the lower part is kept.
            new MosaicOperator().CutBox(m, 0, 10, 99, 19);
            Assert.Equal(Rectangle.FromLTRB(30, 20, 60, 60), Bounds(m));
            // Cutting the whole frame leaves nothing, so the state turns NEGATIVE and Points
            // becomes null.
            new MosaicOperator().CutBox(m, 0, 0, 99, 99);
            Assert.Equal(MosaicState.NEGATIVE, m.State);
            Assert.Null(m.Points);
        }

        [Fact]
        public void DilateStaysInTheFrameAndErodeCanEmpty()
        {
            Mosaic m = Box(0, 95, 3, 99);
            // Growing by 2 is clamped at the frame. x 0..3 becomes 0..5 rather than −2..5, and y
            // 95..99 becomes 93..99 rather than 93..101.
            new MosaicOperator().Dilate(m, 2, 100, 100);
            Assert.Equal(Rectangle.FromLTRB(0, 93, 6, 100), Bounds(m));
            // Eroding by 4 empties a region only 6 pixels wide, and the state turns NEGATIVE.
            new MosaicOperator().Erode(m, 4);
            Assert.Equal(MosaicState.NEGATIVE, m.State);
        }

        [Fact]
        public void SmoothAveragesNeighboursAndFillsOnlyGapsBetweenTwo()
        {
            var op = new MosaicOperator();
            Mosaic none = new Mosaic { State = MosaicState.NEGATIVE };
            // With an empty middle and only one neighbour there is no gap between two regions, so
            // null comes back.
            Assert.Null(op.Smooth(Box(0, 0, 9, 9), none, none));
            // Boxes at x 0..9 and 10..19 on either side of the empty middle average to x 5..14.
            Mosaic filled = new Mosaic { State = MosaicState.POSITIVE, Points = op.Smooth(Box(0, 0, 9, 9), none, Box(10, 0, 19, 9)) };
            Assert.Equal(Rectangle.FromLTRB(5, 0, 15, 10), Bounds(filled));
            Mosaic alone = Box(0, 0, 9, 9);
            // When the middle region is present, its points come back unchanged.
            Assert.Equal(alone.Points, op.Smooth(null, alone, none));
        }
    }
}

/*
 * Drives the editor window through its event handlers on generated clips and checks where playback
 * lands. Each test builds a project from an AVI written for it and fires handlers by name. It then
 * reads the position, the time label, the thumbnail boxes and the left pane's bitmap. The form is
 * quit in a finally block, so a failing assertion still shuts the window. Positions are in
 * microseconds, so one frame at 10 per second is 100000.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using mosaiceditor;
using Xunit;
using static mosaiceditor.Tests.TestKit;

namespace mosaiceditor.Tests
{
    public class PlaybackTests
    {
        /// <summary>The pixel the left pane shows at (x, y), read back from its bitmap.</summary>
        static Color Shown(Form1 form, int x, int y)
        {
            return Get<Bitmap>(form, "bmpPicbox1").GetPixel(x, y);
        }

        /// <summary>
        /// The colour generated at (x, y) in a frame: channel 2 goes to red and channel 0 to blue,
        /// the blue-green-red byte order of 24-bit frames.
        /// </summary>
        static Color Expected(int frame, int x, int y)
        {
            return Color.FromArgb(Noise(x, y, frame, 2), Noise(x, y, frame, 1), Noise(x, y, frame, 0));
        }

        [Fact]
        public void SeeksStepsAndThumbnailsFollowThePosition()
        {
            // 600 frames at 10 per second give the 01:00.00 total that the label shows.
            Form1 form = NewProject(WriteAvi(Path.Combine(NewFolder(), "clip.avi"), 32, 24, 600, 10));
            try {
                // a seek on the 28 s strip lands on the frame under the pointer
                var picbox3D = Get<PictureBox>(form, "picbox3D");
                // Half the width of the 28 s strip is 14 s, which is frame 140.
                Handle(form, "picbox3D_Click", new MouseEventArgs(MouseButtons.Left, 1, picbox3D.Width / 2, 5, 0));
                Assert.Equal(14000000, Position(form));
                Assert.Equal(Expected(140, 5, 7), Shown(form, 5, 7));
                Assert.StartsWith("00:14.00 / 01:00.00", Get<Label>(form, "label1").Text);

                // one frame on and one back, by button and by arrow key
                Handle(form, "button3R_Click");
                // One step adds one frame, 100000 µs.
                Assert.Equal(14100000, Position(form));
                Assert.Equal(Expected(141, 5, 7), Shown(form, 5, 7));
                Handle(form, "Form1_KeyUp", new KeyEventArgs(Keys.Left));
                Assert.Equal(14000000, Position(form));

                // the 28 s window moves forward and the thumbnails follow it
                Handle(form, "button2R_Click");
                // The window start moves by its full 28 s and the position keeps its 14 s offset
                // inside it: 28 + 14 = 42 s.
                Assert.Equal(28000000, form.DispData.Pts2);
                Assert.Equal(42000000, Position(form));
                // Assert.Same requires the very image object from the thumbnail list, not an equal
                // copy.
                Assert.Same(form.Ps2.Thumbnails[7].Image, Get<PictureBox>(form, "picbox_thumb1").Image);
                Handle(form, "button2L_Click");
                Assert.Same(form.Ps2.Thumbnails[0].Image, Get<PictureBox>(form, "picbox_thumb1").Image);

                // the whole-video strip seeks too
                var picbox2D = Get<PictureBox>(form, "picbox2D");
                // The last pixel column of the whole-video strip maps near the 60 s end, so only a
                // lower bound is checked.
                Handle(form, "picbox2D_Click", new MouseEventArgs(MouseButtons.Left, 1, picbox2D.Width - 1, 5, 0));
                Assert.True(Position(form) > 55000000);
            } finally {
                Quit(form);
            }
        }

        [Fact]
        public void LoopPlaysAndPauseStops()
        {
            // 100 frames at 10 per second make a 10 s clip, longer than the 1.5 s the loop is left
            // running.
            Form1 form = NewProject(WriteAvi(Path.Combine(NewFolder(), "clip.avi"), 32, 24, 100, 10));
            try {
                Handle(form, "buttonXLoopAll_Click");
                Assert.Equal(Form1.AppState.OPEN_LOOP, form.appState);
                Wait(1500);
                Assert.True(Position(form) > 0);
                Handle(form, "buttonXPause_Click");
                long paused = Position(form);
                Wait(700);
                // After the 700 ms wait, the display is updated before comparing, so playback that
                // kept running would show a moved position.
                Call(form, "updateDisplay");
                Assert.Equal(paused, Position(form));
                Assert.Equal(Form1.AppState.OPEN_PAUSE, form.appState);
            } finally {
                Quit(form);
            }
        }
    }
}

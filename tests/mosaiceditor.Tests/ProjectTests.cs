/*
 * Checks the project life cycle through the window's own handlers. It covers the empty start state
 * and the bound video engine answering from a real file. It then creates, saves, closes and
 * reopens a project, and refuses a cancelled drop or a file that is not a project. Dialogs and
 * message boxes are answered by callbacks registered before the handler that shows them, since a
 * modal box keeps that handler from returning until it closes. Every test quits the form in a
 * finally block.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using mosaiceditor;
using Xunit;
using static mosaiceditor.Tests.TestKit;

namespace mosaiceditor.Tests
{
    public class ProjectTests
    {
        [Fact]
        public void MainWindowStartsClosedWithEngineBound()
        {
            Form1 form = StartForm();
            try {
                Assert.Equal("モザイク奉行", form.Text);
                var menu = (MenuStrip)form.MainMenuStrip;
                Assert.Equal(new[] { "ファイル", "1フレームの編集", "選択範囲の編集", "動画全体の編集", "ヘルプ" },
                    menu.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray());
                // With no project open, the save and close items and the save button start
                // disabled, while the new-project item stays enabled.
                Assert.False(Get<ToolStripMenuItem>(form, "saveProjectToolStripMenuItem").Enabled);
                Assert.False(Get<ToolStripMenuItem>(form, "closeProjectToolStripMenuItem").Enabled);
                Assert.False(Get<ToolStripButton>(form, "toolStripButton_save").Enabled);
                Assert.True(Get<ToolStripMenuItem>(form, "newProjectToolStripMenuItem").Enabled);
                Assert.Equal(4, Get<DevComponents.AdvTree.AdvTree>(form, "advTree1").Columns.Count);

                // the engine is bound and answers from a real file
                Assert.Equal(0, Get<int>(form, "dllLoadError"));
                string video = WriteAvi(Path.Combine(NewFolder(), "clip.avi"), 64, 48, 25, 10);
                ((Delegate)Get(form, "DllMainOpen")).DynamicInvoke(video);
                var info = new STVideoInfo();
                // The info value goes in an object array because DynamicInvoke writes a by-ref or
                // out argument back into the array, not into the local. It is read back from
                // args[0] below.
                var args = new object[] { info };
                ((Delegate)Get(form, "DllMainGetVideoInfo")).DynamicInvoke(args);
                info = (STVideoInfo)args[0];
                Assert.Equal(64, info.Width);
                Assert.Equal(48, info.Height);
                // Duration is in microseconds: 25 frames at 10 per second is 2.5 s, 2500000.
                Assert.Equal(2500000, info.Duration);
                // 54 bytes of bitmap file and info header plus 64 pixels × 3 bytes × 48 rows =
                // 9216, 9270 in all. Each 192-byte row is already a multiple of 4, so no row
                // padding is added.
                Assert.Equal(54 + 64 * 3 * 48, info.ImageSize);
                ((Delegate)Get(form, "DllMainCloseRequest")).DynamicInvoke();
            } finally {
                Quit(form);
            }
        }

        [Fact]
        public void NewProjectIsSavedClosedAndOpenedAgain()
        {
            string folder = NewFolder();
            string video = WriteAvi(Path.Combine(folder, "clip.avi"), 64, 48, 90, 10);
            Form1 form = NewProject(video);
            // The project goes into a new folder beside the video, named after it, and the project
            // and thumbnail files take the video's name too.
            string project = Path.Combine(folder, "clip", "clip.mosa");
            try {
                Assert.True(File.Exists(project));
                Assert.True(File.Exists(Path.Combine(folder, "clip", "clip.thm")));
                // The 90-frame clip yields 91 mosaic entries.
                Assert.Equal(91, form.Ps.Mosaics.Length);
                Assert.All(form.Ps2.Thumbnails.Take(3), t => Assert.NotNull(t.Image));
                Assert.True(Get<ToolStripMenuItem>(form, "saveProjectToolStripMenuItem").Enabled);

                var region = new Mosaic { State = MosaicState.POSITIVE, Points = new[] { new System.Drawing.Point(3, 4), new System.Drawing.Point(9, 4) } };
                // Frame 5 gets a two-point region, so the reopened project can be checked for it.
                Call(form, "setMosaic", 5, region);
                Handle(form, "saveProjectToolStripMenuItem_Click");
                // Registered after the save returns, this answers No to the box that the close
                // handler raises.
                AnswerMessageBox(DialogResult.No);
                Handle(form, "closeProjectToolStripMenuItem_Click");
                Assert.Equal(Form1.AppState.CLOSE, form.appState);
                Assert.False(Get<ToolStripMenuItem>(form, "closeProjectToolStripMenuItem").Enabled);

                // Dropping the saved project file reopens it paused, with frame 5's region and the
                // thumbnails restored.
                Drop(form, project);
                Assert.Equal(Form1.AppState.OPEN_PAUSE, form.appState);
                Assert.Equal(MosaicState.POSITIVE, form.Ps.Mosaics[5].State);
                Assert.Equal(region.Points, form.Ps.Mosaics[5].Points);
                Assert.NotNull(form.Ps2.Thumbnails[1].Image);
            } finally {
                Quit(form);
            }
        }

        [Fact]
        public void CancelInDialog1LeavesNothing()
        {
            string folder = NewFolder();
            string video = WriteAvi(Path.Combine(folder, "clip.avi"), 64, 48, 10, 10);
            Form1 form = StartForm();
            try {
                // Cancelling Dialog1 during the drop must leave the window closed and create no
                // project folder beside the video.
                Answer(f => f is Dialog1, f => f.CancelButton.PerformClick());
                Drop(form, video);
                Assert.Equal(Form1.AppState.CLOSE, form.appState);
                Assert.False(Directory.Exists(Path.Combine(folder, "clip")));
            } finally {
                Quit(form);
            }
        }

        [Fact]
        public void FileThatIsNotAProjectIsRefused()
        {
            string file = Path.Combine(NewFolder(), "broken.mosa");
            File.WriteAllText(file, "not a project");
            Form1 form = StartForm();
            try {
                // The OK answer dismisses the box that the drop raises for a text file named like
                // a project, and the window stays closed.
                AnswerMessageBox(DialogResult.OK);
                Drop(form, file);
                Assert.Equal(Form1.AppState.CLOSE, form.appState);
                Assert.False(Get<ToolStripMenuItem>(form, "saveProjectToolStripMenuItem").Enabled);
            } finally {
                Quit(form);
            }
        }

        [Fact]
        public void AboutShowsTheTrialDialog()
        {
            Form1 form = StartForm();
            try {
                string title = null;
                // The title is read inside the callback because the dialog is gone once the click
                // closes it and the handler returns.
                Answer(f => f is DialogAbout, f => { title = f.Controls["labelTitle"].Text; f.CancelButton.PerformClick(); });
                Handle(form, "aboutToolStripMenuItem_Click");
                Assert.Equal("モザイク奉行（体験版）", title);
            } finally {
                Quit(form);
            }
        }
    }
}

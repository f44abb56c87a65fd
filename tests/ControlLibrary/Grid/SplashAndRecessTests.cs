/*
 * Tests two controls. The splash screen runs on its own thread and takes its logo from the shared
 * icon store, or else from an Image folder under the current directory. The recess editor is a row
 * of picture boxes whose choice is set by a click or an arrow key, and it reports the choice by
 * closing the editor service's drop-down. Until polls a condition for about five seconds, because
 * the splash form is created and updated on another thread.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Common;
using ControlLibrary;
using Xunit;

namespace Tests
{
    public class SplashAndRecessTests
    {
        private const string Logo = "Fenneren_Logo.jpg";

        /// <summary>
        /// Polls every 50 ms for up to 100 tries, then checks once more, so the last state decides
        /// the result.
        /// </summary>
        private static bool Until(Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++) Thread.Sleep(50);
            return done();
        }

        [Fact]
        public void SplashScreenShowsTheStoredLogoAndStatusThenFadesOutOnClose()
        {
            Hashtable store = ResourceProvider.Instance.IconStore;
            Bitmap logo = new Bitmap(120, 80);
            // A bitmap stored under the logo key lets the splash skip the file system. The finally
            // block removes it again, so other tests see the store unchanged.
            store[Logo] = logo;
            try
            {
                SplashScreen.ShowSplashScreen(null);
                // The private static thread is read now, because CloseForm clears the form
                // references while the thread still has to be joined.
                Thread thread = (Thread)typeof(SplashScreen).GetField("splashThread", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                Assert.True(Until(() => SplashScreen.SplashForm != null && SplashScreen.SplashForm.Visible));
                SplashScreen form = SplashScreen.SplashForm;
                SplashScreen.SetStatus("Loading");
                // The label is updated on the splash thread, so its text is polled rather than
                // checked at once.
                Assert.True(Until(() => form.Controls["lblStatus"].Text == "Loading"));
                Assert.Same(logo, form.BackgroundImage);

                SplashScreen.CloseForm();
                // CloseForm resets the static form and the initialised flag straight away. Join
                // and IsDisposed then show that the splash thread ended and the form was freed.
                Assert.Equal(new object[] { null, false }, new object[] { SplashScreen.SplashForm, SplashScreen.SplashScreenInitialised });
                Assert.True(thread.Join(10000));
                Assert.True(form.IsDisposed);
            }
            finally
            {
                store.Remove(Logo);
            }
        }

        [Fact]
        public void WithoutAStoredLogoTheSplashReadsTheImageFolderAndFailsWhenItIsMissing()
        {
            // A fresh temp folder with an empty Image subfolder becomes the current directory. The
            // splash finds no logo file on the first try and a 60 by 40 one on the second.
            string dir = Path.Combine(Path.GetTempPath(), "grid-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "Image"));
            string before = Environment.CurrentDirectory;
            try
            {
                Environment.CurrentDirectory = dir;
                Assert.Throws<FileNotFoundException>(() => new SplashScreen());
                using (Bitmap bmp = new Bitmap(60, 40))
                    bmp.Save(Path.Combine(dir, "Image", Logo), ImageFormat.Jpeg);
                // The splash takes its client size from the image it loaded.
                using (SplashScreen splash = new SplashScreen())
                    Assert.Equal(new Size(60, 40), splash.ClientSize);
            }
            finally
            {
                Environment.CurrentDirectory = before;
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Counts CloseDropDown calls so the test can see when the editor finishes a choice; the
        /// other members do nothing.
        /// </summary>
        private class EditorService : IWindowsFormsEditorService
        {
            public int Closed;
            public void CloseDropDown() { Closed++; }
            public void DropDownControl(Control control) { }
            public DialogResult ShowDialog(Form dialog) { return DialogResult.None; }
        }

        [Fact]
        public void RecessEditorTakesAClickedPictureOrArrowKeysAndClosesTheDropDown()
        {
            EditorService service = new EditorService();
            using (Form f = new Form())
            {
                RecessEditorControl editor = new RecessEditorControl(service);
                f.Controls.Add(editor);
                f.Show();
                // A new editor starts at recess 2.
                Assert.Equal(2, editor.Recess);
                GridKit.Click(GridKit.Get<PictureBox>(editor, "hcRecessPictureBox"));
                // Clicking hcRecessPictureBox sets recess 3 and closes the drop-down once.
                Assert.Equal(new[] { 3, 1 }, new[] { editor.Recess, service.Closed });

                string seen = "";
                // Starting from 3, Left steps to 2, then 0, then wraps to 5. Right wraps from 5
                // back to 0, then moves to 2, and Up changes nothing.
                foreach (Keys k in new[] { Keys.Left, Keys.Left, Keys.Left, Keys.Right, Keys.Right, Keys.Up })
                {
                    GridKit.Key(editor, "OnKeyUp", k);
                    seen += editor.Recess;
                }
                Assert.Equal("205022", seen);

                using (Bitmap bmp = new Bitmap(editor.Width, editor.Height))
                {
                    editor.DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));
                    // The dotted frame runs 2 pixels outside the chosen picture, the second one.
                    Func<int, int, bool> gray = (x, y) => bmp.GetPixel(x, y).ToArgb() == Color.Gray.ToArgb();
                    // The keys end at recess 2, whose picture is hlRecessPictureBox. The column
                    // beside noRecessPictureBox must show no gray at all.
                    int chosen = GridKit.Get<PictureBox>(editor, "hlRecessPictureBox").Left - 2;
                    int first = GridKit.Get<PictureBox>(editor, "noRecessPictureBox").Left - 2;
                    int framed = 0, other = 0;
                    for (int y = 0; y < bmp.Height; y++)
                    {
                        if (gray(chosen, y)) framed++;
                        if (gray(first, y)) other++;
                    }
                    // A dotted line leaves gaps, so the test only asks for more than 10 gray
                    // pixels rather than a full column.
                    Assert.Equal(new object[] { true, 0 }, new object[] { framed > 10, other });
                }
                f.Close();
            }
        }

        [Fact]
        public void WithoutAnEditorServiceAClickSetsTheValueAndThenFails()
        {
            using (RecessEditorControl editor = new RecessEditorControl())
            {
                // The click stores recess 0 before the call on the absent editor service throws,
                // so the value stays set after the exception.
                Assert.Throws<NullReferenceException>(() => GridKit.Click(GridKit.Get<PictureBox>(editor, "noRecessPictureBox")));
                Assert.Equal(0, editor.Recess);
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BaseForms;
using Common;
using Xunit;

namespace Tests
{
    public class BaseFormTests
    {
        private class Orders : BaseForm
        {
            public readonly TextBox Box = new TextBox();
            public int Loads, Adapted;

            public Orders()
            {
                Controls.Add(Box);
                PreLoadEvent += (s, e) => Loads++;
            }

            public override string ViewName { get { return "Orders"; } }

            protected override void AdaptToChangedSettings() { Adapted++; }
        }

        /// <summary>Esc as the focused control's window gets it.</summary>
        private static void Esc(Control c)
        {
            GridKit.Call(typeof(Control), c, "WndProc", Message.Create(c.Handle, 0x100, (IntPtr)Keys.Escape, IntPtr.Zero));
        }

        [Fact]
        public void EscOnAFocusedChildAsksToCloseAndNoKeepsTheForm()
        {
            using (Orders f = new Orders())
            {
                f.Show();
                f.Box.Focus();
                Assert.Equal(new object[] { "Orders", 1 }, new object[] { f.Text, f.Loads });
                Func<string> no = GridKit.Answer("Orders", DialogResult.No);
                Esc(f.Box);
                Assert.Equal(new object[] { "Close Orders?", true }, new object[] { no(), f.Visible });
                Func<string> yes = GridKit.Answer("Orders", DialogResult.Yes);
                Esc(f.Box);
                Assert.Equal(new object[] { "Close Orders?", true }, new object[] { yes(), f.IsDisposed });
            }
        }

        [Fact]
        public void EscIsIgnoredWithCloseOnEscOffAndClosesUnaskedWithTheQuestionOff()
        {
            using (Orders f = new Orders { CloseOnEsc = false })
            {
                f.Show();
                Esc(f.Box);
                Assert.True(f.Visible);
                f.CloseOnEsc = true;
                f.ShowMessageBoxOnCLosing = false;
                Esc(f.Box);
                Assert.True(f.IsDisposed);
            }
        }

        [Fact]
        public void EscClosesOnlyTheActiveMdiChild()
        {
            using (Form parent = new Form { IsMdiContainer = true })
            {
                Orders first = new Orders { MdiParent = parent, ShowMessageBoxOnCLosing = false };
                Orders second = new Orders { MdiParent = parent, ShowMessageBoxOnCLosing = false };
                parent.Show();
                first.Show();
                second.Show();
                first.Activate();
                Esc(second.Box);
                Assert.False(second.IsDisposed);
                Esc(first.Box);
                Assert.Equal(new[] { true, false }, new[] { first.IsDisposed, second.IsDisposed });
                parent.Close();
            }
        }

        [Fact]
        public void TitleBarTogglesRestoreBorderAndTitleAndSettingsReachTheForm()
        {
            using (Orders f = new Orders { FormBorderStyle = FormBorderStyle.Sizable })
            {
                f.Show();
                f.ToggleTitleBar(false);
                f.ToggleTitleBar(false);
                Assert.Equal(new object[] { false, FormBorderStyle.None, false }, new object[] { f.HasTitleBar, f.FormBorderStyle, f.ControlBox });
                f.ToggleTitleBar(true);
                Assert.Equal(new object[] { true, FormBorderStyle.Sizable, true, "Orders" }, new object[] { f.HasTitleBar, f.FormBorderStyle, f.ControlBox, f.Text });
                f.ToggleTitleBar(false, FormBorderStyle.FixedToolWindow);
                Assert.Equal(FormBorderStyle.FixedToolWindow, f.FormBorderStyle);
                f.SettingsChanged(null, EventArgs.Empty);
                Assert.Equal(1, f.Adapted);
                f.ShowMessageBoxOnCLosing = false;
                f.Close();
            }
        }

        private class Editor : BaseFormInteractive
        {
            public readonly TextBox Price = new TextBox(), Qty = new TextBox();
            public readonly List<string> Steps = new List<string>();
            public string Error;

            public Editor()
            {
                panelControls.Controls.Add(Price);
                panelControls.Controls.Add(Qty);
                ShowMessageBoxOnCLosing = false;
                Show();
            }

            public override string ViewName { get { return "Order"; } }

            public bool RefreshAfterUpdate { set { m_RefreshAfterUpdate = value; } }

            /// <summary>The status line after its time stamp.</summary>
            public string Status { get { string t = tlStripMessageLabel.Text; return t.Substring(t.IndexOf(')') + 1); } }

            public ErrorProvider Errors { get { return GridKit.Get<ErrorProvider>(this, "m_ErrorProvider"); } }

            public ToolStripMenuItem TitleBarItem { get { return titleBarToolStripMenuItem; } }

            public void Save() { InitiateUpdate(); }

            public void Result(bool success, string message)
            {
                OnUpdatedEventHandler(this, new UsableEventArgs(new OperationResult(success) { Message = message }));
            }

            protected override bool ValidateOnSubmit(out Control errorCtrl, out string errorString)
            {
                errorCtrl = Error == null ? null : Qty;
                errorString = Error;
                return Error == null;
            }

            protected override void LockControls() { Steps.Add("lock"); Price.Enabled = false; }
            protected override void UnLockControls() { Steps.Add("unlock"); Price.Enabled = true; }
            protected override void UpdateInfo(object sender, EventArgs e) { Steps.Add("save " + Status + " " + Price.Enabled); }
            protected override void Updated(object sender, EventArgs e) { Steps.Add("updated"); }
            protected override void Refreshed(object sender, EventArgs e) { Steps.Add("refreshed " + ((UsableEventArgs)e).Args + " " + Status); }
        }

        [Fact]
        public void ASaveAsksThenLocksShowsSavingAndTheResultUnlocksAndReloads()
        {
            using (Editor f = new Editor())
            {
                f.SetObject("order 7");
                Func<string> yes = GridKit.Answer("Order", DialogResult.Yes);
                f.Save();
                Assert.Equal("Save changes?", yes());
                f.Result(false, "Refused");
                Assert.Equal(new object[] { "Refused", true }, new object[] { f.Status, f.Price.Enabled });
                f.RefreshAfterUpdate = true;
                f.Result(true, "Saved");
                Assert.Equal("refreshed order 7 Refreshing...|lock|save Saving... False|unlock|updated|unlock|refreshed order 7 Refreshing...", string.Join("|", f.Steps));
                Assert.Equal("", f.Status);
                f.SetObject(null);
                Assert.Equal(7, f.Steps.Count);
                f.Close();
            }
        }

        [Fact]
        public void FailedValidationMarksAndFocusesTheControlAndNoSavesNothing()
        {
            using (Editor f = new Editor { Error = "Qty required" })
            {
                f.Activate();
                Func<string> asked = GridKit.Answer("Order", DialogResult.No);
                f.Save();
                Assert.Equal(new object[] { "Qty required", true }, new object[] { f.Errors.GetError(f.Qty), f.Qty.Focused });
                GridKit.Key(f.Qty, "OnKeyDown", Keys.A);
                Assert.Equal("", f.Errors.GetError(f.Qty));

                f.Error = null;
                f.Save();
                Assert.Equal(new object[] { "Save changes?", 0 }, new object[] { asked(), f.Steps.Count });
                f.Close();
            }
        }

        [Fact]
        public void TheTitleBarMenuItemHidesAndShowsTheTitleBar()
        {
            using (Editor f = new Editor())
            {
                f.TitleBarItem.PerformClick();
                Assert.Equal(new object[] { false, false, FormBorderStyle.None }, new object[] { f.HasTitleBar, f.TitleBarItem.Checked, f.FormBorderStyle });
                f.TitleBarItem.PerformClick();
                Assert.Equal(new object[] { true, true, "Order" }, new object[] { f.HasTitleBar, f.TitleBarItem.Checked, f.Text });
                f.Close();
            }
        }
    }
}

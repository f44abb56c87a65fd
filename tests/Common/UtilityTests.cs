/*
 * Covers the utility classes: order-number stamping, base-36 unique codes, command-line and
 * name/value parsing, enum texts, special-character checks, resources and operation results. The
 * form tests open real Windows Forms windows and close them from event handlers, so the calls that
 * show a window can return and the test can finish. Each stamping class is driven with a fixed
 * date and system number so its expected counters are exact.
 */
using System;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using Common;
using Xunit;

namespace Tests
{
    public class UtilityTests
    {
        [Fact]
        public void Stamping2BuildsOrderNumbersFromItsParts()
        {
            // The leading digit comes from the second argument, 1 here; the evaluator below uses 2
            // and gets a leading 2. The trailing digits are a counter that starts at 1.
            Stamping2 stamp = new Stamping2(new DateTime(2000, 1, 5, 12, 0, 0), 1, 7);
            Assert.Equal(1005070000001d, stamp.GetCounter());
            Assert.Equal(1005070000002d, stamp.GetCounter());
            // Setting StartCounter moves the counter part to 40 while the rest of the number stays
            // the same.
            stamp.StartCounter = 40;
            Assert.Equal(1005070000040d, stamp.GetCounter());
            stamp.StampNo = 9;
            // Once StampNo is set, the next value is StampNo plus one, 10, with no other parts.
            Assert.Equal(10d, stamp.GetCounter());
            Assert.Equal(2005070000000d, Stamping2.GetOrderEvaluator(new DateTime(2000, 1, 5, 12, 0, 0), 2, 7));
            // A second argument of 100 and a SettlementNo of 10 are both rejected with
            // OMSException.
            Assert.Throws<OMSException>(() => new Stamping2(DateTime.Now, 100));
            Assert.Throws<OMSException>(() => stamp.SettlementNo = 10);
        }

        [Fact]
        public void Stamping1CountsOnFromDateAndSystem()
        {
            Stamping1 stamp = new Stamping1(new DateTime(2024, 3, 5), 7);
            Assert.Equal(202403058d, stamp.GetCounter());
            // Setting StampNo to 0 doesn't restart the sequence: the next value is one more than
            // the last.
            stamp.StampNo = 0;
            Assert.Equal(202403059d, stamp.GetCounter());
        }

        [Fact]
        public void StampingStopsOnItsHiddenFormats()
        {
            Stamping stamp = new Stamping(new DateTime(2000, 1, 5), 7);
            // GetCounter throws a FormatException until StampNo is set; afterwards it returns
            // StampNo plus one, 42.
            Assert.Throws<FormatException>(() => stamp.GetCounter());
            stamp.StampNo = 41;
            Assert.Equal(42d, stamp.GetCounter());
            Assert.Throws<OMSException>(() => new Stamping(DateTime.Now, 0));
        }

        [Fact]
        public void UniqueNessCountsInBaseThirtySix()
        {
            UniqueNess unique = new UniqueNess();
            unique.UniqueString = "0000Y";
            // Incrementing carries in base 36: Y goes to Z, and Z rolls over to 0 with a carry,
            // giving 00010.
            Assert.Equal("0000Z", unique.GetUniqueCode());
            Assert.Equal("00010", unique.GetUniqueCode());
            // Lower-case text is rejected.
            Assert.Throws<Exception>(() => unique.UniqueString = "abc");
            unique.UniqueNumber = 99999;
            // A number of 99999 makes GetUniqueID return -1.
            Assert.Equal(-1, unique.GetUniqueID());
        }

        [Fact]
        public void CommandLineArgsRoundTrip()
        {
            CommandLineArgs args = new CommandLineArgs { AppId = 3, PSCId = 4, ReceivePath = "in", SendPath = "out", DBServer = "srv", Database = "oms", User = "ann", Password = "pw", PSCFlag = 1 };
            string text = args.ToString();
            // Each field is written as Name~Value with a trailing space, in a fixed order.
            Assert.Equal("AppId~3 PSCId~4 ReceivePath~in SendPath~out DBServer~srv Database~oms User~ann Password~pw PSCFlag~1 ", text);
            CommandLineArgs parsed = new CommandLineArgs();
            parsed.Parse(text);
            Assert.Equal("ann", parsed.User);
            Assert.Equal(3, parsed.AppId);
            // The array overload sets only the named fields from each Name~Value element.
            parsed.Parse(new[] { "AppId~9", "User~bob" });
            Assert.Equal(9, parsed.AppId);
            Assert.Equal("bob", parsed.User);
            Assert.Throws<NullReferenceException>(() => new CommandLineArgs().ToString());
        }

        [Fact]
        public void NameValuePairsParseAndPrint()
        {
            NameValuePairs pairs = new NameValuePairs('=', ';');
            // The empty segment and the segment with no "=" are both dropped, so only a and b are
            // kept.
            pairs.Parse("a=1;b=2;;broken");
            Assert.Equal("1", pairs["a"]);
            // Each pair is printed with its separator after it, including the last.
            Assert.Equal("a=1;b=2;", pairs.ToString());
            Assert.Equal(string.Empty, new NameValuePairs('=', ';').ToString());
        }

        [Fact]
        public void EnumTextsConvertBothWays()
        {
            // Underscores become spaces with only the first letter of each word capitalised, and
            // Parse turns the text back into the enum name.
            Assert.Equal("Local Public", EnumToStringConvertor.GetString(MSMQ_LOCATION.LOCAL_PUBLIC));
            Assert.Equal("LOCAL_PUBLIC", EnumToStringConvertor.Parse("Local Public"));
        }

        [Fact]
        public void GenericMethodsKnowTheKeyboardSpecialCharacters()
        {
            GenericMethods methods = new GenericMethods();
            Assert.Equal("/`~!@#$%^&*(),_+-={}|[]\\:\";'<>?.", new string(methods.CharArray));
            Assert.True(methods.IsSpecialChar('\''));
            Assert.Equal("a_b_c", methods.ReplacespecialChars("a\\b'c", "_"));
            // The number is a minimum count: "a!b@" has two special characters and passes, "a!b"
            // has one and fails.
            Assert.True(methods.HasSpecialChars("a!b@", 2));
            Assert.False(methods.HasSpecialChars("a!b", 2));
            // 92 is the ASCII backslash, which is in the special-character set.
            Assert.True(methods.HasSpecialChars(new byte[] { 65, 92 }));
            // Three items split into parts of two give lengths 2 and 1.
            Assert.Equal(new[] { 2, 1 }, Array.ConvertAll(GenericMethods.GetListInParts(new[] { 1, 2, 3 }, 2), a => a.Length));
            Assert.Equal("12.5", GenericMethods.GetUIString(12.5));
            byte[] buffer = new byte[8];
            // Writes a long into the 8-byte buffer and reads the same value back.
            GenericMethods.SetLong(buffer, 77);
            Assert.Equal(77, GenericMethods.GetLong(buffer));
        }

        [Fact]
        public void ResourcesAndResultsServeCallers()
        {
            ResourceMgr strings = new ResourceMgr(new ResourceManager("Common.ObjectRuntimeTracker", typeof(ResourceMgr).Assembly));
            Assert.Null(strings.GetString("missing"));
            // The argument doesn't select a different manager: the same instance comes back each
            // time.
            Assert.Same(ResourceMgr.GetResourceManager("a"), ResourceMgr.GetResourceManager("b"));

            OperationResult result = new OperationResult(true) { Obj = 5 };
            OperationResult copy = (OperationResult)result.Clone();
            Assert.True(copy.Success);
            Assert.Equal(5, copy.Obj);
            // OperationalState stays FAILED even though the result was built with success true, so
            // it is not derived from Success.
            Assert.Equal(OperationState.FAILED, copy.OperationalState);
            Assert.Equal("x", new UsableEventArgs("x").Args);
        }
    }

    public class FormTests
    {
        [Fact]
        public void ObjectRuntimeTrackerShowsTheObjectTree()
        {
            ObjectRuntimeTracker tracker = new ObjectRuntimeTracker();
            Assert.Equal(new Size(16, 16), tracker.Icon.Size);
            string root = null;
            int children = 0;
            // The form blocks while shown, so the tree is read and the form closed from its Shown
            // event.
            tracker.Shown += (s, e) =>
            {
                TreeView tree = Find<TreeView>(tracker);
                root = tree.Nodes[0].Text;
                children = tree.Nodes[0].Nodes.Count;
                tracker.Close();
            };
            tracker.Inspect(new DBInfo("srv", "oms", "ann", "pw"));
            // The assertions after Inspect rely on Inspect returning only after the Shown handler
            // has run and closed the form. The root node uses the object's ToString text.
            Assert.Equal("Server=srv|Initial Catalog=oms|User ID=ann|password=pw", root);
            Assert.True(children >= 4);
        }

        /// <summary>
        /// Searches the control tree depth first and returns the first control of type T, or null
        /// if there is none.
        /// </summary>
        static T Find<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T t) return t;
                T inner = Find<T>(c);
                if (inner != null) return inner;
            }
            return null;
        }

        [Fact]
        public void GetMessageBoxShowsTheTextUnderTheCaption()
        {
            string seen = null;
            // A Windows Forms timer ticks on the UI thread through the message loop that the modal
            // box runs, so it can find and close the box while GetMessageBox blocks.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Text != "Orders") continue;
                    timer.Stop();
                    seen = f.Text;
                    f.Close();
                    break;
                }
            };
            timer.Start();
            // Returns only after the timer has closed the form whose caption is "Orders".
            GenericMethods.GetMessageBox("Saved", "Orders");
            Assert.Equal("Orders", seen);
        }

        [Fact]
        public void IconStoreLoadsTheImagesOfAFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "common-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // A 2 by 3 bitmap, so a height of 3 shows the image itself was loaded.
            using (Bitmap bmp = new Bitmap(2, 3))
                bmp.Save(Path.Combine(folder, "buy.bmp"));
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "not an image");
            ResourceProvider.Instance.InitialiseIconStore(folder);
            Assert.Equal(3, ((Bitmap)ResourceProvider.Instance.IconStore["buy.bmp"]).Height);
            // The text file is skipped, so only image files are stored, keyed by file name.
            Assert.False(ResourceProvider.Instance.IconStore.ContainsKey("notes.txt"));
            // A folder that doesn't exist makes the loader throw.
            Assert.Throws<Exception>(() => ResourceProvider.Instance.InitialiseIconStore(Path.Combine(folder, "none")));
        }
    }
}

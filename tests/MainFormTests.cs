using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace memoCalc.Tests
{
    /// <summary>
    /// The jobs of a shown MainForm, driven through its real buttons, display and history.
    /// </summary>
    [TestFixture]
    public class MainFormTests
    {
        private MainForm form;

        [SetUp]
        public void SetUp()
        {
            // ru-RU fixes the comma separator seen in results such as "0,25".
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-RU");
            form = new MainForm();
            // Showing and pumping messages creates the handles and finishes layout before tests
            // read Visible, Height or Top.
            form.Show();
            Application.DoEvents();
        }

        [TearDown]
        public void TearDown()
        {
            form.Dispose();
        }

        private T Find<T>(string name) where T : Control
        {
            // This searches nested panels too and throws when no control has that name.
            return (T)form.Controls.Find(name, true)[0];
        }

        private string Display { get { return Find<TextBox>("txtWatch").Text; } }
        private string Sign { get { return Find<Label>("lab1").Text; } }
        private string[] History { get { return form.listLog.Items.Cast<object>().Select(i => i.ToString()).ToArray(); } }

        /// <summary>Clicks the keypad: digits, "." and + - * / = C.</summary>
        private void Press(string keys)
        {
            foreach (char key in keys)
                Click(Char.IsDigit(key) ? "btNum" + key
                      : new[] { "btPlus", "btMinus", "btMultiply", "btDivide", "btCount", "btClear", "btDot" }["+-*/=C.".IndexOf(key)]);
        }

        private void Click(string button)
        {
            Find<Button>(button).PerformClick();
        }

        /// <summary>Types into the display: each key goes to the box's own WndProc as WM_CHAR.</summary>
        private void Type(string keys)
        {
            TextBox box = Find<TextBox>("txtWatch");
            foreach (char key in keys)
                Raise(box, "WndProc", Message.Create(box.Handle, 0x0102, (IntPtr)key, IntPtr.Zero));
        }

        /// <summary>Calls a protected Control method, as real input does.</summary>
        private static void Raise(Control control, string method, params object[] args)
        {
            // Invoke dispatches virtually, so a TextBox override of WndProc runs.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, args);
        }

        [Test]
        public void StartsWithItsResources()
        {
            Assert.IsTrue(form.Visible);
            Assert.IsNotNull(Find<Button>("btSQRT").Image);
        }

        [Test]
        public void KeypadEntersNumber()
        {
            Press("12.5");
            Assert.AreEqual("12.5", Display);
        }

        [Test]
        public void BinaryOperationShowsAndLogsResult()
        {
            Press("12+3=");
            Assert.AreEqual("15", Display);
            Assert.AreEqual("=", Sign);
            CollectionAssert.AreEqual(new[] { "12", "+", "3", " = ", "15" }, History);
        }

        [Test]
        public void UnaryOperationsShowResultAtOnce()
        {
            Press("9"); Click("btSQRT");
            Assert.AreEqual("3", Display); Assert.AreEqual("√", Sign);
            Press("C4"); Click("bt1x");
            Assert.AreEqual("0,25", Display); Assert.AreEqual("1/x", Sign);
            Press("C2"); Click("btPlusMinus");
            Assert.AreEqual("-2", Display); Assert.AreEqual("+/-", Sign);
        }

        [Test]
        public void ClearEmptiesDisplayAndOperand()
        {
            Press("7C");
            Assert.AreEqual("", Display);
            Press("3=");
            Assert.AreEqual("3", Display);
        }

        [Test]
        public void TypedNumberKeepsOperandInStepWithBox()
        {
            // Backspace drops the 2 and the letter is refused, so the box reads "13". Pressing =
            // must then give 13 as well.
            Type("12\b3a");
            Assert.AreEqual("13", Display);
            Press("=");
            Assert.AreEqual("13", Display);
        }

        [Test]
        public void TypedLeadingAndSecondDotsAreRefused()
        {
            // The leading dot and every dot after the first are refused, leaving "5.5".
            Type(".5.5.");
            Assert.AreEqual("5.5", Display);
        }

        [Test]
        public void TypedOperatorsAndEnterShowAndLogResult()
        {
            // Enter acts as =: 5*4 gives 20, then 20-2 gives 18.
            Type("5*4-2\r");
            Assert.AreEqual("18", Display);
            Assert.AreEqual("=", Sign);
            Assert.Contains("18", History);
        }

        [Test]
        public void AfterResultDigitStartsNewNumberAndOperatorGoesOn()
        {
            // After =, a digit starts a fresh 7. Then 7+1 gives 8 and 8+1 gives 9, and a digit
            // after √ replaces the result too.
            Press("2+3=7");
            Assert.AreEqual("7", Display);
            Press("+1=+1=");
            Assert.AreEqual("9", Display);
            Click("btSQRT"); Press("4");
            Assert.AreEqual("4", Display);
        }

        [Test]
        public void DoubleClickedHistoryNumberIsReused()
        {
            // The +/- result "-2" is logged, then C empties the display so the double-click must
            // restore it. After that -2+5 gives 3.
            Press("2"); Click("btPlusMinus"); Press("C");
            form.listLog.SelectedIndex = form.listLog.Items.IndexOf("-2");
            Raise(form.listLog, "OnDoubleClick", EventArgs.Empty);
            Assert.AreEqual("-2", Display);
            Press("+5=");
            Assert.AreEqual("3", Display);
            // A double-clicked operator is not a number and leaves the display unchanged.
            form.listLog.SelectedIndex = form.listLog.Items.IndexOf("+");
            Raise(form.listLog, "OnDoubleClick", EventArgs.Empty);
            Assert.AreEqual("3", Display);
        }

        /// <summary>Right-clicks the display and clicks an item of the menu that opens.</summary>
        private ToolStripItem MenuItem(int index)
        {
            TextBox box = Find<TextBox>("txtWatch");
            Raise(box, "WndProc", Message.Create(box.Handle, 0x007B, box.Handle, IntPtr.Zero)); // WM_CONTEXTMENU
            // This proves the message really opened the menu before an item is clicked.
            Assert.IsTrue(box.ContextMenuStrip.Visible);
            ToolStripItem item = box.ContextMenuStrip.Items[index];
            item.PerformClick();
            return item;
        }

        [Test]
        public void MenuHidesAndShowsHistory()
        {
            Panel keypad = Find<Panel>("PanelKbd"), calc = Find<Panel>("PanelCalc");
            // Hiding the history shrinks the form by the list height and lifts both panels by the
            // same amount.
            int height = form.Height, kbdTop = keypad.Top, calcTop = calc.Top, list = form.listLog.Height;
            ToolStripItem item = MenuItem(0);
            Assert.IsFalse(form.listLog.Visible);
            Assert.AreEqual(height - list, form.Height);
            Assert.AreEqual(kbdTop - list, keypad.Top);
            Assert.AreEqual(calcTop - list, calc.Top);
            Assert.AreEqual("Показать историю вычислений", item.Text);
            MenuItem(0);
            Assert.IsTrue(form.listLog.Visible);
            Assert.AreEqual(height, form.Height);
            Assert.AreEqual(kbdTop, keypad.Top);
            Assert.AreEqual(calcTop, calc.Top);
            Assert.AreEqual("Скрыть историю вычислений", item.Text);
        }

        [Test]
        public void MenuHidesAndShowsKeypad()
        {
            Panel keypad = Find<Panel>("PanelKbd");
            int height = form.Height;
            ToolStripItem item = MenuItem(1);
            Assert.IsFalse(keypad.Visible);
            Assert.AreEqual(height - keypad.Height, form.Height);
            Assert.AreEqual("Показать клавиатуру", item.Text);
            MenuItem(1);
            Assert.IsTrue(keypad.Visible);
            Assert.AreEqual(height, form.Height);
        }

        [Test]
        public void MenuCopiesResult()
        {
            Press("12+3=");
            // Items are picked by position, so reordering the menu breaks these tests.
            MenuItem(3);
            Assert.AreEqual("15", Clipboard.GetText());
        }

        [Test]
        public void MenuOpensAbout()
        {
            MenuItem(5);
            FormAbout about = Application.OpenForms.OfType<FormAbout>().Single();
            Assert.IsTrue(about.Visible);
            // TearDown disposes only the main form, so the About form is closed here.
            about.Close();
        }
    }
}

/*
 * Builds a Hi LimitAlarmEntry with limit 80.5, severity 10, acknowledge set and one message, and
 * assigns it to a fresh LimitControl. The tests check the display, the write-back of edits, rows
 * for new messages, switching to another entry, the validation text, the limit box's key filter
 * and removal from the context menu. xUnit creates a new instance for each test, so every test
 * starts from this state.
 */
using System.ComponentModel;
using System.Windows.Forms;
using _3S.CoDeSys.Controls.Controls;
using Xunit;

namespace AEConfiguration.Tests
{
    public class LimitControlTests
    {
        private LimitAlarmEntry _entry;
        private LimitControl _control;
        private TextBox _tbLimit;
        private TreeTableView _view;

        public LimitControlTests()
        {
            _entry = new LimitAlarmEntry(AlarmSubEntryType.Hi);
            _entry.SetLimit(80.5, false);
            _entry.SetSeverity(10, false);
            _entry.SetAcknoledge(true, false);
            _entry.AddStringNode(new StringNode("en-us", "Temperature high"));
            _control = new LimitControl();
            _control.LimitEntry = _entry;
            _tbLimit = Ui.Find<TextBox>(_control, "_tbLimit");
            _view = Ui.Find<TreeTableView>(_control, "_treeTableViewMessages");
        }

        [Fact]
        public void ShowsTheEntryAndWritesEditsBack()
        {
            NumericUpDown severity = Ui.Find<NumericUpDown>(_control, "_ncSeverity");
            CheckBox cbAcknowledge = Ui.Find<CheckBox>(_control, "_cbAcknoledgeRequired");
            CheckBox cbEnabled = Ui.Find<CheckBox>(_control, "_cbEnabled");
            Assert.Equal("80.5", _tbLimit.Text);
            Assert.Equal(10, severity.Value);
            Assert.True(cbAcknowledge.Checked);
            // SetEnable was never called, so this box stays unchecked.
            Assert.False(cbEnabled.Checked);
            // "en-us" is expected upper-cased as "EN-US".
            Assert.Equal(new string[] { "EN-US" }, Ui.Column(_view, 0));

            // Exponent notation is accepted: "-1.5E2" is expected to give -150.
            _tbLimit.Text = "-1.5E2";
            Assert.Equal(-150, _entry.Limit);
            // Text that does not parse, such as "1E" with no exponent digits, is expected to write
            // 0 rather than keep -150.
            _tbLimit.Text = "1E";
            Assert.Equal(0, _entry.Limit);
            severity.Value = 20;
            cbAcknowledge.Checked = false;
            // Mono raises CheckStateChanged, which this box listens to, on a click only.
            Ui.Raise(cbEnabled, "OnClick", System.EventArgs.Empty);
            Assert.Equal(20, _entry.Severity);
            Assert.False(_entry.Acknoledge);
            Assert.True(_entry.Enable);

            _entry.AddStringNode(new StringNode("de-de", "Temperatur hoch"));
            // A message added after assignment is expected to appear as a new row after the
            // existing one, in the order of adding.
            Assert.Equal(new string[] { "Temperature high", "Temperatur hoch" }, Ui.Column(_view, 1));
        }

        [Fact]
        public void AnotherEntryReplacesTheFirstInTheTable()
        {
            LimitAlarmEntry other = new LimitAlarmEntry(AlarmSubEntryType.Lo);
            other.AddStringNode(new StringNode("fr-fr", "Temperature basse"));
            // After the switch, adds to the old entry must not reach the table, so only the FR-FR
            // row is expected.
            _control.LimitEntry = other;
            _entry.AddStringNode(new StringNode("de-de", "Temperatur hoch"));
            Assert.Equal(new string[] { "FR-FR" }, Ui.Column(_view, 0));
        }

        [Fact]
        public void TypedSeverityIsKeptWhenFocusLeaves()
        {
            NumericUpDown severity = Ui.Find<NumericUpDown>(_control, "_ncSeverity");
            // "25" is typed into the severity box and focus moves to the limit box; the value is
            // expected in the entry and in the box.
            Form form = Ui.TypeAndLeave(_control, severity, "25", _tbLimit);
            Assert.Equal(25, _entry.Severity);
            Assert.Equal("25", severity.Text);
            form.Dispose();
        }

        [Fact]
        public void BadLimitTextGetsTheFormatErrorWhenValidated()
        {
            ErrorProvider errorProvider = (ErrorProvider)Ui.Field(_control, "_errorProvider");
            // The error text quotes the entry upper-cased, so "1e" appears as '1E'; a valid "1e5"
            // is expected to clear the error.
            _tbLimit.Text = "1e";
            Ui.Raise(_tbLimit, "OnValidating", new CancelEventArgs());
            Assert.Equal("The entry '1E' is incorrect formated and not a valid value format.", errorProvider.GetError(_tbLimit));

            _tbLimit.Text = "1e5";
            Ui.Raise(_tbLimit, "OnValidating", new CancelEventArgs());
            Assert.Equal("", errorProvider.GetError(_tbLimit));
        }

        [Fact]
        public void KeyFilterLetsThroughOneDotOneExponentAndAMinusPerPart()
        {
            // With plain "1", digits, backspace, a dot, an 'e' and a minus sign pass, but '+' is
            // rejected.
            _tbLimit.Text = "1";
            Assert.False(Ui.Rejected(_tbLimit, '5'));
            Assert.False(Ui.Rejected(_tbLimit, (char)8));
            Assert.True(Ui.Rejected(_tbLimit, '+'));
            Assert.False(Ui.Rejected(_tbLimit, '.'));
            Assert.False(Ui.Rejected(_tbLimit, 'e'));
            Assert.False(Ui.Rejected(_tbLimit, '-'));

            // The text already has a dot and an exponent, so a second one of either is rejected in
            // both letter cases; a minus sign is still allowed for the exponent part.
            _tbLimit.Text = "-1.5e";
            Assert.True(Ui.Rejected(_tbLimit, '.'));
            Assert.True(Ui.Rejected(_tbLimit, 'E'));
            Assert.True(Ui.Rejected(_tbLimit, 'e'));
            Assert.False(Ui.Rejected(_tbLimit, '-'));

            // The exponent part already has its minus sign, so another is rejected.
            _tbLimit.Text = "-1.5e-";
            Assert.True(Ui.Rejected(_tbLimit, '-'));
        }

        [Fact]
        public void RemoveDeletesTheSelectedMessage()
        {
            StringNode first = _entry.GetVisibleStringNodes()[0];
            _entry.AddStringNode(new StringNode("de-de", "Temperatur hoch"));
            ToolStripItem remove = _view.ContextMenuStrip.Items["removeToolStripMenuItem"];
            // Mono's ListView reports a selection only once it has a window.
            Form form = new Form();
            form.Controls.Add(_control);
            form.Show();

            // Nothing is selected yet, so Remove is expected to leave both the entry and the table
            // at two messages.
            remove.PerformClick();
            Assert.Equal(2, _entry.GetVisibleStringNodes().Count);
            Assert.Equal(2, _view.Items.Count);

            // Removing the selected second row is expected to drop that node from the entry, leave
            // the first node as the same object and leave the table with one row.
            _view.Items[1].Selected = true;
            remove.PerformClick();
            Assert.Equal(new StringNode[] { first }, _entry.GetVisibleStringNodes());
            Assert.Equal(new string[] { "EN-US" }, Ui.Column(_view, 0));
            form.Dispose();
        }
    }
}

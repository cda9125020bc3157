/*
 * Drives DigitalAlarmControl and DigitConnectControl through their child controls and checks both
 * directions. Alarm values set before InitControl or the constructor appear in the controls, and
 * each change in a control reaches the DigitalAlarm at once, with no save step. The message tables
 * are expected to follow nodes added to each sub-entry, each table showing only its own sub-entry,
 * and the update box's key filter is probed separately.
 */
using System.Windows.Forms;
using _3S.CoDeSys.Controls.Controls;
using Xunit;

namespace AEConfiguration.Tests
{
    public class DigitalAlarmControlTests
    {
        [Fact]
        public void InitControlShowsTheAlarmAndEditsAreWrittenBack()
        {
            // Every value differs from its default (severity 1, Val true, flags false), so each
            // assertion below shows that the control read the alarm and did not keep its starting
            // state.
            DigitalAlarm alarm = new DigitalAlarm(7);
            alarm.SetUpdateMs(500, false);
            alarm.Severity = 3;
            alarm.Val = false;
            alarm.Enable.SetAckRequired(true, false);
            alarm.ReturnToNormal.SetRetNormEnabled(true, false);
            DigitalAlarmControl control = new DigitalAlarmControl();
            control.InitControl(alarm);

            TextBox tbUpdate = Ui.Find<TextBox>(control, "_tbUpdateInMs");
            NumericUpDown severity = Ui.Find<NumericUpDown>(control, "_nummSeverity");
            RadioButton rbTrue = Ui.Find<RadioButton>(control, "_rbGenerateOnTrue");
            RadioButton rbFalse = Ui.Find<RadioButton>(control, "_rbGenerateOnFalse");
            CheckBox cbEnabled = Ui.Find<CheckBox>(control, "_cbVariableEnabled");
            CheckBox cbAcknowledge = Ui.Find<CheckBox>(control, "_cbAcknoledgeRequired");
            CheckBox cbReturnToNormal = Ui.Find<CheckBox>(control, "_cbReturnToNormal");
            Assert.Equal("500", tbUpdate.Text);
            Assert.Equal(3, severity.Value);
            Assert.False(rbTrue.Checked);
            Assert.True(rbFalse.Checked);
            // Enable.Enabled was never set, so this box stays unchecked while acknowledge, which
            // was set, is checked.
            Assert.False(cbEnabled.Checked);
            Assert.True(cbAcknowledge.Checked);
            Assert.True(cbReturnToNormal.Checked);

            // Setting Text directly skips the key filter; the text "16#10" is expected to give an
            // update time of 16.
            tbUpdate.Text = "16#10";
            severity.Value = 5;
            rbTrue.Checked = true;
            cbEnabled.Checked = true;
            cbAcknowledge.Checked = false;
            cbReturnToNormal.Checked = false;
            Assert.Equal(16, alarm.UpdateMs);
            Assert.Equal(5, alarm.Severity);
            Assert.True(alarm.Val);
            Assert.True(alarm.Enable.Enabled);
            Assert.False(alarm.Enable.Acknoledge);
            Assert.False(alarm.ReturnToNormal.Enabled);

            // An empty box is expected to write 0 rather than keep the earlier 16.
            tbUpdate.Text = "";
            Assert.Equal(0, alarm.UpdateMs);
            control.Dispose();
        }

        [Fact]
        public void TypedSeverityIsKeptWhenFocusLeaves()
        {
            DigitalAlarm alarm = new DigitalAlarm(2);
            DigitalAlarmControl control = new DigitalAlarmControl();
            control.InitControl(alarm);
            NumericUpDown severity = Ui.Find<NumericUpDown>(control, "_nummSeverity");
            // After "7" is typed and focus moves to the update box, the alarm and the box text are
            // both expected to hold 7.
            Form form = Ui.TypeAndLeave(control, severity, "7", Ui.Find<TextBox>(control, "_tbUpdateInMs"));
            Assert.Equal(7, alarm.Severity);
            Assert.Equal("7", severity.Text);
            form.Dispose();
        }

        [Fact]
        public void AddedMessagesShowInTheirOwnTableOnce()
        {
            DigitalAlarm alarm = new DigitalAlarm(1);
            alarm.Enable.AddStringNode(new StringNode("en-us", "Pump failure"));
            DigitalAlarmControl control = new DigitalAlarmControl();
            control.InitControl(alarm);
            // The second InitControl must neither double the row nor subscribe twice; with a
            // second subscription the next add would give three rows instead of two.
            control.InitControl(alarm);
            TreeTableView enableView = Ui.Find<TreeTableView>(control, "_treeTableViewEnabled");
            TreeTableView returnView = Ui.Find<TreeTableView>(control, "_treeViewRetToNormalMsg");
            // Column 1 holds the message text and column 0 the language.
            Assert.Equal(new string[] { "Pump failure" }, Ui.Column(enableView, 1));
            Assert.Empty(returnView.Items);

            alarm.Enable.AddStringNode(new StringNode("de-de", "Pumpe gestoert"));
            // Languages added in lower case show upper-cased, and an add to Enable leaves the
            // return-to-normal table empty.
            Assert.Equal(new string[] { "EN-US", "DE-DE" }, Ui.Column(enableView, 0));
            Assert.Empty(returnView.Items);

            // An add to ReturnToNormal reaches only its own table; the enable table keeps its two
            // rows.
            alarm.ReturnToNormal.AddStringNode(new StringNode("en-us", "Pump running"));
            Assert.Equal(2, enableView.Items.Count);
            Assert.Equal(new string[] { "Pump running" }, Ui.Column(returnView, 1));
            control.Dispose();
        }

        [Fact]
        public void UpdateBoxTakesOnlyDigitsAndBackspace()
        {
            DigitalAlarmControl control = new DigitalAlarmControl();
            TextBox tbUpdate = Ui.Find<TextBox>(control, "_tbUpdateInMs");
            // (char)8 is backspace; digits and backspace pass, while letters and a minus sign are
            // rejected.
            Assert.False(Ui.Rejected(tbUpdate, '7'));
            Assert.False(Ui.Rejected(tbUpdate, (char)8));
            Assert.True(Ui.Rejected(tbUpdate, 'x'));
            Assert.True(Ui.Rejected(tbUpdate, '-'));
            control.Dispose();
        }

        [Fact]
        public void DigitConnectControlShowsTheAlarm()
        {
            // ID 9 is expected as the text "9", and Val false selects the FALSE button.
            DigitalAlarm alarm = new DigitalAlarm(9);
            alarm.Val = false;
            alarm.Enable.SetEnabled(true, false);
            alarm.Enable.SetAckRequired(true, false);
            DigitConnectControl control = new DigitConnectControl(alarm);
            Assert.Equal("9", Ui.Find<TextBox>(control, "_tbId").Text);
            Assert.False(Ui.Find<RadioButton>(control, "_rbTrue").Checked);
            Assert.True(Ui.Find<RadioButton>(control, "_rbFalse").Checked);
            Assert.True(Ui.Find<CheckBox>(control, "_cbAcknoledgeRequired").Checked);
            Assert.True(Ui.Find<CheckBox>(control, "_cbVariableEnabled").Checked);
            control.Dispose();
        }
    }
}

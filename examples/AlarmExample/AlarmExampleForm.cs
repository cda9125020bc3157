/*
 * Builds a digital alarm with ID 1 and a Hi limit entry, puts the three editing controls and an
 * add-language button on one window, and prints every edited value to standard output once the
 * window has closed. The form keeps the alarm and the entry in its fields and hands the same
 * objects to the controls, so whatever the controls write into them is what OnFormClosed reads.
 * The button's handler only touches those model objects and leaves showing the new rows to the
 * controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AEConfiguration;

namespace AlarmExample
{
    /// <summary>
    /// Does a host's part: makes a digital alarm and a Hi limit entry, shows the controls that edit
    /// them, and writes their values to standard output when the window closes.
    /// </summary>
    public class AlarmExampleForm : Form
    {
        /// <summary>
        /// Shared with DigitalAlarmControl and DigitConnectControl; read back in OnFormClosed.
        /// </summary>
        private DigitalAlarm _alarm;
        private LimitAlarmEntry _limitEntry;

        public AlarmExampleForm()
        {
            _alarm = new DigitalAlarm(1);
            // Messages added before InitControl still show, since the control lists the entry's
            // existing nodes when it is initialised.
            _alarm.Enable.AddStringNode(new StringNode("EN-US", "Pump failure"));
            _alarm.ReturnToNormal.AddStringNode(new StringNode("EN-US", "Pump running again"));

            _limitEntry = new LimitAlarmEntry(AlarmSubEntryType.Hi);
            // Limit and severity are set before LimitEntry is assigned, so the control shows 80.5
            // and 10 from the start.
            _limitEntry.SetLimit(80.5, false);
            _limitEntry.SetSeverity(10, false);
            _limitEntry.AddStringNode(new StringNode("EN-US", "Temperature high"));

            DigitalAlarmControl digitalAlarmControl = new DigitalAlarmControl();
            digitalAlarmControl.InitControl(_alarm);

            LimitControl limitControl = new LimitControl();
            limitControl.LimitEntry = _limitEntry;
            limitControl.LabelValue = "Hi limit";
            limitControl.LabelMessage = "Hi messages";
            // Placed to the right of the digital control at the top; if that control is 300 wide,
            // the limit control starts at x = 300.
            limitControl.Location = new Point(digitalAlarmControl.Right, 0);

            // Takes the alarm in its constructor and shows its ID, value and flags right away,
            // with no InitControl call.
            DigitConnectControl digitConnectControl = new DigitConnectControl(_alarm);
            digitConnectControl.Location = new Point(limitControl.Left, limitControl.Bottom);

            Button buttonAddLang = new Button();
            buttonAddLang.Text = "Add language...";
            buttonAddLang.Size = new Size(120, 25);
            buttonAddLang.Location = new Point(5, digitalAlarmControl.Bottom + 5);
            buttonAddLang.Click += new EventHandler(OnAddLangClick);

            Controls.Add(digitalAlarmControl);
            Controls.Add(limitControl);
            Controls.Add(digitConnectControl);
            Controls.Add(buttonAddLang);
            // Width ends at the limit control's right edge and height at the connect control's
            // bottom, the right and lower controls of this layout.
            ClientSize = new Size(limitControl.Right, digitConnectControl.Bottom);
            Text = "Alarm configuration";
        }

        /// <summary>
        /// Adds an empty message in the chosen language to each sub-entry; the controls show the
        /// new rows as the entries announce them.
        /// </summary>
        private void OnAddLangClick(object sender, EventArgs e)
        {
            AddLangDialog dialog = new AddLangDialog();
            // Only OK adds rows; Lang comes back upper-cased, so typing "de-de" adds "DE-DE"
            // messages.
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                _alarm.Enable.AddStringNode(new StringNode(dialog.Lang, ""));
                _alarm.ReturnToNormal.AddStringNode(new StringNode(dialog.Lang, ""));
                _limitEntry.AddStringNode(new StringNode(dialog.Lang, ""));
            }
            // Disposed whatever the result, because a form shown with ShowDialog is not disposed
            // when it closes.
            dialog.Dispose();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // The values still hold the last edits after the window is gone, because they live in
            // the model objects and not in the disposed controls.
            Console.WriteLine("Digital alarm {0}: update {1} ms, severity {2}, alarm on {3}", _alarm.ID, _alarm.UpdateMs, _alarm.Severity, _alarm.Val ? "TRUE" : "FALSE");
            Console.WriteLine("Enable: enabled {0}, acknowledge required {1}", _alarm.Enable.Enabled, _alarm.Enable.Acknoledge);
            WriteMessages(_alarm.Enable);
            Console.WriteLine("Return to normal: enabled {0}", _alarm.ReturnToNormal.Enabled);
            WriteMessages(_alarm.ReturnToNormal);
            // The invariant format always prints a dot as the decimal separator, for example 80.5
            // and never "80,5", whatever the machine's culture.
            Console.WriteLine("Hi limit: {0}, severity {1}, acknowledge required {2}, enabled {3}",
                _limitEntry.Limit.ToString(System.Globalization.NumberFormatInfo.InvariantInfo), _limitEntry.Severity, _limitEntry.Acknoledge, _limitEntry.Enable);
            WriteMessages(_limitEntry);
        }

        private static void WriteMessages(AlarmSubEntry entry)
        {
            // Nodes come in the order they were added, so the EN-US text prints first, then any
            // added languages with their possibly empty text.
            foreach (StringNode node in entry.GetVisibleStringNodes())
                Console.WriteLine("  message {0}: {1}", node.Language, node.Value);
        }

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread, which STAThread gives
        /// the entry point.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application.Run(new AlarmExampleForm());
        }
    }
}

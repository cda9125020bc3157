/*
 * Tests check that Normalize turns decimal and hex text into an int, giving zero for malformed or
 * out-of-range input. They also check that a TreeTableView bound to a ModelTreeViewStrings shows a
 * string node's language and message, lets only the message cell be edited through an inline text
 * box committed with Enter, and redraws when the node changes. The Ui helpers raise the protected
 * mouse and key handlers directly.
 */
using System.Drawing;
using System.Windows.Forms;
using _3S.CoDeSys.Controls.Controls;
using Xunit;

namespace AEConfiguration.Tests
{
    public class MessageTableTests
    {
        [Fact]
        public void NormalizeReadsDecimalAndHex()
        {
            Assert.Equal(42, Normalize.GetValueNormalizedInt("42"));
            Assert.Equal(31, Normalize.GetValueNormalizedInt("16#1F"));
            Assert.Equal(31, Normalize.GetValueNormalizedInt("0x1f"));
            Assert.Equal(31, Normalize.GetValueNormalizedInt("0X1F"));
            // Without a hex prefix, "12a" is not a number, so zero is expected.
            Assert.Equal(0, Normalize.GetValueNormalizedInt("12a"));
            // This value is beyond the int range, and the expected result is zero rather than an
            // overflow.
            Assert.Equal(0, Normalize.GetValueNormalizedInt("99999999999"));
        }

        [Fact]
        public void TableShowsEditsAndRedrawsAMessage()
        {
            StringNode node = new StringNode("en-us", "Valve open");
            ModelTreeViewStrings model = new ModelTreeViewStrings();
            model.AddNode(node);
            Form form = new Form();
            TreeTableView view = new TreeTableView();
            view.Dock = DockStyle.Fill;
            form.Controls.Add(view);
            view.Model = model;
            form.Show();
            // The form must have shown its items before their bounds are read below.
            Application.DoEvents();

            Assert.Equal(new string[] { "Language", "Description" }, new string[] { view.Columns[0].Text, view.Columns[1].Text });
            // The language "en-us" is shown upper-cased.
            Assert.Equal(new string[] { "EN-US" }, Ui.Column(view, 0));
            Assert.Equal(new string[] { "Valve open" }, Ui.Column(view, 1));

            // A click on the language cell opens no editor; one on the message cell does.
            int nControls = view.Controls.Count;
            Rectangle language = view.Items[0].SubItems[0].Bounds;
            Ui.Raise(view, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, language.X + 5, language.Y + 3, 0));
            Assert.Equal(nControls, view.Controls.Count);
            Rectangle message = view.Items[0].SubItems[1].Bounds;
            Ui.Raise(view, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, message.X + 5, message.Y + 3, 0));
            // The inline editor is appended after the existing child controls.
            TextBox editBox = (TextBox)view.Controls[nControls];
            editBox.Text = "Valve closed";
            Ui.Raise(editBox, "OnKeyDown", new KeyEventArgs(Keys.Enter));
            Assert.Equal("Valve closed", node.Value);
            Assert.Equal(new string[] { "Valve closed" }, Ui.Column(view, 1));

            // A change made directly on the node must reach the table without any further UI
            // event.
            node.SetValue("Valve stuck", false);
            Assert.Equal(new string[] { "Valve stuck" }, Ui.Column(view, 1));
            form.Dispose();
        }
    }
}

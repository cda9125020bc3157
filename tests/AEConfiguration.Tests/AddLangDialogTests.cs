/*
 * Checks that AddLangDialog's OK button, error text and Lang follow what is typed into the
 * language box.
 */
using System.Windows.Forms;
using Xunit;

namespace AEConfiguration.Tests
{
    public class AddLangDialogTests
    {
        [Fact]
        public void OkIsEnabledOnlyForALanguageWithOneHyphen()
        {
            AddLangDialog dialog = new AddLangDialog();
            TextBox tbLang = Ui.Find<TextBox>(dialog, "_tbLang");
            Button buttonOk = Ui.Find<Button>(dialog, "_buttonOk");
            ErrorProvider errorProvider = (ErrorProvider)Ui.Field(dialog, "_errorproviederInsertLang");
            Assert.False(buttonOk.Enabled);

            // A lower-case code with one hyphen enables OK, and Lang hands it back upper-cased,
            // "de-de" becoming "DE-DE".
            tbLang.Text = "de-de";
            Assert.True(buttonOk.Enabled);
            Assert.Equal("DE-DE", dialog.Lang);
            Assert.Equal("", errorProvider.GetError(tbLang));

            // Without a hyphen OK turns off again and the error provider shows the format hint.
            tbLang.Text = "de";
            Assert.False(buttonOk.Enabled);
            Assert.Equal("Language is not valid (e.g. DE-DE).", errorProvider.GetError(tbLang));
            dialog.Dispose();
        }
    }
}

/*
 * Dialog that lets the user pick one language from a list and reports the picked row's index to
 * the caller.
 */
using System.Windows.Forms;

namespace RennoDex.Xbench.Agent
{
    public partial class ChooseLanguageForm : Form
    {
        public ChooseLanguageForm()
        {
            InitializeComponent();
        }

        public void AddLanguages(string[] aLangs)
        {
            int index;
            for (index = 0; index < aLangs.Length; index++)
                LanguagesListBox.Items.Add(aLangs[index]);

            // Row 0 is the designer's "All Languages" entry, so aLangs[i] sits at index i+1 and is
            // preselected as row 0.
            LanguagesListBox.SelectedIndex = 0;
        }

        public int GetSelectedLanguage()
        {
            return LanguagesListBox.SelectedIndex;
        }
    }
}

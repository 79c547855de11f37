/*
 * A modal dialog that lists languages below a fixed "All Languages" row and reports the row the
 * user picked. The OK and Cancel buttons close it with DialogResult OK or Cancel.
 */
namespace RennoDex.Xbench.Agent
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class ChooseLanguageForm : Form
    {
        #region Private Fields
        private IContainer components;
        private Button OKB;
        private Button CancelB;
        private ListBox LanguagesListBox;
        private Label label1;
        #endregion Private Fields

        #region Public Constructors
        public ChooseLanguageForm()
        {
            InitializeComponent();
        }
        #endregion Public Constructors
        #region Public Methods

        /// <summary>
        /// New entries go after the designer's "All Languages" row, so aLangs[i] lands at index i +
        /// 1. Index 0 is then selected, which makes "All Languages" the default.
        /// </summary>
        public void AddLanguages(string[] aLangs)
        {
            for (int i = 0; i < aLangs.Length; i++)
                LanguagesListBox.Items.Add(aLangs[i]);
            LanguagesListBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Returns 0 for "All Languages" or i + 1 for aLangs[i], for example 2 for aLangs[1].
        /// </summary>
        public int GetSelectedLanguage()
        {
            return LanguagesListBox.SelectedIndex;
        }
        #endregion Public Methods
        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        #endregion Protected Methods

        #region Private Methods
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChooseLanguageForm));
            OKB = new System.Windows.Forms.Button();
            CancelB = new System.Windows.Forms.Button();
            LanguagesListBox = new System.Windows.Forms.ListBox();
            label1 = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // OKB
            // 
            OKB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            OKB.DialogResult = System.Windows.Forms.DialogResult.OK;
            OKB.Location = new System.Drawing.Point(36, 126);
            OKB.Name = "OKB";
            OKB.Size = new System.Drawing.Size(75, 23);
            OKB.TabIndex = 0;
            OKB.Text = "OK";
            OKB.UseVisualStyleBackColor = true;
            // 
            // CancelB
            // 
            CancelB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            CancelB.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            CancelB.Location = new System.Drawing.Point(117, 126);
            CancelB.Name = "CancelB";
            CancelB.Size = new System.Drawing.Size(75, 23);
            CancelB.TabIndex = 2;
            CancelB.Text = "Cancel";
            CancelB.UseVisualStyleBackColor = true;
            // 
            // LanguagesListBox
            // 
            LanguagesListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            LanguagesListBox.FormattingEnabled = true;
            LanguagesListBox.Items.AddRange(new object[] {
            "All Languages"});
            LanguagesListBox.Location = new System.Drawing.Point(15, 25);
            LanguagesListBox.Name = "LanguagesListBox";
            LanguagesListBox.Size = new System.Drawing.Size(209, 82);
            LanguagesListBox.TabIndex = 3;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 9);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(172, 13);
            label1.TabIndex = 4;
            label1.Text = "Please choose the language to QA";
            // 
            // ChooseLanguageForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(240, 165);
            Controls.Add(label1);
            Controls.Add(LanguagesListBox);
            Controls.Add(CancelB);
            Controls.Add(OKB);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            Name = "ChooseLanguageForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Choose Language";
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion Private Methods
    }
}

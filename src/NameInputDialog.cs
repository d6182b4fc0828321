/*
 * Modal dialog that asks for one line of text. ShowPrompt fills in the box and returns OK or
 * Cancel, with Enter and Escape pressing those buttons, and GetEntry reads the text afterwards.
 */
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Modal prompt for a name: a label, a text box, OK and Cancel.
/// </summary>
public sealed class NameInputDialog : Form
{
    private Label promptLabel;
    private TextBox entryTextBox;
    private Button okButton;
    private Button cancelButton;

    public NameInputDialog(string prompt)
    {
        InitializeComponent();
        promptLabel.Text = prompt;
    }

    public DialogResult ShowPrompt(string text)
    {
        entryTextBox.Text = text;
        return ShowDialog();
    }

    public string GetEntry()
    {
        return entryTextBox.Text;
    }

    private void InitializeComponent()
    {
        promptLabel = new Label();
        entryTextBox = new TextBox();
        okButton = new Button();
        cancelButton = new Button();
        SuspendLayout();

        promptLabel.AutoSize = true;
        promptLabel.Location = new Point(12, 12);

        entryTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        entryTextBox.Location = new Point(12, 32);
        entryTextBox.Size = new Size(330, 20);
        entryTextBox.TabIndex = 0;

        okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        okButton.DialogResult = DialogResult.OK;
        okButton.Location = new Point(186, 64);
        okButton.Size = new Size(75, 23);
        okButton.TabIndex = 1;
        okButton.Text = "OK";

        cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        cancelButton.DialogResult = DialogResult.Cancel;
        cancelButton.Location = new Point(267, 64);
        cancelButton.Size = new Size(75, 23);
        cancelButton.TabIndex = 2;
        cancelButton.Text = "Cancel";

        AcceptButton = okButton;
        CancelButton = cancelButton;
        ClientSize = new Size(354, 99);
        Controls.Add(promptLabel);
        Controls.Add(entryTextBox);
        Controls.Add(okButton);
        Controls.Add(cancelButton);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        ResumeLayout(false);
        PerformLayout();
    }
}

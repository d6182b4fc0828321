/*
 * Modal dialog for the tool, projects and shared paths and two option flags. Each path box turns
 * coral when its text is not an existing directory; the tool path box also turns coral when a
 * fixed file is missing inside it. Boxes are rechecked on every key release and after a browse.
 * Escape in a box restores that box's stored value before the recheck.
 */
using System.Drawing;
using System;
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// Modal settings dialog that loads values from AppSettings on Load and writes them back only when
/// OK is clicked; Cancel, Escape on the form or closing the window leaves the stored settings
/// unchanged.
/// </summary>
public sealed class SettingsForm : Form
{
    private IContainer components;
    private Button okButton;
    private Button cancelButton;
    private TabControl tabControl;
    private TabPage projectsTabPage;
    private TabPage infoTabPage;
    private RadioButton defaultProjectsPathRadioButton;
    private Button browseProjectsPathButton;
    private TextBox projectsPathTextBox;
    private RadioButton customProjectsPathRadioButton;
    private TabPage sharedPathTabPage;
    private Label infoWarningLabel;
    private Button browseSharedPathButton;
    private TextBox sharedPathTextBox;
    private Label sharedPathLabel;
    private Label sharedPathTitleLabel;
    private Label sharedPathHintLabel;
    private Label sharedPathDescriptionLabel;
    private TabPage toolTabPage;
    private Button browseToolPathButton;
    private CheckBox hideBuildScreensCheckBox;
    private Label infoLabel;
    private TabPage optionsTabPage;
    private Label optionsLabel;
    private CheckBox showBetaWarningCheckBox;
    private CheckBox registryEnabledCheckBox;
    private Label toolPathLabel;
    private TextBox toolPathTextBox;
    private ToolTip toolTip;
    private Label optionsWarningLabel;

    public SettingsForm()
    {
        InitializeComponent();
    }

    private void OnSettingsLoad(object sender, EventArgs e)
    {
        // Both radio buttons come from one stored flag; OnProjectsPathModeChanged is then called
        // directly, so the box and browse button match the mode even if no change event fired.
        defaultProjectsPathRadioButton.Checked = !AppSettings.GetUseCustomProjectsPath();
        customProjectsPathRadioButton.Checked = AppSettings.GetUseCustomProjectsPath();
        OnProjectsPathModeChanged(null, null);
        projectsPathTextBox.Text = AppSettings.GetCustomProjectsPath();
        sharedPathTextBox.Text = AppSettings.GetSharedPath();
        toolPathTextBox.Text = AppSettings.GetToolPath();
        hideBuildScreensCheckBox.Checked = AppSettings.GetHideBuildScreens();
        showBetaWarningCheckBox.Checked = !AppSettings.GetHideBetaWarning();
        registryEnabledCheckBox.Checked = AppSettings.IsRegistryEnabled();
        // Runs after all boxes are filled, so the colors reflect the loaded values.
        ValidateToolDirectory(toolPathTextBox);
        ValidateDirectory(projectsPathTextBox);
        ValidateDirectory(sharedPathTextBox);
    }

    /// <summary>
    /// Each call creates, shows and disposes a new form; the dialog result is ignored because
    /// OnOkClick saves the settings itself.
    /// </summary>
    public static void ShowSettings()
    {
        using (SettingsForm form = new SettingsForm())
        {
            form.ShowDialog();
        }
    }

    private void OnProjectsPathKeyUp(object sender, KeyEventArgs e)
    {
        Keys key = e.KeyCode;
        if (key == Keys.Escape)
        {
            projectsPathTextBox.Text = AppSettings.GetCustomProjectsPath();
        }
        ValidateDirectory(projectsPathTextBox);
        // Handled is left false, so the key is not marked as consumed.
        e.Handled = false;
    }

    /// <summary>
    /// Resetting the color first lets a path that becomes valid lose its coral mark; an empty or
    /// nonexistent path stays coral.
    /// </summary>
    private void ValidateDirectory(TextBox textBox)
    {
        textBox.BackColor = SystemColors.Window;

        if (!System.IO.Directory.Exists(textBox.Text))
        {
            textBox.BackColor = Color.Coral;
        }
    }

    private void ValidateToolDirectory(TextBox textBox)
    {
        textBox.BackColor = SystemColors.Window;

        // Coral when the folder is missing or lacks the fixed file inside it.
        if (!System.IO.Directory.Exists(textBox.Text) || !System.IO.File.Exists(System.IO.Path.Combine(textBox.Text, StringTable.GetString(-713617839))))
        {
            textBox.BackColor = Color.Coral;
        }
    }

    private void OnBrowseProjectsPathClick(object sender, EventArgs e)
    {
        // Each browse dialog starts at the stored value rather than the typed text and offers no
        // new-folder button; cancelling leaves the box unchanged.
        FolderBrowserDialog dialog = new FolderBrowserDialog();
        dialog.SelectedPath = AppSettings.GetCustomProjectsPath();
        dialog.Description = StringTable.GetString(-713617847);
        dialog.ShowNewFolderButton = false;
        if (dialog.ShowDialog() == DialogResult.OK)
        {
            projectsPathTextBox.Text = dialog.SelectedPath;
            ValidateDirectory(projectsPathTextBox);
        }
    }

    private void OnProjectsPathModeChanged(object sender, EventArgs e)
    {
        // Only custom mode allows typing or browsing; in default mode the stored custom path stays
        // visible but read-only.
        projectsPathTextBox.ReadOnly = !customProjectsPathRadioButton.Checked;
        browseProjectsPathButton.Enabled = customProjectsPathRadioButton.Checked;
    }

    private void OnCancelClick(object sender, EventArgs e)
    {
        // Closes without writing anything; this button is also the form's CancelButton.
        Close();
    }

    private void OnOkClick(object sender, EventArgs e)
    {
        // Every value is written, even the custom path while default mode is selected and paths
        // whose boxes are coral; Save then persists them before the form closes.
        AppSettings.SetUseCustomProjectsPath(customProjectsPathRadioButton.Checked);
        AppSettings.SetCustomProjectsPath(projectsPathTextBox.Text);
        // The checkbox means show and the setting means hide, hence the negation, matching
        // OnSettingsLoad.
        AppSettings.SetHideBetaWarning(!showBetaWarningCheckBox.Checked);
        AppSettings.SetSharedPath(sharedPathTextBox.Text);
        AppSettings.SetToolPath(toolPathTextBox.Text);
        AppSettings.SetHideBuildScreens(hideBuildScreensCheckBox.Checked);
        // ProjectBuilder reads this flag when it is constructed and again in HasChanges.
        AppSettings.SetRegistryEnabled(registryEnabledCheckBox.Checked);
        AppSettings.Save();
        Close();
    }

    private void OnShowInfoWarning(object sender, EventArgs e)
    {
        infoWarningLabel.Visible = true;
    }

    private void OnBrowseSharedPathClick(object sender, EventArgs e)
    {
        FolderBrowserDialog dialog = new FolderBrowserDialog();
        dialog.SelectedPath = AppSettings.GetSharedPath();
        dialog.Description = StringTable.GetString(-713617900);
        dialog.ShowNewFolderButton = false;
        if (dialog.ShowDialog() == DialogResult.OK)
        {
            sharedPathTextBox.Text = dialog.SelectedPath;
            ValidateDirectory(sharedPathTextBox);
        }
    }

    private void OnSharedPathKeyUp(object sender, KeyEventArgs e)
    {
        Keys key = e.KeyCode;
        if (key == Keys.Escape)
        {
            sharedPathTextBox.Text = AppSettings.GetSharedPath();
        }
        ValidateDirectory(sharedPathTextBox);
        e.Handled = false;
    }

    /// <summary>
    /// Same flow as the other browse handlers, but validated with the tool check.
    /// </summary>
    private void OnBrowseToolPathClick(object sender, EventArgs e)
    {
        FolderBrowserDialog dialog = new FolderBrowserDialog();
        dialog.SelectedPath = AppSettings.GetToolPath();
        dialog.Description = StringTable.GetString(-713617864);
        dialog.ShowNewFolderButton = false;
        if (dialog.ShowDialog() == DialogResult.OK)
        {
            toolPathTextBox.Text = dialog.SelectedPath;
            ValidateToolDirectory(toolPathTextBox);
        }
    }

    private void OnToolPathKeyUp(object sender, KeyEventArgs e)
    {
        Keys key = e.KeyCode;
        if (key == Keys.Escape)
        {
            toolPathTextBox.Text = AppSettings.GetToolPath();
        }
        ValidateToolDirectory(toolPathTextBox);
        e.Handled = false;
    }

    /// <summary>
    /// components owns the ToolTip, so disposing it releases the tooltip as well.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the five tabs. The projects path box starts read-only and its browse button disabled
    /// until OnSettingsLoad applies the stored mode. OK and Cancel are wired as the form's
    /// AcceptButton and CancelButton, so Enter and Escape trigger them.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        okButton = new Button();
        cancelButton = new Button();
        tabControl = new TabControl();
        toolTabPage = new TabPage();
        toolPathLabel = new Label();
        toolPathTextBox = new TextBox();
        hideBuildScreensCheckBox = new CheckBox();
        browseToolPathButton = new Button();
        projectsTabPage = new TabPage();
        defaultProjectsPathRadioButton = new RadioButton();
        browseProjectsPathButton = new Button();
        projectsPathTextBox = new TextBox();
        customProjectsPathRadioButton = new RadioButton();
        sharedPathTabPage = new TabPage();
        sharedPathHintLabel = new Label();
        sharedPathDescriptionLabel = new Label();
        browseSharedPathButton = new Button();
        sharedPathTextBox = new TextBox();
        sharedPathLabel = new Label();
        sharedPathTitleLabel = new Label();
        optionsTabPage = new TabPage();
        optionsWarningLabel = new Label();
        optionsLabel = new Label();
        showBetaWarningCheckBox = new CheckBox();
        registryEnabledCheckBox = new CheckBox();
        infoTabPage = new TabPage();
        infoWarningLabel = new Label();
        infoLabel = new Label();
        toolTip = new ToolTip(components);
        tabControl.SuspendLayout();
        toolTabPage.SuspendLayout();
        projectsTabPage.SuspendLayout();
        sharedPathTabPage.SuspendLayout();
        optionsTabPage.SuspendLayout();
        infoTabPage.SuspendLayout();
        SuspendLayout();

        okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        okButton.Location = new Point(270, 175);
        okButton.Name = StringTable.GetString(-713621045);
        okButton.Size = new Size(75, 23);
        okButton.TabIndex = 5;
        okButton.Text = StringTable.GetString(-713621000);
        okButton.UseVisualStyleBackColor = true;
        okButton.Click += new EventHandler(OnOkClick);

        cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        cancelButton.DialogResult = DialogResult.Cancel;
        cancelButton.Location = new Point(351, 175);
        cancelButton.Name = StringTable.GetString(-713609540);
        cancelButton.Size = new Size(75, 23);
        cancelButton.TabIndex = 6;
        cancelButton.Text = StringTable.GetString(-713609647);
        cancelButton.UseVisualStyleBackColor = true;
        cancelButton.Click += new EventHandler(OnCancelClick);

        tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        tabControl.Controls.Add(toolTabPage);
        tabControl.Controls.Add(projectsTabPage);
        tabControl.Controls.Add(sharedPathTabPage);
        tabControl.Controls.Add(optionsTabPage);
        tabControl.Controls.Add(infoTabPage);
        tabControl.Location = new Point(12, 12);
        tabControl.Name = StringTable.GetString(-713621021);
        tabControl.SelectedIndex = 0;
        tabControl.Size = new Size(418, 157);
        tabControl.TabIndex = 7;

        toolTabPage.Controls.Add(toolPathLabel);
        toolTabPage.Controls.Add(toolPathTextBox);
        toolTabPage.Controls.Add(hideBuildScreensCheckBox);
        toolTabPage.Controls.Add(browseToolPathButton);
        toolTabPage.Location = new Point(4, 22);
        toolTabPage.Name = StringTable.GetString(-713621099);
        toolTabPage.Padding = new Padding(3);
        toolTabPage.Size = new Size(410, 131);
        toolTabPage.TabIndex = 3;
        toolTabPage.Text = StringTable.GetString(-713621071);
        toolTabPage.UseVisualStyleBackColor = true;

        toolPathLabel.AutoSize = true;
        toolPathLabel.Location = new Point(6, 15);
        toolPathLabel.Name = StringTable.GetString(-713621060);
        toolPathLabel.Size = new Size(175, 13);
        toolPathLabel.TabIndex = 14;
        toolPathLabel.Text = StringTable.GetString(-713621077);

        toolPathTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        toolPathTextBox.Location = new Point(21, 31);
        toolPathTextBox.Name = StringTable.GetString(-713621134);
        toolPathTextBox.Size = new Size(354, 20);
        toolPathTextBox.TabIndex = 13;
        toolTip.SetToolTip(toolPathTextBox, StringTable.GetString(-713621139));
        toolPathTextBox.KeyUp += new KeyEventHandler(OnToolPathKeyUp);

        hideBuildScreensCheckBox.AutoSize = true;
        hideBuildScreensCheckBox.Location = new Point(6, 57);
        hideBuildScreensCheckBox.Name = StringTable.GetString(-713621296);
        hideBuildScreensCheckBox.Size = new Size(193, 17);
        hideBuildScreensCheckBox.TabIndex = 12;
        hideBuildScreensCheckBox.Text = StringTable.GetString(-713621298);
        hideBuildScreensCheckBox.UseVisualStyleBackColor = true;

        browseToolPathButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        browseToolPathButton.Location = new Point(380, 31);
        browseToolPathButton.Name = StringTable.GetString(-713621351);
        browseToolPathButton.Size = new Size(27, 21);
        browseToolPathButton.TabIndex = 10;
        browseToolPathButton.Text = StringTable.GetString(-713615375);
        browseToolPathButton.UseVisualStyleBackColor = true;
        browseToolPathButton.Click += new EventHandler(OnBrowseToolPathClick);

        projectsTabPage.Controls.Add(defaultProjectsPathRadioButton);
        projectsTabPage.Controls.Add(browseProjectsPathButton);
        projectsTabPage.Controls.Add(projectsPathTextBox);
        projectsTabPage.Controls.Add(customProjectsPathRadioButton);
        projectsTabPage.Location = new Point(4, 22);
        projectsTabPage.Name = StringTable.GetString(-713621320);
        projectsTabPage.Padding = new Padding(3);
        projectsTabPage.Size = new Size(410, 131);
        projectsTabPage.TabIndex = 0;
        projectsTabPage.Text = StringTable.GetString(-713621418);
        projectsTabPage.UseVisualStyleBackColor = true;

        defaultProjectsPathRadioButton.AutoSize = true;
        defaultProjectsPathRadioButton.Location = new Point(6, 6);
        defaultProjectsPathRadioButton.Name = StringTable.GetString(-713621426);
        defaultProjectsPathRadioButton.Size = new Size(283, 17);
        defaultProjectsPathRadioButton.TabIndex = 7;
        defaultProjectsPathRadioButton.Text = StringTable.GetString(-713621487);
        toolTip.SetToolTip(defaultProjectsPathRadioButton, StringTable.GetString(-713620527));
        defaultProjectsPathRadioButton.UseVisualStyleBackColor = true;
        defaultProjectsPathRadioButton.CheckedChanged += new EventHandler(OnProjectsPathModeChanged);

        browseProjectsPathButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        browseProjectsPathButton.Enabled = false;
        browseProjectsPathButton.Location = new Point(374, 52);
        browseProjectsPathButton.Name = StringTable.GetString(-713620586);
        browseProjectsPathButton.Size = new Size(27, 21);
        browseProjectsPathButton.TabIndex = 6;
        browseProjectsPathButton.Text = StringTable.GetString(-713615375);
        toolTip.SetToolTip(browseProjectsPathButton, StringTable.GetString(-713620547));
        browseProjectsPathButton.UseVisualStyleBackColor = true;
        browseProjectsPathButton.Click += new EventHandler(OnBrowseProjectsPathClick);

        projectsPathTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        projectsPathTextBox.Location = new Point(25, 52);
        projectsPathTextBox.Name = StringTable.GetString(-713620652);
        projectsPathTextBox.ReadOnly = true;
        projectsPathTextBox.Size = new Size(343, 20);
        projectsPathTextBox.TabIndex = 5;
        toolTip.SetToolTip(projectsPathTextBox, StringTable.GetString(-713620621));
        projectsPathTextBox.KeyUp += new KeyEventHandler(OnProjectsPathKeyUp);

        customProjectsPathRadioButton.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        customProjectsPathRadioButton.AutoSize = true;
        customProjectsPathRadioButton.BackColor = Color.Transparent;
        customProjectsPathRadioButton.Location = new Point(6, 29);
        customProjectsPathRadioButton.Name = StringTable.GetString(-713620773);
        customProjectsPathRadioButton.Size = new Size(139, 17);
        customProjectsPathRadioButton.TabIndex = 4;
        customProjectsPathRadioButton.Text = StringTable.GetString(-713620741);
        toolTip.SetToolTip(customProjectsPathRadioButton, StringTable.GetString(-713620621));
        customProjectsPathRadioButton.UseVisualStyleBackColor = false;
        customProjectsPathRadioButton.CheckedChanged += new EventHandler(OnProjectsPathModeChanged);

        sharedPathTabPage.Controls.Add(sharedPathHintLabel);
        sharedPathTabPage.Controls.Add(sharedPathDescriptionLabel);
        sharedPathTabPage.Controls.Add(browseSharedPathButton);
        sharedPathTabPage.Controls.Add(sharedPathTextBox);
        sharedPathTabPage.Controls.Add(sharedPathLabel);
        sharedPathTabPage.Controls.Add(sharedPathTitleLabel);
        sharedPathTabPage.Location = new Point(4, 22);
        sharedPathTabPage.Name = StringTable.GetString(-713620839);
        sharedPathTabPage.Padding = new Padding(3);
        sharedPathTabPage.Size = new Size(410, 131);
        sharedPathTabPage.TabIndex = 2;
        sharedPathTabPage.Text = StringTable.GetString(-713620811);
        sharedPathTabPage.UseVisualStyleBackColor = true;

        sharedPathHintLabel.AutoSize = true;
        sharedPathHintLabel.Location = new Point(7, 90);
        sharedPathHintLabel.Name = StringTable.GetString(-713620832);
        sharedPathHintLabel.Size = new Size(215, 13);
        sharedPathHintLabel.TabIndex = 5;
        sharedPathHintLabel.Text = StringTable.GetString(-713620817);

        sharedPathDescriptionLabel.AutoSize = true;
        sharedPathDescriptionLabel.Location = new Point(7, 77);
        sharedPathDescriptionLabel.Name = StringTable.GetString(-713615774);
        sharedPathDescriptionLabel.Size = new Size(390, 13);
        sharedPathDescriptionLabel.TabIndex = 4;
        sharedPathDescriptionLabel.Text = StringTable.GetString(-713620895);

        browseSharedPathButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        browseSharedPathButton.Location = new Point(365, 54);
        browseSharedPathButton.Name = StringTable.GetString(-713620007);
        browseSharedPathButton.Size = new Size(34, 20);
        browseSharedPathButton.TabIndex = 3;
        browseSharedPathButton.Text = StringTable.GetString(-713615375);
        browseSharedPathButton.UseVisualStyleBackColor = true;
        browseSharedPathButton.Click += new EventHandler(OnBrowseSharedPathClick);

        sharedPathTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        sharedPathTextBox.Location = new Point(10, 54);
        sharedPathTextBox.Name = StringTable.GetString(-713619971);
        sharedPathTextBox.Size = new Size(349, 20);
        sharedPathTextBox.TabIndex = 2;
        toolTip.SetToolTip(sharedPathTextBox, StringTable.GetString(-713620075));
        sharedPathTextBox.KeyUp += new KeyEventHandler(OnSharedPathKeyUp);

        sharedPathLabel.AutoSize = true;
        sharedPathLabel.Location = new Point(7, 38);
        sharedPathLabel.Name = StringTable.GetString(-713615778);
        sharedPathLabel.Size = new Size(263, 13);
        sharedPathLabel.TabIndex = 1;
        sharedPathLabel.Text = StringTable.GetString(-713620129);

        sharedPathTitleLabel.AutoSize = true;
        sharedPathTitleLabel.Location = new Point(6, 12);
        sharedPathTitleLabel.Name = StringTable.GetString(-713615684);
        sharedPathTitleLabel.Size = new Size(275, 13);
        sharedPathTitleLabel.TabIndex = 0;
        sharedPathTitleLabel.Text = StringTable.GetString(-713620200);

        optionsTabPage.Controls.Add(optionsWarningLabel);
        optionsTabPage.Controls.Add(optionsLabel);
        optionsTabPage.Controls.Add(showBetaWarningCheckBox);
        optionsTabPage.Controls.Add(registryEnabledCheckBox);
        optionsTabPage.Location = new Point(4, 22);
        optionsTabPage.Name = StringTable.GetString(-713620267);
        optionsTabPage.Padding = new Padding(3);
        optionsTabPage.Size = new Size(410, 131);
        optionsTabPage.TabIndex = 4;
        optionsTabPage.Text = StringTable.GetString(-713620277);
        optionsTabPage.UseVisualStyleBackColor = true;

        optionsWarningLabel.AutoSize = true;
        optionsWarningLabel.ForeColor = Color.Red;
        optionsWarningLabel.Location = new Point(6, 115);
        optionsWarningLabel.Name = StringTable.GetString(-713620232);
        optionsWarningLabel.Size = new Size(301, 13);
        optionsWarningLabel.TabIndex = 19;
        optionsWarningLabel.Text = StringTable.GetString(-713620249);
        optionsWarningLabel.Visible = false;

        optionsLabel.AutoSize = true;
        optionsLabel.Location = new Point(6, 15);
        optionsLabel.Name = StringTable.GetString(-713612649);
        optionsLabel.Size = new Size(270, 13);
        optionsLabel.TabIndex = 18;
        optionsLabel.Text = StringTable.GetString(-713620310);

        showBetaWarningCheckBox.AutoSize = true;
        showBetaWarningCheckBox.Location = new Point(9, 31);
        showBetaWarningCheckBox.Name = StringTable.GetString(-713620374);
        showBetaWarningCheckBox.Size = new Size(154, 17);
        showBetaWarningCheckBox.TabIndex = 17;
        showBetaWarningCheckBox.Text = StringTable.GetString(-713620472);
        toolTip.SetToolTip(showBetaWarningCheckBox, StringTable.GetString(-713620433));
        showBetaWarningCheckBox.UseVisualStyleBackColor = true;

        registryEnabledCheckBox.AutoSize = true;
        registryEnabledCheckBox.Location = new Point(9, 54);
        registryEnabledCheckBox.Name = StringTable.GetString(-713619553);
        registryEnabledCheckBox.Size = new Size(235, 17);
        registryEnabledCheckBox.TabIndex = 16;
        registryEnabledCheckBox.Text = StringTable.GetString(-713619524);
        toolTip.SetToolTip(registryEnabledCheckBox, StringTable.GetString(-713619597));
        registryEnabledCheckBox.UseVisualStyleBackColor = true;

        infoTabPage.Controls.Add(infoWarningLabel);
        infoTabPage.Controls.Add(infoLabel);
        infoTabPage.Location = new Point(4, 22);
        infoTabPage.Name = StringTable.GetString(-713619654);
        infoTabPage.Padding = new Padding(3);
        infoTabPage.Size = new Size(410, 131);
        infoTabPage.TabIndex = 1;
        infoTabPage.Text = StringTable.GetString(-713619756);
        infoTabPage.UseVisualStyleBackColor = true;

        infoWarningLabel.AutoSize = true;
        infoWarningLabel.ForeColor = Color.Red;
        infoWarningLabel.Location = new Point(6, 115);
        infoWarningLabel.Name = StringTable.GetString(-713619768);
        infoWarningLabel.Size = new Size(268, 13);
        infoWarningLabel.TabIndex = 6;
        infoWarningLabel.Text = StringTable.GetString(-713619741);
        infoWarningLabel.Visible = false;

        infoLabel.AutoSize = true;
        infoLabel.Font = new Font(StringTable.GetString(-713609516), 8.25f, FontStyle.Italic, GraphicsUnit.Point, 0);
        infoLabel.Location = new Point(6, 14);
        infoLabel.Name = StringTable.GetString(-713612790);
        infoLabel.Size = new Size(201, 13);
        infoLabel.TabIndex = 4;
        infoLabel.Text = StringTable.GetString(-713619808);

        AcceptButton = okButton;
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = Color.FromArgb(65, 182, 200);
        CancelButton = cancelButton;
        ClientSize = new Size(442, 210);
        Controls.Add(tabControl);
        Controls.Add(cancelButton);
        Controls.Add(okButton);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = StringTable.GetString(-713619856);
        ShowInTaskbar = false;
        Text = StringTable.GetString(-713619858);
        Load += new EventHandler(OnSettingsLoad);
        tabControl.ResumeLayout(false);
        toolTabPage.ResumeLayout(false);
        toolTabPage.PerformLayout();
        projectsTabPage.ResumeLayout(false);
        projectsTabPage.PerformLayout();
        sharedPathTabPage.ResumeLayout(false);
        sharedPathTabPage.PerformLayout();
        optionsTabPage.ResumeLayout(false);
        optionsTabPage.PerformLayout();
        infoTabPage.ResumeLayout(false);
        infoTabPage.PerformLayout();
        ResumeLayout(false);
    }
}

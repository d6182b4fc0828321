public sealed partial class ProcessRunnerForm : System.Windows.Forms.Form
{
	#region Windows Form Designer generated code

	private System.ComponentModel.IContainer components;

	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeLayout()
	{
		this.logo = new ProgressIndicator();
		this.titleLabel = new System.Windows.Forms.Label();
		this.subtitleLabel = new System.Windows.Forms.Label();
		this.cancelButton = new System.Windows.Forms.Button();
		this.SuspendLayout();
		// 
		// logo
		// 
		this.logo.Spinning = false;
		this.logo.SpokeColor = System.Drawing.Color.DarkGray;
		this.logo.SpokeStartRadius = 8;
		this.logo.Location = new System.Drawing.Point(-1, 0);
		this.logo.Name = "spnLoadingIcon";
		this.logo.SpokeCount = 24;
		this.logo.SpokeEndRadius = 9;
		this.logo.AnimationInterval = 100;
		this.logo.Size = new System.Drawing.Size(45, 47);
		this.logo.SpokeWidth = 4;
		this.logo.Style = ProgressIndicator.ProgressStyle.MacOSX_Leopard;
		this.logo.TabIndex = 0;
		this.logo.Text = "spnLoadingIcon";
		// 
		// titleLabel
		// 
		this.titleLabel.AutoSize = true;
		this.titleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.titleLabel.ForeColor = System.Drawing.Color.White;
		this.titleLabel.Location = new System.Drawing.Point(41, 9);
		this.titleLabel.Name = "lblLoadingStatus";
		this.titleLabel.Size = new System.Drawing.Size(119, 13);
		this.titleLabel.TabIndex = 1;
		this.titleLabel.Text = "Executable Changed";
		// 
		// subtitleLabel
		// 
		this.subtitleLabel.AutoSize = true;
		this.subtitleLabel.ForeColor = System.Drawing.Color.White;
		this.subtitleLabel.Location = new System.Drawing.Point(41, 22);
		this.subtitleLabel.Name = "lblLoadingFile";
		this.subtitleLabel.Size = new System.Drawing.Size(90, 13);
		this.subtitleLabel.TabIndex = 2;
		this.subtitleLabel.Text = "lblLoadingFile";
		// 
		// cancelButton
		// 
		this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
					| System.Windows.Forms.AnchorStyles.Right)));
		this.cancelButton.Location = new System.Drawing.Point(12, 38);
		this.cancelButton.Name = "btnCancelLoading";
		this.cancelButton.Size = new System.Drawing.Size(160, 23);
		this.cancelButton.TabIndex = 3;
		this.cancelButton.Text = "Cancel";
		this.cancelButton.UseVisualStyleBackColor = true;
		this.cancelButton.Click += new System.EventHandler(OnCancelClick);
		// 
		// LoadingFormTest
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor = System.Drawing.Color.DarkRed;
		this.ClientSize = new System.Drawing.Size(184, 69);
		this.Controls.Add(this.cancelButton);
		this.Controls.Add(this.subtitleLabel);
		this.Controls.Add(this.titleLabel);
		this.Controls.Add(this.logo);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "LoadingFormTest";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "Warming up";
		this.ResumeLayout(false);
		this.PerformLayout();

	}

	#endregion

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private System.Windows.Forms.Label titleLabel;
	private System.Windows.Forms.Label subtitleLabel;
	private ProgressIndicator logo;
	private System.Windows.Forms.Button cancelButton;
}

public sealed partial class DeployForm : System.Windows.Forms.Form
{
	#region Windows Form Designer generated code

	private void InitializeLayout()
	{
		this.logo = new ProgressIndicator();
		this.titleLabel = new System.Windows.Forms.Label();
		this.subtitleLabel = new System.Windows.Forms.Label();
		this.SuspendLayout();
		// 
		// logo
		// 
		this.logo.Spinning = false;
		this.logo.SpokeColor = System.Drawing.Color.DarkGray;
		this.logo.SpokeStartRadius = 8;
		this.logo.Location = new System.Drawing.Point(-1, 0);
		this.logo.Name = "logo";
		this.logo.SpokeCount = 24;
		this.logo.SpokeEndRadius = 9;
		this.logo.AnimationInterval = 100;
		this.logo.Size = new System.Drawing.Size(45, 47);
		this.logo.SpokeWidth = 4;
		this.logo.Style = ProgressIndicator.ProgressStyle.MacOSX_Leopard;
		this.logo.TabIndex = 0;
		// 
		// titleLabel
		// 
		this.titleLabel.AutoSize = true;
		this.titleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.titleLabel.ForeColor = System.Drawing.Color.White;
		this.titleLabel.Location = new System.Drawing.Point(41, 9);
		this.titleLabel.Name = "titleLabel";
		this.titleLabel.TabIndex = 1;
		// 
		// subtitleLabel
		// 
		this.subtitleLabel.AutoSize = true;
		this.subtitleLabel.ForeColor = System.Drawing.Color.White;
		this.subtitleLabel.Location = new System.Drawing.Point(41, 22);
		this.subtitleLabel.Name = "subtitleLabel";
		this.subtitleLabel.TabIndex = 2;
		// 
		// DeployForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor = System.Drawing.Color.DarkRed;
		this.ClientSize = new System.Drawing.Size(184, 46);
		this.Controls.Add(this.subtitleLabel);
		this.Controls.Add(this.titleLabel);
		this.Controls.Add(this.logo);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "DeployForm";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.ResumeLayout(false);
		this.PerformLayout();
	}

	#endregion

	private System.Windows.Forms.Label titleLabel;
	private System.Windows.Forms.Label subtitleLabel;
	private ProgressIndicator logo;
}

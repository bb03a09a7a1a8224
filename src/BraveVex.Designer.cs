namespace BraveVex
{
  partial class BraveVex
  {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label bufferSizeLbl;
    private System.Windows.Forms.Button defaultBtn;
    private System.Windows.Forms.Button applyBtn;
    private System.Windows.Forms.GroupBox advancedSettingsGrpBox;
    private System.Windows.Forms.CheckBox mmcssRegistrationCheckBox;
    private System.Windows.Forms.GroupBox streamingModeGroupBox;
    private System.Windows.Forms.TrackBar streamingModeTrackBar;
    private System.Windows.Forms.Label streamingModeSafeLbl;
    private System.Windows.Forms.Label streamingModeFastLbl;
    private System.Windows.Forms.Label streamingModeDescriptionLbl;
    private System.Windows.Forms.LinkLabel mmcssMoreInfoLbl;
    private System.Windows.Forms.ComboBox bufferSizeDropDown;
    private System.Windows.Forms.Button revertBtn;
    private System.Windows.Forms.Label serialNumberLbl;
    private System.Windows.Forms.Label sampleRateValueLbl;
    private System.Windows.Forms.GroupBox deviceGroupBox;

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BraveVex));
      this.bufferSizeLbl = new System.Windows.Forms.Label();
      this.defaultBtn = new System.Windows.Forms.Button();
      this.applyBtn = new System.Windows.Forms.Button();
      this.advancedSettingsGrpBox = new System.Windows.Forms.GroupBox();
      this.mmcssMoreInfoLbl = new System.Windows.Forms.LinkLabel();
      this.streamingModeGroupBox = new System.Windows.Forms.GroupBox();
      this.streamingModeDescriptionLbl = new System.Windows.Forms.Label();
      this.streamingModeTrackBar = new System.Windows.Forms.TrackBar();
      this.streamingModeSafeLbl = new System.Windows.Forms.Label();
      this.streamingModeFastLbl = new System.Windows.Forms.Label();
      this.mmcssRegistrationCheckBox = new System.Windows.Forms.CheckBox();
      this.bufferSizeDropDown = new System.Windows.Forms.ComboBox();
      this.revertBtn = new System.Windows.Forms.Button();
      this.serialNumberLbl = new System.Windows.Forms.Label();
      this.sampleRateValueLbl = new System.Windows.Forms.Label();
      this.deviceGroupBox = new System.Windows.Forms.GroupBox();
      this.advancedSettingsGrpBox.SuspendLayout();
      this.streamingModeGroupBox.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.streamingModeTrackBar)).BeginInit();
      this.deviceGroupBox.SuspendLayout();
      this.SuspendLayout();
      // 
      // bufferSizeLbl
      // 
      this.bufferSizeLbl.AutoSize = true;
      this.bufferSizeLbl.Location = new System.Drawing.Point(16, 108);
      this.bufferSizeLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.bufferSizeLbl.Name = "bufferSizeLbl";
      this.bufferSizeLbl.Size = new System.Drawing.Size(162, 20);
      this.bufferSizeLbl.TabIndex = 0;
      this.bufferSizeLbl.Text = "Buffer size (samples):";
      // 
      // defaultBtn
      // 
      this.defaultBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.defaultBtn.Location = new System.Drawing.Point(20, 445);
      this.defaultBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.defaultBtn.Name = "defaultBtn";
      this.defaultBtn.Size = new System.Drawing.Size(112, 35);
      this.defaultBtn.TabIndex = 2;
      this.defaultBtn.Text = "Default";
      this.defaultBtn.UseVisualStyleBackColor = true;
      this.defaultBtn.Click += new System.EventHandler(this.defaultBtn_Click);
      // 
      // applyBtn
      // 
      this.applyBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.applyBtn.Location = new System.Drawing.Point(462, 445);
      this.applyBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.applyBtn.Name = "applyBtn";
      this.applyBtn.Size = new System.Drawing.Size(112, 35);
      this.applyBtn.TabIndex = 3;
      this.applyBtn.Text = "Apply";
      this.applyBtn.UseVisualStyleBackColor = true;
      this.applyBtn.Click += new System.EventHandler(this.applyBtn_Click);
      // 
      // advancedSettingsGrpBox
      // 
      this.advancedSettingsGrpBox.Controls.Add(this.mmcssMoreInfoLbl);
      this.advancedSettingsGrpBox.Controls.Add(this.streamingModeGroupBox);
      this.advancedSettingsGrpBox.Controls.Add(this.mmcssRegistrationCheckBox);
      this.advancedSettingsGrpBox.Location = new System.Drawing.Point(20, 145);
      this.advancedSettingsGrpBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.advancedSettingsGrpBox.Name = "advancedSettingsGrpBox";
      this.advancedSettingsGrpBox.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.advancedSettingsGrpBox.Size = new System.Drawing.Size(555, 291);
      this.advancedSettingsGrpBox.TabIndex = 2;
      this.advancedSettingsGrpBox.TabStop = false;
      this.advancedSettingsGrpBox.Text = "Advanced settings";
      // 
      // mmcssMoreInfoLbl
      // 
      this.mmcssMoreInfoLbl.AutoSize = true;
      this.mmcssMoreInfoLbl.Location = new System.Drawing.Point(456, 252);
      this.mmcssMoreInfoLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.mmcssMoreInfoLbl.Name = "mmcssMoreInfoLbl";
      this.mmcssMoreInfoLbl.Size = new System.Drawing.Size(87, 20);
      this.mmcssMoreInfoLbl.TabIndex = 5;
      this.mmcssMoreInfoLbl.TabStop = true;
      this.mmcssMoreInfoLbl.Text = "More info...";
      this.mmcssMoreInfoLbl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mmcssMoreInfoLbl_LinkClicked);
      // 
      // streamingModeGroupBox
      // 
      this.streamingModeGroupBox.Controls.Add(this.streamingModeDescriptionLbl);
      this.streamingModeGroupBox.Controls.Add(this.streamingModeTrackBar);
      this.streamingModeGroupBox.Controls.Add(this.streamingModeSafeLbl);
      this.streamingModeGroupBox.Controls.Add(this.streamingModeFastLbl);
      this.streamingModeGroupBox.Location = new System.Drawing.Point(10, 31);
      this.streamingModeGroupBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.streamingModeGroupBox.Name = "streamingModeGroupBox";
      this.streamingModeGroupBox.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.streamingModeGroupBox.Size = new System.Drawing.Size(536, 211);
      this.streamingModeGroupBox.TabIndex = 4;
      this.streamingModeGroupBox.TabStop = false;
      this.streamingModeGroupBox.Text = "Streaming mode (safety offset)";
      // 
      // streamingModeDescriptionLbl
      // 
      this.streamingModeDescriptionLbl.Location = new System.Drawing.Point(10, 78);
      this.streamingModeDescriptionLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.streamingModeDescriptionLbl.Name = "streamingModeDescriptionLbl";
      this.streamingModeDescriptionLbl.Size = new System.Drawing.Size(516, 112);
      this.streamingModeDescriptionLbl.TabIndex = 3;
      this.streamingModeDescriptionLbl.Text = resources.GetString("streamingModeDescriptionLbl.Text");
      // 
      // streamingModeTrackBar
      // 
      this.streamingModeTrackBar.LargeChange = 4;
      this.streamingModeTrackBar.Location = new System.Drawing.Point(62, 31);
      this.streamingModeTrackBar.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.streamingModeTrackBar.Maximum = 64;
      this.streamingModeTrackBar.Name = "streamingModeTrackBar";
      this.streamingModeTrackBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.streamingModeTrackBar.Size = new System.Drawing.Size(412, 69);
      this.streamingModeTrackBar.SmallChange = 4;
      this.streamingModeTrackBar.TabIndex = 2;
      this.streamingModeTrackBar.TickFrequency = 4;
      this.streamingModeTrackBar.Value = 32;
      this.streamingModeTrackBar.Scroll += new System.EventHandler(this.streamingModeTrackBar_Scroll);
      // 
      // streamingModeSafeLbl
      // 
      this.streamingModeSafeLbl.AutoSize = true;
      this.streamingModeSafeLbl.Location = new System.Drawing.Point(483, 31);
      this.streamingModeSafeLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.streamingModeSafeLbl.Name = "streamingModeSafeLbl";
      this.streamingModeSafeLbl.Size = new System.Drawing.Size(43, 20);
      this.streamingModeSafeLbl.TabIndex = 1;
      this.streamingModeSafeLbl.Text = "Safe";
      // 
      // streamingModeFastLbl
      // 
      this.streamingModeFastLbl.AutoSize = true;
      this.streamingModeFastLbl.Location = new System.Drawing.Point(10, 31);
      this.streamingModeFastLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.streamingModeFastLbl.Name = "streamingModeFastLbl";
      this.streamingModeFastLbl.Size = new System.Drawing.Size(41, 20);
      this.streamingModeFastLbl.TabIndex = 0;
      this.streamingModeFastLbl.Text = "Fast";
      // 
      // mmcssRegistrationCheckBox
      // 
      this.mmcssRegistrationCheckBox.AutoSize = true;
      this.mmcssRegistrationCheckBox.Checked = true;
      this.mmcssRegistrationCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
      this.mmcssRegistrationCheckBox.Location = new System.Drawing.Point(9, 251);
      this.mmcssRegistrationCheckBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.mmcssRegistrationCheckBox.Name = "mmcssRegistrationCheckBox";
      this.mmcssRegistrationCheckBox.Size = new System.Drawing.Size(325, 24);
      this.mmcssRegistrationCheckBox.TabIndex = 3;
      this.mmcssRegistrationCheckBox.Text = "Register ASIO driver thread with MMCSS";
      this.mmcssRegistrationCheckBox.UseVisualStyleBackColor = true;
      this.mmcssRegistrationCheckBox.CheckedChanged += new System.EventHandler(this.mmcssRegistrationCheckBox_CheckedChanged);
      // 
      // bufferSizeDropDown
      // 
      this.bufferSizeDropDown.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
      this.bufferSizeDropDown.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
      this.bufferSizeDropDown.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.bufferSizeDropDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.bufferSizeDropDown.FormatString = "N2";
      this.bufferSizeDropDown.FormattingEnabled = true;
      this.bufferSizeDropDown.Location = new System.Drawing.Point(495, 103);
      this.bufferSizeDropDown.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.bufferSizeDropDown.Name = "bufferSizeDropDown";
      this.bufferSizeDropDown.Size = new System.Drawing.Size(78, 27);
      this.bufferSizeDropDown.TabIndex = 1;
      this.bufferSizeDropDown.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.bufferSizeDropDown_DrawItem);
      this.bufferSizeDropDown.SelectedIndexChanged += new System.EventHandler(this.bufferSizeDropDown_SelectedIndexChanged);
      // 
      // revertBtn
      // 
      this.revertBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.revertBtn.Location = new System.Drawing.Point(340, 443);
      this.revertBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.revertBtn.Name = "revertBtn";
      this.revertBtn.Size = new System.Drawing.Size(112, 35);
      this.revertBtn.TabIndex = 4;
      this.revertBtn.Text = "Undo";
      this.revertBtn.UseVisualStyleBackColor = true;
      this.revertBtn.Click += new System.EventHandler(this.revertBtn_Click);
      // 
      // serialNumberLbl
      // 
      this.serialNumberLbl.AutoSize = true;
      this.serialNumberLbl.Location = new System.Drawing.Point(9, 25);
      this.serialNumberLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.serialNumberLbl.Name = "serialNumberLbl";
      this.serialNumberLbl.Size = new System.Drawing.Size(67, 20);
      this.serialNumberLbl.TabIndex = 6;
      this.serialNumberLbl.Text = "S/N: N/a";
      // 
      // sampleRateValueLbl
      // 
      this.sampleRateValueLbl.AutoSize = true;
      this.sampleRateValueLbl.Location = new System.Drawing.Point(9, 45);
      this.sampleRateValueLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.sampleRateValueLbl.Name = "sampleRateValueLbl";
      this.sampleRateValueLbl.Size = new System.Drawing.Size(134, 20);
      this.sampleRateValueLbl.TabIndex = 8;
      this.sampleRateValueLbl.Text = "Sample Rate: N/a";
      this.sampleRateValueLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // deviceGroupBox
      // 
      this.deviceGroupBox.Controls.Add(this.sampleRateValueLbl);
      this.deviceGroupBox.Controls.Add(this.serialNumberLbl);
      this.deviceGroupBox.Location = new System.Drawing.Point(20, 20);
      this.deviceGroupBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.deviceGroupBox.Name = "deviceGroupBox";
      this.deviceGroupBox.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.deviceGroupBox.Size = new System.Drawing.Size(554, 78);
      this.deviceGroupBox.TabIndex = 11;
      this.deviceGroupBox.TabStop = false;
      this.deviceGroupBox.Text = "No device connected";
      // 
      // BraveVex
      // 
      this.AcceptButton = this.applyBtn;
      this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.CancelButton = this.revertBtn;
      this.ClientSize = new System.Drawing.Size(582, 490);
      this.Controls.Add(this.deviceGroupBox);
      this.Controls.Add(this.revertBtn);
      this.Controls.Add(this.bufferSizeDropDown);
      this.Controls.Add(this.advancedSettingsGrpBox);
      this.Controls.Add(this.applyBtn);
      this.Controls.Add(this.defaultBtn);
      this.Controls.Add(this.bufferSizeLbl);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.MaximizeBox = false;
      this.MaximumSize = this.Size;
      this.MinimumSize = this.Size;
      this.Name = "BraveVex";
      this.Text = "BriviMex Thunderbolt ASIO Settings";
      this.Load += new System.EventHandler(this.BraveVex_Load);
      this.advancedSettingsGrpBox.ResumeLayout(false);
      this.advancedSettingsGrpBox.PerformLayout();
      this.streamingModeGroupBox.ResumeLayout(false);
      this.streamingModeGroupBox.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.streamingModeTrackBar)).EndInit();
      this.deviceGroupBox.ResumeLayout(false);
      this.deviceGroupBox.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}

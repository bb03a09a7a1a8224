/*
 * Settings window that shows the connected device's name, serial number and sample rate, and lets
 * the user edit buffer size, safety offset and MMCSS registration. Edits go into a
 * DeviceAppliedSettings object, and the Apply, Undo and Default buttons call its Save, Revert and
 * SetDefault. That object re-raises device-side changes as PropertyChanged, and the handler here
 * refreshes every control and button state, marshalling onto the UI thread with Invoke. Device
 * arrival and removal come in as WM_DEVICECHANGE messages in WndProc and are passed to the device
 * object, while the allowInvoker flag stops cross-thread refreshes during teardown and closing.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
namespace BraveVex
{
  public partial class BraveVex : Form
  {
    private const int WM_DEVICECHANGE = 0x0219;
    private const int DBT_DEVICEARRIVAL = 0x8000;
    private const int DBT_DEVICEQUERYREMOVE = 0x8001;
    private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;

    /// <summary>
    /// Pending settings edited by the controls; its PropertyChanged event drives the refresh of the
    /// whole form.
    /// </summary>
    private DeviceAppliedSettings AsioSettings;
    private DeviceAudioSettings DeviceSettings;
    private AntelopeDevice Device;
    /// <summary>
    /// Cleared while the device is being removed and when the form closes, so refreshes raised from
    /// other threads are skipped instead of waiting in Invoke on a UI thread that is busy or
    /// shutting down.
    /// </summary>
    private volatile bool allowInvoker = true;

    public BraveVex()
    {
      InitializeComponent();
      // Reading Handle creates the window handle here, before device notifications can reach
      // WndProc.
      AntelopeDeviceNotification.RegisterAntelopeDeviceNotification(Handle);
      bufferSizeDropDown.Items.Clear();
      bufferSizeDropDown.Items.AddRange(GlobalConstants.allowedBufferSizesString);
      bufferSizeDropDown.SelectedIndex = Array.IndexOf(GlobalConstants.allowedBufferSizesString, GlobalConstants.allowedBufferSizesString);

      // The device object and the applied settings share this one DeviceSettings instance, so
      // values the device writes there reach AsioSettings through its PropertyChanged
      // subscription.
      DeviceSettings = new DeviceAudioSettings();
      Device = new AntelopeDevice(DeviceSettings);

      AsioSettings = new DeviceAppliedSettings(Device, DeviceSettings);

      AsioSettings.PropertyChanged += new PropertyChangedEventHandler(OnASIOSettingsPropertyChanged);
    }

      /// <summary>
      /// Example: a 32-channel device allows 1024 samples, while a 128-channel device, or one still
      /// reporting 0 channels, is capped at 512.
      /// </summary>
      UInt32 MaxBufferSize()
      {

          //Max. buffer size depends on the number of channels
          if ((DeviceSettings.NumChannels > 64) || DeviceSettings.NumChannels == 0)
              return 512;
          else
              return 1024;
      }

      /// <summary>
      /// The safety offset is only usable below the channel-dependent maximum; at 512 samples on a
      /// 128-channel device it is not allowed.
      /// </summary>
      bool TxOffsetAllowed()
      {
          //Max. buffer size depends on the number of channels
          if (AsioSettings.BufferSize < MaxBufferSize())
              return true;
          else
              return false;
      }

      /// <summary>
      /// May run on the thread that raised the device change, so both calls go through the Invoke
      /// wrappers; settings come first because SettingsSetter can clamp BufferSize and TxOffset,
      /// which the button states read.
      /// </summary>
      private void OnASIOSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      BraveVex_SetSettings();
      SetButtonsState();
    }

    /// <summary>
    /// Controls stay disabled until a device is present and reports a non-zero sample rate; Apply
    /// and Undo follow IsChanged, Default follows IsDefault.
    /// </summary>
    private void ButtonStateSetter()
    {
      if (AsioSettings.DevicePresent && AsioSettings.SampleRate != 0)
      {
        mmcssRegistrationCheckBox.Enabled = true;
        bufferSizeDropDown.Enabled = true;
        streamingModeTrackBar.Enabled = TxOffsetAllowed();
        applyBtn.Enabled = AsioSettings.IsChanged;
        revertBtn.Enabled = AsioSettings.IsChanged;
        defaultBtn.Enabled = !AsioSettings.IsDefault;
      }
      else
      {
        mmcssRegistrationCheckBox.Enabled = false;
        bufferSizeDropDown.Enabled = false;
        streamingModeTrackBar.Enabled = false;
        applyBtn.Enabled = false;
        revertBtn.Enabled = false;
        defaultBtn.Enabled = false;
      }
    }

    /// <summary>
    /// Handle button states
    /// </summary>
    void SetButtonsState()
    {
      // Off the UI thread with allowInvoker false, the update is dropped rather than queued, so
      // the buttons keep their old state until the next refresh.
      if (this.InvokeRequired)
      {
        if (allowInvoker)
        {
          this.Invoke(new MethodInvoker(delegate { ButtonStateSetter(); }));
        }
      }
      else
      {
        ButtonStateSetter();
      }
    }

    /// <summary>
    /// Must run on the UI thread; setting SelectedIndex and Checked fires the control handlers,
    /// which write the values back into AsioSettings.
    /// </summary>
    void SettingsSetter()
    {
           // A size missing from the current list gives IndexOf -1, which clears the selection;
           // the SelectedIndexChanged handler then returns early.
           bufferSizeDropDown.SelectedIndex = Array.IndexOf(GlobalConstants.allowedBufferSizesString, AsioSettings.BufferSize.ToString());
            mmcssRegistrationCheckBox.Checked = AsioSettings.RegisterWithMMCSS;

            if (AsioSettings.DevicePresent)
            {
                deviceGroupBox.Text = AsioSettings.DeviceName;
                serialNumberLbl.Text = "S/N: " + DeviceSettings.SerialNumber;
                // Example: 44100 Hz becomes 44.1 and is shown as "Sample Rate: 44.1 kHz".
                var sampleRateKHz = AsioSettings.SampleRate / 1000.0f;
                sampleRateValueLbl.Text = "Sample Rate: " + sampleRateKHz.ToString() + " kHz";

                //Max. buffer size depends on the number of channels
                var MaxBuffer = MaxBufferSize();

                // Clamped before the list is rebuilt, e.g. a stored 1024 on a 128-channel device
                // becomes 512.
                if (AsioSettings.BufferSize > MaxBuffer)
                {
                    AsioSettings.BufferSize = MaxBuffer;
                }

                // Swaps the shared global lists, which every later lookup in this form and the
                // dropdown contents then use.
                if (AsioSettings.NumChannels <= 64)
                {
                    GlobalConstants.allowedBufferSizesString = GlobalConstants.allowedBufferSizesStr64;
                    GlobalConstants.allowedBufferSizesInteger = GlobalConstants.allowedBufferSizesInt64;
                }
                else
                {
                    GlobalConstants.allowedBufferSizesString = GlobalConstants.allowedBufferSizesStr128;
                    GlobalConstants.allowedBufferSizesInteger = GlobalConstants.allowedBufferSizesInt128;
                }
                // Clearing the items resets the selection; the IndexOf that follows restores it
                // from the possibly clamped BufferSize.
                bufferSizeDropDown.Items.Clear();
                bufferSizeDropDown.Items.AddRange(GlobalConstants.allowedBufferSizesString);
                bufferSizeDropDown.SelectedIndex = Array.IndexOf(GlobalConstants.allowedBufferSizesString, AsioSettings.BufferSize.ToString());

                // Same rule as the dropdown handler: at or above the maximum buffer the offset is
                // reset to 0 and the slider locked.
                if (TxOffsetAllowed())
                {
                    streamingModeTrackBar.Enabled = true;
                    streamingModeTrackBar.Value = (int)AsioSettings.TxOffset;
                }
                else
                {
                    AsioSettings.TxOffset = 0;
                    streamingModeTrackBar.Value = 0;
                    streamingModeTrackBar.Enabled = false;
                }
            }
            else
            {
                // Only the labels are reset here; ButtonStateSetter, called next by the
                // property-change handler, disables the controls.
                deviceGroupBox.Text = "No device connected";
                serialNumberLbl.Text = "S/N: N/a";
                sampleRateValueLbl.Text = "Sample Rate: N/a";
            }
        }

    /// <summary>
    /// Invoke blocks the calling thread until SettingsSetter finishes on the UI thread.
    /// </summary>
    void BraveVex_SetSettings()
    {
      if (this.InvokeRequired)
      {
        if (allowInvoker)
        {
          this.Invoke(new MethodInvoker(delegate { SettingsSetter(); }));
        }
      }
      else
      {
        SettingsSetter();
      }
    }

    #region UI Events
    #region Form Handlers
    /// <summary>
    /// Load copies the device values into AsioSettings before the first refresh, so the controls
    /// start from the device's current state.
    /// </summary>
    private void BraveVex_Load(object sender, EventArgs e)
    {
      //Load devices and set up the drop down lists
      AsioSettings.Load();

      BraveVex_SetSettings();

      SetButtonsState();
    }
    #endregion

    #region ASIO Tab
    #region Advanced Buttons
    /// <summary>
    /// Enables and disables registering with MMCSS
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void mmcssRegistrationCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      AsioSettings.RegisterWithMMCSS = mmcssRegistrationCheckBox.Checked;
      SetButtonsState();
    }
    #endregion

    #region Main Buttons
    private void defaultBtn_Click(object sender, EventArgs e)
    {
      //Set default settings
      AsioSettings.SetDefault();
      
      // Setting the slider Value in code raises no Scroll event, so TxOffset is not written back
      // here, unlike the dropdown and checkbox.
      bufferSizeDropDown.SelectedIndex = Array.IndexOf(GlobalConstants.allowedBufferSizesString, AsioSettings.BufferSize.ToString());
      streamingModeTrackBar.Value = (int)AsioSettings.TxOffset;
      mmcssRegistrationCheckBox.Checked = AsioSettings.RegisterWithMMCSS;
      SetButtonsState();
    }

    /// <summary>
    /// Save stores the MMCSS flag and pushes changed buffer size and offset to the device, then the
    /// buttons are recomputed.
    /// </summary>
    private void applyBtn_Click(object sender, EventArgs e)
    {
      //Apply settings
      AsioSettings.Save();
      SetButtonsState();
    }
    #endregion

    private void mmcssMoreInfoLbl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      Process.Start("https://support.vendor.example/support/solutions/articles/42000045319-about-scheduling-priorities-and-multimedia-class-scheduler-service-mmcss");
    }
    #endregion

    /// <summary>
    /// The slider runs 0 to 64 in steps of 4 as set in the designer, and its position is stored
    /// unchanged, e.g. 32 gives a TxOffset of 32.
    /// </summary>
    private void streamingModeTrackBar_Scroll(object sender, EventArgs e)
    {
      //Set the safety offset
      AsioSettings.TxOffset = (UInt32)streamingModeTrackBar.Value;
      SetButtonsState();
    }

    /// <summary>
    /// Owner-drawn so the sizes are right-aligned in the item bounds; the background is painted
    /// only while the list is open.
    /// </summary>
    private void bufferSizeDropDown_DrawItem(object sender, DrawItemEventArgs e)
    {
      ComboBox cbx = sender as ComboBox;
      if (cbx != null)
      {
        if (cbx.DroppedDown)
          e.DrawBackground();

        //draw item

        if (e.Index >= 0)
        {

          StringFormat sf = new StringFormat();
          sf.LineAlignment = StringAlignment.Far;
          sf.Alignment = StringAlignment.Far;
          Brush brush = new SolidBrush(e.ForeColor);

          // A selected item uses the highlight text colour in the open list and the control's own
          // colour in the closed box; the first brush is disposed before it is replaced.
          if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
          {
            brush.Dispose();
            if (cbx.DroppedDown)
              brush = SystemBrushes.HighlightText;
            else
              brush = new SolidBrush(cbx.ForeColor);
          }
          e.Graphics.DrawString(cbx.Items[e.Index].ToString(), cbx.Font, brush, e.Bounds, sf);
          sf.Dispose();
          // The system brush is shared and stays.
          if (brush != SystemBrushes.HighlightText)
            brush.Dispose();
        }
      }


    }

    private void bufferSizeDropDown_SelectedIndexChanged(object sender, EventArgs e)
    {
      //Set the buffer size; a lookup that found no size leaves the selection, and its text, empty
      if (bufferSizeDropDown.SelectedIndex < 0)
        return;
      // Text is the selected string from the allowed list, so the conversion gets a plain number.
      AsioSettings.BufferSize = Convert.ToUInt32(bufferSizeDropDown.Text);

      // Checked against the new BufferSize; when the offset is not allowed it is cleared, so a
      // buffer at the maximum goes with offset 0.
      if (TxOffsetAllowed())
      {
        streamingModeTrackBar.Value = (int)AsioSettings.TxOffset;
        streamingModeTrackBar.Enabled = true;
      }
      else
      {
        AsioSettings.TxOffset = 0;
        streamingModeTrackBar.Value = 0;
        streamingModeTrackBar.Enabled = false;
      }

      SetButtonsState();

    }
    #endregion

    /// <summary>
    /// Revert restores the stored values, then the full refresh rewrites every control from them.
    /// </summary>
    private void revertBtn_Click(object sender, EventArgs e)
    {
      AsioSettings.Revert();
      BraveVex_SetSettings();
      SetButtonsState();
    }

    protected override void OnFormClosing(FormClosingEventArgs e)
    {
  
        // Unsaved changes on a present device prompt first; answering No cancels the close and
        // leaves invokes enabled.
        if (AsioSettings.DevicePresent && AsioSettings.IsChanged)
            if (!CloseCancel())
            {
                e.Cancel = true;
                return;
            }

        // Invokes are disabled before the device is released, so late device events do not wait on
        // the closing form.
        allowInvoker = false;
        Device.OnDeviceRemoved();
    }

    /// <summary>
    /// Returns true only when the user answers Yes.
    /// </summary>
    public static bool CloseCancel()
    {
      if (MessageBox.Show("Quit without saving?", "Quit", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
              == DialogResult.Yes)
      {
        return true;
      }
      return false;
    }

    #region ASIO Detection
    //-------------------------------------------------------------------------
    public void AntelopeDeviceRemoved()
    {
      // OnDeviceRemoved runs on the UI thread from WndProc, so refreshes requested from other
      // threads meanwhile are skipped rather than waiting for it.
      allowInvoker = false;
      Cursor.Current = Cursors.WaitCursor;
      Device.OnDeviceRemoved();
      Cursor.Current = Cursors.Default;
      allowInvoker = true;
    }

    //-------------------------------------------------------------------------
    public void AntelopeDeviceAdded()
    {
      Device.OnDeviceAttached();
    }
    #endregion

    /// <summary>
    /// Main window process messages handling device changes
    /// </summary>
    /// <param name="m"></param>
    protected override void WndProc(ref Message m)
    {
      //Handle the message the usual way
      base.WndProc(ref m);

      //The WM_DEVICECHANGE message
      if (m.Msg == WM_DEVICECHANGE)
      {
        // Removal handling runs on either the query-remove or the remove-complete notification;
        // other device-change codes are ignored.
        switch ((int)m.WParam)
        {
            //Device attached
            case DBT_DEVICEARRIVAL:
            AntelopeDeviceAdded();
            break;

            //Device removed
            case DBT_DEVICEQUERYREMOVE:
            case DBT_DEVICEREMOVECOMPLETE:
            AntelopeDeviceRemoved();
            break;
        }
        // The result is set to zero for every WM_DEVICECHANGE, after the base handling.
        m.Result = IntPtr.Zero;
      }
    }
  }
}

/*
 * Drives the BraveVex window the way the program opens it, with the device simulated by a
 * key=value text file. SetUp points the BRAVEVEX_DEVICE environment variable at a fresh temporary
 * path and clears the stored mmcss registry value. Each test then calls WriteDevice if it wants a
 * device present, and then Open. Find looks up controls by name, MoveSlider and the control
 * setters stand in for user edits, and WaitFor pumps events while the window notices changes to
 * the file. TearDown releases the device, closes the window and deletes the directory.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using NUnit.Framework;

namespace BraveVex.Tests
{
  /// <summary>
  /// What the settings window does, through the window as the program opens it, with the
  /// simulated device in a temporary file.
  /// </summary>
  [TestFixture]
  public partial class BraveVexTests
  {
    string devicePath;
    BraveVex window;

    [SetUp]
    public void SetUp()
    {
      // Each test gets its own random directory. The file itself is created only by WriteDevice,
      // so a test that never calls it starts with no device.
      devicePath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "device.txt");
      Directory.CreateDirectory(Path.GetDirectoryName(devicePath));
      Environment.SetEnvironmentVariable("BRAVEVEX_DEVICE", devicePath);
      // DeleteValue with false does not throw when the value is absent. Every test therefore
      // starts with no stored mmcss, which the window shows as checked.
      Registry.CurrentUser.CreateSubKey(@"Software\BriviMex\Thunderbolt").DeleteValue("mmcss", false);
    }

    [TearDown]
    public void TearDown()
    {
      // A test may already have closed and disposed the window itself.
      if (window != null && !window.IsDisposed)
      {
        window.AntelopeDeviceRemoved();
        window.Close();
      }
      window = null;
      Directory.Delete(Path.GetDirectoryName(devicePath), true);
    }

    void WriteDevice(uint channels = 64, uint bufferSize = 256, uint txOffset = 8, uint sampleRate = 48000)
    {
      // Lines end in \n, the same form the Apply test looks for after the window writes the file
      // back.
      File.WriteAllText(devicePath, string.Format(
        "name=Thunderbolt 64\nserial=TB64-000123\nsamplerate={0}\nchannels={1}\nbuffersize={2}\ntxoffset={3}\n",
        sampleRate, channels, bufferSize, txOffset));
    }

    static RegistryKey SettingsKey()
    {
      return Registry.CurrentUser.OpenSubKey(@"Software\BriviMex\Thunderbolt");
    }

    void Open()
    {
      window = new BraveVex();
      window.Show();
      // Pumps queued messages so the window's start-up handling has run before any assertion.
      Application.DoEvents();
    }

    T Find<T>(string name) where T : Control
    {
      // Searches all nested controls. It throws if no control has the name, and the cast fails if
      // the type differs.
      return (T)window.Controls.Find(name, true)[0];
    }

    /// <summary>Pumps the window's events until done is true or the time is up.</summary>
    static bool WaitFor(Func<bool> done, int milliseconds = 5000)
    {
      // Polls every 20 ms. It calls done() once more on return, so a condition met just at the
      // deadline still counts. WaitFor(() => false, 600) simply pumps events for 600 ms.
      for (var end = DateTime.Now.AddMilliseconds(milliseconds); !done() && DateTime.Now < end; Thread.Sleep(20))
        Application.DoEvents();
      return done();
    }

    void MoveSlider(int value)
    {
      var slider = Find<TrackBar>("streamingModeTrackBar");
      slider.Value = value;
      // Setting Value does not raise Scroll, so OnScroll is invoked through reflection to act like
      // a user drag, which the window counts as an edit.
      typeof(TrackBar).GetMethod("OnScroll", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(slider, new object[] { EventArgs.Empty });
    }

    void AssertEdited()
    {
      Assert.IsTrue(Find<Button>("applyBtn").Enabled);
      Assert.IsTrue(Find<Button>("revertBtn").Enabled);
    }

    [Test]
    public void StartShowsTheDeviceAndTheStoredMmcssValue()
    {
      WriteDevice(bufferSize: 128, txOffset: 12);
      // Stores 0 before the window opens, so the checkbox must show the stored value rather than
      // the default.
      Registry.CurrentUser.CreateSubKey(@"Software\BriviMex\Thunderbolt").SetValue("mmcss", 0, RegistryValueKind.DWord);
      Open();
      Assert.AreEqual("Thunderbolt 64", Find<GroupBox>("deviceGroupBox").Text);
      Assert.AreEqual("S/N: TB64-000123", Find<Label>("serialNumberLbl").Text);
      // 48000 is shown as "48 kHz". A later test expects 44100 to show as "44.1 kHz".
      Assert.AreEqual("Sample Rate: 48 kHz", Find<Label>("sampleRateValueLbl").Text);
      Assert.AreEqual("128", Find<ComboBox>("bufferSizeDropDown").Text);
      Assert.AreEqual(12, Find<TrackBar>("streamingModeTrackBar").Value);
      Assert.IsFalse(Find<CheckBox>("mmcssRegistrationCheckBox").Checked);
      Assert.IsTrue(Find<ComboBox>("bufferSizeDropDown").Enabled);
      Assert.IsFalse(Find<Button>("applyBtn").Enabled);
    }

    [Test]
    public void StartWithoutDeviceDisablesEverything()
    {
      Open();
      Assert.AreEqual("No device connected", Find<GroupBox>("deviceGroupBox").Text);
      Assert.AreEqual("S/N: N/a", Find<Label>("serialNumberLbl").Text);
      Assert.AreEqual("Sample Rate: N/a", Find<Label>("sampleRateValueLbl").Text);
      Assert.IsTrue(Find<CheckBox>("mmcssRegistrationCheckBox").Checked);
      foreach (var name in new[] { "mmcssRegistrationCheckBox", "bufferSizeDropDown", "streamingModeTrackBar", "applyBtn", "revertBtn", "defaultBtn" })
        Assert.IsFalse(Find<Control>(name).Enabled, name);
    }

    [Test]
    public void LargestBufferSizeZeroesAndDisablesTheOffset()
    {
      WriteDevice();
      Open();
      var dropDown = Find<ComboBox>("bufferSizeDropDown");
      dropDown.SelectedItem = "512";
      Assert.IsTrue(Find<TrackBar>("streamingModeTrackBar").Enabled);
      // With 64 channels, 1024 is the largest size. Choosing it forces the offset to 0 and locks
      // the slider.
      dropDown.SelectedItem = "1024";
      Assert.AreEqual(0, Find<TrackBar>("streamingModeTrackBar").Value);
      Assert.IsFalse(Find<TrackBar>("streamingModeTrackBar").Enabled);
      AssertEdited();
    }

    [Test]
    public void AboveSixtyFourChannelsTheLargestSizeIs512()
    {
      // One channel over 64 lowers the largest size to 512, so 512 now takes the role that 1024
      // had.
      WriteDevice(channels: 65);
      Open();
      var dropDown = Find<ComboBox>("bufferSizeDropDown");
      Assert.AreEqual("512", dropDown.Items[dropDown.Items.Count - 1]);
      dropDown.SelectedItem = "512";
      Assert.IsFalse(Find<TrackBar>("streamingModeTrackBar").Enabled);
    }

    [Test]
    public void MovingTheSliderIsAnEdit()
    {
      WriteDevice();
      Open();
      MoveSlider(20);
      AssertEdited();
    }

    [Test]
    public void ClearingMmcssIsAnEdit()
    {
      WriteDevice();
      Open();
      Find<CheckBox>("mmcssRegistrationCheckBox").Checked = false;
      AssertEdited();
    }

    [Test]
    public void ApplySendsTheSettingsToTheDeviceAndTheRegistry()
    {
      WriteDevice();
      Open();
      Find<ComboBox>("bufferSizeDropDown").SelectedItem = "512";
      MoveSlider(20);
      Find<CheckBox>("mmcssRegistrationCheckBox").Checked = false;
      Find<Button>("applyBtn").PerformClick();
      StringAssert.Contains("buffersize=512\n", File.ReadAllText(devicePath));
      StringAssert.Contains("txoffset=20\n", File.ReadAllText(devicePath));
      Assert.AreEqual(0, SettingsKey().GetValue("mmcss"));
      Assert.IsFalse(Find<Button>("applyBtn").Enabled);
      Assert.IsFalse(Find<Button>("revertBtn").Enabled);
      // A new buffer size alone resets the offset on the device, so the offset is sent again.
      Find<ComboBox>("bufferSizeDropDown").SelectedItem = "128";
      Find<Button>("applyBtn").PerformClick();
      StringAssert.Contains("txoffset=20\n", File.ReadAllText(devicePath));
    }

    [Test]
    public void UndoReturnsToTheAppliedSettings()
    {
      WriteDevice();
      Open();
      // The edits here differ from all three loaded values: 256, 8 and MMCSS on.
      Find<ComboBox>("bufferSizeDropDown").SelectedItem = "64";
      MoveSlider(20);
      Find<CheckBox>("mmcssRegistrationCheckBox").Checked = false;
      Find<Button>("revertBtn").PerformClick();
      Assert.AreEqual("256", Find<ComboBox>("bufferSizeDropDown").Text);
      Assert.AreEqual(8, Find<TrackBar>("streamingModeTrackBar").Value);
      Assert.IsTrue(Find<CheckBox>("mmcssRegistrationCheckBox").Checked);
      Assert.IsFalse(Find<Button>("applyBtn").Enabled);
    }

    [Test]
    public void DefaultSetsTheDefaultSettings()
    {
      // Loads non-default values and clears MMCSS, so the Default button has all three settings to
      // reset.
      WriteDevice(bufferSize: 64, txOffset: 30);
      Open();
      Find<CheckBox>("mmcssRegistrationCheckBox").Checked = false;
      Find<Button>("defaultBtn").PerformClick();
      Assert.AreEqual("256", Find<ComboBox>("bufferSizeDropDown").Text);
      Assert.AreEqual(8, Find<TrackBar>("streamingModeTrackBar").Value);
      Assert.IsTrue(Find<CheckBox>("mmcssRegistrationCheckBox").Checked);
      Assert.IsFalse(Find<Button>("defaultBtn").Enabled);
      AssertEdited();
    }

    [Test]
    public void CloseWithoutEditsClosesAndReleasesTheDevice()
    {
      WriteDevice();
      Open();
      // DeviceSettings is a non-public field, read through reflection before Close so the device
      // object can still be checked after the window is disposed.
      var device = (DeviceAudioSettings)typeof(BraveVex).GetField("DeviceSettings", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window);
      window.Close();
      Assert.IsTrue(window.IsDisposed);
      Assert.IsFalse(device.DevicePresent);
    }

    [Test]
    public void PluggingInAndRemovingTheDeviceShowInTheWindow()
    {
      Open();
      // Lets the window run for 600 ms with no device file, so the device arrives only after a
      // start without one.
      WaitFor(() => false, 600);
      WriteDevice();
      Assert.IsTrue(WaitFor(() => Find<GroupBox>("deviceGroupBox").Text == "Thunderbolt 64"));
      Assert.IsTrue(Find<ComboBox>("bufferSizeDropDown").Enabled);
      File.Delete(devicePath);
      // Deleting the file stands for unplugging the device, and the window should return to its
      // no-device state.
      Assert.IsTrue(WaitFor(() => Find<GroupBox>("deviceGroupBox").Text == "No device connected"));
      Assert.IsFalse(Find<ComboBox>("bufferSizeDropDown").Enabled);
    }

    [Test]
    public void ChangesOnTheDeviceShowInTheWindow()
    {
      WriteDevice();
      Open();
      // Rewrites the file while the window is open, changing only the sample rate.
      WriteDevice(sampleRate: 44100);
      Assert.IsTrue(WaitFor(() => Find<Label>("sampleRateValueLbl").Text == "Sample Rate: 44.1 kHz"));
    }
  }
}

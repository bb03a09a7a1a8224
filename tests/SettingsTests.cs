/*
 * Checks DeviceAppliedSettings, which holds the settings to apply next to the values the device
 * reports. The tests load it from the device file that WriteDevice writes, then edit, reset and
 * revert it. They also check that Save leaves the device file alone when only the MMCSS flag
 * changed, and that changes made on the device are taken as applied values rather than as edits.
 */
using System;
using System.IO;
using NUnit.Framework;

namespace BraveVex.Tests
{
  /// <summary>
  /// The rules the window rests on: the stored and default settings, what Save sends, and how device
  /// changes are mirrored.
  /// </summary>
  public partial class BraveVexTests
  {
    /// <summary>
    /// Wraps the same DeviceAudioSettings in an AntelopeDevice and loads from it, so a test can
    /// later change the device object and see the result through the returned settings.
    /// </summary>
    static DeviceAppliedSettings LoadSettings(DeviceAudioSettings device)
    {
      var settings = new DeviceAppliedSettings(new AntelopeDevice(device), device);
      settings.Load();
      return settings;
    }

    [Test]
    public void StoredSettingsRules()
    {
      WriteDevice(bufferSize: 512);
      var settings = LoadSettings(new DeviceAudioSettings());
      Assert.IsFalse(settings.IsChanged);
      Assert.IsFalse(settings.IsDefault);
      settings.BufferSize = 100;
      // The test expects 100 to be stored as 256. Because 256 is also the default size, IsDefault
      // turns true once the value differs from the 512 that was loaded.
      Assert.AreEqual(256, settings.BufferSize);
      Assert.IsTrue(settings.IsChanged);
      Assert.IsTrue(settings.IsDefault);
      settings.TxOffset = 3;
      settings.RegisterWithMMCSS = false;
      // The defaults are buffer size 256, offset 8 and MMCSS on, so SetDefault undoes both edits
      // made just above.
      settings.SetDefault();
      Assert.IsTrue(settings.IsDefault);
      settings.Revert();
      Assert.AreEqual(512, settings.BufferSize);
      Assert.IsFalse(settings.IsChanged);
    }

    [Test]
    public void SaveSendsNothingToTheDeviceWhenOnlyMmcssChanged()
    {
      WriteDevice();
      var settings = LoadSettings(new DeviceAudioSettings());
      // Stamps an old write time on the device file, so any rewrite by Save would move the
      // timestamp and fail the first assertion.
      var written = new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc);
      File.SetLastWriteTimeUtc(devicePath, written);
      settings.RegisterWithMMCSS = false;
      settings.Save();
      Assert.AreEqual(written, File.GetLastWriteTimeUtc(devicePath));
      Assert.AreEqual(0, SettingsKey().GetValue("mmcss"));
      Assert.IsFalse(settings.IsChanged);
    }

    [Test]
    public void DeviceChangesAreMirroredAsAppliedValues()
    {
      WriteDevice();
      var device = new DeviceAudioSettings();
      var settings = LoadSettings(device);
      string changed = null;
      // Keeps only the last property name raised. After two device changes it holds "TxOffset".
      settings.PropertyChanged += (sender, e) => changed = e.PropertyName;
      device.BufferSize = 512;
      device.TxOffset = 16;
      Assert.AreEqual(512, settings.BufferSize);
      Assert.AreEqual(16, settings.TxOffset);
      Assert.AreEqual("TxOffset", changed);
      Assert.IsFalse(settings.IsChanged);
    }
  }
}

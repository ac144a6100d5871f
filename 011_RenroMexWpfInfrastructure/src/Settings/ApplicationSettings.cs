/*
 * Wraps an ApplicationSettingsBase and passes Reset, Reload and Save straight through. Settings
 * named through SetEncrypted are encrypted with a PersonalAesEncryptor on write and decrypted on
 * read. The names are matched case-sensitively.
 */
using System.Collections.Generic;
using System.Configuration;
using Zalsania.Kernel.Encryption;
using Zalsania.Kernel.Extensions;
using RenroMex.Wpf.Infrastructure.Encryption;

namespace RenroMex.Wpf.Infrastructure.Settings
{
  public class ApplicationSettings : IUserSettings
  {
    public ApplicationSettings(ApplicationSettingsBase applicationSettings)
    {
      this.applicationSettings = applicationSettings;
      this.contentEncryptor = (IContentEncryptor)new PersonalAesEncryptor();
    }

    public void Reset()
    {
      this.applicationSettings.Reset();
    }

    public void Reload()
    {
      this.applicationSettings.Reload();
    }

    public void Save()
    {
      this.applicationSettings.Save();
    }

    public object this[string settingName]
    {
      get
      {
        object obj = this.applicationSettings[settingName];
        // A value stored before its name was marked is still decrypted here, so call SetEncrypted
        // before the first read or write.
        if (this.encryptedSettingNames.Contains(settingName))
        {
          string encryptedText = obj as string;
          obj = (object)this.contentEncryptor.Decrypt(encryptedText);
        }
        return obj;
      }
      set
      {
        object content = value;
        if (this.encryptedSettingNames.Contains(settingName))
        {
          string plainText = content as string;
          content = (object)this.contentEncryptor.Encrypt(plainText);
        }
        this.applicationSettings[settingName] = content;
      }
    }

    public T SafeGetValue<T>(string settingName, T defaultValue = default(T))
    {
      try
      {
        // Any exception, such as an unknown name, a failed decryption or a cast mismatch, yields
        // defaultValue. Unboxing needs the exact type, so an int setting read as long returns the
        // default.
        return (T)this[settingName];
      }
      catch
      {
        return defaultValue;
      }
    }

    public void SafeSetValue<T>(string settingName, T value)
    {
      try
      {
        // Any exception from the store or the encryptor is dropped, leaving the previous value in
        // place.
        this[settingName] = (object)value;
      }
      catch
      {
      }
    }

    public void SetEncrypted(IEnumerable<string> settingsNames)
    {
      this.encryptedSettingNames.AddOrReplaceRange<string>(settingsNames, (IEqualityComparer<string>)null, true);
    }

    private readonly ApplicationSettingsBase applicationSettings;
    private readonly IContentEncryptor contentEncryptor;
    private readonly IList<string> encryptedSettingNames = (IList<string>)new List<string>();
  }
}

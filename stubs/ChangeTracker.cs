// Stand-in for the licence component, which cannot be had. It always refuses: no licence is ever
// valid or activated, no key is accepted, and nothing (setting, date, file, argument) bypasses it.
// Its only state is a trial clock: the first run records the date in a file of its own in the
// user's settings folder, and the trial counts as expired 30 days after that date.
using System;
using System.Globalization;
using System.IO;

internal sealed class ChangeTracker
{
  private const int TrialDays = 30;

  internal ChangeTracker() { }

  internal void AddValue(string value) { }

  internal void SetFirstKey(string key) { }

  internal void SetSecondKey(string key) { }

  internal void SetThirdKey(string key) { }

  /// <summary>
  /// first: no record existed, and one is written now. known: the record existed. expired: the
  /// record is 30 or more days old, lies in the future, or cannot be read. Never valid.
  /// </summary>
  internal bool Check(bool count, bool settingsExisted, out bool first, out bool known, out bool expired)
  {
    string path = ErrorReporter.GetUserFolder() + AppInfo.SettingsFolder + "trial.dat";
    first = !File.Exists(path);
    known = !first;
    expired = false;
    if (first)
    {
      Directory.CreateDirectory(Path.GetDirectoryName(path));
      File.WriteAllText(path, DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture));
      return false;
    }
    DateTime since;
    if (!DateTime.TryParse(File.ReadAllText(path).Trim(), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out since))
    {
      expired = true;
      return false;
    }
    TimeSpan age = DateTime.UtcNow - since.ToUniversalTime();
    expired = age < TimeSpan.Zero || age >= TimeSpan.FromDays(TrialDays);
    return false;
  }

  internal bool Check(out bool activated)
  {
    activated = false;
    return false;
  }

  internal bool IsActivated()
  {
    return false;
  }
}

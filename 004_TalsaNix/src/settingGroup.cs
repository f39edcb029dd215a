/*
 * Names the settings groups, numbered 0 to 12. default(settingGroup) is SMTPSetting, not
 * NullSetting.
 */
namespace TalsaNix
{
    public enum settingGroup
    {
        SMTPSetting = 0,
        PopImapSetting = 1,
        AutoImport = 2,
        TestSetting = 3,
        UserSetting = 4,
        AdvancedSetting = 5,
        WordSetting = 6,
        ToolsSetting = 7,
        BasicSetting = 8,
        BackupRestoreSetting = 9,
        NullSetting = 10,
        Tools = 11,
        Licence = 12
    }
}

/*
 * Defines the modes a form can be opened in and gives each application form a fixed number. Both
 * are plain enums with explicit values and no logic.
 */
namespace TalsaNix
{

    /// <summary>
    /// None is zero, so an uninitialized field of this type reads as None.
    /// </summary>
    public enum formOpenState
    {
        None = 0,
        Browse = 1,
        Selecion = 2,
        Insert = 3,
        Edit = 4
    }

    /// <summary>
    /// The values run from 0 to 44 without gaps. A new form should take 45 so that existing numbers
    /// stay unchanged.
    /// </summary>
    public enum formTypeIndex
    {
        None = 0,
        Noname = 1,
        Setting = 2,
        ScriptSetting = 3,
        AddressList = 4,
        AddressListEdit = 5,
        Address = 6,
        AddressEdit = 7,
        Campaign = 8,
        CampaignEdit = 9,
        CampaignGroup = 10,
        CampaignGroupEdit = 11,
        CampaignAdrPrev = 12,
        CampaignStart = 13,
        CampaignRunning = 14,
        Statistics = 15,
        Import = 16,
        User = 17,
        UserEdit = 18,
        PasswordChange = 19,
        BlockList = 20,
        BlockListEdit = 21,
        BackUp = 22,
        About = 23,
        SettingPOP3IMAP = 24,
        Export = 25,
        EmailReader = 26,
        EmailReaderInfo = 27,
        SendingReport = 28,
        Log = 29,
        WebPageGener = 30,
        DBConnection = 31,
        GoogleAnalytics = 32,
        Scheduler = 33,
        BlockListExport = 34,
        IEBrowser = 35,
        AddressReturned = 36,
        SpamSetting = 37,
        CommandWordEdit = 38,
        CampaignMoveGroup = 39,
        AddressMassChange = 40,
        FormValidate = 41,
        SettingsAutoImport = 42,
        FormUnsubscribed = 43,
        FormUnsubscribeAdd = 44
    }
}

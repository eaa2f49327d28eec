/*
 * Exposes the site's settings as static members and converts between language codes, names and
 * flags. Most values are read from appSettings on every access through AppSetting, which turns a
 * missing key into an exception that names the key. The connection string is the one exception: it
 * comes from the current HTTP context's application state. A set of switch-based helpers maps
 * language names to path values, suffixes and integer flags. GetLanguageFlag yields single
 * power-of-two flags, LanguageFlag2Language maps one flag back, and LanguageFlag2Languages decodes
 * a combined mask. Nothing is cached, so Guid settings are parsed again on each read.
 */
using System;
using System.Configuration;

/// <summary>
///系统配置属性类
/// </summary>
public static class SiteConfig
{
    /// <summary>
    /// Needs a live request, because HttpContext.Current is null outside one. The "ConnectString"
    /// entry must already be stored in application state, or ToString is called on null and throws.
    /// </summary>
    public static string ConnectString
    {
        get
        {
            return System.Web.HttpContext.Current.Application["ConnectString"].ToString();
        }
    }
    /// <summary>
    /// 获得App S配置
    /// </summary>
    /// <param name="keyName"></param>
    /// <returns></returns>
    public static string AppSetting(string keyName)
    {
        // The AppSettings indexer returns null for an absent key, so the ToString call throws. The
        // catch turns that into an Exception whose message includes keyName. Any other failure is
        // reported the same way.
        try
        {
            return ConfigurationManager.AppSettings[keyName].ToString();
        }
        catch
        {
            throw new Exception(string.Format("配置文件无此节点[{0}]", keyName));
        }
    }
    /// <summary>
    /// 当前酒店ID
    /// </summary>
    public static string HotelID
    {
        get
        {
            // Passes through the raw string unchanged, so a missing "HotelID" key throws from
            // AppSetting.
            return SiteConfig.AppSetting("HotelID");
        }

    }
    /// <summary>
    /// 上传图片格式
    /// </summary>
    public static string[] FileExt
    {
        get
        {
            // A new array is built on each read, so a caller that changes it does not affect later
            // callers. The entries are lowercase and carry no leading dot.
            string[] FileExt = { "jpeg", "jpg", "gif" };
            return FileExt;
        }

    }
    /// <summary>
    /// FCK程序的根目录
    /// </summary>
    public static string FCKBasePath
    {
        get { return SiteConfig.AppSetting("FCKeditor:BasePath"); }
    }
    /// <summary>
    /// FCK 上传文件的路径
    /// </summary>
    public static string FCKUserFilesPath
    {
        get { return SiteConfig.AppSetting("FCKeditor:UserFilesPath"); }
    }
    /// <summary>
    /// 读取语言对应的路径ID值，对应到数据库相应ID
    /// </summary>
    /// <param name="language"></param>
    /// <returns></returns>
    public static string Language2path(string language)
    {
        string language_ID = "";
        // A null or unrecognised value falls to default and yields "cn". The "jp" case lets a
        // value that is already a path ID pass through unchanged; the other path IDs, such as
        // "en", are not matched and become "cn".
        switch (language)
        {
            case "zh-cn":
                language_ID = "cn";
                break;
            case "en-us":
                language_ID = "en";
                break;
            case "法文":
                language_ID = "fr";
                break;
            case "日文":
                language_ID = "jp";
                break;
            case "韩文":
                language_ID = "kr";
                break;
            case "jp":
                language_ID = "jp";
                break;
            default:
                language_ID = "cn";
                break;
        }
        return language_ID;
    }
    /// <summary>
    /// 读取语言对应的后缀值
    /// </summary>
    /// <param name="language"></param>
    /// <returns></returns>
    public static string Language2Ext(string language)
    {
        string language_ID = "";
        // Unlike Language2path, "zh-cn" maps to "zh-Hans" here, while unknown input still returns
        // "cn".
        switch (language)
        {
            case "zh-cn":
                language_ID = "zh-Hans";
                break;
            case "en-us":
                language_ID = "en";
                break;
            case "法文":
                language_ID = "fr";
                break;
            case "日文":
                language_ID = "jp";
                break;
            case "韩文":
                language_ID = "kr";
                break;
            default:
                language_ID = "cn";
                break;
        }
        return language_ID;
    }
    /// <summary>
    /// 根据语言，获取对应的语言种类编号
    /// </summary>
    /// <param name="language"></param>
    /// <returns></returns>
    public static int GetLanguageFlag(string language)
    {
        int language_ID = 1;
        // Each language gets a distinct power of two, so several flags can be ORed into one mask
        // that LanguageFlag2Languages can split apart. Unknown input counts as 1, the same as
        // "zh-cn".
        switch (language)
        {
            case "zh-cn":
                language_ID = 1;
                break;
            case "en-us":
                language_ID = 2;
                break;
            case "法文":
                language_ID = 4;
                break;
            case "日文":
                language_ID = 8;
                break;
            case "韩文":
                language_ID = 16;
                break;
            default:
                language_ID = 1;
                break;
        }
        return language_ID;
    }
    /// <summary>
    /// 根据语言种类编号获得语言
    /// </summary>
    /// <param name="languageFlag"></param>
    /// <returns></returns>
    public static string LanguageFlag2Language(int languageFlag)
    {
        string language = "";
        // Only a single flag is matched. A combined mask such as 1|2 = 3 hits no case and returns
        // "cn", so use LanguageFlag2Languages for masks.
        switch (languageFlag)
        {
            case 1:
                language = "cn";
                break;
            case 2:
                language = "en";
                break;
            case 4:
                language = "fr";
                break;
            case 8:
                language = "jp";
                break;
            case 16:
                language = "kr";
                break;
            default:
                language = "cn";
                break;
        }
        return language;
    }
    public static string[] LanguageFlag2Languages(int languageFlag)
    {
        string language = "";
        // Each LanguageType bit found in the mask appends its code followed by '|', in the fixed
        // order cn, en, fr, jp, kr. The bit values come from LanguageType, not from
        // GetLanguageFlag.
        if ((languageFlag & (int)ELMEVEX.Framework.Common.LanguageType.cn) == (int)ELMEVEX.Framework.Common.LanguageType.cn)
        {
            language += "cn|";
        }
        if ((languageFlag & (int)ELMEVEX.Framework.Common.LanguageType.en) == (int)ELMEVEX.Framework.Common.LanguageType.en)
        {
            language += "en|";
        }
        if ((languageFlag & (int)ELMEVEX.Framework.Common.LanguageType.fr) == (int)ELMEVEX.Framework.Common.LanguageType.fr)
        {
            language += "fr|";
        }
        if ((languageFlag & (int)ELMEVEX.Framework.Common.LanguageType.jp) == (int)ELMEVEX.Framework.Common.LanguageType.jp)
        {
            language += "jp|";
        }
        if ((languageFlag & (int)ELMEVEX.Framework.Common.LanguageType.kr) == (int)ELMEVEX.Framework.Common.LanguageType.kr)
        {
            language += "kr|";
        }
        // The trailing '|' leaves an empty last element. A mask holding the cn and fr bits gives
        // "cn|fr|", which splits into "cn", "fr" and "". A mask with no matching bit gives a
        // single empty string.
        return language.Split('|');
    }
    /// <summary>
    /// 酒店新闻栏目编号
    /// </summary>
    public static Guid NewsInfoID
    {
        get
        {
            // A missing key throws from AppSetting, and a value that is not a valid Guid makes the
            // Guid constructor throw FormatException.
            return new Guid(SiteConfig.AppSetting("酒店新闻栏目编号"));
        }
    }
    /// <summary>
    /// 促销编号
    /// </summary>
    public static Guid PromotionsID
    {
        get
        {
            // Read and parsed on each access, failing in the same ways as NewsInfoID.
            return new Guid(SiteConfig.AppSetting("促销信息栏目编号"));
        }
    }
    /// <summary>
    /// 默认语言
    /// </summary>
    public static string DefaultLanguageID
    {
        get
        {
            return SiteConfig.AppSetting("DefaultLanguageID");
        }
    }

    /// <summary>
    /// Reads the "DefaultLanguageID" key, so it always returns the same value as DefaultLanguageID.
    /// </summary>
    public static string ChineseLanguageID
    {
        get
        {
            return SiteConfig.AppSetting("DefaultLanguageID");
        }
    }

    /// <summary>
    /// 英文版编号
    /// </summary>
    public static string EnglishLanguageID
    {
        get
        {
            return SiteConfig.AppSetting("EnglishLanguageID");
        }
    }

    /// <summary>
    /// Like the other *ParamName properties below, this returns the configured name of a parameter
    /// rather than its value, and throws if the key is absent.
    /// </summary>
    public static string DefaultChannelParamName
    {
        get
        {
            return SiteConfig.AppSetting("DefaultChannelParamName");
        }
    }
    /// <summary>
    /// 增值服务加成比例
    /// </summary>
    public static string ServicePriceRateParamName
    {
        // The value is returned as a string; any numeric parsing of the rate is left to the
        // caller.
        get
        {
            return SiteConfig.AppSetting("ServicePriceRateParamName");
        }
    }
    /// <summary>
    /// 早点基价参数名
    /// </summary>
    public static string BreakfastPriceParamName
    {
        get
        {
            return SiteConfig.AppSetting("BreakfastPriceParamName");
        }
    }
    /// <summary>
    /// 加床基价参数名
    /// </summary>
    public static string ExtraBedPriceParamName
    {
        get
        {
            return SiteConfig.AppSetting("ExtraBedPriceParamName");
        }
    }
    /// <summary>
    /// 接单手机号参数名
    /// </summary>
    public static string MobileParamName
    {
        get
        {
            return SiteConfig.AppSetting("MobileParamName");
        }
    }
    /// <summary>
    /// 邮件接单地址参数名
    /// </summary>
    public static string EmailParamName
    {
        get
        {
            return SiteConfig.AppSetting("EmailParamName");
        }
    }
    /// <summary>
    /// 传真参数名
    /// </summary>
    public static string FaxParamName
    {
        get
        {
            return SiteConfig.AppSetting("FaxParamName");
        }
    }
    /// <summary>
    /// 周末计价
    /// </summary>
    public static string WeekendParamName
    {
        get
        {
            return SiteConfig.AppSetting("WeekendParamName");
        }
    }
    /// <summary>
    /// 免费早餐份数
    /// </summary>
    public static string BreakfastNumParamName
    {
        get
        {
            return SiteConfig.AppSetting("BreakfastNumParamName");
        }
    }
    /// <summary>
    /// 短信发送密码
    /// </summary>
    /// <returns></returns>
    public static string SmsSendPassword()
    {
        // Unlike the properties above, a missing key yields an empty string instead of an
        // exception, so callers must check for "" themselves.
        try
        {
            return SiteConfig.AppSetting("短信发送密码");
        }
        catch
        {
            return "";
        }
    }

    /// <summary>
    /// 短信通道编号
    /// </summary>
    /// <returns></returns>
    public static string SmsApplicationId()
    {
        try
        {
            // Catches the AppSetting exception for a missing key and returns "", the same as
            // SmsSendPassword.
            return SiteConfig.AppSetting("短信通道编号");
        }
        catch
        {
            return "";
        }
    }
    /// <summary>
    /// 酒店员工短信通知手机号码
    /// </summary>
    /// <returns></returns>
    public static string HotelEmployeeMobileNumber()
    {
        // Returns an empty string on every call, without reading configuration.
        return "";
    }
    /// <summary>
    /// 默认酒店语言频道
    /// </summary>
    /// <returns></returns>
    public static Guid DefaultChannelID()
    {
        // Returns Guid.Empty on every call and reads no setting, unlike DefaultChannelParamName.
        return Guid.Empty;
    }
}

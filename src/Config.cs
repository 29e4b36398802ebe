/*
 * Config keeps a shared ConfigData that is created on first read, two quick-chat lists loaded from
 * JSON text assets, and a text lookup through Localization. BoardConfig keeps a static table of
 * int lists keyed by TypeMoney name. That table is built with empty Zen and Gold lists on the
 * first Get.
 */
using UnityEngine;
using LitJson;
using System.Collections.Generic;

public class Config : MonoBehaviour
{
	private static ConfigData _DataConfig;
	public static ConfigData DataConfig
	{
		get
		{
			if (_DataConfig == null)
			{
				_DataConfig = new ConfigData();
			}
			return _DataConfig;
		}
		set
		{
			_DataConfig = value;
		}
	}
	public static List<string> chatTexts = null;
	public static List<string> chatEmotions = null;
	public static void LoadChatQuickDefault()
	{
		chatTexts = Config.ReadFileConfig<List<string>>("ChatTexts");
		chatEmotions = Config.ReadFileConfig<List<string>>("ChatEmotions");
	}
	public static string GetText(string sTag)
	{
		return Localization.Get(sTag);
	}

    /// <summary>
    /// Loads the Resources asset "Config/&lt;fileName&gt;" as a TextAsset and maps its text with
    /// LitJson; a missing asset gives a fresh new T() rather than null.
    /// </summary>
    public static T ReadFileConfig<T>(string fileName) where T : new()
    {
        TextAsset obj = Resources.Load(string.Format("Config/{0}", fileName)) as TextAsset;
        if (obj == null)
            return new T();

        return JsonMapper.ToObject<T>(obj.text);
    }
}



public class BoardConfig
{
	public static Dictionary<string, List<int>> GameTableConfigs = null;

	public static List<int> Get(TypeMoney type_money)
	{
		if (BoardConfig.GameTableConfigs == null)
		{
			BoardConfig.GameTableConfigs = new Dictionary<string, List<int>> {
				{ TypeMoney.Zen.ToString(), new List<int>() },
				{ TypeMoney.Gold.ToString(), new List<int>() }
			};
		}
		return BoardConfig.GameTableConfigs[type_money.ToString()];
	}
}

using UnityEngine;

/// <summary>
/// All members are static, so these values live for the whole process and survive scene loads;
/// nothing here is saved.
/// </summary>
public class GameConfig
{
	public const bool nCleanDebug = false;
	public const bool nShopDebug = false;  //是否启用内购调试
	/// <summary>
	/// Unlike the const switches, this can be turned off at runtime.
	/// </summary>
	public static bool nGyro = true; //是否启用陀螺仪
	public const Language nLanguage = Language.CH; //游戏语言
	public const int nSpaceMAX = 5; //目前(当前版本)游戏支持的最大场景数
	public const int nSpaceMaxThisVersion = 5; //目前(当前版本)游戏支持的最大场景数
	public const int nLevelMAX = 16; //目前(当前版本)游戏支持的最大关卡数
	public const int nCarMAX = 6; //目前(当前版本)支持的最大车数
	public const bool nLoadBytes = true;
	
	public static GameMode nGameMode = GameMode.Demo; //游戏模式
	public static string nGameScene = "GameScene_GUI_Test_0"; //游戏场景名称
	public static bool isOneCar = true; //是否单车模式
	public static int  nCarIndex; //选取车的原始编号
	public static int nSpace = 0; //选取场景的索引号
	public static int nLevel = 0; //选取地形的索引号
	
	
	public static bool nQualitySettings = true; //质量设置
	public static bool nIsAntiAliasing = true; //抗锯齿
	public static float intervalTime=1f;//简短文示屏幕时间
	
	public static EnumGUI nEnumGUI; //加载GUI

	public static bool nIsLoadAD =true; //关卡页底部加载AD
	public static int nAdHeight =90; //关卡页面底部AD占用高度
	
	
	public static string m_serverUrl="203.0.113.10:9003"; //Web Api address
	public static LanuageLocalize nLanuageLocalize; //加载本地化语言脚本
	
	
	public static Texture2D[] nAllTexture; ///加载本地化语言图片
	

}

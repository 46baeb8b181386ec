// Stand-in for BepInEx.
namespace BepInEx
{
	public class BepInPlugin(string guid, string name, string version) : Attribute { }
	public class BaseUnityPlugin : UnityEngine.Component { public Configuration.ConfigFile Config = new(); }
}

namespace BepInEx.Configuration
{
	/// <summary>
	/// Gives defaultValue; real BepInEx loads saved values.
	/// </summary>
	public class ConfigFile { public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue) => new() { Value = defaultValue }; }
	public class ConfigEntry<T> { public T Value; }
}

// Stand-in for the BepInEx mod loader's ConfigEntry: one bound setting.
namespace BepInEx.Configuration
{
	public class ConfigEntry<T>(T value)
	{
		public T Value { get; } = value;
	}
}

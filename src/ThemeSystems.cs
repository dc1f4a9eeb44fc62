using Entitas;
using Theme;
using Theme.Hook;

public sealed class ThemeSystems : Feature
{
	public ThemeSystems(Contexts ctx)
	{
		Add(new LoadThemeSystem());
	}
}

/// <summary>
/// Loads the chosen theme before CreatePlayerSystem reads it, and applies it to the scene's hooks.
/// </summary>
public sealed class LoadThemeSystem : IInitializeSystem
{
	public void Initialize()
	{
		ThemeController.Instance.LoadTheme(GameController.Instance.ThemeNamePreference.GetValue());
		var theme = ThemeController.Instance.CurrentTheme;

		BackgroundHook.Instances.ForEach(hook => hook.Execute(theme.Background));
		SecondBackgroundHook.Instances.ForEach(hook => hook.Execute(theme.SecondBackground));
		ForegroundHook.Instances.ForEach(hook => hook.Execute(theme.Foreground));
		GameScoreTextHook.Instances.ForEach(hook => hook.Execute(theme));
	}
}

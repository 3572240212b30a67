using Xunit;

public class StartTests
{
	[Fact]
	public void InfoThenLogoThenTheMenuOfTheSavedSkin()
	{
		var run = new GameRun();
		Assert.True(run.Shown("InfoScene"));
		run.Do("wait 2.1");
		Assert.False(run.Shown("InfoScene"));
		Assert.True(run.Shown("LogoScene"));
		run.Do("wait 2.5");
		Assert.True(run.Shown("SceneMenu"));
		Assert.False(run.Shown("SceneModeSelect"));
	}
}

using Xunit;

public class SmokeTests
{
	[Fact]
	public void ChaseDrives()
	{
		GameRun run = GameRun.Chase();
		float x = run.Hero.transform.position.x;
		run.Do("key Up 2");
		Assert.True(run.Hero.transform.position.x > x + 20);
		run.NoErrors();
	}
}

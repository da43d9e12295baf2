/*
 * Tests for single components: Utils mapping of the 960 by 640 layout at a temporary screen size,
 * how Scene1 objects, bullets and a zombie move over time, and CanvasHandler's logging and hiding.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PartsTests : GameTest
{
	[Fact]
	public void UtilsMapsThe960By640LayoutToTheScreen()
	{
		// At 1920 by 960, x scales by 2 and y by 1.5, so getX(480) gives 960 and getY(320) gives
		// 480. getVector3 x and makeMultiresObject both scale by 2 × 640/960 = 4/3, turning 2 into
		// about 2.667 and a scale of 3 into 4, while y scale stays at 3.
		Screen.width = 1920;
		Screen.height = 960;
		try
		{
			Assert.Equal(960f, Utils.getX(480), 3);
			Assert.Equal(480f, Utils.getY(320), 3);
			Assert.Equal(960f, Utils.percX(480), 3);
			Assert.Equal(2f * 640 / 960 * 2, Utils.getVector3(new Vector3(2, 5, 0)).x, 3);
			Transform t = new GameObject("Mapped").transform;
			t.localScale = new Vector3(3, 3, 3);
			Utils.makeMultiresObject(t);
			Assert.Equal(4f, t.localScale.x, 3);
			Assert.Equal(3f, t.localScale.y);
		}
		finally
		{
			// Restores the default 960 by 640 screen so later tests are unaffected by this one.
			Screen.width = 960;
			Screen.height = 640;
		}
	}

	[Fact]
	public void SceneObjectsMoveAsTheirScriptsSay()
	{
		Open("Scene1");
		Assert.Equal(500f, Find("Car").transform.position.x);
		Vector3 patrol = Find("Patrol").transform.position;
		Assert.Equal(55f, patrol.x, 0);
		Vector3 gun = Find("Gun1").transform.localPosition;
		Vector3 sign = Find("Sign").transform.forward;
		Vector3 toPlayer = (Find("First Person Controller").transform.position - new Vector3(0, 2, 0) - Find("Sign").transform.position).normalized;
		// The sign must face a point 2 units below the player, within 1e-3.
		Assert.True(Vector3.Distance(sign, toPlayer) < 1e-3f);
		Run("send EventBroadcaster FireButtonClick", "wait 1", "send EventBroadcaster FireButtonClick");
		Vector3 bullet = Find("Bullet").transform.position;
		Run("wait 0.5");
		// The bullet must travel more than 20 units toward lower z in half a second.
		Assert.True(Find("Bullet").transform.position.z < bullet.z - 20);
		Assert.True(Find("Patrol").transform.position.z < patrol.z - 0.5f);
		Assert.NotEqual(gun.y, Find("Gun1").transform.localPosition.y);
		// An enemy bullet placed at z 10 is at z 8 one second later. After 1.6 more seconds, both
		// bullets are gone.
		Object.Instantiate(Scenes.EnemyBullet, new Vector3(0, -200, 10), Quaternion.identity);
		Run("wait 1");
		Assert.Equal(8f, Find("EnemyBullet").transform.position.z, 2);
		Run("wait 1.6");
		Assert.False(Active("Bullet") || Active("EnemyBullet"));
	}

	[Fact]
	public void AZombieStopsOnceItAttacksOrDies()
	{
		Open("Scene1");
		GameObject zombie = Find("Zombie");
		// The zombie is sent to a distant destination and moves below z 60. Once set to attack, it
		// moves less than 0.2 further in z.
		zombie.GetComponent<NavMeshAgent>().destination = new Vector3(0, -200, 0);
		Run("wait 1");
		float z = zombie.transform.position.z;
		Assert.True(z < 60);
		zombie.GetComponent<ZombieHandler>().zombieState = ZombieState.attack;
		Run("wait 1");
		Assert.True(zombie.transform.position.z > z - 0.2f);
	}

	[Fact]
	public void CanvasLogsItsButtonAndHidesTheLevelDescriptionOnMissionStart()
	{
		Open("Scene1");
		// TestCanvas is given a button named PlayButton and must write that name to Log.
		Find("Canvas").GetComponent<CanvasHandler>().TestCanvas(new GameObject("PlayButton").AddComponent<Button>());
		Assert.Contains("PlayButton", Log);
		Run("send EventBroadcaster MissionStart");
		Assert.False(Active("LevelDescription"));
	}
}

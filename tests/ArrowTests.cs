// Runs a real script through the stand-in engine's frame loop.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ArrowTests
{
	[Fact]
	public void ArrowTurnsFlatTowardItsTarget () {
		Host.Reset();
		Host.scenes[9] = () => {
			new GameObject("car4");
			GameObject target = new GameObject("target");
			target.transform.position = new Vector3(10, 5, 0);
			new GameObject("arrow").AddComponent<Arrow>().tar = target.transform;
		};
		Host.Load(9);
		for (int i = 0; i < 7; i++) Host.Step();
		Vector3 e = GameObject.Find("arrow").transform.eulerAngles;
		Assert.Equal(new Vector3(0, 90, 0), e);
	}
}
